/*
 * Drives the settings screen by showing music and sound on/off toggles from stored preferences and
 * saving changes back. A value of 1 means on. It also maps the sensitivity slider's 0..1 range to
 * a stored integer from 1 to 7.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingSceneHandler : MonoBehaviour 
{
	public GameObject MusicOff;
	public GameObject MusicOn;
	public GameObject SoundOff;
	public GameObject SoundOn;
	public UnityEngine.UI.Text SensitivityValue;
	public UnityEngine.UI.Slider SensitivitySlider;

	void Start () 
	{
		setMusicState ();
		setSoundState ();

		SensitivityValue.text = ("" + PrefsManager.Instance().getGameSensitivity());
		// Inverse of the mapping in SetSensitivity. A stored 4 gives (4-1)/6 = 0.5.
		SensitivitySlider.value = (PrefsManager.Instance().getGameSensitivity() - 1) / 6f;
	}

	public void setMusicState()
	{
		// Only activates one object; the other keeps whatever active state the scene gave it.
		if(PrefsManager.Instance().getMusicStates() == 1)
		{
			MusicOn.SetActive(true);
		}
		else
		{
			MusicOff.SetActive(true);	
		}
	}

	public void setSoundState()
	{
		if(PrefsManager.Instance().getSoundStates() == 1)
		{
			SoundOn.SetActive(true);
		}
		else
		{
			SoundOff.SetActive(true);	
		}
	}
	

	public void setMusicOff()
	{
		PrefsManager.Instance().setMusicStates(0);
		MusicOn.SetActive(false);
		MusicOff.SetActive(true);
	}

	public void setMusicOn()
	{
		PrefsManager.Instance().setMusicStates(1);
		MusicOn.SetActive(true);
		MusicOff.SetActive(false);
	}


	public void setSoundOff()
	{
		PrefsManager.Instance().setSoundStates(0);
		SoundOff.SetActive(true);
		SoundOn.SetActive(false);
	}
	
	public void setSoundOn()
	{
		PrefsManager.Instance().setSoundStates(1);
		SoundOn.SetActive(true);
		SoundOff.SetActive(false);
	}
	
	public void SetSensitivity(){
		// The cast truncates, so a slider value of 0.99 gives 6.94, stored as 6. Only 1.0 reaches
		// 7.
		SensitivityValue.text = "" + (int)(1f + 6f * SensitivitySlider.value);
		PrefsManager.Instance().setGameSensitivity((int)(1f + 6f * SensitivitySlider.value));
	}

	void Update () {
	
	}
}

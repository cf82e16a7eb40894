/*
 * Rewrites a UI label every frame with PrefsManager's total coin count followed by " Coins".
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalCoins : MonoBehaviour 
{
	public Text totalCoinText;

	void Start () 
	{	
	}

	void Update () {
		totalCoinText.text = (PrefsManager.Instance ().getTotalCoins () + " Coins");
	}
}

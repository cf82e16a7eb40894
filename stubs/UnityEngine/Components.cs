// Stand-in for Unity's built-in components (AudioSource, AudioClip, Collider, Collision, RequireComponent,
// UI.Text, UI.Slider): no sound or physics here; a sound played is one log line naming its clip. Not Unity.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute) Debug.Log("Sound: " + clip.name);
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject gameObject) => this.gameObject = gameObject;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

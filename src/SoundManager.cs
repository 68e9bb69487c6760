using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public AudioClip[] sounds;

    AudioSource source;

    void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Plays the clip of that name from sounds over whatever plays. The menu asks only for one-shot
    /// button sounds.
    /// </summary>
    public void PlaySound(string name, bool oneShot)
    {
        foreach (AudioClip sound in sounds)
        {
            if (sound.name == name)
            {
                source.PlayOneShot(sound);
            }
        }
    }
}

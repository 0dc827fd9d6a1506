/*
 * Wraps this object's AudioSource for sound effects. Play layers one-shot clips without
 * interrupting, while PlayClip stops playback and then starts one clip, optionally looping.
 */
using UnityEngine;

public class SmartAudioManager : MonoBehaviour
{

    public static SmartAudioManager Instance;
    public AudioSource audioSource;

    void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
        audioSource.volume = 1;
    }
    public void Play(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }

    public void PlayClip(AudioClip clip, bool isLooping)
    {
        audioSource.Stop();
        audioSource.clip = clip;
        audioSource.loop = isLooping;
        audioSource.Play();
    }

    public void Stop()
    {
        audioSource.Stop();
    }
}

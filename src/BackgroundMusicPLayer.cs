using UnityEngine;

public class BackgroundMusicPLayer : MonoBehaviour
{

    public static BackgroundMusicPLayer Instance;
    public AudioSource audioSource;

    void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    void Start()
    {
        // The background sound loops for as long as the game runs.
        audioSource.clip = GameDataManager.Instance.BackgroundSound;
        audioSource.loop = true;
        audioSource.Play();
    }

    public void BGAudioVolume(float volume)
    {
        audioSource.volume = volume;
    }
}

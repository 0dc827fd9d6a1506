using UnityEngine;

public class AudioManager : MonoBehaviour
{

    public static AudioManager Instance;
    public AudioSource audioSource;
    // One of these is played at random when the figure is dressed.
    public AudioClip[] HappyFeel2;

    void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
    }
}

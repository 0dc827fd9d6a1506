/*
 * Music button that sets every audio volume to 1 or 0 on each press and swaps the button sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundScript : MonoBehaviour
{
	public Sprite[] MusicImage;
	public Button Music;

	bool IsOn = true;

	void Start()
	{
		// Starts with IsOn true, so audio begins at full volume and the next press mutes it.
		SoundOnOff();
	}
	void Update()
	{

	}
	public void SoundOnOff()
	{
		if (IsOn)
		{
			Music.GetComponent<Image>().sprite = MusicImage[1];
			AudioManager.Instance.audioSource.volume = 1;

			SmartAudioManager.Instance.audioSource.volume = 1;
			BackgroundMusicPLayer.Instance.BGAudioVolume(1);
			IsOn = false;
		}
		else
		{
			Music.GetComponent<Image>().sprite = MusicImage[0];

			IsOn = true;
			BackgroundMusicPLayer.Instance.BGAudioVolume(0);
			AudioManager.Instance.audioSource.volume = 0;
			SmartAudioManager.Instance.audioSource.volume = 0;

		}

	}

}

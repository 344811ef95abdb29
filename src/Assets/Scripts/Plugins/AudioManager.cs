/*
 * Keeps one audio manager that survives scene loads, with a 2D effects source and two music
 * sources as children. Music switches by crossfading between the two sources, and named effects
 * pick a random clip from the sound groups mapped in Awake. Effective volume is the channel
 * percent times master, and effects play only while GameStatic.Sound is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour {

	[System.Serializable]
	public class Sound {
		public string soundID;
		public AudioClip clip;
	}

	[System.Serializable]
	public class SoundGroup {
		public string groupID;
		public AudioClip[] group;
	}

	public static AudioManager instance;

	protected AudioSource sfx2DSource;
	protected AudioSource[] musicSources;
	/// <summary>
	/// Holds 0 or 1, the music source being faded in; PlayMusic flips it with 1 minus the index.
	/// </summary>
	private int activeMusicSourceIndex;

	public SoundGroup[] soundGroups;

	Dictionary<string, AudioClip[]> groupDictionary = new Dictionary<string, AudioClip[]>();

	public enum AudioChanel {
		Master,
		Music,
		Sfx
	};

	public float masterVolumePercent { get; private set; }
	public float sfxVolumePercent { get; private set; }
	public float musicVolumePercent { get; private set; }

	void Awake() {

		// A second copy destroys itself, so the first instance and its sources stay in charge.
		if (instance != null) 
			Destroy (gameObject);

		else {
			instance = this;
			DontDestroyOnLoad (gameObject);
			GameObject newSfx2DSource = new GameObject ("2D sfx source");
			sfx2DSource = newSfx2DSource.AddComponent<AudioSource>();
			newSfx2DSource.transform.parent = transform;

			musicSources = new AudioSource[2];
			for (int i = 0; i < 2; i++) {
				GameObject newMusicSource = new GameObject ("Music source " + (i + 1));
				musicSources [i] = newMusicSource.AddComponent<AudioSource> ();
				musicSources [i].transform.parent = transform;
			}

			foreach (SoundGroup soundGroup in soundGroups) {
				// Dictionary.Add throws on a repeated or null groupID, so group IDs must be
				// unique.
				groupDictionary.Add (soundGroup.groupID, soundGroup.group);
			}

			masterVolumePercent = 1;
			sfxVolumePercent = 1;
			musicVolumePercent = 1;
		}
	}

	// Set volume when changed #1
	public void SetVolume(float volumePercent, AudioChanel chanel) {
		switch (chanel) {
		case AudioChanel.Master:
			masterVolumePercent = volumePercent;
			break;
		case AudioChanel.Music:
			musicVolumePercent = volumePercent;
			break;
		case AudioChanel.Sfx:
			sfxVolumePercent = volumePercent;
			break;
		}
		// Music volume is music times master, for example 0.5 × 0.8 = 0.4; effect volume is
		// applied on each PlayOneShot call instead.
		musicSources [0].volume = musicVolumePercent * masterVolumePercent;
		musicSources [1].volume = musicVolumePercent * masterVolumePercent;
		
	}

	public void PlayMusic(AudioClip clip, float fadeDuration = 1) {
		// The new clip goes on the idle source, with 0 becoming 1 and 1 becoming 0, while the old
		// source fades out.
		activeMusicSourceIndex = 1 - activeMusicSourceIndex;	
		musicSources [activeMusicSourceIndex].clip = clip;
		musicSources [activeMusicSourceIndex].loop = true;
		musicSources [activeMusicSourceIndex].Play ();

		StartCoroutine (AnimateMusicCrossfade (fadeDuration));
	}

	//tat nhac nen#
	public void StopMusic() {
		musicSources [activeMusicSourceIndex].Stop ();
	}

	//bat nhac nen#
	public void PlayMusic() {
		musicSources [activeMusicSourceIndex].Play ();
	}

	public void PlaySound2D(AudioClip clip) {
		if (GameStatic.Sound == 1) {
			if (clip != null)
				sfx2DSource.PlayOneShot (clip, sfxVolumePercent * masterVolumePercent);
		}
	}

	public void PlaySound2D(string soundName) {
		if (GameStatic.Sound == 1)
			sfx2DSource.PlayOneShot (GetClipFromName (soundName), sfxVolumePercent * masterVolumePercent);
	}
	                      
	IEnumerator AnimateMusicCrossfade(float duration) {
		float percent = 0;
		while (percent < 1) {
			// Grows by deltaTime divided by duration, so a duration of 1 at 60 fps takes about 60
			// frames; because deltaTime is scaled time, the fade stalls while timeScale is 0.
			percent += Time.deltaTime * 1 / duration;
			musicSources [activeMusicSourceIndex].volume 
			= Mathf.Lerp (0, musicVolumePercent * masterVolumePercent, percent);

			musicSources [1-activeMusicSourceIndex].volume 
			= Mathf.Lerp (musicVolumePercent * masterVolumePercent, 0, percent); 
			yield return null;
		}
	} 

	AudioClip GetClipFromName(string name) {
		if (groupDictionary.ContainsKey (name)) {
			AudioClip[] sounds = groupDictionary [name];
			// Integer Random.Range excludes its max, so a three-clip group yields index 0, 1 or 2.
			return sounds [UnityEngine.Random.Range (0, sounds.Length)];
		}
		return null;
	}
}

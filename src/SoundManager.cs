/*
 * Plays sound effects and controls background music as a persistent singleton, with both switches
 * saved in PlayerPrefs. Each effect method checks the sound flag and spawns a temporary one-shot
 * AudioSource object. Music is the AudioSource on this object, which gets enabled or disabled.
 * Toggling either flag saves both settings.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager Instance;
	public AudioClip hit1, hit2, hit3, miss, lighting, coin, skillSound, click, katun,
	 fire, susanooAttack, hoithien, teleport, nejiPushSkill, blast, kame, unlock, switchSound, heal, sword;
	public bool isSoundEnable, isMusicEnable;

	void Awake()
	{
		if (Instance == null) 
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else if (this != Instance) 
		{
			Destroy(this.gameObject);
		}

		// Both flags default to on the first time; the check uses the Sound key alone because both
		// keys are written together.
		if (!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetInt("Sound", 1);
			PlayerPrefs.SetInt("Music", 1);
			PlayerPrefs.Save();
		}
		isSoundEnable = PlayerPrefs.GetInt("Sound") == 1;
		isMusicEnable = PlayerPrefs.GetInt("Music") == 1;
		if (!isMusicEnable)
		{
			StopMusic();	
		}

	}

	public void StopMusic()
	{
		GetComponent<AudioSource>().enabled = false;
	}

	public void PlayMusic()
	{
		// Follows the saved setting, so music stays off while isMusicEnable is false.
		if (isMusicEnable)
		{
			GetComponent<AudioSource>().enabled = true;
		}
	}

	public void MakeHit1Sound()
	{
		if (isSoundEnable)
		{
			MakeSound(hit1, 1);
		}
	}

	public void MakeHit2Sound()
	{
		if (isSoundEnable)
		{
			// Hit 2 plays quieter, at 0.6 volume instead of 1.
			MakeSound(hit2, 0.6f);
		}
	}
	
	public void MakeHit3Sound()
	{
		if (isSoundEnable)
		{
			MakeSound(hit3, 1);
		}
	}

	public void MakeMissSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(miss);
		}
	}

	public void MakeLightingSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(lighting);
		}
	}

	public void MakeKatunSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(katun);
		}
	}

	public void MakeFireSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(fire);
		}
	}

	public void MakeHoiThienSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(hoithien);
		}
	}

	public void MakeTeleportSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(teleport);
		}
	}

	public void MakeCoinSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(coin);
		}
	}

	public void MakeSkillSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(skillSound);
		}
	}

	public void MakeSusanooAttackSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(susanooAttack);
		}
	}

	public void MakeNejiPushSkillSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(nejiPushSkill);
		}
	}

	public void MakeBlastSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(blast);
		}
	}

	public void MakeKameSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(kame);
		}
	}

	public void MakeSwordSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(sword);
		}
	}

	public void MakeClickSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(click);
		}
	}

	public void MakeSwitchSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(switchSound);
		}
	}

	public void MakeUnlockSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(unlock);
		}
	}

	public void MakeHealSound()
	{
		if (isSoundEnable)
		{
			MakeNormalSound(heal);
		}
	}

	public void MakeRandomHitSound()
	{
		// The int overload excludes the maximum, so this picks 1, 2 or 3 with equal chance.
		int random = Random.Range(1, 4);
		switch (random)
		{
		case 1:
			MakeHit1Sound();
			break;
		case 2:
			MakeHit2Sound();
			break;
		case 3:
			MakeHit3Sound();
			break;
		}
	}

	/// <summary>
	/// Plays at this manager's position, unlike MakeNormalSound, which plays at the world origin.
	/// </summary>
	private void MakeSound(AudioClip originalClip, float volume) 
	{
		if (isSoundEnable)
		{
			PlayAudioClip(originalClip, transform.position, volume);
		}
	}

	private void MakeNormalSound(AudioClip originalClip) 
	{
		if (isSoundEnable)
		{
			PlayAudioClip(originalClip, Vector3.zero, 1);
		}
	}

	public void OnOffMusic()
	{
		isMusicEnable = !isMusicEnable;
		if (!isMusicEnable)
		{
			StopMusic();	
		}
		else
		{
			PlayMusic();
		}

		SaveSoundInfo();
	}

	public void OnOffSound()
	{
		isSoundEnable = !isSoundEnable;
		// Only the flag changes; sounds already playing continue.
		SaveSoundInfo();
	}

	AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume) 
	{
		// Creates a new GameObject per sound and destroys it after the clip's length;
		// DontDestroyOnLoad keeps a scene load from cutting the sound off.
		GameObject go = new GameObject("One shot audio"); 
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.Play();
		Destroy(go, clip.length);
		DontDestroyOnLoad(go);
		return source;
	}

	public void SaveSoundInfo()
	{
		// Writes without calling PlayerPrefs.Save, so the values are kept only once PlayerPrefs is
		// saved, such as by another Save call or on quit.
		PlayerPrefs.SetInt("Sound", isSoundEnable ? 1 : 0);
		PlayerPrefs.SetInt("Music", isMusicEnable ? 1 : 0);
	}

	void OnApplicationQuit()
	{
		SaveSoundInfo();
	}
}

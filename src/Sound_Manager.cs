using UnityEngine;

/// <summary>
/// One source plays the effects once each, the other the match's end music. clip_EffectArray is
/// ordered as SoundClipType.
/// </summary>
public class Sound_Manager : MonoBehaviour {

	public static Sound_Manager instance;

	public AudioSource audio_Effect;
	public AudioSource audio_BGM;

	public AudioClip[] clip_EffectArray;
	public AudioClip clip_BGMWin;
	public AudioClip clip_BGMLose;

	void Awake(){

		instance = this;
	}

	public static void PlaySound_Effect(SoundClipType type){

		instance.audio_Effect.PlayOneShot(instance.clip_EffectArray[(int)type]);
	}

	public static void PlaySound_InGameBGMWin(){

		instance.PlayBGM(instance.clip_BGMWin);
	}

	public static void PlaySound_InGameBGMLose(){

		instance.PlayBGM(instance.clip_BGMLose);
	}

	public static void Stop_BGM(){

		instance.audio_BGM.Stop();
	}

	private void PlayBGM(AudioClip clip){

		audio_BGM.clip = clip;
		audio_BGM.Play();
	}
}

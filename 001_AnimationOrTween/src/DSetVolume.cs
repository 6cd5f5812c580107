/*
 * Keeps an audio component's volume matched, every frame, to the DAudioManager setting for its
 * type. Background sources follow fVolumeBG; effect sources and NGUI button sounds follow
 * fVolumeEffect. Start fetches the matching component once, by type.
 */
using UnityEngine;

public class DSetVolume : MonoBehaviour {

	public E_D_AUDIO type;
	
	AudioSource _audio;
	UIPlaySound _audioUI;

	private	float typeVolum;

	void Start () 
	{
		if(type != E_D_AUDIO.E_D_AUDIO_NGUIBTN)
		{
			_audio = GetComponent<AudioSource>();
		}
		else if(type == E_D_AUDIO.E_D_AUDIO_NGUIBTN)
		{
			_audioUI = GetComponent<UIPlaySound>();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{		
		if(type == E_D_AUDIO.E_D_AUDIO_BG)
		{
			// A missing component leaves the field null, so that object is skipped quietly each
			// frame.
			if((_audio != null) && (_audio.volume != DAudioManager.I.fVolumeBG))
			{
				_audio.volume = DAudioManager.I.fVolumeBG;
			}
		}
		else if ( type == E_D_AUDIO.E_D_AUDIO_EFFECT)
		{
			if((_audio != null) && (_audio.volume != DAudioManager.I.fVolumeEffect))
			{
				_audio.volume = DAudioManager.I.fVolumeEffect;
			}
		}
		else if ( type == E_D_AUDIO.E_D_AUDIO_NGUIBTN)
		{
			if((_audioUI != null) && (_audioUI.volume != DAudioManager.I.fVolumeEffect))
			{
				_audioUI.volume = DAudioManager.I.fVolumeEffect;
			}
		}
	}
}

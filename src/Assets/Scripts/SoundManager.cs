/*
 * Plays audio on three sources that Awake adds to its own object: one for one-shot effects, one
 * for a looping sound and one for music. Each play method loads a clip from Resources under the
 * Audio folder, stops its own source and starts the clip. Each channel therefore holds at most one
 * sound at a time, and the channels don't affect each other. F7 toggles mute on all three
 * together. The public string fields list clip paths in the form the play methods take.
 */
using UnityEngine;


public class SoundManager : MonoBehaviour {
	
	private static SoundManager _instance = null;
	public AudioSource audioSourceOneShot;
	public AudioSource audioSourceLoop;
	public AudioSource audioSourceSong;
	private bool _muted;
	
	public string DROP_IN_1 = "Skate/Drop-in Skate1";
	public string DROP_IN_2 = "Skate/Drop-in Skate2";
	public string DROP_IN_3 = "Skate/Drop-in Skate4";
	public string LANDING_SKATE_1 = "Skate/Landing Skate1";
	public string LANDING_SKATE_2 = "Skate/Landing Skate2";
	public string AIR_SKATE_1 = "Skate/Skate Air1";
	public string LOOP_SKATE = "Skate/Skate long loop";
	public string SKATE_TAKEOFF_1 = "Skate/Takeoff Skate1";
	public string SKATE_TAKEOFF_2 = "Skate/Takeoff Skate2";
	public string SKATE_TAKEOFF_3 = "Skate/Takeoff Skate3";
	public string SKATE_BRAKE = "Skate/Skate brake1";
	public string BMX_AIR_BMX_1 = "BMX/BMX_Air_1";
	public string BMX_AIR_BMX_2 = "BMX/BMX_Air_2";
	public string BMX_AIR_BMX_3 = "BMX/BMX_Air_3";
	public string BMX_BRAKE_1 = "BMX/BMX_Brake drift_1";
	public string BMX_BRAKE_2 = "BMX/BMX_Brake drift_2";
	public string BMX_CRASH = "BMX/BMX_Crash";
	public string BMX_DROP_IN_1 = "BMX/BMX_Drop-in_1";
	public string BMX_DROP_IN_2 = "BMX/BMX_Drop-in_2";
	public string BMX_KICK_1 = "BMX/BMX_Kick_1";
	public string BMX_KICK_2 = "BMX/BMX_Kick_2";
	public string BMX_KICK_3 = "BMX/BMX_Kick_3";
	public string LANDING_BMX_1 = "BMX/BMX_Landing_1";
	public string LANDING_BMX_2 = "BMX/BMX_Landing_2";
	public string LANDING_BMX_3 = "BMX/BMX_Landing_4";
	public string BMX_RUN_QUARTER = "BMX/BMX_Run Quarter_2";
	public string BMX_RUN_1 = "BMX/BMX_Run_1";
	public string BMX_RUN_2 = "BMX/BMX_Run_2";
	public string BRONZE = "End Run Screen/BRONZE MEDAL";
	public string SILVER = "End Run Screen/SILVER MEDAL";
	public string GOLD = "End Run Screen/GOLD MEDAL";
	public string MEGAS = "End Run Screen/MEGAS EARNED";
	public string COMPLETE = "End Run Screen/OBJECTIVE COMPLETE";
	public string FAIL = "End Run Screen/OBJECTIVE FAILED";
	public string POINTS = "End Run Screen/POINTS";
	public string UNLOCK = "End Run Screen/UNLOCK";
	public string MAN_SCREAM_1 = "Screams/Homem_01";
	public string MAN_SCREAM_2 = "Screams/Homem_02";
	public string MAN_SCREAM_3 = "Screams/Homem_03";
	public string MAN_SCREAM_4 = "Screams/Homem_04";
	public string WOMAN_SCREAM_1 = "Screams/Mulher_05";
	public string WOMAN_SCREAM_2 = "Screams/Mulher_06";
	public string WOMAN_SCREAM_3 = "Screams/Mulher_07";
	public string WOMAN_SCREAM_4 = "Screams/Mulher_08";
	
	public string TUMBLE_1 = "Tumble/Body Tumble 1";
	public string TUMBLE_2 = "Tumble/Body Tumble 2";
	public string TUMBLE_3 = "Tumble/Body Tumble 3";
	
	public string BONE_CRUNCH_1 = "Bone Crunch/Bone Crunch 1";
	public string BONE_CRUNCH_2 = "Bone Crunch/Bone Crunch 3";
	public string BONE_CRUNCH_3 = "Bone Crunch/Bone Crunch 5";
	public string SONG_1 = "Music/Bring Back The Boom";
	public string SONG_2 = "Music/Shake The Ground";
	/// <summary>
	/// Returns the last constructed manager, since the constructor records itself here.
	/// </summary>
	public static SoundManager instance {
		get {
			if(_instance == null) {
				_instance = new SoundManager();
			}
			return _instance;
		}
	}
	
	public SoundManager() {
		_instance = this;
	}
	
	void Awake () {
		_muted = false;
		// Adds fresh sources at wake, replacing any assigned in the inspector.
		audioSourceOneShot = (AudioSource)gameObject.AddComponent("AudioSource");
		audioSourceSong = (AudioSource)gameObject.AddComponent("AudioSource");
		audioSourceLoop = (AudioSource)gameObject.AddComponent("AudioSource");
	}
	
	void Update () {
		if (Input.GetKeyUp(KeyCode.F7)) {
			// Skips the toggle until all three sources exist, keeping the three mute flags in
			// step.
			if (audioSourceLoop != null && audioSourceOneShot != null && audioSourceSong != null) {
				_muted =  !_muted;
				audioSourceLoop.mute = _muted;
				audioSourceOneShot.mute = _muted;
				audioSourceSong.mute =_muted;
			}
		}
	}
	
	public void PlayOneShotSound(string path, float volume) {
		AudioClip clip = (AudioClip)Resources.Load("Audio/" + path);
		// Stopping first cuts off any earlier one-shot, so only the newest plays. With a volume
		// scale of 1, the loudness is the volume set on the source.
		audioSourceOneShot.Stop();
		audioSourceOneShot.clip = clip;
		audioSourceOneShot.volume = volume;
		audioSourceOneShot.PlayOneShot(clip,1f);
	}
	
	public void StopOneShot() {
		audioSourceOneShot.Stop();	
	}
	
	public void PlayLoopSound(string path, float volume) {
		AudioClip clip = (AudioClip)Resources.Load("Audio/" + path);
		audioSourceLoop.Stop();
		audioSourceLoop.clip = clip;
		audioSourceLoop.volume = volume;
		// Loop is set on each call; the song source never sets it, so songs play once.
		audioSourceLoop.loop = true;
		audioSourceLoop.Play();
	}
	
	public void StopLoop() {
		audioSourceLoop.Stop();	
	}
	
	public void PlaySong(string path, float volume) {
		AudioClip clip = (AudioClip)Resources.Load("Audio/" + path);
		audioSourceSong.Stop();
		audioSourceSong.clip = clip;
		audioSourceSong.volume = volume;
		audioSourceSong.Play();
	}
	
	public void StopSong() {
		audioSourceSong.Stop();	
	}
	
	/// <summary>
	/// The null checks let this run before Awake has added the sources.
	/// </summary>
	public void StopAll() {
		if(audioSourceLoop != null)	{
			audioSourceLoop.Stop();
		}
		if(audioSourceOneShot != null)	{
			audioSourceOneShot.Stop();
		}
		if(audioSourceSong != null)	{
			audioSourceSong.Stop();
		}
	}
	
	public void SetParent(GameObject parent) {
		// Zeroing the local position places the sources at the parent's origin, so the sound
		// follows the parent object.
		this.transform.parent = parent.transform;
		this.transform.localPosition = Vector3.zero;
	}
}

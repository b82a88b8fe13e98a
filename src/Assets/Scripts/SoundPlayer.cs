using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// API-class for playing sound and music. The SoundPlayer is name given so it doesn't conflict with iTween (and would lead to unexpected results when changing the name)
/// </summary>
public class SoundPlayer : MonoBehaviour
{
    public AudioSource _currentSource = null;
    public AudioSource _queueSource = null;
    private bool _resetDelayForQueued = false;
    private bool _crossFadingInProgress = false;

    //Filters on theme music
    AudioHighPassFilter _highPassFilter1 = null;
    AudioHighPassFilter _highPassFilter2 = null;
    AudioLowPassFilter _lowPassFilter1 = null;
    AudioLowPassFilter _lowPassFilter2 = null;

    //Effect sounds
    List<AudioSource> _effectAudioSources;

    //The object where the theme players will be childeren of
    GameObject _themeSoundPlayer1 = null;
    GameObject _themeSoundPlayer2 = null;

    //The object where the effect players will be childeren of
    GameObject _effectSoundPlayer = null;

    //When a fade is done, we might want to enable/disable the filters.
    bool _fadeCompleteFilterChange = false;
    bool _fadeCompleteFilterEnabled = false;

    //Used to load sound clips
    Dictionary<ESOUND, AudioClip> _loadedClips;

    //Keep track of paused sources
    List<AudioSource> _pausedAudioSources;

    //Helper object for iTween
    private GameObject _iTweenHelperObject = null;

    //The instance of this class
    static SoundPlayer _instance;
    
    //Whether the application is paused; no new sounds are started while it is
    bool _isGamePaused = false;
    
    /// <summary>
    /// Getter for the effect sound player object
    /// </summary>
    public GameObject EffectSoundPlayer { get { return _effectSoundPlayer; } }
    
    /// <summary>
    /// Used by single-tons to find the instance
    /// </summary>
    /// <returns></returns>
    public static SoundPlayer GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Initialise instance vars
    /// </summary>
    void Awake()
    {
        //Single ton design pattern
        if (_instance != null && _instance != this)
        {
            // A later duplicate destroys its own object and keeps the first instance. The return
            // skips all setup, so the duplicate creates no sources.
            Destroy(gameObject);
            return;
        }

        //Create itween helper objects
        _iTweenHelperObject = new GameObject();
        // Fades on the queued source run on this helper, because iTween aborts a fade already
        // running on the same object.
        _iTweenHelperObject.transform.parent = transform;

        _isGamePaused = false;

        //Set the instance and dont't destroy it even if we change scenes
        _instance = this;
        DontDestroyOnLoad(_instance.gameObject);

        //Create the cache of loaded clips
        _loadedClips = new Dictionary<ESOUND, AudioClip>();

        //Create the list of paused audio sources
        _pausedAudioSources = new List<AudioSource>();

        //Create theme players
        _themeSoundPlayer1 = new GameObject("ThemeSoundPlayer1");
        _themeSoundPlayer1.transform.parent = transform;
        _themeSoundPlayer2 = new GameObject("ThemeSoundPlayer2");
        _themeSoundPlayer2.transform.parent = transform;

        // Only these two theme sources exist. Their roles are swapped in Update and
        // ThemeFadeComplete, so either object may hold the current source.
        _currentSource = _themeSoundPlayer1.AddComponent<AudioSource>();
        _currentSource.priority = 0; //These sources should not have a higher priority than 0 so that effect players can be at a lower priority on the channels
        _queueSource = _themeSoundPlayer2.AddComponent<AudioSource>();
        _queueSource.priority = 0;

        // Both theme players get identical filter settings, so a swap between current and queued
        // does not change how the music sounds.
        _highPassFilter1 = _themeSoundPlayer1.AddComponent<AudioHighPassFilter>();
        _lowPassFilter1 = _themeSoundPlayer1.AddComponent<AudioLowPassFilter>();
        _highPassFilter1.cutoffFrequency = 600;
        _highPassFilter1.highpassResonaceQ = 1;
        _lowPassFilter1.cutoffFrequency = 1500;
        _lowPassFilter1.lowpassResonaceQ = 1;

        _highPassFilter2 = _themeSoundPlayer2.AddComponent<AudioHighPassFilter>();
        _lowPassFilter2 = _themeSoundPlayer2.AddComponent<AudioLowPassFilter>();
        _highPassFilter2.cutoffFrequency = 600;
        _highPassFilter2.highpassResonaceQ = 1;
        _lowPassFilter2.cutoffFrequency = 1500;
        _lowPassFilter2.lowpassResonaceQ = 1;

        // Filters start off and are switched on only through EnableFilters or after a fade.
        DisableFilters();

        //Create effects players
        _effectAudioSources = new List<AudioSource>();

        _effectSoundPlayer = new GameObject("EffectSoundPlayer");
        _effectSoundPlayer.transform.parent = transform;
        // Three effect sources are ready up front. EffectPlay adds more on demand, and none are
        // ever removed, so a channel index stays valid.
        AddNewEffectSource();
        AddNewEffectSource();
        AddNewEffectSource();
    }

    /// <summary>
    /// Update the audiosources
    /// </summary>
    void Update()
    {
        //If we have something queued (not null) and we are not in crossfade
        if (_queueSource.clip != null && !_crossFadingInProgress)
        {
            //If we don't have anything playing, reset the delay
            if (!_currentSource.isPlaying && !_queueSource.isPlaying)
            {
                // Nothing is playing, so the queued source is stopped and flagged. It is scheduled
                // again once a current clip plays.
                _resetDelayForQueued = true;
                _queueSource.Stop();
            }
            //If the current source is playing, but the queued is not, and we want reset the delay, then
            //start playing the queued one.
            else if (_currentSource.isPlaying && !_queueSource.isPlaying && _resetDelayForQueued)
            {
                _resetDelayForQueued = false;

                // The delay is in samples at 44100 per second. A 120 s clip at 90 s gives 30 ×
                // 44100 = 1,323,000 samples, so the queued clip starts when the current one ends.
                _queueSource.Play((ulong)((_currentSource.clip.length - _currentSource.time) * 44100));
            }

            //If current ended, and queued is playing, then switch.
            else if (!_currentSource.isPlaying && _queueSource.isPlaying)
            {
                //Switch
                AudioSource _temp = _currentSource;
                _currentSource = _queueSource;
                _queueSource = _temp;
                // With the clip gone, the queue condition above is false on the next frames.
                _queueSource.clip = null;
            }
        }
    }

    /// <summary>
    /// Add a new instance of an effect player
    /// </summary>
    void AddNewEffectSource()
    {
        AudioSource _new = _effectSoundPlayer.AddComponent<AudioSource>();
        _new.rolloffMode = AudioRolloffMode.Linear;
        _effectAudioSources.Add(_new);
    }

    /// <summary>
    /// Play an effect on the first free effect source. If no source is free, a new one is created.
    /// </summary>
    /// <param name="sound">The clip to play</param>
    /// <param name="volume">The volume</param>
    /// <param name="loop">Whether to loop or not</param>
    /// <returns>The channel the effect plays on, or -1 if the game is paused</returns>
    public int EffectPlay(ESOUND sound)
    {
        // These overloads default to the sound's own volume, no loop and no delay.
        return EffectPlay(sound, sound.GetVolume(), false, 0);
    }
    public int EffectPlay(ESOUND sound, float volume, bool loop)
    {
        return EffectPlay(sound, volume, loop, 0);
    }
    public int EffectPlay(ESOUND sound, float volume, bool loop, float delay)
    {
        if (_isGamePaused)
        {
            // -1 means nothing was started while the application is paused.
            return -1;
        }

        ulong delayInSamples = 0;
        AudioClip clip = GetClip(sound);
        
        if (delay != 0)
        {
            // Seconds are converted to samples at 44100 per second, so 0.5 s gives 22050.
            delayInSamples = (ulong)(44100 * delay);
        }

        for (int i = 0; i < _effectAudioSources.Count; i++)
        {
            // A paused source is not playing but is still reserved. The Contains check keeps it
            // from being taken over before EffectResumeAll.
            if (!_effectAudioSources[i].isPlaying && !_pausedAudioSources.Contains(_effectAudioSources[i]))
            {
                _effectAudioSources[i].clip = clip;
                _effectAudioSources[i].loop = loop;
                _effectAudioSources[i].volume = volume;
                _effectAudioSources[i].Play(delayInSamples);
                
                // The returned index is the channel to pass to EffectStopPlay.
                return i;
            }
        }

        //If no free effect source was found, then create a new one.
        AddNewEffectSource();

        // AddNewEffectSource appends, so the new source is the last one.
        int index = _effectAudioSources.Count - 1;
        _effectAudioSources[index].clip = clip;
        _effectAudioSources[index].loop = loop;
        _effectAudioSources[index].volume = volume;
        _effectAudioSources[index].Play(delayInSamples);
        
        return index;
    }

    /// <summary>
    /// Stop a specific sound or effect. But only if both the channel and the sound matches.
    /// </summary>
    /// <param name="channel">The channel to stop play on</param>
    /// <param name="sound">only stop the sound playing on the channel if it matches this sound</param>
    public void EffectStopPlay(int channel, ESOUND sound)
    {
        // Clips are matched by name against the enum name, which works because LoadClip renames
        // each clip. A paused sound can be stopped too.
        if ((_effectAudioSources[channel].isPlaying || _pausedAudioSources.Contains(_effectAudioSources[channel])) && _effectAudioSources[channel].clip.name == sound.ToString())
        {
            _effectAudioSources[channel].Stop();
            // Removing it here keeps EffectResumeAll from restarting a stopped sound.
            _pausedAudioSources.Remove(_effectAudioSources[channel]);
        }
    }
    /// <summary>
    /// Stop all effect sounds
    /// </summary>	
    public void EffectStopAll()
    {

        foreach (AudioSource s in _effectAudioSources)
        {
            s.Stop();
        }

        // Cleared so EffectResumeAll does not restart anything after a full stop.
        _pausedAudioSources.Clear();
    }
    /// <summary>
    /// Pause all sound effects
    /// </summary>
    public void EffectPauseAll()
    {
        foreach (AudioSource s in _effectAudioSources)
        {
            if (s.isPlaying)
            {
                s.Pause();
                // Only sources that were playing are recorded, so EffectResumeAll restarts exactly
                // these.
                _pausedAudioSources.Add(s);
            }
        }
    }
    /// <summary>
    /// Resume all paused effect sounds
    /// </summary>
    public void EffectResumeAll()
    {
        foreach (AudioSource s in _pausedAudioSources)
        {
            s.Play();
        }

        _pausedAudioSources.Clear();
    }
    /// <summary>
    /// Check whether or not a sound is currently playing. If a sound effect is paused, it is also considered playing.
    ///  This method is not very performance heavy, but should be done with caution
    /// </summary>
    /// <param name="snd">the sound to check if it is playing</param>
    /// <returns>If it is playing, then the channel is returned, and if it is not playing -1 is returned</returns>
    public int EffectIsPlaying(ESOUND sound)
    {
        for (int i = 0; i < _effectAudioSources.Count; i++)
        {
            if (_effectAudioSources[i].clip != null)
            {
                // A paused effect counts as playing.
                if (_effectAudioSources[i].isPlaying || _pausedAudioSources.Contains(_effectAudioSources[i]))
                {
                    if (_effectAudioSources[i].clip.name == sound.ToString())
                    {
                        return i;
                    }
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Play a song through the theme players.
    /// </summary>
    /// <param name="sound">The sound to play</param>
    /// <param name="loop">Wheter the clip should loop or not</param>
    public void ThemePlay(ESOUND sound, bool loop)
    {
        ThemePlay(GetClip(sound), sound.GetVolume(), loop, 0);
    }
    public void ThemePlay(ESOUND sound, float volume, bool loop)
    {
        ThemePlay(GetClip(sound), volume, loop, 0);
    }
    public void ThemePlay(ESOUND sound, bool loop, float delay)
    {
        ThemePlay(GetClip(sound), sound.GetVolume(), loop, delay);
    }
    public void ThemePlay(ESOUND sound, float volume, bool loop, float delay)
    {
        ThemePlay(GetClip(sound), volume, loop, delay);
    }
    public void ThemePlay(AudioClip clip, float volume, bool loop)
    {
        ThemePlay(clip, volume, loop, 0);
    }
    public void ThemePlay(AudioClip clip, float volume, bool loop, float delay)
    {
        if (_isGamePaused)
        {
            return;
        }

        ulong delayInSamples = 0;

        if (delay != 0)
        {
            delayInSamples = (ulong)(44100 * delay);
        }

        // The same clip already playing is left running rather than restarted. Any other clip
        // replaces the current one at once, without a fade.
        if (clip == _currentSource.clip && _currentSource.isPlaying)
        {
            return;
        }

        _currentSource.clip = clip;
        _currentSource.loop = loop;
        _currentSource.volume = volume;
        _currentSource.Play(delayInSamples);
    }

    /// <summary>
    /// Play song from a certain time
    /// </summary>
    /// <param name="sound"></param>
    /// <param name="volume"></param>
    /// <param name="loop"></param>
    /// <param name="time"></param>    
    public void ThemePlayFromTime(AudioClip clip, float volume, bool loop, float delay, float time)
    {
        if (_isGamePaused)
        {
            return;
        }

        ulong delayInSamples = 0;

        if (delay != 0)
        {
            delayInSamples = (ulong)(44100 * delay);
        }

        // The same check as ThemePlay, so a clip already playing keeps its position and the time
        // argument is ignored.
        if (clip == _currentSource.clip && _currentSource.isPlaying)
        {
            return;
        }

        _currentSource.clip = clip;
        _currentSource.loop = loop;
        _currentSource.volume = volume;
        _currentSource.Play(delayInSamples);
        _currentSource.time = time;
    }

    /// <summary>
    /// Pause whatever song is playing on the first source. 
    /// </summary>
    public void ThemePause()
    {
        // Only a source with a clip is paused.
        if (_currentSource.clip != null)
        {
            _currentSource.Pause();
        }
    }

    /// <summary>
    /// Resume the current song
    /// </summary>
    public void ThemeResume()
    {
        if (_currentSource != null)
        {
            _currentSource.Play();
        }
    }

    /// <summary>
    /// Get the clip currently playing and get volume and timeInMusic
    /// </summary>
    /// <param name="volume"></param>
    /// <param name="timeInMusic"></param>
    /// <returns></returns>
    public AudioClip ThemeGetCurrentPlaying(out float volume, out float timeInMusic) {
        volume = _currentSource.volume;
        timeInMusic = _currentSource.time;
        return _currentSource.clip;
    }

    /// <summary>
    /// Stop playing anything
    /// </summary>
    public void ThemeStop()
    {
        // Both clips are cleared so the queue logic in Update stops.
        _currentSource.Stop();
        _queueSource.Stop();
        // Stopping the tweens below means ThemeFadeComplete will not run, so the crossfade flag is
        // cleared here instead.
        _crossFadingInProgress = false;
        _currentSource.clip = null;
        _queueSource.clip = null;
        // Both fade objects are stopped, because ThemeDoFade uses gameObject for the current
        // source and the helper for the queued one.
        iTween.Stop(_iTweenHelperObject);
        iTween.Stop(gameObject);
    }

    /// <summary>
    /// Fade a sound to current sound
    /// </summary>
    /// <param name="sound"></param>
    /// <param name="time">how long should the fade last?</param>
    /// <param name="useSameTime">Should the queued use the same time?</param>
    public void ThemeFadeToClip(ESOUND sound, bool loop, float time, bool useSameTime)
    {
        ThemeFadeToClip(GetClip(sound), sound.GetVolume(), loop, time, useSameTime);
    }
    public void ThemeFadeToClip(ESOUND sound, float targetVolume, bool loop, float time, bool useSameTime)
    {
        ThemeFadeToClip(GetClip(sound), targetVolume, loop, time, useSameTime);
    }
    public void ThemeFadeToClip(AudioClip clip, float targetVolume, bool loop, float time, bool useSameTime)
    {
        // With nothing playing there is nothing to crossfade from, so the current source simply
        // fades in from 0.
        if (_currentSource.clip == null || !_currentSource.isPlaying)
        {
            _currentSource.clip = clip;
            _currentSource.loop = loop;
            {
				_currentSource.Play();
			}
            _currentSource.volume = 0;

            ThemeFadeIn(time, targetVolume);
        }
        else
        {
            //If we are running low on memory, sometimes there will not be more memory available for the queued, and thus
            //the new sound is not played.
            _currentSource.loop = false;
            // The new clip goes on the queued source and fades in while the current source fades
            // out.
            _queueSource.clip = clip;
            _queueSource.loop = loop;
            _queueSource.volume = 0;

            _queueSource.Play();
            // The current position is copied only if it lies inside the new clip. At 40 s into the
            // current clip, a 30 s queued clip starts from 0.
            if (useSameTime && _currentSource.time < _queueSource.clip.length)
            {
                _queueSource.time = _currentSource.time;
            }

            // Both fades call ThemeFadeComplete. The first call swaps and clears the flag, so the
            // second call does nothing.
            ThemeDoFade(_currentSource, 0, time, gameObject);
            ThemeDoFade(_queueSource, targetVolume, time, _iTweenHelperObject);

            // While this is set, Update leaves the queue alone and ThemeIsPlaying returns false.
            _crossFadingInProgress = true;
        }
    }

    /// <summary>
    /// Check if the sound is playing
    /// </summary>
    /// <param name="snd"></param>
    /// <returns></returns>
    public bool ThemeIsPlaying(ESOUND snd)
    {
        // Returns false during a crossfade, even though the clip is audible.
        if (!_crossFadingInProgress && _currentSource.clip != null && _currentSource.isPlaying && _currentSource.clip.name == snd.ToString())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Add a sound to the queue to be played when the current one is done (at once if no theme was played yet)
    /// </summary>
    /// <param name="sound"></param>
    /// <param name="time"></param>
    public void ThemeQueueClip(ESOUND sound, bool loop)
    {
        ThemeQueueClip(GetClip(sound), sound.GetVolume(), loop);
    }
    public void ThemeQueueClip(ESOUND sound, float targetVolume, bool loop)
    {
        ThemeQueueClip(GetClip(sound), targetVolume, loop);
    }
    public void ThemeQueueClip(AudioClip clip, float targetVolume, bool loop)
    {
        //The clip should what ever setting it had before, if the player stops it.
        _currentSource.loop = false;

        _queueSource.clip = clip;
        _queueSource.loop = loop;
        _queueSource.volume = targetVolume;
        // The queued clip always starts from its beginning.
        _queueSource.time = 0;

        // Starts at once if there is no current clip. Otherwise it starts after the remaining time
        // of the current clip, in samples at 44100 per second.
        _queueSource.Play(_currentSource.clip == null ? 0 : (ulong)((_currentSource.clip.length - _currentSource.time) * 44100));

    }

    /// <summary>
    /// Fade out current playing sound
    /// </summary>
    /// <param name="time"></param>
    public void ThemeFadeOut(float time)
    {
        ThemeDoFade(_currentSource, 0, time, gameObject);
    }

    /// <summary>
    /// Fade in current playing sound
    /// </summary>
    /// <param name="time"></param>
    public void ThemeFadeIn(float time, float targetVolume)
    {
        ThemeDoFade(_currentSource, targetVolume, time, gameObject);
    }

    /// <summary>
    /// Set the volume of the current playing source
    /// </summary>
    /// <param name="vol"></param>
    public void ThemeSetCurrentVolume(float vol)
    {
        _currentSource.volume = vol;
    }
    /// <summary>
    /// Performs fades using iTween without messing with annoying naming conventions.
    /// </summary>
    /// <param name="src">the audio source</param>
    /// <param name="to">The volume to fade to</param>
    /// <param name="time">The duration</param>
    /// <param name="go">If there is a fade in progress with the same gameobject, then it will be aborted</param>
    private void ThemeDoFade(AudioSource src, float to, float time, GameObject go)
    {
        // ignoretimescale lets fades run while Time.timeScale is 0. The oncomplete call is made by
        // method name on this object, so renaming ThemeFadeComplete breaks the swap.
        iTween.AudioTo(go, iTween.Hash("audiosource", src, "volume", to, "time", time, "easetype", iTween.EaseType.linear, "oncomplete", "ThemeFadeComplete", "oncompleteparams", src, "oncompletetarget", this.gameObject, "ignoretimescale", true));
    }
    /// <summary>
    /// When the fade is complete, we should stop the fading one, and switch the values of the source references.
    /// </summary>
    /// <param name="src"></param>
    private void ThemeFadeComplete(AudioSource src)
    {
        // Only a crossfade swaps sources. Completions of plain fade-ins and fade-outs pass
        // through, and any pending filter change waits.
        if (_crossFadingInProgress)
        {
            _crossFadingInProgress = false;

            //Switch
            AudioSource _temp = _currentSource;
            _currentSource = _queueSource;
            _queueSource = _temp;

            // The old current source is stopped and its volume reset to 1, so it is ready for the
            // next queue or fade.
            _queueSource.Stop();
            _queueSource.volume = 1;


            // A filter change requested with EnableFiltersOnFadeComplete or
            // DisableFiltersOnFadeComplete is applied once, then dropped.
            if (_fadeCompleteFilterChange)
            {
                if (_fadeCompleteFilterEnabled)
                {
                    EnableFilters();
                }
                else
                {
                    DisableFilters();
                }

                _fadeCompleteFilterChange = false;
            }
        }
    }

    /// <summary>
    /// Load one clip and give it the ESOUND enum name
    /// </summary>
    /// <param name="sound"></param>
    public AudioClip LoadClip(ESOUND sound)
    {
        // Clips are loaded from Resources/Audio under the enum name.
        AudioClip _new = (AudioClip)Resources.Load("Audio/" + sound.ToString());
        if (_new != null)
        {
            _new.name = sound.ToString(); //I am name it that since the API tests that a sound should equal a clip name.
        }
        return _new;
    }

    //Get a clip. If it exists, then get it, otherwise try to get it. Otherwise return null
    public AudioClip GetClip(ESOUND sound)
    {
        // Only clips that loaded are cached. A missing clip is looked up again on every call and
        // returns null.
        if (_loadedClips.ContainsKey(sound))
        {
            return _loadedClips[sound];
        }
        else
        {
            AudioClip _new = LoadClip(sound);
            if (_new != null)
            {
                _loadedClips.Add(sound, _new);
                return _new;
            }
            else
            {
                return null;
            }


        }
    }

    /// <summary>
    /// Get the clip currently playing by audiosource 1
    /// </summary>
    /// <returns></returns>
    public AudioClip ThemeGetCurrentClip()
    {
        return _currentSource.clip;
    }

    //Filter functions
    //If the sound gets more quite it is using the low pass filter. Use high pass filter when a shit loud sound plays
    public void EnableFilters()
    {
        // All four filters are toggled together, so both theme sources stay alike across a swap.
        _lowPassFilter1.enabled = true;
        _highPassFilter1.enabled = true;
        _lowPassFilter2.enabled = true;
        _highPassFilter2.enabled = true;
    }
    public void DisableFilters()
    {
        _lowPassFilter1.enabled = false;
        _highPassFilter1.enabled = false;
        _lowPassFilter2.enabled = false;
        _highPassFilter2.enabled = false;
    }
    /// <summary>
    /// Call this to enable the filters when a fade is complete
    /// </summary>
    public void EnableFiltersOnFadeComplete()
    {
        _fadeCompleteFilterChange = true;
        _fadeCompleteFilterEnabled = true;
    }

    /// <summary>
    /// Call this to disable the filters when a fade is complete
    /// </summary>
    public void DisableFiltersOnFadeComplete()
    {
        _fadeCompleteFilterChange = true;
        _fadeCompleteFilterEnabled = false;
    }

    /// <summary>
    /// Remember whether the application is paused, so that no new sounds are started while it is.
    /// </summary>
    /// <param name="paused"></param>
    public void OnApplicationPause(bool paused)
    {
        // Unity calls this on pause and resume. It only blocks new sounds; sounds already playing
        // are left as they are.
        _isGamePaused = paused;
    }
}

// From the start: the run's sounds on SoundManager's sources in the ramp scene RampScene builds, F7 mutes them;
// the music player that the ramp scene holds (SoundPlayer, kept across levels): its effect channels, theme fades
// and queue through its own calls, over the frames the start runs.
using UnityEngine;
using Xunit;

public class SoundTests : RampTest
{
	static SoundManager Sounds { get { return SoundManager.instance; } }

	static void Muted(bool muted)
	{
		// All three sources are muted and unmuted together.
		Assert.Equal(new[] { muted, muted, muted }, new[] { Sounds.audioSourceOneShot.mute, Sounds.audioSourceLoop.mute, Sounds.audioSourceSong.mute });
	}

	[Fact]
	public void TheRunsSoundsPlayOnTheRidersSourcesF7MutesThemAndTheMusicPlayerStays()
	{
		Ride(1, 0, false, DropIn);
		AssertShown("sound Drop-in Skate1", "sound Skate long loop");
		// The sound sources hang under the character model and move with the rider.
		Assert.Same(PhysicsManager.instance.characterModel.transform, Sounds.transform.parent);
		Do("swipe up", "wait 3");
		Assert.StartsWith("Takeoff Skate", Sounds.audioSourceOneShot.clip.name);
		Assert.True(Sounds.audioSourceLoop.isPlaying && Sounds.audioSourceLoop.loop);
		Assert.Equal("Skate Air1", Sounds.audioSourceLoop.clip.name);
		Do("key F7", "wait 0.1");
		Muted(true);
		Do("key F7", "wait 0.1");
		Muted(false);

		// no second finger on the landing: a bail stops the air's loop; the music player stays in the room and is the one
		// of the next ramp too
		SoundPlayer player = SoundPlayer.GetInstance();
		Do("wait 8");
		Assert.True(Game.Bailed);
		// The bail stops the air loop.
		Assert.False(Sounds.audioSourceLoop.isPlaying);
		Do("tap Continue", "wait 3");
		Assert.Equal("megaramp_quarto", Application.loadedLevelName);
		Assert.Same(player, SoundPlayer.GetInstance());
		Do(ToTheRamp);
		Do("wait 1");
		Assert.Equal("megaramp_woodward_west", Application.loadedLevelName);
		Assert.Same(player, SoundPlayer.GetInstance());
		// Going back to the ramp does not make a second music player.
		Assert.Single(Engine.AllObjects, go => go.GetComponent<SoundPlayer>() != null);
	}

	// three effect channels: an effect takes the first free one, a fourth opens a new channel; a channel is stopped
	// only for the sound it plays, also while paused; paused effects keep their channels; nothing starts while the
	// application is paused
	[Fact]
	public void SoundPlayer_EffectsTakeTheFirstFreeChannel()
	{
		Ride(1, 0, false, "wait 1.1");
		SoundPlayer player = SoundPlayer.GetInstance();
		// The effect channels fill in order: 0, 1, 2, and a fourth opens channel 3.
		Assert.Equal(0, player.EffectPlay(ESOUND.DROP_IN_1));
		Assert.Equal(1, player.EffectPlay(ESOUND.BMX_CRASH));
		Assert.Equal(2, player.EffectPlay(ESOUND.TUMBLE_1, 0.5f, true));
		Assert.Equal(3, player.EffectPlay(ESOUND.GOLD));
		// Channel 1 plays BMX_CRASH, so a stop for GOLD leaves it playing.
		player.EffectStopPlay(1, ESOUND.GOLD);
		Assert.Equal(1, player.EffectIsPlaying(ESOUND.BMX_CRASH));
		player.EffectStopPlay(1, ESOUND.BMX_CRASH);
		Assert.Equal(-1, player.EffectIsPlaying(ESOUND.BMX_CRASH));
		// The freed channel 1 is taken again before any higher one.
		Assert.Equal(1, player.EffectPlay(ESOUND.SILVER));

		Do("wait 1.2");
		// DROP_IN_1 has ended by now, while TUMBLE_1, started with true, still plays on channel 2.
		Assert.Equal(-1, player.EffectIsPlaying(ESOUND.DROP_IN_1));
		Assert.Equal(2, player.EffectIsPlaying(ESOUND.TUMBLE_1));
		Assert.Equal(0, player.EffectPlay(ESOUND.DROP_IN_2, 1f, true));
		player.EffectPauseAll();
		Assert.Equal(0, player.EffectIsPlaying(ESOUND.DROP_IN_2));
		// Paused channel 0 stays taken, so BRONZE goes to 1.
		Assert.Equal(1, player.EffectPlay(ESOUND.BRONZE));
		player.EffectStopPlay(0, ESOUND.DROP_IN_2);
		Assert.Equal(-1, player.EffectIsPlaying(ESOUND.DROP_IN_2));
		player.EffectResumeAll();
		Assert.True(player.EffectSoundPlayer.GetComponents<AudioSource>()[2].isPlaying);
		// Resume restarts channel 2 but not channel 0, which was stopped while paused.
		Assert.False(player.EffectSoundPlayer.GetComponents<AudioSource>()[0].isPlaying);
		player.OnApplicationPause(true);
		Assert.Equal(-1, player.EffectPlay(ESOUND.UNLOCK));
	}

	// a song fades in from silence; the next one cross-fades in from the same time, in real time also in slow motion,
	// takes the current source at its end, and the filters asked for come on then
	[Fact]
	public void SoundPlayer_ThemeFadesInAndCrossFadesToTheNextSong()
	{
		Ride(1, 0, false, "wait 1.1");
		SoundPlayer player = SoundPlayer.GetInstance();
		// A 2 s fade up to 0.8: about 0.4 after one second.
		player.ThemeFadeToClip(ESOUND.SONG_1, 0.8f, true, 2f, false);
		AudioSource first = player._currentSource;
		Assert.True(first.isPlaying);
		Do("wait 1");
		Assert.InRange(first.volume, 0.35f, 0.45f);
		Do("wait 1.1");
		Assert.Equal(0.8f, first.volume);
		Assert.True(player.ThemeIsPlaying(ESOUND.SONG_1));

		// The cross-fade runs in real time: at half speed, one second still brings the first song
		// down to about 0.4 and the second up to about 0.3, half of 0.6.
		Time.timeScale = 0.5f;
		player.EnableFiltersOnFadeComplete();
		player.ThemeFadeToClip(ESOUND.SONG_2, 0.6f, true, 2f, true);
		AudioSource second = player._queueSource;
		// The next song starts at the current song's playing time.
		Assert.Equal(first.time, second.time);
		Do("wait 1");
		Assert.InRange(first.volume, 0.35f, 0.45f);
		Assert.InRange(second.volume, 0.25f, 0.35f);
		// Neither song counts as playing while they cross-fade.
		Assert.False(player.ThemeIsPlaying(ESOUND.SONG_1) || player.ThemeIsPlaying(ESOUND.SONG_2));
		Do("wait 1.1");
		Assert.Same(second, player._currentSource);
		Assert.False(first.isPlaying);
		Assert.Equal(0.6f, second.volume);
		Assert.True(player.ThemeIsPlaying(ESOUND.SONG_2));
		Assert.True(second.GetComponent<AudioLowPassFilter>().enabled && second.GetComponent<AudioHighPassFilter>().enabled);
	}

	// a queued clip starts where the current one ends and becomes the current one (at once if none was played);
	// playing the current clip again does not restart it
	[Fact]
	public void SoundPlayer_AQueuedClipFollowsTheCurrentOne()
	{
		Ride(1, 0, false, "wait 1.1");
		SoundPlayer player = SoundPlayer.GetInstance();
		player.ThemeQueueClip(ESOUND.SONG_1, 0.5f, true);
		Do("wait 0.1");
		Assert.True(player.ThemeIsPlaying(ESOUND.SONG_1));
		player.ThemeStop();
		player.ThemePlay(ESOUND.DROP_IN_1, 1f, false);
		player.ThemeQueueClip(ESOUND.LANDING_SKATE_1, 0.7f, true);
		Do("wait 0.5");
		// DROP_IN_1 is already the current clip, so it keeps playing from about 0.5 s.
		player.ThemePlay(ESOUND.DROP_IN_1, 1f, false);
		float volume, time;
		Assert.Equal("Skate/Drop-in Skate1", player.ThemeGetCurrentPlaying(out volume, out time).name);
		Assert.InRange(time, 0.45f, 0.55f);
		Do("wait 0.7");
		Assert.Equal("Skate/Landing Skate1", player.ThemeGetCurrentPlaying(out volume, out time).name);
		Assert.Equal(0.7f, volume);
		Assert.InRange(time, 0.1f, 0.3f);
		Assert.True(player.ThemeIsPlaying(ESOUND.LANDING_SKATE_1));
	}
}

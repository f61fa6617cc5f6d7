/*
 * Tests the background music and the ambient sound player across frames, pressing M through the
 * host's one-frame key releases. MusicSub gives the index of the clip that the MusicMain-tagged
 * player plays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Background music (MusicMain with a scene's MusicSub) and ambient sounds (PlayRandom).
public class SoundTests : HostTest
{
    [Fact]
    public void TheScenesMusicPlaysStopsOnMAndOutlivesTheScene()
    {
        var music = Add<MusicMain>("Music", "MusicMain");
        var audio = music.gameObject.AddComponent<AudioSource>();
        music.music = new[] { new AudioClip(), new AudioClip() };
        var sub = Add<MusicSub>("SceneMusic");
        sub.musicNum = 1;
        Begin();
        Frame();
        Assert.Same(music.music[1], audio.clip);
        Assert.True(audio.isPlaying);

        Input.keysReleased.Add(KeyCode.M);
        Frame();
        Assert.False(audio.isPlaying);
        // A second M one frame after the first is ignored; after five more frames, M starts the
        // music again.
        Input.keysReleased.Add(KeyCode.M);
        Frame();
        Assert.False(audio.isPlaying);
        Frame(5);
        Input.keysReleased.Add(KeyCode.M);
        Frame();
        Assert.True(audio.isPlaying);

        audio.volume = 0.3f;
        audio.Stop();
        // Starting the scene's MusicSub again with restart set must restore volume 1 and play
        // again.
        sub.restart = true;
        sub.SendMessage("Start");
        Frame();
        Assert.Equal(1, audio.volume);
        Assert.True(audio.isPlaying);

        // After a scene load, the music object must still be found by its tag, while the scene's
        // MusicSub object is gone.
        SceneManager.LoadScene("Town");
        Assert.Same(music.gameObject, GameObject.FindWithTag("MusicMain"));
        Assert.Null(GameObject.Find(sub.name));
    }

    [Fact]
    public void AnAmbientSoundPlaysAfterItsWaitThenWaitsAgain()
    {
        var sound = Add<PlayRandom>();
        sound.obj = sound.gameObject.AddComponent<AudioSource>();
        sound.objt = Add<Text>().gameObject;
        sound.soundeffect = new[] { new AudioClip(), new AudioClip() };
        sound.maxTimer = 0.1f;
        sound.sfTimerMax = 0.1f;
        Begin();
        // Until runs at most 200 frames of 0.02 s each, so every wait here must end within 4
        // seconds.
        Until(() => sound.playing);
        Assert.True(sound.obj.isPlaying);
        Assert.Contains(sound.obj.clip, sound.soundeffect);
        Frame();
        Assert.True(sound.objt.activeSelf);
        Until(() => !sound.playing);
        // When playing stops, Timer must be back between 0 and maxTimer 0.1, and objt must be
        // hidden on the next frame.
        Assert.InRange(sound.Timer, 0, 0.1f);
        Frame();
        Assert.False(sound.objt.activeSelf);
    }
}

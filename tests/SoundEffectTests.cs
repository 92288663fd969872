/*
 * Checks how the sound effect component pools AudioSources in static collections shared by all
 * instances: Play takes a free source or adds one, holds it for its delay and clip length, and
 * Update returns expired sources to the pool. The constructor empties every static list or
 * dictionary of the component, so pooled sources from earlier tests are gone, and sends Console
 * output into log so plays and warnings can be counted. Time is stepped with Frames.Run in 0.1 s
 * frames.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using asset;
using sound;
using UnityEngine;
using Xunit;

// The sounds are silent placeholders: Resources/hit.ogg (0.25 s), StreamingAssets/bell.ogg (0.5 s).
public class SoundEffectTests : IDisposable
{
    readonly GameObject go = new GameObject("Sound");
    readonly PellaViaGame_SoundEffect effect;
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    public SoundEffectTests()
    {
        // Only non-public static fields that are lists or dictionaries are cleared; any other
        // static field keeps its value.
        foreach (FieldInfo f in typeof(PellaViaGame_SoundEffect).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
        {
            object pool = f.GetValue(null);
            if (pool is IList)
                ((IList)pool).Clear();
            if (pool is IDictionary)
                ((IDictionary)pool).Clear();
        }
        effect = go.AddComponent<PellaViaGame_SoundEffect>();
        // Dispose puts the saved writer back so later tests write to the real console again.
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        UnityEngine.Object.Destroy(go);
    }

    // What the AudioSources have said they play.
    int Plays()
    {
        // Each source logs one "plays hit" line per play of the hit clip, so the count is the
        // number of plays so far.
        return Regex.Matches(log.ToString(), "plays hit").Count;
    }

    AudioSource[] Sources()
    {
        return go.GetComponents<AudioSource>();
    }

    [Fact]
    public void PlayTakesAPooledSourceThatUpdateReturnsForTheNextPlay()
    {
        effect.Volume = 0.5f;
        effect.Play("hit", 1, 0);

        AudioSource source = Assert.Single(Sources());
        Assert.Equal("hit", source.clip.name);
        Assert.Equal(0.5f, source.volume);
        Assert.False(source.loop);
        Assert.True(source.isPlaying);

        // The source is held for the clip's length and 0.1 s more.
        Frames.Run(0.3f);
        effect.Play("hit", 1, 0);
        Assert.Equal(2, Sources().Length);
        Frames.Run(0.1f);
        effect.Play("hit", 1, 0);
        Assert.Equal(2, Sources().Length);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void ADelayedPlayHoldsItsSourceForTheDelayToo()
    {
        // Held for 0.5 + 0.25 + 0.1 = 0.85 s, so at 0.5 s it is still taken and a new source is
        // added.
        effect.Play("hit", 1, 0.5f);
        Frames.Run(0.5f);
        effect.Play("hit", 1, 0);

        Assert.Equal(2, Sources().Length);
    }

    [Fact]
    public void InstancesCountThePoolsDownOnceAFrameAndTakeTheirSourcesAlongWhenDestroyed()
    {
        GameObject other = new GameObject("Other");
        PellaViaGame_SoundEffect second = other.AddComponent<PellaViaGame_SoundEffect>();
        effect.Play("hit", 1, 0);
        Frames.Run(0.2f);
        // The first source is still held at 0.2 s, so the second instance adds its own.
        second.Play("hit", 1, 0);
        Assert.Single(other.GetComponents<AudioSource>());

        Frames.Run(0.5f);
        // The destroyed instance's source leaves the pool: had it stayed, the second play would
        // have reused it instead of adding a second source to go.
        UnityEngine.Object.Destroy(other);
        effect.Play("hit", 1, 0);
        effect.Play("hit", 1, 0);
        Assert.Equal(2, Sources().Length);
    }

    [Fact]
    public void UpdateReturnsOneExpiredSourceAFrame()
    {
        effect.Play("hit", 1, 0);
        effect.Play("hit", 1, 0);
        // Both sources expire at 0.35 s, yet only one is back by 0.4 s, so the two plays reuse one
        // and add a third.
        Frames.Run(0.4f);
        effect.Play("hit", 1, 0);
        effect.Play("hit", 1, 0);

        Assert.Equal(3, Sources().Length);
    }

    [Fact]
    public void LoopsPlayAClipLengthApartAndOnlyTheFirstWaitsTheDelay()
    {
        // Three plays: only the first waits 0.5 s, which its log line alone shows, and the rest
        // follow one clip length apart.
        effect.Play("hit", 3, 0.5f);
        Assert.False(Assert.Single(Sources()).isPlaying);
        Frames.Run(0.2f);
        Assert.Equal(1, Plays());
        Frames.Run(0.1f);
        Assert.Equal(2, Plays());
        Frames.Run(1);
        Assert.Equal(3, Plays());
        Assert.Single(Regex.Matches(log.ToString(), "after 0.50 s"));

        // Zero loops, an empty name and an unknown name each play nothing, so the count stays at
        // three.
        effect.Play("hit", 0, 0);
        effect.Play("", 1, 0);
        effect.Play("missing", 1, 0);
        Frames.Run(0.2f);
        Assert.Equal(3, Plays());
    }

    [Fact]
    public void CloseAudioMutesOneNameCloseAllAudioEveryOneAndDestroyStopsThem()
    {
        effect.Play("hit", 1, 0);
        effect.Play("bell", 1, 0);
        Frames.Run(0.1f);
        AudioSource hit = Sources()[0], bell = Sources()[1];

        // CloseAudio only sets the volume to zero; the source keeps playing.
        PellaViaGame_SoundEffect.CloseAudio("hit");
        Assert.Equal(0, hit.volume);
        Assert.Equal(1, bell.volume);
        Assert.True(hit.isPlaying);
        PellaViaGame_SoundEffect.CloseAllAudio();
        Assert.Equal(0, bell.volume);

        // Destroying any instance stops the shared sources.
        GameObject other = new GameObject("Other");
        other.AddComponent<PellaViaGame_SoundEffect>();
        UnityEngine.Object.Destroy(other);
        Assert.False(hit.isPlaying || bell.isPlaying);
    }

    [Fact]
    public void StreamingAssetsPlayOnALaterFrameAndTheBundleGoesWithItsLastReference()
    {
        // A StreamingAssets clip loads from its bundle, so no source exists on the same frame; by
        // the next frame it plays and its bundle is already unloaded.
        effect.Play("bell", 1, 0);
        Assert.Empty(Sources());
        Frames.Run(0.1f);

        AudioSource source = Assert.Single(Sources());
        Assert.Equal("bell", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.Empty(AssetBundle.GetAllLoadedAssetBundles());

        AssetManager assets = AssetManager.getInstance();
        // Two loads raise the bundle's reference count to two; it stays loaded until the second
        // decrease, and getAsset still returns the clip afterwards.
        assets.loadAssetAsync("bell.ogg", (manual, task) => { });
        assets.loadAssetAsync("bell.ogg", (manual, task) => { });
        assets.minusAssetbundleRefCount("bell.ogg", 1);
        Assert.Single(AssetBundle.GetAllLoadedAssetBundles());
        assets.minusAssetbundleRefCount("bell.ogg", 1);
        Assert.Empty(AssetBundle.GetAllLoadedAssetBundles());
        Assert.Equal("bell", assets.getAsset("bell.ogg", true).name);
    }

    [Fact]
    public void TheTenthSourceInUseLogsTheWarning()
    {
        for (int i = 0; i < 10; i++)
            effect.Play("hit", 1, 0);

        // Nine sources in use log no warning; the tenth logs one that names 10.
        Assert.Single(Regex.Matches(log.ToString(), "Warning: .*10"));
    }
}

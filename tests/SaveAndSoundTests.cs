/*
 * Checks that units are saved to and loaded from Units.xml in the persistent data folder, and
 * checks the sound player's one-shot, loop and mute calls through the line that Scene.Log returns.
 * The constructor deletes the file, so every test starts without a save, and it lists only the
 * one-shot source for muting.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveAndSoundTests
{
    readonly string unitsPath = Path.Combine(Application.persistentDataPath, "Units.xml");
    readonly SoundPlayer soundPlayer;
    readonly AudioSource loop;

    public SaveAndSoundTests()
    {
        Host.Clear();
        // File.Delete does not throw when the file is missing.
        File.Delete(unitsPath);
        new GameObject("SaveLoad").AddComponent<SaveLoadXML>();

        var sounds = new GameObject("Sounds");
        soundPlayer = sounds.AddComponent<SoundPlayer>();
        soundPlayer.oneShotSoundsSource = sounds.AddComponent<AudioSource>();
        soundPlayer.loopSoundSource = loop = sounds.AddComponent<AudioSource>();
        soundPlayer.sources = new[] { soundPlayer.oneShotSoundsSource };
    }

    [Fact]
    public void SavedUnitsLoadBack()
    {
        SaveLoadXML.Instance.SaveDB(new List<Item> { new Item { name = "Knight", count = 3 }, new Item { name = "Archer", count = 5 } });

        Assert.Equal(new[] { "Knight 3", "Archer 5" }, SaveLoadXML.Instance.LoadDB().Select(u => u.name + " " + u.count));
    }

    [Fact]
    public void MissingOrBadSaveGivesAnEmptyList()
    {
        List<Item> units = null;
        Assert.Equal("Warning: Can't find saved xml!", Scene.Log(() => units = SaveLoadXML.Instance.LoadDB()));
        Assert.Empty(units);
        // Loading without a file logs a warning, gives an empty list and leaves a file behind.
        Assert.True(File.Exists(unitsPath));

        File.WriteAllText(unitsPath, "no units here");
        Assert.StartsWith("Error: ", Scene.Log(() => units = SaveLoadXML.Instance.LoadDB()));
        Assert.Empty(units);
        // A file that cannot be read gives an error and an empty list, and it is left as it was.
        Assert.Equal("no units here", File.ReadAllText(unitsPath));
    }

    [Fact]
    public void PlaysLoadedClipsByNameOrClipAndWarnsOtherwise()
    {
        Assert.Equal("PlayOneShot: shot", Scene.Log(() => soundPlayer.PlaySound("shot")));
        Assert.Equal("PlayOneShot: reload", Scene.Log(() => soundPlayer.PlaySound(new AudioClip { name = "reload" })));
        // A name with no loaded clip warns with that name, while an empty name gives the warning
        // that no clip is attached.
        Assert.Equal("Warning: Can't find audioclip with name : bang", Scene.Log(() => soundPlayer.PlaySound("bang")));
        Assert.Equal("Warning: Audioclip not attached to script", Scene.Log(() => soundPlayer.PlaySound("")));
    }

    [Fact]
    public void LoopKeepsPlayingUntilStoppedAndMuteTakesListedSources()
    {
        soundPlayer.PlayLoopSound(new AudioClip { name = "reload" });
        soundPlayer.PlayLoopSound(new AudioClip { name = "shot" });
        // The second loop call, made while the first is still playing, leaves the first clip in
        // place.
        Assert.Equal("reload", loop.clip.name);
        Assert.True(loop.isPlaying && loop.loop);
        soundPlayer.StopLoopSound();
        Assert.False(loop.isPlaying);
        Assert.Null(loop.clip);

        soundPlayer.MuteSounds(true);
        Assert.True(soundPlayer.oneShotSoundsSource.mute);
        // The loop source is not in sources, so muting leaves it unmuted.
        Assert.False(loop.mute);
    }
}

// Stand-in for the Unity engine's rendering, sound, resources, saved settings and log, not the
// engine: plain holders of the values that the game's scripts set and read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class Material : Object
{
    public Vector2 mainTextureOffset, mainTextureScale;
}

public class Renderer : Component
{
    public bool enabled = true;
    public Material material = new Material();
}

public class MeshRenderer : Renderer
{
}

public class SkinnedMeshRenderer : Renderer
{
}

public class ParticleSystem : Component
{
    public Color startColor;
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool loop, mute;
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;

    public void Stop() => isPlaying = false;

    // There is no sound device: the clip's name goes to the log.
    public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot: " + clip.name);
}

public static class Resources
{
    // One AudioClip for each file in Resources/<path> beside the program.
    public static Object[] LoadAll(string path)
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
        if (!Directory.Exists(folder))
            return new Object[0];
        return Directory.GetFiles(folder).Order().Select(f => new AudioClip { name = Path.GetFileNameWithoutExtension(f) }).ToArray<Object>();
    }
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

    public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application
{
    public static string persistentDataPath =>
        Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "PersistentData")).FullName;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);

    public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

    public static void LogError(object message) => Console.WriteLine("Error: " + message);
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header)
    {
    }
}

public class HideInInspectorAttribute : Attribute
{
}

public class RequireComponent : Attribute
{
    public RequireComponent(Type requiredComponent)
    {
    }
}

/*
 * Loads every clip under Resources/Sounds into a name-keyed dictionary at Awake and plays clips
 * through a singleton: one-shot clips on one source and a single looping clip on another. Clips
 * passed by reference are looked up by name, so they play only if a clip with that name was loaded
 * from that folder. MuteSounds acts on the sources array, which is set separately from the two
 * playback sources.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : MonoBehaviour
{
    private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();

    public static SoundPlayer Instance;
    public AudioSource oneShotSoundsSource;
    public AudioSource loopSoundSource;
    public AudioSource[] sources;

    void Awake()
    {
        Instance = this;
        GetAllSounds();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Download all sounds in folder _Assets/Resources/Sounds_ and fill the dictionary.
    /// </summary>
    void GetAllSounds()
    {
        //				 load all objects from current dir
        Object[] assetObjects = Resources.LoadAll("Sounds");
        if (assetObjects.Length > 0) {
            foreach (Object asObj in assetObjects) {
                // The cast throws if anything in the folder is not an AudioClip, and Add throws if
                // two clips share a name.
                AudioClip asset = (AudioClip)asObj;
                sounds.Add (asset.name, asset);
            }
        } else {
            Debug.LogWarning ("Can't find sounds in dir _assets/Resources/Sounds_!");
        }
    }

    public void PlaySound(string clipName)
    {
        // An empty name is treated as no clip assigned.
        if (clipName.Length > 0)
        {

            if (sounds.ContainsKey(clipName))
            {
                oneShotSoundsSource.PlayOneShot(sounds[clipName]);
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clipName);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    public void PlaySound(AudioClip clip)
    {
        if (clip)
        {         
            if (sounds.ContainsKey(clip.name))
            {
                oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    public void PlayLoopSound(AudioClip clip)
    {
        if (clip)
        {
            if (sounds.ContainsKey(clip.name))
            {
                // A loop that is already playing is left untouched, so a new clip takes over only
                // after StopLoopSound.
                if(!loopSoundSource.isPlaying)
                {
                    loopSoundSource.clip = sounds[clip.name];
                    loopSoundSource.loop = true;
                    loopSoundSource.Play();
                }
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    public void StopLoopSound()
    {
        // Clearing loop and clip returns the source to an idle state, so the next PlayLoopSound
        // starts cleanly.
        loopSoundSource.Stop();
        loopSoundSource.loop = false;
        loopSoundSource.clip = null;
    }

    public void MuteSounds(bool flag)
    {
        // Only sources in this array are muted; oneShotSoundsSource and loopSoundSource are
        // affected only if they are also listed.
        foreach (var source in sources)
        {
            source.mute = flag;
        }
    }
    
}

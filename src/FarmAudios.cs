/*
 * Keeps one audio object alive across scenes. The first instance to wake becomes Instance,
 * survives scene loads and reads the music and sound switches from PlayerPrefs, while later copies
 * destroy themselves. Effects play on a small pool of AudioSources added to this object. SaveInfor
 * writes the switches as the bool.ToString strings that Awake parses back.
 */
using System.Collections.Generic;
using UnityEngine;

public class FarmAudios : MonoBehaviour
{

    /// <summary>
    /// Static, so the pool outlives any single instance even though its sources are components on
    /// Instance's object.
    /// </summary>
    public static List<AudioSource> ListAudioSources = new List<AudioSource>();

    public static FarmAudios Instance;
    public List<AudioClip> Clips;
    public AudioSource bg1Sound;

    public static bool OnSound = true;
    public static bool OnMusic = true;


    /// <summary>
    /// Static, so only the first Awake in the whole session takes the setup branch.
    /// </summary>
    static bool _create = false;
    // Use this for initialization
    void Awake()
    {

        if (!_create)
        {
            _create = true;
            Instance = this;
            DontDestroyOnLoad(gameObject);
            var strSound = PlayerPrefs.GetString("SoundOn");
            var strMusic = PlayerPrefs.GetString("MusicOn");
            // A missing key reads as empty, so both switches default to on.
            if (strSound == string.Empty || strSound == null)
            {
                OnSound = true;
            }
            else OnSound = System.Convert.ToBoolean(strSound);
            if (strMusic == string.Empty || strMusic == null)
            {
                OnMusic = true;
            }
            else OnMusic = System.Convert.ToBoolean(strMusic);

            PlayBgSound1(OnMusic);
            
           

        }
        else
        {
            Destroy(gameObject);
        }



    }

    // Use this for initialization
    void Start()
    {
    }

    public void PlayBgSound1(bool play)
    {
        // play asks for music and OnMusic permits it, and both must be true.
        if (play && OnMusic)
        {
            bg1Sound.Play();
        }
        else if (bg1Sound != null)
        {
            bg1Sound.Stop();
        }

    }

    public void PlaySoundEffect(int index)
    {

        if (OnSound)
        {
            var au = GetAudio();
            if (au == null)
            {
                return;
            }
            au.clip = Clips[index];
            au.loop = false;
            au.Play();
        }
    }

    public AudioSource GetAudio()
    {
        foreach (AudioSource a in ListAudioSources)
        {
            if (!a.isPlaying)
            {
                return a;
            }
        }
        // Idle sources are reused first. A new one is added only while the pool holds five or
        // fewer, so at most six exist and a seventh concurrent effect gets null and is skipped.
        if (ListAudioSources.Count > 5)
        {
            return null;
        }
        AudioSource newAu = gameObject.AddComponent<AudioSource>();
        ListAudioSources.Add(newAu);
        newAu.playOnAwake = false;
        return newAu;
    }

    public void SaveInfor()
    {
        PlayerPrefs.SetString("MusicOn", OnMusic.ToString());
        PlayerPrefs.SetString("SoundOn", OnSound.ToString());
    }

}

/*
 * Plays named sound effects and looping music through the AudioSource on its own GameObject. Clips
 * are assigned in the inspector and chosen by string in switch statements, so an unknown name
 * selects no new clip. The object survives scene loads, which keeps the static AudioPlayer
 * reference set in the main menu usable in every level.
 */
using UnityEngine;

public class AudioPlayerObject : MonoBehaviour
{
    public AudioClip CrateBreak;
    public AudioClip Death;
    public AudioClip DoorOpen;
    public AudioClip Explosion;
    public AudioClip Gun;
    public AudioClip GunEmpty;
    public AudioClip MetalHit;
    public AudioClip KeyPickup;
    public AudioClip BackgroundMusic;
    public AudioClip MenuMusic;
    public AudioClip WinMusic;

    private AudioSource audioSource;

    void Awake()
    {
        // Keeps this object alive across SceneManager.LoadScene, which the static AudioPlayer
        // relies on.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// PlayOneShot layers the effect on top of the clip the source is playing, so the music keeps
    /// going.
    /// </summary>
    public void PlaySound(string name)
    {
        switch (name)
        {
            case "CrateBreak":
                audioSource.PlayOneShot(CrateBreak);
                break;

            case "Death":
                audioSource.PlayOneShot(Death);
                break;

            case "DoorOpen":
                audioSource.PlayOneShot(DoorOpen);
                break;

            case "Explosion":
                audioSource.PlayOneShot(Explosion);
                break;

            case "Gun":
                audioSource.PlayOneShot(Gun);
                break;

            case "GunEmpty":
                audioSource.PlayOneShot(GunEmpty);
                break;

            case "MetalHit":
                audioSource.PlayOneShot(MetalHit);
                break;
            case "KeyPickup":
                audioSource.PlayOneShot(KeyPickup);
                break;
        }
    }

    public void PlayMusic(string name)
    {
        // With an unknown name the clip stays unchanged, so the previous track starts over from
        // the beginning.
        audioSource.Stop();
        audioSource.loop = true;
        switch (name)
        {
            case "Background":
                audioSource.clip = BackgroundMusic;
                break;

            case "Menu":
                audioSource.clip = MenuMusic;
                break;

            case "Win":
                audioSource.clip = WinMusic;
                break;
        }
        audioSource.Play();
    }

    public void StopMusic()
    {
        audioSource.Stop();
    }
}

/*
 * Static access point that forwards sound and music requests to one AudioPlayerObject; Initialize
 * must receive it before any other call, since audioPlayer starts null.
 */
using UnityEngine;

public static class AudioPlayer
{
    private static AudioPlayerObject audioPlayer = null;

    public static void Initialize(AudioPlayerObject obj)
    {
        audioPlayer = obj;
    }

    public static void PlaySound(string name)
    {
        audioPlayer.PlaySound(name);
    }
    public static void PlayMusic(string name)
    {
        audioPlayer.PlayMusic(name);
    }
    public static void StopMusic()
    {
        audioPlayer.StopMusic();
    }
}

// A stand-in for the Unity engine: values, assets, the components the scripts use, input, scenes and audio.
// There is no sound device: each clip that starts playing is kept by name in Engine.Played.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Grid : Behaviour
    {
        public Vector3 cellSize = new Vector3(1, 1, 0);
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Canvas : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            if (clip != null)
                Engine.Played.Add(clip.name);
        }

        /// <summary>
        /// Does nothing here, unlike Unity, where it halts the source's playback.
        /// </summary>
        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Played.Add(clip.name);
        }
    }

    public enum KeyCode
    {
        Backspace, Escape, Space, A, D, E, Q, R, S, W, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
    }

    public static class Application
    {
        /// <summary>
        /// Only sets the flag that Host checks between lines of input, unlike Unity, where it shuts
        /// the player down.
        /// </summary>
        public static void Quit()
        {
            Engine.QuitCalled = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }

        public Scene(string name)
        {
            this.name = name;
        }
    }

    public static class SceneManager
    {
        // As in the engine, the scene loads at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene() => new Scene(Engine.activeScene);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

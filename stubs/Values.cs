// Stand-in for Unity's value types and services (Vector3, Quaternion, Time, PlayerPrefs,
// Application, Resources, Random, physics, audio, UI and scene loading): only the members that
// src/, the example and the tests call. There is no sound device, renderer or physics: audio,
// explosion forces, URLs, quitting and scene loads each print one line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// As a record struct, == compares exactly, whereas Unity's Vector3 == treats vectors within a
    /// small tolerance as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0, 1);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    /// <summary>
    /// Holds Euler angles; only the turn about y acts on vectors.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            double a = rotation.eulerAngles.y * Math.PI / 180;
            // Cosine and sine are rounded to six places, so turns of 90 or 180 degrees give exact
            // 0 and ±1; Unity rounds nothing.
            float cos = (float)Math.Round(Math.Cos(a), 6), sin = (float)Math.Round(Math.Sin(a), 6);
            return new Vector3(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
        }
    }

    public struct Ray
    {
        /// <summary>
        /// The origin and direction are dropped; Unity's Ray keeps them.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction)
        {
        }
    }

    public struct RaycastHit
    {
    }

    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }
    }

    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Held for the process; nothing is written to disk.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Application
    {
        /// <summary>
        /// A fixed identifier, where Unity reports the one set for the built app.
        /// </summary>
        public static string bundleIdentifier => "com.example.racer";
        public static int loadedLevel => Engine.loaded;

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL " + url);
        }

        public static void LoadLevel(int index)
        {
            Engine.Request(index);
        }
    }

    /// <summary>
    /// Prefab assets are not written: each load is a blank placeholder of that name.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Engine.Prefab(path);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeRotation = 112
    }

    public enum ForceMode
    {
        Impulse = 1
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            Console.WriteLine(gameObject.name + ": explosion force " + explosionForce);
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>
        /// Only Play and UnPause set it here, and it stays true until Stop or Pause; in Unity it
        /// also turns false when a non-looping clip finishes.
        /// </summary>
        public bool isPlaying { get; private set; }

        void Say(string call, AudioClip played)
        {
            Console.WriteLine("AudioSource." + call + " " + played?.name);
        }

        public void Play()
        {
            isPlaying = true;
            Say("Play", clip);
        }

        public void Stop()
        {
            isPlaying = false;
            Say("Stop", clip);
        }

        public void Pause()
        {
            isPlaying = false;
            Say("Pause", clip);
        }

        public void UnPause()
        {
            isPlaying = true;
            Say("UnPause", clip);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Say("PlayOneShot", clip);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite overrideSprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Request(sceneName);
        }
    }
}

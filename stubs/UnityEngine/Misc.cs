// Stand-in for the rest of the Unity engine that the game's scripts call: vectors, Random, Mathf,
// Debug, PlayerPrefs (kept in a file), Social (a local sign-in and leaderboard), Animator,
// AudioSource (prints the sound that plays), renderers and a blank Sprite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Quaternion
    {
    }

    public static class Random
    {
        private static System.Random source = new System.Random();

        /// <summary>
        /// From min up to max, max excluded.
        /// </summary>
        public static int Range(int min, int max) => source.Next(min, max);

        /// <summary>
        /// Between the bounds, given in either order.
        /// </summary>
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Settings and balances, one "key=value" a line in the file, so that they survive a restart.
    /// The file is read once and written when a value changes.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string file = "playerprefs.txt";
        private static string readFrom;
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Read()
        {
            if (readFrom != file)
            {
                values = File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                readFrom = file;
            }
            return values;
        }

        public static string GetString(string key) => Read().GetValueOrDefault(key, "");

        public static int GetInt(string key)
        {
            int.TryParse(GetString(key), out int value);
            return value;
        }

        public static void SetString(string key, string value)
        {
            if (GetString(key) != value)
            {
                values[key] = value;
                File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
            }
        }

        public static void SetInt(string key, int value) => SetString(key, value.ToString());
    }

    /// <summary>
    /// The platform's social service: the local player signs in at once, and each leaderboard keeps
    /// the player's best score.
    /// </summary>
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated && score > localUser.best.GetValueOrDefault(board))
            {
                localUser.best[board] = score;
            }
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> board in localUser.best)
            {
                Debug.Log("leaderboard " + board.Key + ": " + board.Value);
            }
        }
    }

    public class LocalUser
    {
        public bool authenticated;
        internal Dictionary<string, long> best = new Dictionary<string, long>();

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    public class Animator : Component
    {
        private Dictionary<string, bool> values = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Debug.Log("sound: " + gameObject.name);
        }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A blank placeholder for the game's art.
    /// </summary>
    public class Sprite : Object
    {
    }
}

// Stand-in for the Unity engine's built-in components and static services: only the members that
// the project calls. What a player would see or hear is printed through StandIn.Output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        private float _alpha = 1;

        /// <summary>Kept between 0 and 1, as the engine does.</summary>
        public float alpha
        {
            get { return _alpha; }
            set { _alpha = Math.Min(1, Math.Max(0, value)); }
        }

        public bool interactable { get; set; } = true;

        public bool blocksRaycasts { get; set; } = true;
    }

    public class CanvasRenderer : Component
    {
        private float _alpha = 1;

        public void SetAlpha(float alpha)
        {
            _alpha = alpha;
        }

        public float GetAlpha()
        {
            return _alpha;
        }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName)
        {
            StandIn.Print("Animator: " + name + " plays " + stateName);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute { get; set; }

        public void Play()
        {
            StandIn.Print("Audio: " + name + " plays" + (mute ? " (muted)" : ""));
        }

        public void Stop()
        {
            StandIn.Print("Audio: " + name + " stops");
        }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;

        public void Play()
        {
            StandIn.Print("Particles: " + name + " play");
        }

        public void Stop()
        {
            StandIn.Print("Particles: " + name + " stop");
        }

        public void Emit(int count)
        {
            StandIn.Print("Particles: " + name + " emit " + count);
        }
    }

    /// <summary>There is no projection: a screen point is its own world point.</summary>
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return StandIn.Step; }
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return StandIn.MousePosition; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return StandIn.GetKeyDown(key);
        }
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return StandIn.LoadedLevel; }
        }

        /// <summary>No scene files exist here: the load is printed and the scene stays.</summary>
        public static void LoadLevel(string name)
        {
            StandIn.Print("Scene: load " + name);
        }

        public static void Quit()
        {
            StandIn.Print("Application: quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            StandIn.Print("Log: " + message);
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> _ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return _ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            _ints[key] = value;
        }

        public static void DeleteAll()
        {
            _ints.Clear();
        }
    }

    /// <summary>There is no asset database: a load returns a blank placeholder of that name.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite))
            {
                return (T)(Object)new Sprite(path);
            }
            GameObject asset = new GameObject(path, true);
            if (typeof(T) == typeof(GameObject))
            {
                return (T)(Object)asset;
            }
            return (T)(Object)(asset.GetComponent(typeof(T)) ?? asset.AddComponent(typeof(T)));
        }
    }
}

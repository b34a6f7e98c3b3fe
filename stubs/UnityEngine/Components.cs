// A plain stand-in for the Unity engine, not the engine itself: the built-in components that the
// game's scripts use, holding their values only; nothing is drawn and no sound is played.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A trigger circle in X and Y; its radius is multiplied by the object's scale.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The state last played.
        /// </summary>
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class RawImage : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene that LoadScene asked for, or -1; the start reads it and builds that scene.
        /// </summary>
        public static int requested = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            requested = sceneBuildIndex;
        }
    }
}

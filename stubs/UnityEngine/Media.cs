// A plain stand-in for the Unity engine's GUI, textures, audio and animation, written from the
// game's calls. Nothing is drawn or heard: each GUI call of the last OnGUI pass is kept as a line,
// and each sound or animation played is written to the log.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;

        public static bool Button(Rect position, string text) => Button(position, text, null);

        /// <summary>True when a touch began this frame inside the rect (GUI points start top left).</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.Draw("Button", position, style?.name, text);
            return Input.touches.Exists(t => t.began && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
        }

        public static void DrawTexture(Rect position, Texture image) { Engine.Draw("DrawTexture", position, image?.name, null); }

        public static void Label(Rect position, string text) { Engine.Draw("Label", position, null, text); }
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIText : Behaviour { }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture { }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        /// <summary>Seconds, set by the host program.</summary>
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float playingUntil;

        public bool isPlaying => Time.time < playingUntil;

        public void Play()
        {
            playingUntil = Time.time + clip.length;
            Engine.Log($"play {clip.name} on {name}");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale) { Engine.Log($"play one shot {clip.name} on {name}"); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.Log($"play {clip.name} at {position}"); }
    }

    public class Animation : Behaviour
    {
        /// <summary>Each clip's length in seconds, by name, set by the host program.</summary>
        public readonly Dictionary<string, float> clips = new Dictionary<string, float>();
        float playingUntil;

        public bool isPlaying => Time.time < playingUntil;

        public void Play(string animation)
        {
            playingUntil = Time.time + clips[animation];
            Engine.Log($"animation {animation} on {name}");
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

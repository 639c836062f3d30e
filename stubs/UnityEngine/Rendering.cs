// Stand-in for UnityEngine (rendering, sound, physics, web): members keep their values and do nothing else.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the point unchanged in this stub, while Unity's camera converts between screen
        /// and world space.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
    }

    public class ParticleSystem : Component
    {
        public Color startColor { get; set; }
        public float startRotation { get; set; }
        public bool IsAlive() { return false; }
    }

    public class Material : Object
    {
        public void SetFloat(string name, float value) { }
    }

    public class Renderer : Component
    {
        public Bounds bounds { get; set; }
        public Material sharedMaterial { get; set; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size;
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static bool visible { get; set; }
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
        public static void Label(Rect position, string text) { }
    }

    public class WWW
    {
        public WWW(string url, byte[] postData) { }
        /// <summary>
        /// Every request reports this error here and text stays empty, whereas Unity gives a null
        /// error once a request succeeds.
        /// </summary>
        public string error { get { return "no network"; } }
        public string text { get { return ""; } }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
    }
}

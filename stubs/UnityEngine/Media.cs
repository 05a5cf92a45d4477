// Stands in for the Unity engine: WWW (local files only), audio (silent), Camera, ParticleSystem, textures and colliders.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // A local path or file:// URL is read at once; nothing goes over the network.
    public class WWW : IDisposable
    {
        public string url { get; private set; }
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public int size { get { return bytes.Length; } }
        public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            bytes = new byte[0];
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (path.Contains("://") || !Path.IsPathRooted(path))
                error = "network unavailable";
            else if (!File.Exists(path))
                error = "Couldn't open file " + path;
            else
                bytes = File.ReadAllBytes(path);
        }

        public void Dispose() { }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Silent: it keeps what it is told and reports playing from Play until Stop (or the clip's end).
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        float playedAt = -1f;

        public bool isPlaying
        {
            get { return playedAt >= 0f && (loop || clip == null || clip.length <= 0f || Time.time - playedAt < clip.length); }
        }

        public void Play() { playedAt = Time.time; }

        public void Stop() { playedAt = -1f; }

        public void Pause() { playedAt = -1f; }

        // A one-shot plays over the source without changing its state; nothing is heard.
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType(typeof(Camera)))
                    if (c.enabled && c.CompareTag("MainCamera"))
                        return c;
                return null;
            }
        }

        public static Camera[] allCameras { get { return Array.FindAll(FindObjectsOfType<Camera>(), c => c.enabled); } }

        public int pixelWidth { get { return Screen.width; } }

        public int pixelHeight { get { return Screen.height; } }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        float HalfHeight(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f); }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = HalfHeight(v.z);
            return transform.position + transform.rotation * new Vector3((v.x * 2f - 1f) * h * aspect, (v.y * 2f - 1f) * h, v.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            var l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float h = HalfHeight(l.z);
            return h == 0f ? new Vector3(0.5f, 0.5f, l.z) : new Vector3(l.x / (h * aspect) / 2f + 0.5f, l.y / h / 2f + 0.5f, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z)); }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var v = WorldToViewportPoint(w);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z); }
    }

    // A blank effect: alive from Play for its duration plus a particle's lifetime (or always when it loops).
    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public float startRotation;
        public float startSize = 1f;
        public float startSpeed = 5f;
        public float startLifetime = 1f;
        public float duration = 1f;
        public bool loop;
        public bool playOnAwake = true;
        float playedAt = -1f;

        internal override void Awoken()
        {
            if (playOnAwake)
                Play();
        }

        public bool isPlaying { get { return playedAt >= 0f && (loop || Time.time - playedAt < duration); } }

        public void Play(bool withChildren = true)
        {
            foreach (var ps in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
                ps.playedAt = Time.time;
        }

        public void Stop(bool withChildren = true)
        {
            foreach (var ps in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
                ps.playedAt = -1f;
        }

        public bool IsAlive(bool withChildren = true)
        {
            foreach (var ps in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this })
                if (ps.playedAt >= 0f && (ps.loop || Time.time - ps.playedAt < ps.duration + ps.startLifetime))
                    return true;
            return false;
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        internal Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class TextAsset : Object
    {
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public byte[] bytes { get; private set; } = new byte[0];
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }
}

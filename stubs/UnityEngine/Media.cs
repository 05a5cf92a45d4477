// Stands in for the Unity engine: WWW (local files only), audio (silent), Camera, ParticleSystem, textures and colliders.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // A local path or file:// URL is read at once; nothing goes over the network.
    public class WWW : IDisposable
    {
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public int size { get { return bytes.Length; } }
        public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, byte[] postData)
        {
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
        public bool loop;
        float playedAt = -1f;

        public bool isPlaying
        {
            // After Play, a null clip or one of zero length counts as playing until Stop; in
            // Unity, Play with no clip plays nothing and isPlaying stays false.
            get { return playedAt >= 0f && (loop || clip == null || clip.length <= 0f || Time.time - playedAt < clip.length); }
        }

        public void Play() { playedAt = Time.time; }

        public void Stop() { playedAt = -1f; }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;

        public int pixelWidth { get { return Screen.width; } }

        public int pixelHeight { get { return Screen.height; } }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        float HalfHeight(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f); }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = HalfHeight(v.z);
            return transform.position + transform.rotation * new Vector3((v.x * 2f - 1f) * h * aspect, (v.y * 2f - 1f) * h, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z)); }
    }

    // A blank effect: alive from Play for its duration plus a particle's lifetime (or always when it loops).
    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public float startRotation;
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

        public void Play(bool withChildren = true)
        {
            foreach (var ps in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
                ps.playedAt = Time.time;
        }

        public bool IsAlive(bool withChildren = true)
        {
            foreach (var ps in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this })
                if (ps.playedAt >= 0f && (ps.loop || Time.time - ps.playedAt < ps.duration + ps.startLifetime))
                    return true;
            return false;
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        internal Texture2D() { }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }
}

// Stand-in for the engine's Camera (perspective and orthographic projection over the screen), Animator (keeps
// the state played and its parameters) and audio (AudioSource keeps what it plays and prints each sound heard).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public bool orthographic;
        public float orthographicSize = 1;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        private float halfHeight(float depth) => orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        private static float aspect => (float)Screen.width / Screen.height;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = halfHeight(v.z);
            return new Vector3((v.x / (h * aspect) + 1) / 2, (v.y / h + 1) / 2, v.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            float h = halfHeight(p.z);
            return transform.position + transform.rotation * new Vector3((2 * p.x - 1) * h * aspect, (2 * p.y - 1) * h, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
    }

    public class Animator : Behaviour
    {
        public string state;
        public Dictionary<string, float> floats = new Dictionary<string, float>();
        public void Play(string stateName) { state = stateName; }
        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;
        /// <summary>Each clip played and the volume it was heard at, at the end of its frame.</summary>
        public List<(string clip, float volume)> played = new List<(string, float)>();
        private readonly List<(AudioClip clip, float scale)> pending = new List<(AudioClip, float)>();

        public void Play()
        {
            isPlaying = true;
            pending.Add((clip, 1));
        }

        public void PlayOneShot(AudioClip shot, float volumeScale = 1) { pending.Add((shot, volumeScale)); }

        public void Stop() { isPlaying = false; }

        // The mix is made at the end of the frame, so a volume set after Play in the same frame counts.
        internal void flush()
        {
            foreach (var (c, scale) in pending)
            {
                played.Add((c.name, volume * scale));
                if (volume * scale > 0) Console.WriteLine($"[{name}] plays {c.name}");
            }
            pending.Clear();
        }
    }
}

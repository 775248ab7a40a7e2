// Stand-in for the engine (not the engine itself): input, cameras, animation, sound, materials, textures,
// GUI and the phone's Java side. Nothing is drawn or heard; each keeps the state the scripts read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
    }

    /// <summary>One finger, which is also the mouse, and the keys; host/ presses them.</summary>
    public static class Input
    {
        static bool down, wentDown, wentUp;
        static Vector3 pointer;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static void Press(KeyCode key) => pressed.Add(key);

        public static void SetFinger(bool isDown, float x, float y)
        {
            if (isDown && !down) wentDown = true;
            if (!isDown && down) wentUp = true;
            down = isDown;
            pointer = new Vector3(x, y, 0);
        }

        internal static void EndFrame()
        {
            wentDown = wentUp = false;
            pressed.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            down = false;
        }

        public static Vector3 mousePosition => pointer;
        public static int touchCount => down ? 1 : 0;
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && wentDown;
        public static bool GetMouseButton(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && wentUp;

        public static Touch GetTouch(int index)
        {
            if (index != 0 || !down) throw new ArgumentException("Index out of bounds.");
            return new Touch { fingerId = 0, position = pointer };
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main =>
            Engine.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float aspect => (float)Screen.width / Screen.height;
        float halfHeight => (float)Math.Tan(fieldOfView * Math.PI / 360);

        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);

        public Vector3 ViewportToWorldPoint(Vector3 p) =>
            transform.position + transform.rotation * new Vector3((p.x - 0.5f) * 2 * halfHeight * aspect * p.z, (p.y - 0.5f) * 2 * halfHeight * p.z, p.z);

        public Ray ScreenPointToRay(Vector3 p) =>
            new Ray(transform.position, transform.rotation * new Vector3((p.x / Screen.width - 0.5f) * 2 * halfHeight * aspect, (p.y / Screen.height - 0.5f) * 2 * halfHeight, 1));

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((local.x / (local.z * halfHeight * aspect) * 0.5f + 0.5f) * Screen.width,
                (local.y / (local.z * halfHeight) * 0.5f + 0.5f) * Screen.height, local.z);
        }
    }

    public class Animation : Behaviour
    {
        [NonSerialized] string current;
        public bool Play(string clip)
        {
            current = clip;
            return true;
        }
        public bool IsPlaying(string clip) => current == clip;
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public float length { get; internal set; }
        public bool IsName(string state) => name == state;
    }

    public struct AnimatorClipInfo { }

    public class Animator : Behaviour
    {
        /// <summary>Lengths of states other than 1 s, and events (time, function) that host/ gives a state.</summary>
        public Dictionary<string, float> lengths = new Dictionary<string, float>();
        public Dictionary<string, List<(float time, string function)>> events = new Dictionary<string, List<(float, string)>>();
        [NonSerialized] string state;
        [NonSerialized] float stateTime;
        [NonSerialized] int nextEvent;

        public void Play(string stateName)
        {
            state = stateName;
            stateTime = 0;
            nextEvent = 0;
        }

        internal void Advance(float dt)
        {
            if (state == null) return;
            stateTime += dt;
            if (!events.TryGetValue(state, out var list)) return;
            string playing = state;
            while (state == playing && nextEvent < list.Count && list[nextEvent].time <= stateTime)
                gameObject.SendMessage(list[nextEvent++].function);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
            new AnimatorStateInfo { name = state, length = state != null && lengths.TryGetValue(state, out float l) ? l : 1 };

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layer) =>
            state != null && enabled ? new AnimatorClipInfo[1] : new AnimatorClipInfo[0];
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute, playOnAwake = true;
        public float volume = 1;
        [NonSerialized] bool playing, paused;
        [NonSerialized] float played;

        public bool isPlaying => playing;

        public void Play()
        {
            playing = true;
            paused = false;
            played = 0;
        }

        public void Pause()
        {
            paused = playing;
            playing = false;
        }

        public void UnPause()
        {
            playing = playing || paused;
            paused = false;
        }

        public void Stop() => playing = paused = false;

        internal void Advance(float seconds)
        {
            if (!playing || loop) return;
            played += seconds;
            if (clip == null || played >= clip.length) playing = false;
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
            return id;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<int, Texture> textures;

        public Material(string name)
        {
            this.name = name;
            textures = new Dictionary<int, Texture>();
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            textures = new Dictionary<int, Texture>(source.textures);
        }

        public void SetTexture(int nameID, Texture value) => textures[nameID] = value;
        public Texture GetTexture(int nameID) => textures.TryGetValue(nameID, out Texture t) ? t : null;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        [NonSerialized] Material own;

        public Material material
        {
            get => own ??= sharedMaterial == null ? new Material("Default") : new Material(sharedMaterial);
            set => own = value;
        }
    }

    public class TrailRenderer : Renderer { }

    public class EllipsoidParticleEmitter : Component
    {
        public int particleCount;
        public void Emit() => particleCount++;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public enum RenderTextureFormat { Default }

    /// <summary>A texture whose picture is a description: what was drawn into it and through which material passes.</summary>
    public class RenderTexture : Texture
    {
        public RenderTextureFormat format;
        public string content = "";
        public bool released;

        public RenderTexture(int width, int height, int depth = 0, RenderTextureFormat format = RenderTextureFormat.Default)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) =>
            new RenderTexture(width, height, depthBuffer, format);

        public static void ReleaseTemporary(RenderTexture temp) => temp.released = true;
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) => dest.content = (source as RenderTexture)?.content ?? source.name;

        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass)
        {
            Blit(source, dest);
            dest.content += " | " + mat.name + " pass " + pass;
        }
    }

    public static class GUI
    {
        public static void Label(Rect position, string text) => Engine.GuiLabels.Add(text);
    }

    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
    }

    /// <summary>The phone's Java side: the share plugin's ShareLink prints what it would share.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);

        public void CallStatic(string methodName, params object[] args)
        {
            if (className == "com.share.unityplugin.ShareGame" && methodName == "ShareLink")
                Engine.Print("share: " + args[1] + " " + args[2]);
        }
    }
}

// Stand-in for the Unity engine's built-in components and assets: colliders and rigidbodies
// (plain state; physics is not simulated), renderers, camera, light, animator, audio, particles,
// materials, shaders, textures, sprites, and Resources.Load, which returns blank placeholders
// because the game's art and prefabs are not in the repository.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }

    public class BoxCollider : Collider { }

    /// <summary>Physics is not simulated: a force moves nothing.</summary>
    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;

        public void AddForce(Vector3 force) { }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public void Clear() { }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] mPositions = new Vector3[0];
        float mStartWidth = 1, mEndWidth = 1;
        Color mStartColor = Color.white, mEndColor = Color.white;

        public bool useWorldSpace { get; set; } = true;

        public void SetVertexCount(int count) => Array.Resize(ref mPositions, count);
        public void SetPosition(int index, Vector3 position) => mPositions[index] = position;

        public void SetWidth(float start, float end)
        {
            mStartWidth = start;
            mEndWidth = end;
        }

        public void SetColors(Color start, Color end)
        {
            mStartColor = start;
            mEndColor = end;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public int cullingMask { get; set; } = -1;
    }

    public class Light : Behaviour
    {
        public int cullingMask { get; set; } = -1;
    }

    /// <summary>No animation runs: enabled is the only state the game uses.</summary>
    public class Animator : Behaviour { }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>Keeps its playing state; a non-looping clip stops once its length has passed.</summary>
    public class AudioSource : Behaviour
    {
        bool mPlaying;
        float mStartTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1;

        public bool isPlaying =>
            mPlaying && (loop || clip == null || Time.unscaledTime - mStartTime < clip.length);

        public void Play()
        {
            mPlaying = true;
            mStartTime = Time.unscaledTime;
        }

        public void Stop() => mPlaying = false;
    }

    /// <summary>Keeps its playing state; it stops once its duration has passed.</summary>
    public class ParticleSystem : Component
    {
        bool mPlaying;
        float mStartTime;

        public float duration { get; set; }

        public bool isPlaying => mPlaying && Time.time - mStartTime < duration;

        public void Play()
        {
            mPlaying = true;
            mStartTime = Time.time;
        }

        public void Stop() => mPlaying = false;
    }

    public class Shader : Object
    {
        public bool isSupported => true;

        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Shader mShader;
        readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            mShader = shader;
        }

        public void SetFloat(string propertyName, float value) => mValues[propertyName] = value;
        public void SetVector(string propertyName, Vector4 value) => mValues[propertyName] = value;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class RenderTexture : Texture { }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect };
    }

    /// <summary>Nothing is drawn.</summary>
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    /// <summary>
    /// The assets are not here: every path gives a blank placeholder of the asked type, kept like
    /// an asset outside every scene (Find does not see it and it gets no messages; Instantiate
    /// makes a live copy). A component type comes on a blank GameObject.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> sAssets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + ":" + path;
            if (!sAssets.TryGetValue(key, out Object asset))
            {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                if (typeof(T) == typeof(GameObject))
                {
                    asset = new GameObject(name, false, null);
                }
                else if (typeof(Component).IsAssignableFrom(typeof(T)))
                {
                    asset = new GameObject(name, false, null).AddComponent(typeof(T));
                }
                else if (typeof(T) == typeof(Sprite))
                {
                    asset = Sprite.Create(new Texture2D(0, 0), new Rect(0, 0, 0, 0), Vector2.zero);
                }
                else if (typeof(T) == typeof(Material))
                {
                    asset = new Material(Shader.Find(string.Empty));
                }
                else
                {
                    asset = (Object)Activator.CreateInstance(typeof(T), true);
                }
                asset.name = name;
                sAssets[key] = asset;
            }
            return (T)asset;
        }

        internal static void Reset() => sAssets.Clear();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> mListeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => mListeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction a in mListeners.ToArray())
            {
                a();
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Imported by the main menu; nothing of it is used.</summary>
    public interface ISocialPlatform { }
}

// Stand-in for Unity's built-in components and assets that the game uses: an orthographic Camera,
// Physics2D raycasts against BoxCollider2D, an Animator and AudioSource that record and report,
// AudioClip, Sprite and WWW (a real asynchronous HTTP GET).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float nearClipPlane = 0.3f;
        public int pixelWidth = 1080;
        public int pixelHeight = 1920;

        public static Camera main
        {
            get
            {
                // Returns the first active and enabled camera, unlike Unity, which looks for the
                // one tagged MainCamera.
                foreach (Behaviour b in EngineLoop.all)
                {
                    if (b is Camera cam && cam.isActiveAndEnabled)
                        return cam;
                }
                return null;
            }
        }

        float halfWidth
        {
            get { return orthographicSize * pixelWidth / pixelHeight; }
        }

        public Vector3 ViewportToWorldPoint(Vector3 viewport)
        {
            Vector3 p = transform.position;
            // Camera rotation is ignored here, unlike Unity.
            return new Vector3(p.x + (viewport.x * 2 - 1) * halfWidth, p.y + (viewport.y * 2 - 1) * orthographicSize, p.z + viewport.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 world)
        {
            Vector3 p = transform.position;
            return new Vector3(((world.x - p.x) / halfWidth + 1) / 2, ((world.y - p.y) / orthographicSize + 1) / 2, world.z - p.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 screen)
        {
            return new Vector3(screen.x / pixelWidth, screen.y / pixelHeight, screen.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(screen));
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 v = WorldToViewportPoint(world);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool Contains(Vector2 point)
        {
            return false;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// Offset, rotation and scale are ignored here, which Unity's BoxCollider2D applies.
        /// </summary>
        internal override bool Contains(Vector2 point)
        {
            Vector3 center = transform.position;
            return Mathf.Abs(point.x - center.x) <= size.x / 2 && Mathf.Abs(point.y - center.y) <= size.y / 2;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>With a zero direction: the collider that contains the point, if any.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Direction is ignored and only a collider containing the origin counts, unlike Unity,
            // which casts along the direction.
            foreach (Behaviour b in EngineLoop.all)
            {
                if (b is Collider2D c && c.isActiveAndEnabled && c.Contains(origin))
                    return new RaycastHit2D { collider = c };
            }
            return new RaycastHit2D();
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class Animator : Behaviour
    {
        public float clipLength = 1;

        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public string lastTrigger { get; private set; }

        public void SetTrigger(string triggerName)
        {
            lastTrigger = triggerName;
        }

        public void SetBool(string boolName, bool value)
        {
            bools[boolName] = value;
        }

        public bool GetBool(string boolName)
        {
            return bools.TryGetValue(boolName, out bool value) && value;
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            // One clip of clipLength whatever the layer or state, unlike Unity, which reports the
            // clips of the state playing.
            return new[] { new AnimatorClipInfo { clip = new AnimationClip { length = clipLength } } };
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        public bool isPlaying { get; private set; }
        public float time { get; private set; }
        public AudioClip lastOneShot { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            time = 0;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            // Only records the clip and plays nothing, unlike Unity.
            lastOneShot = oneShot;
        }

        void Update()
        {
            if (!isPlaying)
                return;

            time += Time.unscaledDeltaTime;
            if (time >= clip.length)
                isPlaying = false;
        }
    }

    public class Sprite : Object
    {
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient();

        readonly Task<HttpResponseMessage> request;
        readonly int startFrame;
        string body;

        public WWW(string url)
        {
            startFrame = Time.frameCount;
            request = Task.Run(() => client.GetAsync(url));
        }

        // Never done on the frame it starts, as in Unity.
        public bool isDone
        {
            get { return request.IsCompleted && Time.frameCount > startFrame; }
        }

        public string error
        {
            get
            {
                if (request.IsFaulted)
                    return request.Exception.GetBaseException().Message;
                return request.Result.IsSuccessStatusCode ? null : ((int)request.Result.StatusCode).ToString();
            }
        }

        public string text
        {
            get { return body ??= request.Result.Content.ReadAsStringAsync().Result; }
        }
    }
}

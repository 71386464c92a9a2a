// Stand-in for the Unity engine (UnityEngine): built-in components and assets (Camera, GUIText, AudioSource, AudioClip, Material, Font, Texture2D) and their enums.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public sealed class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        /// <summary>Old name of orthographic.</summary>
        public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }
        public float orthographicSize { get; set; } = 5f;
        /// <summary>
        /// The field of view is fixed at 60 degrees and private in this stub. Unity's
        /// Camera.fieldOfView is a public property that scripts can set, but every perspective
        /// projection and ray here uses 60.
        /// </summary>
        const float fieldOfView = 60f;
        /// <summary>
        /// The near plane is fixed at 0.3 and private in this stub, while Unity exposes
        /// nearClipPlane as a settable property.
        /// </summary>
        float nearClipPlane = 0.3f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        /// <summary>Viewport rectangle (normalized).</summary>
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        public Rect pixelRect
        {
            get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
            set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }
        /// <summary>
        /// The aspect is always derived from pixelRect in this stub and cannot be set, unlike
        /// Unity's settable Camera.aspect.
        /// </summary>
        float aspect { get { Rect p = pixelRect; return p.height > 0 ? p.width / p.height : 1f; } }

        /// <summary>First enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                Camera best = null;
                foreach (Camera c in (Camera[])FindObjectsOfType(typeof(Camera)))
                    if (c.enabled && c.gameObject.tag == "MainCamera" && (best == null || c.depth < best.depth)) best = c;
                return best;
            }
        }


        // Camera space: x right, y up, z forward (view direction), through the transform's world position and rotation (scale ignored).
        Vector3 ViewportToCamera(float vx, float vy, float z)
        {
            float halfH = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3((vx * 2f - 1f) * halfH * aspect, (vy * 2f - 1f) * halfH, z);
        }

        Vector3 CameraToWorld(Vector3 c) { return transform.position + transform.rotation * c; }
        Vector3 WorldToCamera(Vector3 w) { return Quaternion.Inverse(transform.rotation) * (w - transform.position); }

        Vector3 ScreenToViewportPoint(Vector3 p)
        {
            Rect pr = pixelRect;
            return new Vector3((p.x - pr.x) / pr.width, (p.y - pr.y) / pr.height, p.z);
        }
        Vector3 ViewportToScreenPoint(Vector3 v)
        {
            Rect pr = pixelRect;
            return new Vector3(pr.x + v.x * pr.width, pr.y + v.y * pr.height, v.z);
        }

        Vector3 WorldToViewportPoint(Vector3 w)
        {
            Vector3 c = WorldToCamera(w);
            float halfH = orthographic ? orthographicSize : c.z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            if (halfH == 0f) halfH = 1e-6f;
            return new Vector3((c.x / (halfH * aspect) + 1f) * 0.5f, (c.y / halfH + 1f) * 0.5f, c.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w) { return ViewportToScreenPoint(WorldToViewportPoint(w)); }

        Ray ViewportPointToRay(Vector3 v)
        {
            if (orthographic)
                return new Ray(CameraToWorld(ViewportToCamera(v.x, v.y, nearClipPlane)), transform.rotation * Vector3.forward);
            Vector3 near = CameraToWorld(ViewportToCamera(v.x, v.y, nearClipPlane));
            return new Ray(near, near - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(ScreenToViewportPoint(p)); }
    }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum TextAlignment { Left = 0, Center = 1, Right = 2 }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Material() { name = "Default-Material"; }
    }

    public class Font : Object { }

    /// <summary>Legacy on-screen text component (nothing is drawn; its values are kept).</summary>
    public sealed class GUIText : Behaviour
    {
        Material m_material;
        public string text { get; set; } = "";
        public TextAnchor anchor { get; set; }
        public TextAlignment alignment { get; set; }
        public Vector2 pixelOffset { get; set; }
        public Material material { get { return m_material ?? (m_material = new Material()); } set { m_material = value; } }
    }

    public class AudioClip : Object { }

    /// <summary>Plays nothing; keeps its state. PlayClipAtPoint prints "PlayClipAtPoint &lt;clip name&gt;".</summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        internal bool isPlaying;
        public void Play() { isPlaying = Object.IsAlive(clip); }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("PlayClipAtPoint " + (Object.IsAlive(clip) ? clip.name : "null"));
        }
    }

    public class Texture : Object
    {
        /// <summary>
        /// A base texture reports a width and height of 0 in this stub, whereas a Unity texture
        /// reports its real size.
        /// </summary>
        public virtual int width { get { return 0; } }
        public virtual int height { get { return 0; } }
    }


    /// <summary>A texture held as RGBA32 pixels, row 0 at the bottom as in Unity.</summary>
    public sealed class Texture2D : Texture
    {
        Color32[] m_pixels;
        int m_width, m_height;

        public Texture2D(int width, int height)
        {
            m_width = width; m_height = height;
            m_pixels = new Color32[width * height];
        }

        public override int width { get { return m_width; } }
        public override int height { get { return m_height; } }

        public Color32[] GetPixels32() { return (Color32[])m_pixels.Clone(); }
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_width || y >= m_height) return;
            m_pixels[y * m_width + x] = color;
        }
        /// <summary>
        /// Apply does nothing in this stub, while Unity's Apply uploads the changed pixels to the
        /// GPU.
        /// </summary>
        public void Apply() { }
    }
}

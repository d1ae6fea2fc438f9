// Stand-in for Unity's rendering types (renderers, materials, textures, sprites, cameras, particles, gizmos): property bags, nothing is drawn: not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>Reads the size from a PNG header. False for data that is neither PNG nor JPEG.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 4) return false;
            bool png = data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G';
            bool jpg = data[0] == 0xFF && data[1] == 0xD8;
            if (!png && !jpg) return false;
            if (png)
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            return true;
        }
    }

    public class Sprite : Object
    {
        Rect rect;
        float pixelsPerUnit = 100f;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f));

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite { rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
        }
    }

    public class Shader : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Shader shader;

        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        Texture GetTexture(string name) { return textures.TryGetValue(name, out var t) ? t : null; }
    }

    public class Renderer : Component
    {
        Material[] mats = new Material[0];

        // A scene's renderer always has a material: a blank one is made when the code first asks.
        public Material[] sharedMaterials
        {
            get { if (mats.Length == 0) mats = new[] { new Material { name = gameObject != null ? gameObject.name : "Material" } }; return (Material[])mats.Clone(); }
            set { mats = value != null ? (Material[])value.Clone() : new Material[0]; }
        }
        public Material[] materials { get => sharedMaterials; set => sharedMaterials = value; }
        public Material sharedMaterial { get => sharedMaterials[0]; set => SetFirst(value); }
        public Material material { get => sharedMaterials[0]; set => SetFirst(value); }
        void SetFirst(Material m)
        {
            if (mats.Length == 0) mats = new[] { m }; else mats[0] = m;
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float depth;
        public float fieldOfView = 60f;

        /// <summary>The enabled camera on the object tagged "MainCamera", as in Unity.</summary>
        public static Camera main
        {
            get
            {
                var go = GameObject.FindGameObjectWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }

        /// <summary>A ray from a pinhole camera at this transform with this field of view.</summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            var v = new Vector3(Screen.width > 0 ? p.x / Screen.width : 0f, Screen.height > 0 ? p.y / Screen.height : 0f, p.z);
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
            var local = new Vector3((v.x * 2f - 1f) * tan * aspect, (v.y * 2f - 1f) * tan, 1f);
            return new Ray(transform.position, (transform.rotation * local).normalized);
        }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class GUIStyle { }
}

// Stand-in for the game engine's drawing side, which draws nothing here: renderers and materials,
// textures and sprites, meshes and mesh filters, the shadow projector, the line renderer, cameras
// (Camera.main), named animations (Animation.Play prints "[anim] NAME") and editor gizmos.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;

        // The renderer whose own copy this is (Renderer.material hands out one copy per renderer).
        internal Renderer owner;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        Material[] materials = new Material[0];

        /// <summary>This renderer's own first material: the first read makes a copy of a shared
        /// one (or a new one), so a change touches this renderer only.</summary>
        public Material material
        {
            get
            {
                Material m = materials.Length > 0 ? materials[0] : null;
                if (m == null || m.owner != this)
                {
                    Material copy = m == null ? new Material { name = "Default-Material (Instance)" } : new Material(m) { name = m.name + " (Instance)" };
                    copy.owner = this;
                    SetFirst(copy);
                    m = copy;
                }
                return m;
            }
            set
            {
                if (value != null)
                    value.owner = this;
                SetFirst(value);
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])materials.Clone(); }
            set { materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        void SetFirst(Material m)
        {
            Material[] copy = materials.Length > 0 ? (Material[])materials.Clone() : new Material[1];
            copy[0] = m;
            materials = copy;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    /// <summary>Vertices and triangles (three vertex indices each), all in one sub-mesh.</summary>
    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];

        public int[] triangles = new int[0];

        public int subMeshCount
        {
            get { return 1; }
        }

        public int[] GetTriangles(int submesh)
        {
            if (submesh != 0)
                throw new IndexOutOfRangeException("Failed getting triangles. Submesh index is out of bounds.");
            return triangles;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;

        public Mesh mesh
        {
            get { return sharedMesh; }
            set { sharedMesh = value; }
        }
    }

    public class Projector : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Host.Live<Camera>())
                    if (c.gameObject.tag == "MainCamera")
                        return c;
                return null;
            }
        }
    }

    public class Animation : Behaviour
    {
        public void Play(string animation)
        {
            Debug.Log("[anim] " + animation);
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }
}

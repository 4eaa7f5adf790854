// Stand-in for UnityEngine renderers and meshes (Unity engine): Renderer, MeshRenderer, TrailRenderer, MeshFilter, Mesh
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps materials like Unity: sharedMaterial is the assigned asset; reading material gives this renderer's own
    /// copy (made on first read, named "&lt;name&gt; (Instance)") so changes do not reach other renderers.
    /// </summary>
    public class Renderer : Component
    {
        Material[] m_Materials = new Material[1];
        [System.NonSerialized] Material m_Instance;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        public Material material
        {
            get
            {
                Material current = sharedMaterial;
                if (current is null || !ReferenceEquals(current, m_Instance) || IsNull(current))
                {
                    Material source = IsNull(current) ? new Material(Shader.Find("Standard")) { name = "Default-Material" } : current;
                    m_Instance = new Material(source) { name = source.name + " (Instance)" };
                    sharedMaterial = m_Instance;
                }
                return m_Instance;
            }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;    }

    /// <summary>mesh is an empty Mesh until the script sets or fills one.</summary>
    public class MeshFilter : Component
    {
        Mesh m_Mesh;

        public Mesh mesh
        {
            // In this stub, reading mesh returns the stored mesh itself, so a mesh set here stays
            // shared with anything else holding it. Unity instead duplicates an assigned mesh on
            // first read, so changes stay on this filter.
            get
            {
                if (m_Mesh is null) m_Mesh = new Mesh();
                return m_Mesh;
            }
            set { m_Mesh = value; }
        }
    }

    /// <summary>Vertex data kept as arrays; RecalculateNormals/Bounds compute from them.</summary>
    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        Vector2[] m_Uv = new Vector2[0];
        int[] m_Triangles = new int[0];
        Vector3[] m_Normals = new Vector3[0];
        Color[] m_Colors = new Color[0];

        public Mesh()
        {
            name = "";
        }

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])m_Uv.Clone(); } set { m_Uv = (Vector2[])value.Clone(); } }
        public int[] triangles { get { return (int[])m_Triangles.Clone(); } set { m_Triangles = (int[])value.Clone(); } }
        public Vector3[] normals { get { return (Vector3[])m_Normals.Clone(); } set { m_Normals = (Vector3[])value.Clone(); } }
        public int vertexCount => m_Vertices.Length;
        public Bounds bounds { get; set; }

        internal override Object CloneAsset()
        {
            Mesh m = new Mesh
            {
                m_Vertices = (Vector3[])m_Vertices.Clone(),
                m_Uv = (Vector2[])m_Uv.Clone(),
                m_Triangles = (int[])m_Triangles.Clone(),
                m_Normals = (Vector3[])m_Normals.Clone(),
                m_Colors = (Color[])m_Colors.Clone(),
                bounds = bounds
            };
            m.name = name;
            return m;
        }
    }
}

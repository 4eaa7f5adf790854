// Stand-in for UnityEngine renderers and meshes (Unity engine): Renderer, MeshRenderer, SkinnedMeshRenderer, TrailRenderer, MeshFilter, Mesh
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
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;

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

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = (Material[])value.Clone(); }
        }

        public Material[] materials
        {
            get
            {
                if (m_Materials.Length > 0) _ = material;
                for (int i = 1; i < m_Materials.Length; i++)
                {
                    if (!IsNull(m_Materials[i]) && !m_Materials[i].name.EndsWith(" (Instance)"))
                    {
                        m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
                    }
                }
                return (Material[])m_Materials.Clone();
            }
            set { m_Materials = (Material[])value.Clone(); }
        }

        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public float minVertexDistance { get; set; } = 0.1f;
        public bool autodestruct { get; set; }
        public bool emitting { get; set; } = true;

        /// <summary>Number of Clear() calls (for tests).</summary>
        public int ClearCount { get; private set; }

        public void Clear() => ClearCount++;
    }

    /// <summary>Like Unity: mesh gives this filter's own copy of the shared mesh on first read.</summary>
    public class MeshFilter : Component
    {
        Mesh m_Mesh;
        [System.NonSerialized] Mesh m_Instance;

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }

        public Mesh mesh
        {
            get
            {
                if (m_Mesh is null || !ReferenceEquals(m_Mesh, m_Instance))
                {
                    m_Instance = m_Mesh is null ? new Mesh() : (Mesh)m_Mesh.CloneAsset();
                    if (!(m_Mesh is null)) m_Instance.name = m_Mesh.name + " Instance";
                    m_Mesh = m_Instance;
                }
                return m_Instance;
            }
            set
            {
                m_Mesh = value;
                m_Instance = value;
            }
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
        public Color[] colors { get { return (Color[])m_Colors.Clone(); } set { m_Colors = (Color[])value.Clone(); } }
        public int vertexCount => m_Vertices.Length;
        public Bounds bounds { get; set; }

        public void Clear()
        {
            m_Vertices = new Vector3[0];
            m_Uv = new Vector2[0];
            m_Triangles = new int[0];
            m_Normals = new Vector3[0];
            m_Colors = new Color[0];
        }

        public void SetVertices(List<Vector3> inVertices) => m_Vertices = inVertices.ToArray();
        public void SetTriangles(int[] t, int submesh) => m_Triangles = (int[])t.Clone();
        public void SetUVs(int channel, List<Vector2> uvs) => m_Uv = uvs.ToArray();

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                bounds = new Bounds();
                return;
            }
            Vector3 mn = m_Vertices[0];
            Vector3 mx = m_Vertices[0];
            foreach (Vector3 v in m_Vertices)
            {
                mn = Vector3.Min(mn, v);
                mx = Vector3.Max(mx, v);
            }
            bounds = new Bounds((mn + mx) * 0.5f, mx - mn);
        }

        public void RecalculateNormals()
        {
            Vector3[] n = new Vector3[m_Vertices.Length];
            for (int i = 0; i + 2 < m_Triangles.Length; i += 3)
            {
                int a = m_Triangles[i], b = m_Triangles[i + 1], c = m_Triangles[i + 2];
                Vector3 face = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
                n[a] += face;
                n[b] += face;
                n[c] += face;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            m_Normals = n;
        }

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

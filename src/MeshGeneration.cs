/*
 * Builds a fixed grid mesh in Start from an inline table of vertex positions and assigns it to the
 * required MeshFilter. The grid is w by h cells, addressed row by row with a stride of h + 1. The
 * UV and normal arrays are sized (w + 1) * (h + 1), and the triangle loop emits two triangles per
 * cell, so the table must supply positions in that same row order. setNumber swaps the texture
 * drawn on the grid.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity adds a MeshFilter when this component is added, which the GetComponent call at the end of
/// Start relies on.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
public class MeshGeneration : MonoBehaviour
{
    Mesh mesh;
    Vector3[] vertices;
    Vector2[] uv;
    int[] triangles;
    Vector3[] normals;
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        mesh = new Mesh();
        // w and h fix the grid size; the normal, UV and triangle array sizes all derive from them
        // and from the table's length.
        int w = 8;
        int h = 8;
        float _R = 3;

        float _r = 2;

        // One normal per grid vertex, which is 81 for the 8 by 8 grid.
        normals = new Vector3[(w + 1) * (h + 1)];

        // The loops below index normals and uv with this table's indices, so its length must not
        // exceed (w + 1) * (h + 1).
        Vector3[] vertices = new Vector3[]
        {
            new Vector3(-0.289f,-0.289f,-0.289f),
            new Vector3(-0.241f,-0.31f, -0.31f),
            new Vector3(-0.171f,-0.333f,-0.333f),
            new Vector3(-0.089f,-0.349f,-0.349f),
            new Vector3(0f,-0.354f,-0.354f),
            new Vector3(0.089f,-0.349f,-0.349f),
            new Vector3(0.171f,-0.333f,-0.333f),
            new Vector3(0.241f,-0.31f,-0.31f),
            new Vector3(0.289f,-0.289f,-0.289f),
            new Vector3(-0.31f,-0.241f,-0.31f),
            new Vector3(-0.25f,-0.25f,-0.355f),
            new Vector3(-0.176f,-0.265f,-0.387f),
            new Vector3(-0.091f,-0.277f,-0.408f),
            new Vector3(0f,-0.282f,-0.414f),
            new Vector3(0.091f,-0.277f,-0.408f),
            new Vector3(0.176f,-0.265f,-0.387f),
            new Vector3(0.25f,-0.25f,-0.355f),
            new Vector3(0.31f,-0.241f,-0.31f),
            new Vector3(-0.333f,-0.171f,-0.333f),
            new Vector3(-0.265f,-0.176f,-0.387f),
            new Vector3(-0.185f,-0.185f,-0.427f),
            new Vector3(-0.095f,-0.193f,-0.453f),
            new Vector3(0f,-0.197f,-0.461f),
            new Vector3(0.095f,-0.193f,-0.453f),
            new Vector3(0.185f,-0.185f,-0.427f),
            new Vector3(0.265f,-0.176f,-0.387f),
            new Vector3(0.333f,-0.171f,-0.333f),
            new Vector3(-0.349f,-0.089f,-0.349f),
            new Vector3(-0.277f,-0.091f,-0.408f),
            new Vector3(-0.193f,-0.095f,-0.453f),
            new Vector3(-0.099f,-0.099f,-0.481f),
            new Vector3(0f,-0.101f,-0.491f),
            new Vector3(0.099f,-0.099f,-0.481f),
            new Vector3(0.193f,-0.095f,-0.453f),
            new Vector3(0.277f,-0.091f,-0.408f),
            new Vector3(0.349f,-0.089f,-0.349f),
            new Vector3(-0.355f,-0.001f,-0.355f),
            new Vector3(-0.283f,-0.001f,-0.416f),
            new Vector3(-0.197f,-0.001f,-0.462f),
            new Vector3(-0.102f,-0.001f,-0.492f),
            new Vector3(0f,0f,-0.502f),
            new Vector3(0.102f,-0.001f,-0.492f),
            new Vector3(0.197f,-0.001f,-0.462f),
            new Vector3(0.283f,-0.001f,-0.416f),
            new Vector3(0.355f,-0.001f,-0.355f),
            new Vector3(-0.35f,0.088f,-0.35f),
            new Vector3(-0.278f,0.09f,-0.409f),
            new Vector3(-0.194f,0.094f,-0.454f),
            new Vector3(-0.1f,0.099f,-0.482f),
            new Vector3(0f,0.101f,-0.492f),
            new Vector3(0.1f,0.099f,-0.482f),
            new Vector3(0.194f,0.094f,-0.454f),
            new Vector3(0.278f,0.09f,-0.409f),
            new Vector3(0.35f,0.088f,-0.35f),
            new Vector3(-0.334f,0.171f,-0.334f),
            new Vector3(-0.266f,0.176f,-0.388f),
            new Vector3(-0.185f,0.185f,-0.429f),
            new Vector3(-0.095f,0.193f,-0.454f),
            new Vector3(0f,0.196f,-0.462f),
            new Vector3(0.095f,0.193f,-0.454f),
            new Vector3(0.185f,0.185f,-0.429f),
            new Vector3(0.266f,0.176f,-0.388f),
            new Vector3(0.334f,0.171f,-0.334f),
            new Vector3(-0.312f,0.241f,-0.312f),
            new Vector3(-0.25f,0.25f,-0.357f),
            new Vector3(-0.176f,0.265f,-0.388f),
            new Vector3(-0.091f,0.277f,-0.409f),
            new Vector3(0f,0.282f,-0.416f),
            new Vector3(0.091f,0.277f,-0.409f),
            new Vector3(0.176f,0.265f,-0.388f),
            new Vector3(0.25f,0.25f,-0.357f),
            new Vector3(0.312f,0.241f,-0.312f),
            new Vector3(-0.29f,0.289f,-0.29f),
            new Vector3(-0.242f,0.311f,-0.312f),
            new Vector3(-0.172f,0.333f,-0.334f),
            new Vector3(-0.089f,0.349f,-0.35f),
            new Vector3(0f,0.355f,-0.355f),
            new Vector3(0.089f,0.349f,-0.35f),
            new Vector3(0.172f,0.333f,-0.334f),
            new Vector3(0.242f,0.311f,-0.312f),
            new Vector3(0.29f,0.289f,-0.29f)
        };
        uv = new Vector2[(w + 1) * (h + 1)];

        // Two triangles per cell with three indices each, giving 6 * 8 * 8 = 384 indices.
        triangles = new int[6 * w * h];


        // 构建球体所有点  
        for (int n = 0; n < vertices.Length; n++)
        {
            // m is the column and l is the row. Both come from integer operations before the float
            // conversion, so n = 10 gives column 1, row 1.
            float m = (n % (h + 1));
            float l = (n / (h + 1));
            float oz = m / h;
            float ol = l / w;

            // Each normal is the vertex's own position vector from the mesh origin, so shading
            // follows the direction out from that origin.
            normals[n] = vertices[n];


            float m1 = (n % (h + 1));
            float l1 = (n / (h + 1));
            float z1 = m1 / h;
            float l2 = l1 / w;
            // The UV is (column / h, row / w). Vertex 10 maps to (0.125, 0.125) and the last
            // vertex, 80, to (1, 1), so one texture stretches across the whole grid.
            uv[n] = new Vector2(z1, l2);

        }

        // 构建三角面  
        for (int n = 0; n < 2 * w * h; n++)
        {
            int[] tr = new int[3];
            // Even n builds the first triangle of a cell. n / 2 counts the cells so far, and n /
            // (h * 2) adds one per finished row to skip the row's last vertex. For example, n = 0
            // gives 0, 1, 9, and n = 16 starts the next row at vertex 9.
            if (n % 2 == 0)
            {
                tr[0] = n / 2 + (n / (h * 2));
                tr[1] = tr[0] + 1;
                tr[2] = tr[0] + (h + 1);
            }
            else
            {
                // Odd n builds the cell's second triangle. For example, n = 1 gives 1, 10, 9,
                // completing the cell spanned by vertices 0, 1, 9 and 10.
                tr[0] = (n + 1) / 2 + (n / (h * 2));
                tr[1] = tr[0] + (h + 1);
                tr[2] = tr[1] - 1;
            }
            // The indices are stored as tr0, tr2, tr1. Unity treats clockwise winding as
            // front-facing, so this order decides which side of the grid is drawn.
            triangles[n * 3] = tr[0];
            triangles[n * 3 + 1] = tr[2];
            triangles[n * 3 + 2] = tr[1];
        }

        // Vertices are assigned before triangles because Unity rejects triangle indices beyond the
        // mesh's current vertex count.
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles;
        mesh.normals = normals;
        GetComponent<MeshFilter>().mesh = mesh;


    }


    /// <summary>
    /// Renderer.material gives this renderer its own material instance, so the texture changes only
    /// on this object. The call requires a Renderer on the same GameObject.
    /// </summary>
    public void setNumber(Texture2D texture)
    {
        GetComponent<Renderer>().material.mainTexture = texture;


    }
}

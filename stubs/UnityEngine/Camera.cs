// Stand-in for UnityEngine.Camera (Unity engine): camera settings and screen/world mapping, nothing is drawn
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// main = the first enabled camera on an active object tagged MainCamera. ScreenToWorldPoint
    /// maps exactly for an orthographic camera (orthographicSize, aspect of Screen or targetTexture) and approximately
    /// (pinhole model, fieldOfView) for a perspective one. Screen origin is bottom-left like Unity.
    /// </summary>
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;

        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
        public float aspect => (float)pixelWidth / pixelHeight;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in PlayerLoop.SceneObjects())
                {
                    if (go.CompareTag("MainCamera") && go.activeInHierarchy)
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                }
                return null;
            }
        }

        float HalfHeightAt(float distance) =>
            orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        /// <summary>Screen pixels (z = distance from the camera) to world space.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfH = HalfHeightAt(position.z);
            float halfW = halfH * aspect;
            float x = (position.x / pixelWidth * 2f - 1f) * halfW;
            float y = (position.y / pixelHeight * 2f - 1f) * halfH;
            return transform.TransformPoint(Unscaled(new Vector3(x, y, position.z)));
        }

        // camera-space offsets ignore the camera's own scale
        Vector3 Unscaled(Vector3 v)
        {
            Vector3 s = transform.localScale;
            return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
        }
    }
}

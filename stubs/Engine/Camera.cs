// Stand-in for UnityEngine.Camera (Unity engine rendering), written from the game's calls: the view's settings
// held and readable back, Camera.main, and real perspective and orthographic projection between world and screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public sealed class Camera : Behaviour
    {
        static readonly List<Camera> cameras = new List<Camera>();

        /// Vertical field of view in degrees.
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        /// Half the view's height in world units, when orthographic.
        public float orthographicSize = 5f;
        /// <summary>
        /// Nothing renders in this stub: depth, cullingMask, clearFlags, backgroundColor and
        /// allowHDR are only stored, whereas Unity's Camera draws with them.
        /// </summary>
        public float depth;
        public int cullingMask = -1;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
        /// The viewport on the screen, in normalised coordinates (0..1), origin bottom-left.
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public bool allowHDR = true;

        Camera() => cameras.Add(this);

        /// The first enabled camera, in order of creation, whose object is active in the scene and tagged "MainCamera".
        public static Camera main
        {
            get
            {
                cameras.RemoveAll(c => c.destroyed);
                foreach (Camera c in cameras)
                {
                    GameObject go = c.gameObject;
                    if (go != null && !go.isAsset && c.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return c;
                }
                return null;
            }
        }

        /// The viewport in pixels of Screen.width x Screen.height, the normalised rect clamped to the screen.
        Rect PixelRect()
        {
            float x0 = Mathf.Clamp01(rect.xMin), y0 = Mathf.Clamp01(rect.yMin), x1 = Mathf.Clamp01(rect.xMax), y1 = Mathf.Clamp01(rect.yMax);
            return new Rect(x0 * Screen.width, y0 * Screen.height, (x1 - x0) * Screen.width, (y1 - y0) * Screen.height);
        }

        /// Half the view's width and height: at distance 1 for perspective, in world units for orthographic.
        Vector2 HalfExtent(Rect pixels)
        {
            float half = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0);
            return new Vector2(half * pixels.width / pixels.height, half);
        }

        /// Screen pixels (origin bottom-left) of a world point; z is its distance along the camera's forward axis.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Rect px = PixelRect();
            Vector2 half = HalfExtent(px);
            float d = orthographic ? 1f : v.z;
            float nx = v.x / (half.x * d), ny = v.y / (half.y * d);
            return new Vector3(px.x + (nx + 1f) * 0.5f * px.width, px.y + (ny + 1f) * 0.5f * px.height, v.z);
        }

        /// The world point at screen pixels (x, y) and distance z along the camera's forward axis.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect px = PixelRect();
            Vector2 half = HalfExtent(px);
            float nx = (position.x - px.x) / px.width * 2f - 1f, ny = (position.y - px.y) / px.height * 2f - 1f;
            float d = orthographic ? 1f : position.z;
            return transform.position + transform.rotation * new Vector3(nx * half.x * d, ny * half.y * d, position.z);
        }
    }
}

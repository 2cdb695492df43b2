// Stand-in for Unity's UnityEngine.Camera (engine not available here). Nothing is rendered.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public RenderTexture targetTexture;

        // World to view space from the transform's position and rotation (scale ignored), looking
        // down -z as the engine's view space does.
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Quaternion q = transform.rotation;
                Vector3 p = transform.position, r = q * Vector3.right, u = q * Vector3.up, f = q * Vector3.forward;
                return new Matrix4x4
                {
                    m00 = r.x, m01 = r.y, m02 = r.z, m03 = -Vector3.Dot(r, p),
                    m10 = u.x, m11 = u.y, m12 = u.z, m13 = -Vector3.Dot(u, p),
                    m20 = -f.x, m21 = -f.y, m22 = -f.z, m23 = Vector3.Dot(f, p),
                    m33 = 1
                };
            }
        }

        // Perspective from fieldOfView, the screen's aspect and clip planes 0.3 .. 1000.
        public Matrix4x4 projectionMatrix
        {
            get
            {
                float near = 0.3f, far = 1000, aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1;
                float cot = 1 / (float)Math.Tan(fieldOfView * Math.PI / 360);
                return new Matrix4x4
                {
                    m00 = cot / aspect,
                    m11 = cot,
                    m22 = -(far + near) / (far - near), m23 = -2 * far * near / (far - near),
                    m32 = -1
                };
            }
        }
    }
}

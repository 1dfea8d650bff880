// Stand-in for the Unity engine: an orthographic camera and the renderers, holding what they would draw.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize;

        /// <summary>The camera of the first active object that has one.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in GameObject.All())
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    if (gameObject.activeInHierarchy && camera is not null)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>An orthographic camera looking along +z: the ray starts at the screen point's place in the world.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float halfHeight = orthographicSize;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            Vector3 offset = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, 0);
            return new Ray(transform.position + offset, new Vector3(0, 0, 1));
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];
        public float widthMultiplier = 1;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        public Vector3 GetPosition(int index) => positions[index];

        /// <summary>The drawn line, as wide as it is drawn, into the mesh.</summary>
        public void BakeMesh(Mesh mesh)
        {
            mesh.line = (Vector3[])positions.Clone();
            mesh.halfWidth = widthMultiplier / 2;
        }

        internal override Component Copy()
        {
            LineRenderer copy = (LineRenderer)base.Copy();
            copy.positions = (Vector3[])positions.Clone();
            return copy;
        }
    }

    /// <summary>A baked line: the broken line through its positions, and half its width.</summary>
    public class Mesh
    {
        internal Vector3[] line = new Vector3[0];
        internal float halfWidth;

        internal bool Covers(float x, float y)
        {
            for (int i = 0; i + 1 < line.Length; i++)
            {
                float dx = line[i + 1].x - line[i].x, dy = line[i + 1].y - line[i].y;
                float lengthSquared = dx * dx + dy * dy;
                float t = lengthSquared == 0 ? 0 : Math.Clamp(((x - line[i].x) * dx + (y - line[i].y) * dy) / lengthSquared, 0, 1);
                float ex = line[i].x + t * dx - x, ey = line[i].y + t * dy - y;
                if (ex * ex + ey * ey <= halfWidth * halfWidth)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

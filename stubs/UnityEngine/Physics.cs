// Stand-in for the Unity engine's 2D physics, written from what the scripts call. There is no
// velocity, gravity or contact simulation: the host places objects and delivers contacts. Linecast
// tests the segment against the box of each collider: centred on its object, sized by its scale.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            var hit = new RaycastHit2D();
            hit.collider = Engine.scene
                .Where(go => go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                .Select(go => go.GetComponent<Collider2D>())
                .FirstOrDefault(c => c != null && Crosses(start, end, c.transform.position, c.transform.localScale));
            return hit;
        }

        static bool Crosses(Vector2 start, Vector2 end, Vector2 centre, Vector2 size)
        {
            float enter = 0, leave = 1;
            float[] from = { start.x, start.y }, to = { end.x, end.y }, middle = { centre.x, centre.y }, half = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2 };
            for (int axis = 0; axis < 2; axis++)
            {
                float step = to[axis] - from[axis], low = middle[axis] - half[axis] - from[axis], high = middle[axis] + half[axis] - from[axis];
                if (step == 0)
                {
                    if (low > 0 || high < 0)
                        return false;
                    continue;
                }
                float a = low / step, b = high / step;
                enter = Math.Max(enter, Math.Min(a, b));
                leave = Math.Min(leave, Math.Max(a, b));
            }
            return enter <= leave;
        }
    }

    public struct LayerMask
    {
        static string[] layers;

        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        /// <summary>The layer's index in ProjectSettings/TagManager.asset, or -1 for an unknown name.</summary>
        public static int NameToLayer(string layerName)
        {
            layers ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"))
                .SkipWhile(line => line.Trim() != "layers:").Skip(1)
                .TakeWhile(line => line.TrimStart().StartsWith("-"))
                .Select(line => line.Trim().Substring(1).Trim()).ToArray();
            return Array.IndexOf(layers, layerName);
        }
    }
}

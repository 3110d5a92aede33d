// Stand-in for Unity's built-in components, 2D physics queries, audio and UI (not Unity itself),
// with only the members that src/ calls; AudioSource records what it plays for the host.
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal (Vector2 min, Vector2 max) Bounds()
        {
            Vector3 scale = transform.scaleInWorld;
            Vector2 centre = transform.position + Vector3.Scale(offset, scale);
            Vector2 half = new Vector2(System.Math.Abs(size.x * scale.x) / 2, System.Math.Abs(size.y * scale.y) / 2);
            return (centre - half, centre + half);
        }

        internal bool Contains(Vector2 point)
        {
            var (min, max) = Bounds();
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }

        internal bool Overlaps(BoxCollider2D other)
        {
            var (min, max) = Bounds();
            var (otherMin, otherMax) = other.Bounds();
            return min.x <= otherMax.x && otherMin.x <= max.x && min.y <= otherMax.y && otherMin.y <= max.y;
        }
    }

    /// <summary>Marks an object whose boxes take part in trigger contacts.</summary>
    public class Rigidbody2D : Component { }

    public static class Physics2D
    {
        /// <summary>Every active box that holds the point, edges included.</summary>
        public static Collider2D[] OverlapPointAll(Vector2 point) => Engine.objects
            .Where(o => !o.destroyed && o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<BoxCollider2D>())
            .Where(b => b.enabled && b.Contains(point)).ToArray();
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects
            .Where(o => !o.destroyed && o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Screen and world are one to one in the stand-in.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.SoundsPlayed.Add(clip);
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
        public int sortingOrder;
    }

    public class MeshRenderer : Component
    {
        public Material material { get; } = new Material();
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Only here so that the namespace that src/ names exists.</summary>
    public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

// A stand-in for the Unity engine, not Unity: UI components, UI events, the event system's raycast
// over screen rectangles, and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var call in calls.ToArray()) call(); }

        // a clone's event calls the clone's components where the original called its own
        internal UnityEvent copy(Dictionary<Object, Object> map)
        {
            var e = new UnityEvent();
            foreach (var c in calls)
                e.AddListener(c.Target is Object o && map.TryGetValue(o, out var k) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), k, c.Method) : c);
            return e;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        // where it stands on the screen, set by the host; empty unless set
        public Vector2 screenMin, screenMax;
        internal bool holds(Vector2 p) => p.x >= screenMin.x && p.x < screenMax.x && p.y >= screenMin.y && p.y < screenMax.y;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class ScrollRect : Behaviour
    {
        public float verticalNormalizedPosition;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;

        void Start() => current = this;

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            foreach (var g in GameObject.scene.Where(g => g.activeInHierarchy))
                foreach (var graphic in g.GetComponents<Graphic>().Where(c => c.enabled && c.holds(eventData.position)))
                    raycastResults.Add(new RaycastResult { gameObject = g });
        }
    }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // what builds each build index, registered by the host
        public static readonly Dictionary<int, Action> builds = new Dictionary<int, Action>();
        static AsyncOperation loading;

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var g in GameObject.scene.ToArray()) Object.Destroy(g);
            builds[sceneBuildIndex]();
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => loading = new AsyncOperation { sceneBuildIndex = sceneBuildIndex };

        // called as each frame begins: the scene loads in one frame and replaces the current one in the next
        internal static void advance()
        {
            var op = loading;
            if (op == null) return;
            if (op.progress < 0.9f) { op.progress = 0.9f; return; }
            loading = null;
            LoadScene(op.sceneBuildIndex);
            (op.progress, op.isDone) = (1, true);
        }
    }
}

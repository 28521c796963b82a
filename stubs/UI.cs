// A stand-in for the Unity engine's UI, events, event system and scene manager, not the engine:
// only the members that src/ and example/ call, named as Unity names them.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        // Kept only: with no renderer there are no pixels to hit-test.
        public float alphaHitTestMinimumThreshold;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new();
        public Image image => GetComponent<Image>();
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new();
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The named scene replaces the current one at the end of the frame.
        public static void LoadScene(string sceneName) => Host.pending = sceneName;
    }
}

// Named by sound_disable.cs; nothing of it is used.
namespace UnityEngine.Audio { }

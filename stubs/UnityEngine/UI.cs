// Stand-in for the Unity engine, written for this project: the UI components and events the scripts use.
// Nothing is drawn: each keeps what the scripts set; a click is the host's onClick.Invoke().
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class RawImage : MonoBehaviour
    {
        public Texture texture;
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);

        public void Invoke()
        {
            foreach (var call in calls.ToArray()) call();
        }
    }
}

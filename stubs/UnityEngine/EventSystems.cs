// Stand-in for Unity's EventSystems: declarations and state only; headless, no pointer is over the UI.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        void OnEnable() => current = this;
        public bool IsPointerOverGameObject() => false;
        public bool IsPointerOverGameObject(int pointerId) => false;
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { }
    }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult { }
}

// Stand-in for UnityEngine.EventSystems.EventSystem (Unity UI event system): current system and pointer-over-UI answers set by the host.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// There is no graphic raycaster here: what lies under the pointer is told by the host through
    /// PointerOverUI and HoveredObject, and IsPointerOverGameObject/RaycastAll answer from them.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();

        /// <summary>Host input: true while the pointer is over a UI object.</summary>
        public static bool PointerOverUI { get; set; }

        /// <summary>Host input: the UI object under the pointer (listed by RaycastAll; also counts as over UI), or null.</summary>
        public static GameObject HoveredObject { get; set; }

        /// <summary>The last enabled event system.</summary>
        public static EventSystem current
        {
            get { return s_EventSystems.Count > 0 ? s_EventSystems[s_EventSystems.Count - 1] : null; }
            set
            {
                int index = s_EventSystems.IndexOf(value);
                if (index >= 0)
                {
                    s_EventSystems.RemoveAt(index);
                    s_EventSystems.Add(value);
                }
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_EventSystems.Add(this);
        }

        protected override void OnDisable()
        {
            s_EventSystems.Remove(this);
            base.OnDisable();
        }

        /// <summary>True when the host says the pointer is over a UI object.</summary>
        public bool IsPointerOverGameObject()
        {
            return PointerOverUI || HoveredObject != null;
        }

        /// <summary>Same answer for every pointer id (finger or mouse).</summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            return IsPointerOverGameObject();
        }

        /// <summary>Fills raycastResults with the host's HoveredObject, if any.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (HoveredObject != null)
            {
                raycastResults.Add(new RaycastResult
                {
                    gameObject = HoveredObject,
                    screenPosition = eventData.position,
                    worldPosition = HoveredObject.transform.position,
                });
            }
        }
    }
}

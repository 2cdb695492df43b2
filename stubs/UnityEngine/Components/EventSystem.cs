// Stand-in for Unity's UnityEngine.EventSystems.EventSystem (engine not available here).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        GameObject m_Selected;

        public GameObject currentSelectedGameObject => m_Selected;

        public void SetSelectedGameObject(GameObject selected)
        {
            m_Selected = selected;
        }

        /// <summary>
        /// Here the last enabled system becomes current and stays current after it is disabled,
        /// unlike Unity.
        /// </summary>
        void OnEnable()
        {
            current = this;
        }
    }
}

// Stand-in for Unity's input event system (UnityEngine.EventSystems): the host calls the bound
// methods itself, so the component does nothing here.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}

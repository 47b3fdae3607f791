// Stands in for Unity's UnityEngine.Events namespace: not Unity. The scripts name the namespace and
// use none of its types.
namespace UnityEngine.Events
{
	internal static class EventsNamespace { }
}

// Stand-in for the Unity engine's UnityEngine.UI namespace: src/ names it once and uses nothing in it.
namespace UnityEngine.UI
{
	internal static class Namespace { }
}

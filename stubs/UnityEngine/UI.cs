// Stand-in for the namespace of Unity's own UI module, which one script imports and none uses.
namespace UnityEngine.UI
{
}

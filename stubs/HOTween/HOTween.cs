// Stand-in for the HOTween tweening plugin: the ease type that SlotMachine names. The tween itself
// is never run, as the money label is set at once.
namespace Holoville.HOTween
{
	public enum EaseType
	{
		EaseOutQuad
	}
}

namespace Holoville.HOTween.Core
{
	/// <summary>Only gives the namespace that SlotMachine imports something to hold.</summary>
	internal static class CoreNamespace
	{
	}
}

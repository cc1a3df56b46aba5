// Stand-in for the HOTween tweening plugin: the ease type that SlotMachine names. The tween itself
// is never run, as the money label is set at once.
namespace Holoville.HOTween
{
	public enum EaseType
	{
		EaseOutQuad
	}
}

// The namespace that SlotMachine imports.
namespace Holoville.HOTween.Core
{
}

// Stand-in for MonoTouch.CoreAnimation: cybeRaiOS only names the namespace in a using.
namespace MonoTouch.CoreAnimation
{
	class CALayer
	{
	}
}

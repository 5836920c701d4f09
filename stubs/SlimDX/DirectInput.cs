// Stand-in for SlimDX DirectInput: the two types that DInputProxy.JoystickUpdate names; no member of them is used.
namespace SlimDX.DirectInput
{
	public interface IStateUpdate { }
	public enum JoystickOffset { X = 0 }
}

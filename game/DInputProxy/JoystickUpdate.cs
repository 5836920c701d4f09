/*
 * Holds one joystick state change as settable offset, raw offset, sequence, timestamp and value
 * properties, and prints as an empty string.
 */
using System.Drawing.Imaging;
using SlimDX;
using SlimDX.DirectInput;

namespace DInputProxy {
	public struct JoystickUpdate : IStateUpdate {
		public JoystickOffset Offset { get; set; }

		public int RawOffset { get; set; }

		public int Sequence { get; set; }

		public int Timestamp { get; set; }

		public int Value { get; set; }

		public override string ToString() {
			return string.Empty;
		}
	}
}

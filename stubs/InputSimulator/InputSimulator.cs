// Stand-in for the InputSimulator package (namespace WindowsInput), with only what
// DPHwMonitoringWPF calls: a modified key stroke sent through user32 as on Windows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace WindowsInput
{
	public class InputSimulator
	{
		public KeyboardSimulator Keyboard { get; } = new KeyboardSimulator();
	}

	public class KeyboardSimulator
	{
		private const uint KEYEVENTF_KEYUP = 0x0002;

		[DllImport("user32.dll")]
		private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

		/// <summary>
		/// Presses the modifiers in order, strokes the key, then releases the modifiers in reverse
		/// order.
		/// </summary>
		public void ModifiedKeyStroke(IEnumerable<VirtualKeyCode> modifierKeyCodes, VirtualKeyCode keyCode)
		{
			var modifiers = modifierKeyCodes.ToList();
			foreach (var modifier in modifiers)
				keybd_event((byte)modifier, 0, 0, UIntPtr.Zero);
			keybd_event((byte)keyCode, 0, 0, UIntPtr.Zero);
			keybd_event((byte)keyCode, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
			for (int i = modifiers.Count - 1; i >= 0; i--)
				keybd_event((byte)modifiers[i], 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
		}
	}

	/// <summary>
	/// Windows virtual key codes.
	/// </summary>
	public enum VirtualKeyCode : ushort
	{
		SHIFT = 0x10,
		CONTROL = 0x11,
		VK_0 = 0x30,
		VK_3 = 0x33
	}
}

/*
 * Keeps a WPF window on screen with Win32 monitor calls. It finds the monitor nearest the window,
 * reads that monitor's work area, and moves the window to the work area's top-left corner when too
 * little of the window would show.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace DPHwMonitoringWPF;

internal class Screen
{
	[DllImport("user32.dll")]
	public static extern nint MonitorFromWindow(HandleRef handle, int flags);

	[DllImport("user32.dll", CharSet = CharSet.Auto)]
	public static extern bool GetMonitorInfo(HandleRef hmonitor, [In, Out] MONITORINFOEX info);

	public static void EnsureWindowIsVisible(Window window)
	{
		WindowInteropHelper wihelper = new WindowInteropHelper(window);
		nint hMonitor;
		MONITORINFOEX monitorInfo = new MONITORINFOEX();
		hMonitor = MonitorFromWindow(new HandleRef(null, wihelper.Handle), 2); // Use MONITOR_DEFAULTTONEAREST
		GetMonitorInfo(new HandleRef(null, hMonitor), monitorInfo);
		// The window counts as off-screen when less than 20 units overlap the work area on any
		// side, e.g. work-area right 1920 with Left 1905 gives 1925 >= 1920.
		if (window.Left + 20 >= monitorInfo.rcWork.right || window.Left + window.Width - 20 < monitorInfo.rcWork.left ||
		    window.Top + 20 >= monitorInfo.rcWork.bottom || window.Top + window.Height - 20 < monitorInfo.rcWork.top)
		{
			window.Left = monitorInfo.rcWork.left;
			window.Top = monitorInfo.rcWork.top;
		}
	}

	[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Auto)]
	public class MONITORINFOEX
	{
		/// <summary>
		/// Win32 requires cbSize to hold the structure's size before GetMonitorInfo fills the
		/// structure.
		/// </summary>
		internal int cbSize = Marshal.SizeOf(typeof(MONITORINFOEX));
		internal RECT rcMonitor = new();
		internal RECT rcWork = new();
		internal int dwFlags = 0;
		/// <summary>
		/// The 32-character device name buffer is marshalled inline.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal char[] szDevice = new char[32];
	}

	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;

		public RECT(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public static RECT FromXYWH(int x, int y, int width, int height)
		{
			// Converts origin and size to edges, e.g. (10, 20, 100, 50) gives right 110 and bottom
			// 70.
			return new RECT(x, y, x + width, y + height);
		}
	}
}

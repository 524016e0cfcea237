/*
 * Declares the two user32 functions the choice controls use to reparent their window into a host
 * handle and show it, plus the show-normal command value.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.VDI_Blatt6
{
	/// <summary>
	/// Wrapper für Windows API-Funktionen
	/// </summary>
	internal class Win32
	{
		[DllImport ("user32.dll", SetLastError=true, CharSet = CharSet.Auto)]
		public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow); 

		[DllImport ("user32.dll", SetLastError=true, CharSet = CharSet.Auto)]
		public static extern bool SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
	
		public static int SW_SHOWNORMAL = 1;
	}
}

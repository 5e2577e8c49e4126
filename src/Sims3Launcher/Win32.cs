/*
 * Declares the user32 window and input calls and the wininet connection check as platform invokes,
 * with the constants and flag values that are passed to or returned from them.
 */
using System;
using System.Runtime.InteropServices;

namespace Sims3Launcher
{
    /// <summary>
    /// The user32 and wininet calls the launcher makes.
    /// </summary>
    internal static class Win32
    {
        #region Constants

        /// <summary>
        /// Hit-test code for the caption area; sent as wParam with WM_NCLBUTTONDOWN, it makes the
        /// window act as if the press landed on its title bar.
        /// </summary>
        public const int HTCAPTION = 2;
        public const int HWND_TOP = 0;
        /// <summary>
        /// The nCmdShow value that ShowWindow takes to show a window in its current size and
        /// position.
        /// </summary>
        public const int SW_SHOW = 5;

        public enum Messages : int
        {
            WM_NCLBUTTONDOWN = 0xA1,
        }

        public enum VirutalKeyMapType : uint
        {
            /// <summary>
            /// Makes MapVirtualKey translate a virtual-key code into the unshifted character value
            /// of that key.
            /// </summary>
            MAPVK_VK_TO_CHAR = 2,
        }

        /// <summary>
        /// InternetGetConnectedState sets several of these bits at once in its out value, so test
        /// each one with a bitwise AND rather than comparing for equality.
        /// </summary>
        [Flags]
        public enum InternetGetConnectedStateFlags : int
        {
            INTERNET_CONNECTION_MODEM = 0x01,
            INTERNET_CONNECTION_LAN = 0x02,
            INTERNET_CONNECTION_PROXY = 0x04,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40,
        }

        /// <summary>
        /// EnumWindows calls this once for each top-level window and stops when it returns false.
        /// </summary>
        public delegate bool CallBackDelegate(IntPtr hwnd, int lParam);

        #endregion

        #region user32

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern uint MapVirtualKey(uint uCode, VirutalKeyMapType uMapType);

        [DllImport("user32.dll")]
        public static extern bool EnumWindows(CallBackDelegate lpEnumFunc, int lParam);

        /// <summary>
        /// CharSet.Unicode binds the wide entry point, so the class and window names are marshalled
        /// as UTF-16.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        #endregion

        #region wininet

        /// <summary>
        /// dwReserved must be 0; the return value says whether a connection exists, and the out
        /// flags say what kind.
        /// </summary>
        [DllImport("wininet.dll")]
        public static extern bool InternetGetConnectedState(out InternetGetConnectedStateFlags lpdwFlags, int dwReserved);

        #endregion
    }
}

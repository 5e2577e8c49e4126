using System;
using System.Windows.Forms;

namespace Sims3Launcher.UI
{
	sealed class Utils
	{
		/// <summary>
		/// Set the region on the control according to the alpha bits of the background image
		/// </summary>
		/// <param name="sourceControl"></param>
		/// <returns></returns>
		internal static bool SetRegion(Control sourceControl, AppManager.RegionId regionId)
		{
			// Null control, missing manager instance or no path for the id all leave the current
			// region unchanged.
			if (sourceControl != null)
			{
				AppManager instance = AppManager.Instance;
				if (instance != null)
				{
                    System.Drawing.Drawing2D.GraphicsPath path = instance.GetRegion(regionId);
					if (path != null)
					{
						sourceControl.Region = new System.Drawing.Region(path);
					}
				}
			}

			// Always returns false, even when the region was applied, so callers cannot use the
			// result to learn whether it succeeded.
			return false;
		}

		#region Main Window Drag support

		// allow the main window to be dragged around the screen
		public static void OnMainWindowMouseDown(object sender, MouseEventArgs e)
		{
			IntPtr handle = AppManager.Instance.GetMainWindowHandle();
			// Capture must be released first so the posted non-client button-down on the caption
			// starts the system's own move loop for the window.
			Win32.ReleaseCapture();
			Win32.PostMessage(handle, (int)Win32.Messages.WM_NCLBUTTONDOWN, Win32.HTCAPTION, Win32.HWND_TOP);
		}

		// allow the enclosing dialog to be dragged around the screen
		public static void OnForegroundWindowMouseDown(object sender, MouseEventArgs e)
		{
			// Drags whichever window is in the foreground, which is the dialog the user just
			// clicked.
			IntPtr handle = Win32.GetForegroundWindow();

			Win32.ReleaseCapture();
			Win32.PostMessage(handle, (int)Win32.Messages.WM_NCLBUTTONDOWN, Win32.HTCAPTION, Win32.HWND_TOP);
		}

		#endregion
	}
}

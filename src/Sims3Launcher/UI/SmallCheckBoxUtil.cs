/*
 * Does for the small check box what CheckBoxUtil's two-argument handlers do, swapping
 * BackgroundImage among the smallcheck pictures and setting the matching region through
 * Utils.SetRegion. Unlike CheckBoxUtil, a check change shows the on or off picture right away
 * instead of the hover one.
 */
using System;

namespace Sims3Launcher.UI
{
	// manages the look of the control
	// maps the state of the image to the clickable region
	// Needs to be done this way because the checkbox is in recreated every time the parent panel is re-fetched
	internal static class SmallCheckBoxUtil
	{
		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		public static void SetMask(System.Windows.Forms.CheckBox cbox)
		{
			// The region follows Checked alone: checked gives kRegion_SmallCheckBoxOn, unchecked
			// gives the off region.
			if (cbox.Checked)
			{
				Utils.SetRegion(cbox, AppManager.RegionId.kRegion_SmallCheckBoxOn);
			}
			else
			{
				Utils.SetRegion(cbox, AppManager.RegionId.kRegion_SmallCheckBoxOff);
			}
		}

		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		public static void MouseEnter(object sender, EventArgs e)
		{
			System.Windows.Forms.CheckBox cbox = sender as System.Windows.Forms.CheckBox;
			if (cbox != null)
			{
				if (cbox.Enabled)
				{
					cbox.BackgroundImage = Properties.Resources.launcher_smallcheck_over;
					Utils.SetRegion(cbox, AppManager.RegionId.kRegion_SmallCheckBoxOver);
				}
			}
		}

		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		public static void MouseLeave(object sender, EventArgs e)
		{
			System.Windows.Forms.CheckBox cbox = sender as System.Windows.Forms.CheckBox;
			if (cbox != null)
			{
				// Leaving skips the Enabled check, so a box disabled while the mouse was over it
				// still gets its on or off picture and region back.
				cbox.BackgroundImage = cbox.Checked ? Properties.Resources.launcher_smallcheck_on : Properties.Resources.launcher_smallcheck_off;
				SetMask(cbox);
			}
		}

		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		public static void CheckedChanged(object sender, EventArgs e)
		{
			System.Windows.Forms.CheckBox cbox = sender as System.Windows.Forms.CheckBox;
			if (cbox != null)
			{
				// Changes made while the box is disabled leave its picture and region as they
				// were.
				if (cbox.Enabled)
				{
					cbox.BackgroundImage = cbox.Checked ? Properties.Resources.launcher_smallcheck_on : Properties.Resources.launcher_smallcheck_off;
					SetMask(cbox);
				}
			}
		}
	}
}

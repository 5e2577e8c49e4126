/*
 * Event handlers that keep a WinForms check box's picture and its clickable region in step with
 * its hover and checked state. Two sets exist: the two-argument handlers swap BackgroundImage and,
 * on enter and on check change, act only while the box is enabled; the three-argument handlers
 * swap Image and act whatever the enabled state. Every path ends in Utils.SetRegion, either with
 * the hover region or, through SetMask, with the on or off region chosen by Checked.
 */
using System;

namespace Sims3Launcher.UI
{
	// manages the look of the control
	// maps the state of the image to the clickable region
	// Needs to be done this way because the checkbox is in recreated every time the parent panel is re-fetched
	internal static class CheckBoxUtil
	{
		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		public static void SetMask(System.Windows.Forms.CheckBox cbox)
		{
            // SetMask reads only Checked, so it must run after the state has changed;
            // Utils.SetRegion leaves the old region in place if AppManager or its path for the id
            // is null.
            if (cbox.Checked)
            {
                Utils.SetRegion(cbox, AppManager.RegionId.kRegion_CheckBoxOn);
            }
            else
            {
                Utils.SetRegion(cbox, AppManager.RegionId.kRegion_CheckBoxOff);
            }
        }

        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        public static void CheckedChanged(object sender, EventArgs e)
		{
            System.Windows.Forms.CheckBox cbox = sender as System.Windows.Forms.CheckBox;
            if (cbox != null)
            {
                if (cbox.Enabled)
                {
                    // After a toggle the background stays the hover image while the region
                    // switches to the new on or off shape; MouseLeave later replaces the image to
                    // match the state.
                    cbox.BackgroundImage = Properties.Resources.launcher_check_over;
                    SetMask(cbox);
                }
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
                    cbox.BackgroundImage = Properties.Resources.launcher_check_over;
                    Utils.SetRegion(cbox, AppManager.RegionId.kRegion_CheckBoxOver);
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
                // Leaving restores the picture even on a disabled box, e.g. a checked box gets
                // launcher_check_on with the on region.
                cbox.BackgroundImage = cbox.Checked ? Properties.Resources.launcher_check_on : Properties.Resources.launcher_check_off;
                SetMask(cbox);
            }
        }

        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        public static void CheckChanged(object sender, EventArgs e, bool bStateEnabled)
        {
            System.Windows.Forms.CheckBox cbox = sender as System.Windows.Forms.CheckBox;
            if (cbox != null)
            {
                // Unlike CheckedChanged, this sets Image, not BackgroundImage, and shows the on or
                // off picture at once rather than the hover one.
                cbox.Image = cbox.Checked ? Properties.Resources.launcher_check_on : Properties.Resources.launcher_check_off;
                SetMask(cbox);
            }
        }

        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        public static void MouseEnter(object sender, EventArgs e, bool bStateEnabled)
        {
            System.Windows.Forms.CheckBox cbox = sender as System.Windows.Forms.CheckBox;
            if (cbox != null)
            {
                // There is no Enabled check here, so a disabled box still shows the hover picture
                // and region until the mouse leaves.
                cbox.Image = Properties.Resources.launcher_check_over;
                Utils.SetRegion(cbox, AppManager.RegionId.kRegion_CheckBoxOver);
            }
        }

        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        public static void MouseLeave(object sender, EventArgs e, bool bStateEnabled)
        {
            System.Windows.Forms.CheckBox cbox = sender as System.Windows.Forms.CheckBox;
            if (cbox != null)
            {
                cbox.Image = cbox.Checked ? Properties.Resources.launcher_check_on : Properties.Resources.launcher_check_off;
                SetMask(cbox);
            }
        }
    }
}

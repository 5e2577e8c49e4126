/*
 * A ToolTip that cancels its popup whenever the control it is shown for is disabled. Both
 * constructors wire the Popup handler through InitializeComponent.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Sims3Launcher.UI.Controls
{
	public class CustomToolTip : ToolTip
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.Popup += new PopupEventHandler(CustomToolTip_Popup);
		}

		public CustomToolTip()
			: base()
		{
			InitializeComponent();
		}

		public CustomToolTip( System.ComponentModel.IContainer container )
			: base(container)
		{
			container.Add( this );

			InitializeComponent();
		}

		private void CustomToolTip_Popup(object sender, PopupEventArgs e)
		{
			Control oAssociatedControl = e.AssociatedControl;
			// Setting Cancel stops this one popup; the tip can show again once the control is
			// enabled.
			if (!oAssociatedControl.Enabled)
			{
				e.Cancel = true;
			}
		}
	}
}

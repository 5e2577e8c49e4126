/*
 * Binds the installs panel's virtual flow layout to BaseContentControl items, whose clicks and
 * checks go to the inherited collection manager.
 */
namespace Sims3Launcher.UI
{
	/// <summary>
	/// Run VirtualFlowLayout for a child control of BaseContentControl
	/// </summary>
	internal sealed class ContentFlowLayoutControl : VirtualFlowLayoutControl
	{
		internal ContentFlowLayoutControl(Controls.TSLFlowLayoutPanel viewPanel, Controls.CustomScrollbar customScrollBar)
			: base(S3L_PanelType.S3L_PT_Installs, viewPanel, customScrollBar) {
		}

		protected override System.Windows.Forms.Control CreateItemControl() {
			var control = new Controls.BaseContentControl();
			// Each new item reports selection and checking to the same collection manager.
			control.OnItemClicked += mCollectionManager.OnSelectItem;
			control.OnItemChecked += mCollectionManager.OnCheckItem;

			return control;
		}
	}
}

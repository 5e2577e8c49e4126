/*
 * Download-panel form of the virtual flow layout. Each item control it creates is a
 * BaseTransferControl whose click and check events go to the inherited collection manager.
 */
using System.Windows.Forms;

using Sims3Launcher.UI.Controls;

namespace Sims3Launcher.UI
{
	internal sealed class DownloadFlowLayoutControl : VirtualFlowLayoutControl
	{
		internal DownloadFlowLayoutControl(TSLFlowLayoutPanel viewPanel, CustomScrollbar customScrollBar)
			: base(S3L_PanelType.S3L_PT_Downloads, viewPanel, customScrollBar)
		{
		}

		protected override Control CreateItemControl()
		{
			BaseTransferControl control = new BaseTransferControl();
			control.OnItemClicked += mCollectionManager.OnSelectItem;
			control.OnItemChecked += mCollectionManager.OnCheckItem;
			return control;
		}
	}
}

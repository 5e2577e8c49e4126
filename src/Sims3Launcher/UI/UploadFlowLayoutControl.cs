/*
 * Specializes the virtual flow layout for the uploads panel by handing the base the uploads panel
 * type and building each list row as a transfer control.
 */
using System.Windows.Forms;

namespace Sims3Launcher.UI
{
	/// <summary>
	/// Summary description for UploadFlowLayoutControl.
	/// </summary>
	sealed class UploadFlowLayoutControl : VirtualFlowLayoutControl
	{
		#region Constructor

		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		internal UploadFlowLayoutControl(Controls.TSLFlowLayoutPanel viewPanel, Controls.CustomScrollbar customScrollBar)
			: base(S3L_PanelType.S3L_PT_Uploads, viewPanel, customScrollBar)
		{
		}

		#endregion

		#region Control Creation
		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		protected override System.Windows.Forms.Control CreateItemControl()
		{
			Controls.BaseTransferControl control = new Controls.BaseTransferControl();

			// Each new row forwards its click and check events to the base's collection manager,
			// so selection and checking are handled there rather than in the row.
			control.OnItemClicked += new Controls.BaseGenericControl.ItemClickedHandler(mCollectionManager.OnSelectItem);
			control.OnItemChecked += new Controls.BaseGenericControl.ItemCheckedHandler(mCollectionManager.OnCheckItem);

			return control;
		}
		#endregion
	}
}

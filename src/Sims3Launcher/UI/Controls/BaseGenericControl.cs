/*
 * An abstract base for row controls that each show one ContentItemBase. Derived classes raise
 * click and check notifications through the two protected invoke helpers and share one palette of
 * row colors and left-shadow images. The abstract Item property is where each row keeps its item.
 */
using System.Windows.Forms;
using System.Drawing;

using Sims3Launcher.Properties;

namespace Sims3Launcher.UI.Controls
{
	public abstract class BaseGenericControl : UserControl
	{
		internal delegate void ItemClickedHandler( ContentItemBase item, bool bShift, bool bCtrl );
		internal event ItemClickedHandler OnItemClicked;
		
		internal delegate void ItemCheckedHandler( ContentItemBase item, bool bChecked );
		internal event ItemCheckedHandler OnItemChecked;
		
		protected void InvokeOnItemClickedEvent(ContentItemBase item, bool bShift, bool bCtrl)
		{
			// Skips the call when no handler is subscribed, so rows can be used with no listener
			// attached.
			if ( OnItemClicked != null ) OnItemClicked( item, bShift, bCtrl );
		}

		protected void InvokeOnItemCheckedEvent(ContentItemBase item, bool bChecked)
		{
			if ( OnItemChecked != null ) OnItemChecked( item, bChecked );
		}
		
		protected static readonly Color kDefaultTextColor = Color.FromArgb( 0, 0, 0 );
		protected static readonly Color kDefaultBackColor = Color.FromArgb( 210, 235, 247 );

		/// <summary>
		/// Success rows reuse the default back color and failure rows reuse the success text color,
		/// so changing a source color also changes these.
		/// </summary>
		protected static readonly Color kSuccessBackColor = kDefaultBackColor;
		protected static readonly Color kSuccessTextColor = Color.FromArgb( 122, 150, 168 );

		protected static readonly Color kFailureBackColor = Color.FromArgb( 255, 219, 219 );
		protected static readonly Color kFailureTextColor = kSuccessTextColor;

		protected static readonly Color kSelectedBackColor = Color.FromArgb( 254, 248, 180 );
		protected static readonly Color kHighlightedBackColor = Color.FromArgb( 230, 244, 251 );

		/// <summary>
		/// Instance fields, set from Resources as each control is built, for the normal, pressed
		/// and pressed-with-error row looks.
		/// </summary>
		protected Image mDefaultLeftShadow = Resources.launcher_table_row_leftshadow;
		protected Image mDownLeftShadow = Resources.launcher_table_row_leftshadow_down;
		protected Image mDownErrorLeftShadow = Resources.launcher_table_row_leftshadow_downerror;

		internal abstract ContentItemBase Item { get; set; }

		protected BaseGenericControl()
			: base()
		{
		}
	}
}

/*
 * Defines the eight content-filter tabs (All, Lots, Objects, Patterns, Screenshots, Sims, Pets,
 * Videos) as subclasses of TSLBaseTabControl. Each subclass only picks its own three icons from
 * the resource file. Each constructor assigns the inherited image fields: the "off" icon for the
 * default state, "on" for checked and "over" for highlighted. Adding a tab means adding a subclass
 * that sets the same three fields.
 */
using System.Windows.Forms;
using Sims3Launcher.Properties;

namespace Sims3Launcher.UI.Controls
{
	#region Tab All

	public class TSLTabAll : TSLBaseTabControl
	{
		/// <summary>
		/// All three fields are set here. Any field left unset keeps whatever value
		/// TSLBaseTabControl gives it.
		/// </summary>
		public TSLTabAll()
		{
			mDefaultImage = Resources.launcher_content_tab_icn_all_off;
			mCheckedImage = Resources.launcher_content_tab_icn_all_on;
			mHighlightedImage = Resources.launcher_content_tab_icn_all_over;
		}
	}

	#endregion

	#region Tab Lots

	public class TSLTabLots : TSLBaseTabControl
	{
		public TSLTabLots()
		{
			// The resource suffixes map to states like this: _off is the default image, _on is
			// checked and _over is highlighted.
			mDefaultImage = Resources.launcher_content_tab_icn_lots_off;
			mCheckedImage = Resources.launcher_content_tab_icn_lots_on;
			mHighlightedImage = Resources.launcher_content_tab_icn_lots_over;
		}
	}

	#endregion

	#region Tab Objects

	public class TSLTabObjects : TSLBaseTabControl
	{
		public TSLTabObjects()
		{
			mDefaultImage = Resources.launcher_content_tab_icn_objects_off;
			mCheckedImage = Resources.launcher_content_tab_icn_objects_on;
			mHighlightedImage = Resources.launcher_content_tab_icn_objects_over;
		}
	}

	#endregion

	#region Tab Patterns

	public class TSLTabPatterns : TSLBaseTabControl
	{
		public TSLTabPatterns()
		{
			// The resource names use the short forms "patts" for patterns, "pics" for screenshots
			// and "vids" for videos.
			mDefaultImage = Resources.launcher_content_tab_icn_patts_off;
			mCheckedImage = Resources.launcher_content_tab_icn_patts_on;
			mHighlightedImage = Resources.launcher_content_tab_icn_patts_over;
		}
	}

	#endregion

	#region Tab Screenshots

	public class TSLTabScreenshots : TSLBaseTabControl
	{
		public TSLTabScreenshots()
		{
			mDefaultImage = Resources.launcher_content_tab_icn_pics_off;
			mCheckedImage = Resources.launcher_content_tab_icn_pics_on;
			mHighlightedImage = Resources.launcher_content_tab_icn_pics_over;
		}
	}

	#endregion

	#region Tab Sims

	public class TSLTabSims : TSLBaseTabControl
	{
		public TSLTabSims()
		{
			mDefaultImage = Resources.launcher_content_tab_icn_sims_off;
			mCheckedImage = Resources.launcher_content_tab_icn_sims_on;
			mHighlightedImage = Resources.launcher_content_tab_icn_sims_over;
		}
	}

	#endregion

	#region Tab Pets

	public class TSLTabPets : TSLBaseTabControl
	{
		public TSLTabPets()
		{
			mDefaultImage = Resources.launcher_content_tab_icn_pets_off;
			mCheckedImage = Resources.launcher_content_tab_icn_pets_on;
			mHighlightedImage = Resources.launcher_content_tab_icn_pets_over;
		}
	}

	#endregion

	#region Tab Videos

	public class TSLTabVideos : TSLBaseTabControl
	{
		public TSLTabVideos()
		{
			mDefaultImage = Resources.launcher_content_tab_icn_vids_off;
			mCheckedImage = Resources.launcher_content_tab_icn_vids_on;
			mHighlightedImage = Resources.launcher_content_tab_icn_vids_over;
		}
	}

	#endregion
}

/*
 * Wraps the launcher's raw content records (a generic record and its transfer, upload, download,
 * install and media variants) in objects that raise events when their displayed data changes. Each
 * constructor copies a record's fields straight into backing fields, so construction raises no
 * events. Each Modify copies a newer record through the property setters, and most setters raise
 * their event only when the value really changes. Thumbnails load lazily: reading Thumbnail asks
 * BusinessLogic.Instance.Thumbnail to load one, and a later Modify attaches it. The
 * StatusThumbnail overrides pick an icon from the transfer state and also write StatusText, so
 * StatusText is only current after StatusThumbnail has been read.
 */
using System;
using System.Drawing;

namespace Sims3Launcher
{
	public abstract class ContentItemBase
	{
		public uint Key
		{
			get { return mS3L_Key; }
		}
		public delegate void ContentItemUpdateDelegate(ContentItemBase item);

		/// <summary>
		/// Every event in this file uses this pattern: custom add/remove over a private delegate
		/// field. The field is invoked synchronously from a setter on the caller's thread and is
		/// checked for null first, so setting a property with no subscribers is a no-op beyond
		/// storing the value.
		/// </summary>
		public event ContentItemUpdateDelegate DataChangedEvent
		{
			add { updateListeners_DataChanged += value; }
			remove { updateListeners_DataChanged -= value; }
		}

		public event ContentItemUpdateDelegate ThumbnailAssignEvent
		{
			add { updateListeners_ThumbnailAssign += value; }
			remove { updateListeners_ThumbnailAssign -= value; }
		}

		public event ContentItemUpdateDelegate CheckedChangeEvent
		{
			add { updateListeners_CheckedChange += value; }
			remove { updateListeners_CheckedChange -= value; }
		}

		public event ContentItemUpdateDelegate StatusChangeEvent
		{
			add { updateListeners_StatusChange += value; }
			remove { updateListeners_StatusChange -= value; }
		}

		public event ContentItemUpdateDelegate SelectedChangeEvent
		{
			add { updateListeners_SelectedChange += value; }
			remove { updateListeners_SelectedChange -= value; }
		}

		public S3L_ContentType Type
		{
			get { return mContentType; }
			protected set
			{
				if (mContentType != value)
				{
					mContentType = value;
					if (updateListeners_DataChanged != null)
						updateListeners_DataChanged(this);
				}
			}
		}

		public uint SubType
		{
			get { return mContentSubType; }
			protected set
			{
				if (mContentSubType != value)
				{
					mContentSubType = value;
					if (updateListeners_DataChanged != null)
						updateListeners_DataChanged(this);
				}
			}
		}

		public uint AGSFlags
		{
			get { return mContentAGSFlags; }
			protected set
			{
				if (mContentAGSFlags != value)
				{
					mContentAGSFlags = value;
					if (updateListeners_DataChanged != null)
						updateListeners_DataChanged(this);
				}
			}
		}

		public string ContentName
		{
			get
			{
				return mContentName;
			}
			private set
			{
				// string.Compare is culture-sensitive and accepts null on either side, so changing
				// a null name to a real one, or back, still counts as a change and raises
				// DataChanged.
				if (string.Compare(mContentName, value) != 0)
				{
					mContentName = value;
					if (updateListeners_DataChanged != null)
						updateListeners_DataChanged(this);
				}
			}
		}

		public virtual Image Thumbnail
		{
			get
            {
                // A missing image triggers a load request on every read until one arrives, because
                // this getter only requests and returns null. The private setter is called only
                // from Modify, so the loaded image lands there. Items marked ToBeRemoved stop
                // asking.
                if (mThumbnail == null && !mToBeRemoved)
                    BusinessLogic.Instance.Thumbnail.RequestLoad(this);

				return mThumbnail;
			}
			private set
			{
				// A null value is ignored, so this setter can never clear the image;
				// ClearThumbnail does that without raising an event.
				if (mThumbnail != value && value != null)
				{
					mThumbnail = value;
					if (updateListeners_ThumbnailAssign != null)
						updateListeners_ThumbnailAssign(this);
				}
			}
		}

		/// <summary>
		/// Drops the image silently; the next Thumbnail read requests a fresh load unless the item
		/// is marked ToBeRemoved.
		/// </summary>
		internal void ClearThumbnail()
		{
			mThumbnail = null;
		}
		/// <summary>
		/// Write-only flag whose sole effect is to stop Thumbnail from queuing load requests for an
		/// item on its way out.
		/// </summary>
		internal bool ToBeRemoved
		{
			set
			{
				mToBeRemoved = value;
			}
		}

		public bool Checked
		{
			get
			{
				return mChecked;
			}
			set
			{
				if (mChecked != value)
				{
					mChecked = value;
					if (updateListeners_CheckedChange != null)
						updateListeners_CheckedChange(this);
				}
			}
		}

		public S3L_ItemStatus CurStatus
		{
			get
			{
				return mS3l_Status;
			}
			protected set
			{
				if (mS3l_Status != value)
				{
					mS3l_Status = value;
					if (updateListeners_StatusChange != null)
						updateListeners_StatusChange(this);
				}
			}
		}

		public virtual Image StatusThumbnail
		{
			get
			{
				return null;
			}
		}

		public bool Selected
		{
			get
			{
				return mbSelected;
			}
			set
			{
				if (mbSelected != value)
				{
					mbSelected = value;
					if (updateListeners_SelectedChange != null)
						updateListeners_SelectedChange(this);
				}
			}
		}

		/// <summary>
		/// Writes backing fields directly rather than through setters, so no listener hears about
		/// the initial values.
		/// </summary>
		public ContentItemBase(BusinessLogic.S3L_GenericItem item)
		{
			mS3L_Key = item.nKey;
			mContentName = item.ContentName;
			mContentType = item.nType;
			mContentSubType = item.nSubType;
			mContentAGSFlags = item.nAGSFlags;
			mChecked = item.bChecked;
			mS3l_Status = item.Status;
		}

		/// <summary>
		/// AGSFlags and Checked are not copied here; they keep their constructor values. CurStatus
		/// goes last, so a StatusChange listener already sees the new name, type and thumbnail. The
		/// thumbnail is replaced only when the provider returns an image for this record.
		/// </summary>
		public void Modify(BusinessLogic.S3L_GenericItem item)
		{
			ContentName = item.ContentName;
			Type = item.nType;
			SubType = item.nSubType;

			Image temp = BusinessLogic.Instance.Thumbnail.GetThumbnail(item);

			if (temp != null)
				Thumbnail = temp;

			CurStatus = item.Status;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// Items of different runtime types fall back to object.Equals, which is reference
			// equality, so an UploadItem and a MediaItem with the same Key are unequal. Only items
			// of the same concrete type compare by Key.
			if (obj.GetType() != this.GetType())
				return base.Equals(obj);

			ContentItemBase other = obj as ContentItemBase;
			return (this.Key == other.Key);
		}


		/// <summary>
		/// Derived from Key, so items that Equals calls equal hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return Key.GetHashCode();
		}


		/////////////////////////////////////////////////////////////////

		private ContentItemUpdateDelegate updateListeners_DataChanged;
		private ContentItemUpdateDelegate updateListeners_ThumbnailAssign;
		private ContentItemUpdateDelegate updateListeners_CheckedChange;
		private ContentItemUpdateDelegate updateListeners_StatusChange;
		private ContentItemUpdateDelegate updateListeners_SelectedChange;

		/// <summary>
		/// The constructor always overwrites this from the record, so the default is only visible
		/// before construction completes.
		/// </summary>
		private uint mS3L_Key = uint.MaxValue;
		private string mContentName;

		private S3L_ContentType mContentType;
		private uint mContentSubType;
		private uint mContentAGSFlags;

		private Image mThumbnail = null;
		/// <summary>
		/// The stock icon of an item without a thumbnail, read once: each read of the resource gives a
		/// new Bitmap, and the rows set their thumbnail again whenever it is another image.
		/// </summary>
		protected static readonly Image sNoThumbnail = Properties.Resources.launcher_table_status_converted;
		private bool mChecked;
		S3L_ItemStatus mS3l_Status;

		private bool mbSelected = false;

		private bool mToBeRemoved = false;
	}

	public abstract class TransferItemBase : ContentItemBase
	{
		public event ContentItemUpdateDelegate TransferStateChangeEvent
		{
			add { updateListeners_TransferStateChange += value; }
			remove { updateListeners_TransferStateChange -= value; }
		}

		public event ContentItemUpdateDelegate DisplayProgressBarEvent
		{
			add { updateListeners_DisplayProgressBar += value; }
			remove { updateListeners_DisplayProgressBar -= value; }
		}

		public event ContentItemUpdateDelegate XferProgressUpdateEvent
		{
			add { updateListeners_XferProgressUpdate += value; }
			remove { updateListeners_XferProgressUpdate -= value; }
		}

		public event ContentItemUpdateDelegate FileSizeUpdateEvent
		{
			add { updateListeners_FileSizeUpdate += value; }
			remove { updateListeners_FileSizeUpdate -= value; }
		}

		/// <summary>
		/// Both the constructor and Modify set this through the property. The field starts at
		/// Success, so a record already in Success raises no TransferStateChange.
		/// </summary>
		public S3L_DLItemXferState XferState
		{
			get
			{
				return mS3l_xferState;
			}
			protected set
			{
				if (mS3l_xferState != value)
				{
					mS3l_xferState = value;
					if (updateListeners_TransferStateChange != null)
						updateListeners_TransferStateChange(this);
				}
			}
		}

		public string FilePath
		{
			get
			{
				// Fetched once per item by Key and then cached. A null answer is not cached, so it
				// is asked for again on the next read.
				if (mFilePath == null)
					mFilePath = BusinessLogic.Instance.Support.GetFilePathForItem(this.Key);
				return mFilePath;
			}
			protected set
			{
				mFilePath = value;
			}
		}

		public string FileName
		{
		    // Path.GetFileName returns null for a null path, so this is null whenever FilePath
		    // could not be resolved.
		    get { return System.IO.Path.GetFileName(FilePath); }
    	}

		public long FileSize
		{
			get
			{
				return mFileSize;
			}
			internal set
			{
				if (mFileSize != value)
				{
					mFileSize = value;

					if (updateListeners_FileSizeUpdate != null)
						updateListeners_FileSizeUpdate(this);
				}
			}
		}

		public string Manifest
		{
			get
			{
				return mManifest;
			}
			internal set
			{
				mManifest = value;
			}
		}

		public bool DisplayProgressBar
		{
			get
			{
				return mDisplayProgressBar;
			}
			private set
			{
				if (mDisplayProgressBar != value)
				{
					mDisplayProgressBar = value;

					if (updateListeners_DisplayProgressBar != null)
						updateListeners_DisplayProgressBar(this);
				}
			}
		}

		public string StatusText
		{
			get
			{
				return mStatusText;
			}
			protected set
			{
				// No event fires here; views learn of new text through the state, progress and
				// status events that accompany it, or by reading StatusThumbnail.
				mStatusText = value;
			}
		}

        public int PercentXferProgress
        {
            get
            {
                return mPercentXferProgress;
            }
            protected set
            {
                // Unlike the other setters, this raises XferProgressUpdate on every assignment,
                // even when the percentage is unchanged, so each Modify of a transfer notifies
                // progress listeners.
                mPercentXferProgress = value;
                if (updateListeners_XferProgressUpdate != null)
                    updateListeners_XferProgressUpdate(this);
            }
        }

		/// <summary>
		/// The four EP and missing-package properties default to passed, unknown and -1, and these
		/// setters discard writes. Only DownloadItem stores and reports real values, so other
		/// transfer items always read as passed.
		/// </summary>
		public virtual bool EPExportModeCheckPassed
		{
			get { return true; }
			protected set { }
		}

		public virtual bool EPDependencyCheckPassed
		{
			get { return true; }
			protected set { }
		}

		public virtual S3L_PackageType MissingPkgType
		{
			get { return S3L_PackageType.S3L_Unknown; }
			protected set { }
		}

		public virtual int MissingPkgIndex
		{
			get { return -1; }
			protected set { }
		}

		public TransferItemBase(BusinessLogic.S3L_XferItem item)
			: base(item)
		{
			mFileSize = item.nFileSize;
			XferState = item.xferState;
		}

		/// <summary>
		/// The generic fields and status go first, then progress, size and finally XferState. A
		/// TransferStateChange listener therefore reads current progress and size. The progress
		/// value is cast to int for the percentage.
		/// </summary>
		public void Modify(BusinessLogic.S3L_XferItem item)
		{
			base.Modify(item);
			DisplayProgressBar = item.bDisplayProgress;
			PercentXferProgress = (int)item.fCurrentProgress;
			FileSize = item.nFileSize;

			XferState = item.xferState;
		}

        public string DownloadPackageId
        {
            get
            {
                // Looked up from Support once by Key and then cached, in the same way as FilePath.
                if (mDownloadPackageId == null)
                    mDownloadPackageId = BusinessLogic.Instance.Support.GetPackageId(this.Key);
                return mDownloadPackageId;
            }
        }

		////////////////////////////////////////////////////////

        public bool IsInstalled
        {
            get { return (CurStatus == S3L_ItemStatus.S3L_IS_Installed); }
        }
        public bool IsUploaded
        {
            get { return XferState == S3L_DLItemXferState.S3L_DLXS_Uploaded; }
        }
		////////////////////////////////////////////////////////

		internal void OnTransferError(S3L_PanelType ePanel, S3L_ErrorResultCode code, string strMessage)
		{
			try
			{
				// A non-empty caller message wins outright and skips the code-based lookup.
				if (!String.IsNullOrEmpty(strMessage))
				{
					this.StatusText = strMessage;
					return;
				}

				switch (code)
				{
					case S3L_ErrorResultCode.S3L_E_AlreadyInstalled:
						StatusText = string.Format(Localization.Strings.kError_DownloadFailed_AlreadyInstalled, ContentName);
						break;
					case S3L_ErrorResultCode.S3L_E_AlreadyUploaded:
						StatusText = string.Format(Localization.Strings.kError_AlreadyUploaded, ContentName);
						break;
					case S3L_ErrorResultCode.S3L_E_UploadNetworkError:
						StatusText = Localization.Strings.kError_UploadNetworkError;
						break;
					case S3L_ErrorResultCode.S3L_E_UploadServerError:
						StatusText = Localization.Strings.kError_UploadServerError;
						break;
					case S3L_ErrorResultCode.S3L_E_UploadUnknownError:
						StatusText = Localization.Strings.kError_UploadUnknownError;
						break;
					// Success and Cancelled leave StatusText untouched.
					case S3L_ErrorResultCode.S3L_E_Success:
					case S3L_ErrorResultCode.S3L_E_Cancelled:
						break;
					default:
						{
							// Codes without their own case get a panel-specific message; any panel
							// other than Downloads, Uploads or Media leaves StatusText as it was.
							if (ePanel == S3L_PanelType.S3L_PT_Downloads)
								StatusText = string.Format(Localization.Strings.kError_DownloadFailed, ContentName);
							else if (ePanel == S3L_PanelType.S3L_PT_Uploads || ePanel == S3L_PanelType.S3L_PT_Media)
								StatusText = Localization.Strings.kError_ContentUpload;
						}
						break;
				}
			}
			catch (Exception)
			{ }
		}

		ContentItemUpdateDelegate updateListeners_TransferStateChange;
		ContentItemUpdateDelegate updateListeners_DisplayProgressBar;
		ContentItemUpdateDelegate updateListeners_XferProgressUpdate;
		ContentItemUpdateDelegate updateListeners_FileSizeUpdate;

		private string mStatusText = string.Empty;
		protected string mFilePath;
		protected string mManifest;
		S3L_DLItemXferState mS3l_xferState = S3L_DLItemXferState.S3L_DLXS_Success;
		protected int mPercentXferProgress;
		protected long mFileSize;

		bool mDisplayProgressBar;

        protected string mDownloadPackageId;
	}

	public class UploadItem : TransferItemBase
	{
	    public UploadItem(BusinessLogic.S3L_UploadItem item) : base(item) { }

		public void Modify(BusinessLogic.S3L_UploadItem item)
		{
			base.Modify(item);
		}

		public override Image Thumbnail
		{
			get
			{
				// The base getter has already queued a load, so the stock icon stands in until the
				// real image arrives.
				Image result = base.Thumbnail;

				if (result == null)
					return sNoThumbnail;

				return result;
			}
		}

		public override Image StatusThumbnail
		{
			get
			{
				// Uploading, Queued and Uploaded also overwrite StatusText. Failure and Cancelled
				// show the error icon but keep whatever text OnTransferError left. Other states
				// get no icon.
				switch (XferState)
				{
					case S3L_DLItemXferState.S3L_DLXS_Uploading:
						StatusText = Localization.Strings.kTransferState_Uploading;
                        return Properties.Resources.launcher_table_status_uploading;
					case S3L_DLItemXferState.S3L_DLXS_Failure:
						return Properties.Resources.launcher_table_status_error;
					case S3L_DLItemXferState.S3L_DLXS_Queued:
						StatusText = Localization.Strings.kTransferState_QueuedForProcessing;
                        return Properties.Resources.launcher_table_status_queued_upload;
					case S3L_DLItemXferState.S3L_DLXS_Cancelled:
						return Properties.Resources.launcher_table_status_error;
					case S3L_DLItemXferState.S3L_DLXS_Uploaded:
						StatusText = Localization.Strings.kTransferState_Uploaded;
                        return Properties.Resources.launcher_table_status_uploaded;
					default:
						return base.StatusThumbnail;
				}
			}
		}

		/// <summary>
		/// By default this is the transfer's file path; its setter discards writes.
		/// </summary>
		public virtual string Sims3PacPath
		{
			get
			{
				return FilePath;
			}
			protected set { }
		}
	}

	public class DownloadItem : TransferItemBase
	{
		public event ContentItemUpdateDelegate EPExportModeCheckEvent
		{
			add { updateListeners_EPExportModeCheck += value; }
			remove { updateListeners_EPExportModeCheck -= value; }
		}

		public event ContentItemUpdateDelegate EPDependencyCheckEvent
		{
			add { updateListeners_EPDependencyCheck += value; }
			remove { updateListeners_EPDependencyCheck -= value; }
		}

		public DownloadItem(BusinessLogic.S3L_DownloadItem item)
			: base(item)
		{ }

		public void Modify(BusinessLogic.S3L_DownloadItem item)
		{
			base.Modify(item);

			// The missing-package details are stored before the check flags change, so
			// EPExportModeCheck and EPDependencyCheck listeners read the matching package type and
			// index.
			MissingPkgType = item.missingPkgType;
			MissingPkgIndex = item.missingPkgIndex;
			if (EPExportModeCheckPassed != item.bVerifyEPExportModePassed)
			{
				EPExportModeCheckPassed = item.bVerifyEPExportModePassed;
			}

			if (EPDependencyCheckPassed != item.bVerifyEPDependenciesPassed)
			{
				EPDependencyCheckPassed = item.bVerifyEPDependenciesPassed;
			}
		}

		public override Image Thumbnail
		{
			get
			{
				Image result = base.Thumbnail;

                // With no image yet, only Downloading and Success items fall back to the stock
                // icon; every other state returns null.
                if (result == null)
				    switch (XferState)
                    {
				        case S3L_DLItemXferState.S3L_DLXS_Downloading:
				        case S3L_DLItemXferState.S3L_DLXS_Success:
					        return sNoThumbnail;
                    }

				return result;
			}
		}

		public override Image StatusThumbnail
		{
			get
			{
				switch (XferState)
				{
					case S3L_DLItemXferState.S3L_DLXS_Downloading:
						StatusText = Localization.Strings.kTransferState_Downloading; 
						return Properties.Resources.launcher_table_status_downloading;
                    case S3L_DLItemXferState.S3L_DLXS_Failure:
                        return Properties.Resources.launcher_table_status_error;
                    case S3L_DLItemXferState.S3L_DLXS_Queued:
                        return Properties.Resources.launcher_table_status_queued_download;
                    case S3L_DLItemXferState.S3L_DLXS_Cancelled:
                        return Properties.Resources.launcher_table_status_error;
                    default:

					    // An installed item shows as installed whatever its check results, so the
					    // EP checks below matter only for downloaded but uninstalled items.
					    if (IsInstalled)
					    {
						    StatusText = Localization.Strings.kTransferState_Installed;
							return Properties.Resources.launcher_table_status_installed;
					    }
                        else
                        {
                            switch (XferState)
                            {
                                case S3L_DLItemXferState.S3L_DLXS_Success:

                                    // The export-mode failure is tested before the dependency
                                    // failure, so when both fail only the export-mode message
                                    // appears. For example, with Success, the export check failed
                                    // and missing package EPData index 2, the text names the
                                    // second expansion's title and the icon is the generic error
                                    // icon. If both checks passed, this falls through to base and
                                    // returns null.
                                    if (!EPExportModeCheckPassed)
                                    {
                                        if (MissingPkgType == S3L_PackageType.S3L_EPData && MissingPkgIndex == 1)
                                        {
                                            StatusText = String.Format(Localization.Strings.kError_VerifyEPModeFail_Generic,
                                                            Utility.GetProductTitle(Sims3.ProductID_CS.kProductID_EP01));

                                            return Properties.Resources.launcher_i_ep1;
                                        }
                                        else if (MissingPkgType == S3L_PackageType.S3L_EPData && MissingPkgIndex == 2)
                                        {
                                            StatusText = String.Format(Localization.Strings.kError_VerifyEPModeFail_Generic,
                                                            Utility.GetProductTitle(Sims3.ProductID_CS.kProductID_EP02));
                                            
                                            return Properties.Resources.launcher_table_status_error;
                                        }
                                        else if (MissingPkgType == S3L_PackageType.S3L_SPData && MissingPkgIndex == 1)
                                        {
                                            StatusText = String.Format(Localization.Strings.kError_VerifyEPModeFail_Generic,
                                                            Utility.GetProductTitle(Sims3.ProductID_CS.kProductID_SP01));

                                            return Properties.Resources.launcher_i_sp1;
                                        }
                                        else
                                        {
                                            StatusText = Localization.Strings.kError_VerifyEPModeFail;
                                            return Properties.Resources.launcher_table_status_error;
                                        }
                                    }
                                    else if (!EPDependencyCheckPassed)
                                    {
                                        StatusText = Localization.Strings.kWarn_VerifyEPDependenciesFail;
                                        return Properties.Resources.launcher_table_status_attention;
                                    }

                                    break;
                            }
                        }

						return base.StatusThumbnail;
                }
			}
		}

		public override bool EPExportModeCheckPassed
		{
			get
			{
				return mbEPExportModeCheckPassed;
			}
			// This is the real store for the virtual export-mode flag; EPExportModeCheck fires
			// only on an actual change.
			protected set
			{
				if (mbEPExportModeCheckPassed != value)
				{
					mbEPExportModeCheckPassed = value;

					if (updateListeners_EPExportModeCheck != null)
						updateListeners_EPExportModeCheck(this);
				}
			}
		}

		public override bool EPDependencyCheckPassed
		{
			get
			{
				return mbEPDependencyCheckPassed;
			}
			protected set
			{
				if (mbEPDependencyCheckPassed != value)
				{
					mbEPDependencyCheckPassed = value;

					if (updateListeners_EPDependencyCheck != null)
						updateListeners_EPDependencyCheck(this);
				}
			}
		}

		public override S3L_PackageType MissingPkgType
		{
			get
			{
				return mMissingPkgType;
			}
			// Neither missing-package setter raises an event; their values reach listeners through
			// the check events that Modify raises afterwards.
			protected set
			{
				mMissingPkgType = value;
			}
		}

		public override int MissingPkgIndex
		{
			get
			{
				return mMissingPkgIndex;
			}
			protected set
			{
				mMissingPkgIndex = value;
			}
		}

        /// <summary>
        /// Nothing in this class changes this counter; only derived classes can write it.
        /// </summary>
        public int UpdatesSinceMessage
        {
            get { return mUpdatesSinceLastMessage; }
            protected set { mUpdatesSinceLastMessage = value; }
        }

        ////////////////////////////////////////////////////////

        public bool IsDownloaded
        {
            get { return XferState == S3L_DLItemXferState.S3L_DLXS_Success; }
        }
		////////////////////////////////////////////////////////

		private ContentItemUpdateDelegate updateListeners_EPExportModeCheck;
		private ContentItemUpdateDelegate updateListeners_EPDependencyCheck;

        private int mUpdatesSinceLastMessage = 0;
		private S3L_PackageType mMissingPkgType;
		/// <summary>
		/// The -1 default matches none of the indices that StatusThumbnail tests, so an item never
		/// told otherwise gets the generic export-mode message.
		/// </summary>
		private int mMissingPkgIndex = -1;

		private bool mbEPDependencyCheckPassed = true;
		private bool mbEPExportModeCheckPassed = true;
	}

	public class InstalledItem : ContentItemBase
	{
		public InstalledItem(BusinessLogic.S3L_InstallItem item)
			: base(item)
		{ }

		public void Modify(BusinessLogic.S3L_InstallItem item)
		{
			base.Modify(item);
		}

		public override Image Thumbnail
		{
			get
			{
				Image result = base.Thumbnail;

				// As for uploads, the stock icon stands in while the base getter's load request is
				// pending.
				if (result == null)
					return sNoThumbnail;

				return result;
			}
		}

		public string PackageId
		{
			get
			{
				return mPackageId;
			}
		}

		public bool Enabled
		{
			get
			{
				return mbEnabled;
			}
			// StateChanged becomes true on the first real change to Enabled and nothing in this
			// class resets it, so it records that Enabled has changed since construction. Enabled
			// itself raises no event.
			protected set
			{
				if (mbEnabled != value)
					mbStateChanged = true;

				mbEnabled = value;
			}
		}

		public bool StateChanged
		{
			get
			{
				return mbStateChanged;
			}
		}

		private string mPackageId;
		private bool mbEnabled;
		private bool mbStateChanged;
	}

    public class MediaItem : UploadItem
    {
		public MediaItem(BusinessLogic.S3L_MediaItem item)
            : base(item)
        {
            // Set after the base constructor, and again on Modify; changes to Description raise no
            // event.
            Description = item.Description;
        }

        public void Modify(BusinessLogic.S3L_MediaItem item)
        {
			base.Modify(item);
			Description = item.Description;
        }

        public string Description
        {
            get
            {
                return mDescription;
            }
			private set
			{
				mDescription = value;
			}
		}

		private string mDescription = string.Empty;
    }

	/// <summary>
	/// A package identifier paired with the enabled value requested for it.
	/// </summary>
	class EnableUpdateArgs
	{
		public string PackageId;
		public bool Enabled;

		public EnableUpdateArgs(string id, bool enabled)
		{
			this.PackageId = id;
			this.Enabled = enabled;
		}
	}
}

/*
 * Keeps a filtered, scrollable view of the shared DownloadList and drives the Install, Delete,
 * Show File and selection buttons from what is selected in it. On first load, Init subscribes to
 * DownloadList events. Add, remove and clear notifications may arrive off the UI thread and are
 * marshalled to it before they touch the layout control. Switching tabs, toggling the
 * installed-content check box or showing the panel asks DownloadList to refresh, and the view is
 * then rebuilt through AddItems under mAddItemLock. Nested counters for short and long operations
 * suspend layout and disable controls only on the outermost start and undo this on the last
 * completion; EnableControls restores the cached states that UpdateUIControls last computed.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sims3Launcher.Localization;
using Sims3Launcher.UI.Controls;

#endregion

namespace Sims3Launcher.UI
{
    public partial class DownloadPanelView : UserControl
    {
        #region Fields

        /// <summary>
        /// Set by Init, so OnLoad runs Init only once.
        /// </summary>
        private bool mbInitialized;
        /// <summary>
        /// Guards the one-time hiding of the Pets tab and the shifting of the later tabs into its
        /// place.
        /// </summary>
        private bool mbPetsTabInitialized;
        /// <summary>
        /// These three cached states are written by UpdateUIControls and read again by
        /// EnableControls when controls come back on after a long operation.
        /// </summary>
        private bool mbDeleteEnabledState;
        private bool mbInstallEnabledState;
        private bool mbShowFileEnabledState;
        /// <summary>
        /// Content type of the checked tab, with S3L_CCT_Unknown for the All tab; passed with
        /// mbFilterPetContent to Utility.DoesFilterMatch for every item added.
        /// </summary>
        private S3L_ContentType mDownloadTypeFilter;
        /// <summary>
        /// True only for the Pets tab, which uses the same S3L_CCT_Sim type as the Sims tab.
        /// </summary>
        private bool mbFilterPetContent;
        /// <summary>
        /// Owns the shown items and the scroll position, tying mDownloadsView to mCustomScrollBar.
        /// </summary>
        private readonly DownloadFlowLayoutControl mLayoutControl;
        /// <summary>
        /// Starts true, so the Pets tab can be enabled before Init has checked the installed
        /// products.
        /// </summary>
        private bool mbShowPetsTab = true;

        /// <summary>
        /// Nesting depth of short operations; layout stays suspended while it is above zero.
        /// </summary>
        int mSuspendLayoutCount = 0;
        /// <summary>
        /// Nesting depth of long operations; controls stay disabled while it is above zero.
        /// </summary>
        int mLongOperationCount = 0;
        /// <summary>
        /// Keeps a single AddItem from interleaving with a full rebuild in AddItems.
        /// </summary>
        object mAddItemLock = new object();

        /// <summary>
        /// TimedOperation scopes built on these raise the start and complete events wired up in the
        /// constructor.
        /// </summary>
        OperationTimingEvents mLongOperation = new OperationTimingEvents();
        OperationTimingEvents mShortOperation = new OperationTimingEvents();

        #endregion

        #region Constructors

        public DownloadPanelView()
        {
            InitializeComponent();
            // Overrides the designer's DoubleBuffered value with the application-wide setting.
            DoubleBuffered = AppManager.UseDoubleBuffering;

            Utils.SetRegion(mTableBottom, AppManager.RegionId.kRegion_TableBottomBevel);

            // Must follow InitializeComponent, which creates the view and scrollbar this wraps.
            mLayoutControl = new DownloadFlowLayoutControl(mDownloadsView, mCustomScrollBar);

            // From here on, each TimedOperation scope in AddItem, AddItems and the delete handler
            // moves the nesting counters.
            mLongOperation.StartEvent += OnLongOperationStart;
            mLongOperation.CompleteEvent += OnLongOperationCompleted;
            mShortOperation.StartEvent += OnShortOperationStart;
            mShortOperation.CompleteEvent += OnShortOperationCompleted;
        }

        #endregion

        #region Properties

        private bool IsDownloadItemsAvailable
        {
            // Gates the Select All button in both UpdateUIControls and EnableControls.
            get { return mLayoutControl.AnyItems; }
        }

        #endregion

        #region Private methods

        private void OnItemsCleared()
        {
            if (InvokeRequired)
            {
                // Queued with BeginInvoke, so the caller does not wait for the clear to happen.
                BeginInvoke(new ItemList<DownloadItem>.ItemsClearedDelegate(OnItemsCleared));
                return;
            }

            // Empties the view, scrolls back to the top and resizes the scrollbar to the empty
            // list.
            mLayoutControl.Clear();
            mLayoutControl.ScrollValue = 0;
            mLayoutControl.UpdateCustomScrollBar();
        }

        /// <summary>
        /// Handles single additions from OnItemAdd; a null item is ignored. It runs as a short
        /// operation, so layout is suspended during the add and the buttons are refreshed when the
        /// outermost short operation ends.
        /// </summary>
        private void AddItem(DownloadItem item, bool bFirst)
        {
            if (item == null)
            {
                return;
            }

            using (TimedOperation auto = new TimedOperation(mShortOperation))
            {
                lock (mAddItemLock)
                {
                    // Subscribed before the filter test, so the item raises selection events even
                    // when it is not shown in the view; taken off first so it is subscribed once.
                    item.SelectedChangeEvent -= OnItemSelectedChange;
                    item.SelectedChangeEvent += OnItemSelectedChange;

                    // An item is shown only if it matches the tab filter and is either not
                    // installed or installed items are being shown. For example, on the Lots tab
                    // with the box unchecked, an installed lot is subscribed but not shown.
                    if (Utility.DoesFilterMatch(mDownloadTypeFilter, mbFilterPetContent, item) &&
                        (mShowIntalledContent.Checked || !item.IsInstalled))
                    {
                        mLayoutControl.AddItem(item, bFirst);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole view from a snapshot passed in by DownloadList.ListOperation. It runs
        /// as a long operation, so controls are disabled for the whole rebuild, and it applies the
        /// same filter as AddItem.
        /// </summary>
        private void AddItems(ReadOnlyCollection<DownloadItem> roc)
        {
            using (TimedOperation auto = new TimedOperation(mLongOperation))
            {
                OnItemsCleared();

                lock (mAddItemLock)
                {
                    // This can take some time for very large number of downloads, so take the lock to ensure we don't do this twice.
                    foreach (DownloadItem item in roc)
                    {
                        item.SelectedChangeEvent -= OnItemSelectedChange;
                        item.SelectedChangeEvent += OnItemSelectedChange;

                        if (Utility.DoesFilterMatch(mDownloadTypeFilter, mbFilterPetContent, item))
                        {
                            if (mShowIntalledContent.Checked || !item.IsInstalled)
                            {
                                mLayoutControl.AddItem(item, false);
                            }
                        }
                    }
                }
            }
        }

        private void RemoveItem(DownloadItem item)
        {
            if (item == null)
            {
                return;
            }

            // The item stops raising selection updates before it leaves the view; the forced
            // update below recomputes the buttons, because a selected item may be gone.
            item.SelectedChangeEvent -= OnItemSelectedChange;
            mLayoutControl.RemoveItem(item.Key);

            UpdateUIControls(true);
        }

        private void OnItemAdd(DownloadItem item, bool bFirst)
        {
            if (InvokeRequired)
            {
                // Marshall the call
                BeginInvoke(new ItemList<DownloadItem>.ItemAddDelegate(OnItemAdd), new object[] { item, bFirst });
                return;
            }

            // Add a content item to the UI lists view.  
            AddItem(item, bFirst);
        }

        private void OnItemRemove(DownloadItem item)
        {
            if (InvokeRequired)
            {
                // Marshall the call
                BeginInvoke(new ItemList<DownloadItem>.ItemRemoveDelegate(OnItemRemove), new object[] { item });
                return;
            }

            RemoveItem(item);
        }

        /// <summary>
        /// Subscribed in Init but does nothing, so changes to an item already in the list do not
        /// refresh the view.
        /// </summary>
        private void OnItemModify(DownloadItem item)
        {
        }

        private void OnItemSelectedChange(object sender)
        {
            ContentItemBase tempItem = sender as ContentItemBase;
            if (tempItem == null)
            {
                return;
            }

            // A non-forced update, so it is skipped while SetAllChecked has mUpdateContolsEnabled
            // turned off.
            UpdateUIControls(false);
        }

        private void OnUpdateScrollFromCustomScroll()
        {
            // Skips the refresh when the scroll event fires without a change in value.
            if (mLayoutControl.ScrollValue == mCustomScrollBar.Value)
            {   // Don't cause unnecessary updates
                return;
            }

            mDownloadsView.SuspendLayout();

            mLayoutControl.ScrollValue = mCustomScrollBar.Value;
            mDownloadsView.Refresh();
            mCustomScrollBar.Invalidate();

            mDownloadsView.ResumeLayout();
        }

        /// <summary>
        /// Lowercases the UI culture name and matches by substring, so any name that contains en,
        /// fr or mx counts. For example, es-MX becomes es-mx, which contains mx and returns true;
        /// de-DE returns false.
        /// </summary>
        private bool IsESRBLabelVisible()
        {
            CultureInfo cult = Thread.CurrentThread.CurrentUICulture;
            string cultstr = cult.Name.ToLower();
            if (cultstr.Contains("en") || cultstr.Contains("fr") || cultstr.Contains("mx"))
            {
                return true;
            }

            return false;
        }

        private void EnableControls(bool bEnable)
        {
            
            // When enabling, the cached states from the last UpdateUIControls are restored, and
            // Install and Delete stay off while the main form is installing or uninstalling. When
            // disabling, every control is turned off and the wait cursor is set for the whole
            // application.
            mBtnInstall.Enabled = (bEnable ? mbInstallEnabledState && !AppManager.Instance.MainForm.IsInstallingOrUinstalling : false);
            mBtnDelete.Enabled = (bEnable ? mbDeleteEnabledState && !AppManager.Instance.MainForm.IsInstallingOrUinstalling : false);
            mSelectAllBtn.Enabled = (bEnable ? IsDownloadItemsAvailable : false);
            mSelectNoneBtn.Enabled = (bEnable ? (mbInstallEnabledState || mbDeleteEnabledState) : false);
            mShowFileButton.Enabled = (bEnable ? mbShowFileEnabledState : false);

            mAllTabRadioButton.Enabled = bEnable;
            mSimsTabRadioButton.Enabled = bEnable;
            // The Pets tab stays disabled if Init decided not to show it.
            mPetsTabRadioButton.Enabled = bEnable && mbShowPetsTab;
            mLotsTabRadioButton.Enabled = bEnable;
            mObjectsTabRadioButton.Enabled = bEnable;
            mPatternsTabRadioButton.Enabled = bEnable;

            mDownloadsView.Enabled = bEnable;
            mCustomScrollBar.Enabled = bEnable;

            // Application.UseWaitCursor applies to every form in the application, not just this
            // panel.
            Application.UseWaitCursor = !bEnable;
            if (bEnable)
            {
                Cursor = Cursors.Default;
            }
            else
            {
                Cursor = Cursors.WaitCursor;
            }
        }

        private void RequestInstallation(List<DownloadItem> requestedFiles)
        {
            // Nothing is sent to DownloadList when nothing is selected.
            if ((requestedFiles == null) || (requestedFiles.Count == 0))
            {
                return;
            }

            DownloadList.Instance.Install(requestedFiles.ToArray());
        }

        /// <summary>
        /// Runs once, from OnLoad, and only while the application is running.
        /// </summary>
        private void Init()
        {
            mbInitialized = true;
            bool ESRBVisible = false;

            uint installedProducts = BusinessLogic.Instance.Online.InstalledProducts;
            // The Pets tab is shown only when the installed-products bitmask includes the EP05
            // flag.
            mbShowPetsTab = (((uint)Sims3.ProductFlag_CS.kProductFlag_EP05 & installedProducts) != 0);
            // The ESRB label keeps its text only for the Windows EA SKU with a matching culture,
            // or for the Mac SKU when the country is US, CA or MX (compared case-insensitively)
            // and the culture matches; in every other case its text is cleared.
            if (BusinessLogic.Instance.Online.SKU == (uint)S3L_SKU.S3L_SKU_Windows_EA)
            {
                ESRBVisible = IsESRBLabelVisible();
            }
            else if (BusinessLogic.Instance.Online.SKU == (uint)S3L_SKU.S3L_SKU_Mac_AMBER)
            {
                string localeStr = BusinessLogic.Instance.Online.Country;
                if ((string.Compare(localeStr, "US", true) == 0) ||
                    (string.Compare(localeStr, "CA", true) == 0) ||
                    (string.Compare(localeStr, "MX", true) == 0))
                {
                    ESRBVisible = IsESRBLabelVisible();
                }
            }

            if (!ESRBVisible)
            {
                mESRBLabel.Text = string.Empty;
            }

            // Wheel events over the list are forwarded to the custom scrollbar, which then raises
            // its Scroll event.
            mDownloadsView.MouseWheel += new MouseEventHandler(DoMouseWheelEvent);
            DownloadList.Instance.ItemAddEvent += OnItemAdd;
            DownloadList.Instance.ItemRemoveEvent += OnItemRemove;
            DownloadList.Instance.ItemModifyEvent += OnItemModify;
            DownloadList.Instance.ItemsClearedEvent += OnItemsCleared;
            // DownloadList's load and run operations share the long-operation counter, so the
            // panel stays disabled while either one is running.
            DownloadList.Instance.ItemsLoadStartedEvent += OnLongOperationStart;
            DownloadList.Instance.ItemsLoadCompletedEvent += OnLongOperationCompleted;
            DownloadList.Instance.RunOperationStartedEvent += OnLongOperationStart;
            DownloadList.Instance.RunOperationCompletedEvent += OnLongOperationCompleted;

            AppManager.Instance.MainForm.UpdateUIControlsEvent += OnUpdateUIControls;

            AppManager.Instance.SetAmbientFont(this);

            if (!mbPetsTabInitialized)
            {
                mbPetsTabInitialized = true;
                if (!mbShowPetsTab)
                {
                    // Each later tab moves one slot left. The order matters, because each
                    // assignment reads a location before the next line overwrites it: Patterns
                    // takes Objects' place, Objects takes Lots', and Lots takes the hidden Pets
                    // slot.
                    mPetsTabRadioButton.Visible = false;
                    mPatternsTabRadioButton.Location = mObjectsTabRadioButton.Location;
                    mObjectsTabRadioButton.Location = mLotsTabRadioButton.Location;
                    mLotsTabRadioButton.Location = mPetsTabRadioButton.Location;
                }
            }

            Refresh();
        }

        internal void OnShortOperationStart()
        {
            // Only the first of nested starts suspends layout. For example, start, start, complete
            // leaves the count at 1 and layout still suspended.
            lock (this)
            {
                if (mSuspendLayoutCount == 0)
                {
                    SuspendLayout();
                }

                ++mSuspendLayoutCount;
            }
        }

        internal void OnShortOperationCompleted()
        {
            lock (this)
            {
                --mSuspendLayoutCount;
                // Clamped so that an extra completion cannot push the count below zero.
                if (mSuspendLayoutCount < 0)
                {
                    mSuspendLayoutCount = 0;
                }

                if (mSuspendLayoutCount == 0)
                {
                    // The last completion resumes layout and forces a button refresh.
                    ResumeLayout();
                    UpdateUIControls(true);
                }
            }
        }

        internal void OnLongOperationStart()
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the caller waits until the controls are disabled.
                Invoke(new ItemList<UploadItem>.ItemsLoadStartedDelegate(OnLongOperationStart));
                return;
            }

            lock (this)
            {
                // The first long operation disables the controls and opens one short operation,
                // which keeps layout suspended for the whole span of the long operation.
                if (mLongOperationCount == 0)
                {
                    EnableControls(false);
                    OnShortOperationStart();
                }

                ++mLongOperationCount;
            }
        }

        internal void OnLongOperationCompleted()
        {
            if (InvokeRequired)
            {
                Invoke(new ItemList<UploadItem>.ItemsLoadCompletedDelegate(OnLongOperationCompleted));
                return;
            }

            lock (this)
            {
                --mLongOperationCount;
                if (mLongOperationCount < 0)
                {
                    mLongOperationCount = 0;
                }

                // The last completion closes that short operation, recomputes the cached states
                // and re-enables the controls from them.
                if (mLongOperationCount == 0)
                {
                    OnShortOperationCompleted();
                    UpdateUIControls(true);
                    EnableControls(true);
                }
            }
        }

        private void UpdateUIControls(bool bForceUpdate)
        {
            // Runs when forced, or otherwise only while mUpdateContolsEnabled is true.
            if (bForceUpdate || mUpdateContolsEnabled)
            {
                // The states are reset before the try block, so if the block throws, the buttons
                // it had not yet reached stay off.
                mbDeleteEnabledState = false;
                mbInstallEnabledState = false;
                mbShowFileEnabledState = false;

                try
                {
                    // Recalculate which content is installable.
                    mbInstallEnabledState = BusinessLogic.Instance.Download.IsAnyInstallableItems(GetSelectedFilenames());


                    // Delete turns on when any item is selected, and Show File when any selected
                    // item's file exists on disk.
                    foreach (DownloadItem item in mLayoutControl.Items)
                    {
                        if (item == null)
                        {
                            continue;
                        }

                        if (!item.Selected)
                        {
                            continue;
                        }

                        mbDeleteEnabledState = true;

                        bool bFileExist = System.IO.File.Exists(item.FilePath);
                        if (bFileExist)
                        {
                            mbShowFileEnabledState = true;
                        }
                    }
                }
                catch (Exception)
                {
                }

                mBtnInstall.Enabled = (mbInstallEnabledState && !AppManager.Instance.MainForm.IsInstallingOrUinstalling);
                mBtnDelete.Enabled = (mbDeleteEnabledState && !AppManager.Instance.MainForm.IsInstallingOrUinstalling);
                mShowFileButton.Enabled = mbShowFileEnabledState;

                // Select All also stays off while DownloadList is still loading.
                mSelectAllBtn.Enabled = (IsDownloadItemsAvailable && !DownloadList.Instance.IsLoadInProgress);
                mSelectNoneBtn.Enabled = (mbDeleteEnabledState | mbInstallEnabledState);

                mLayoutControl.UpdateCustomScrollBar();
            }
        }

        private delegate void OnUpdateUIControlsDelegate();
        private void OnUpdateUIControls()
        {
            if (InvokeRequired)
            {
                // The main form's event may come from another thread; the update is queued onto
                // the UI thread.
                BeginInvoke(new OnUpdateUIControlsDelegate(OnUpdateUIControls));
                return;
            }

            UpdateUIControls(true);
        }

        /// <summary>
        /// Returns the selected items themselves, in layout order; the list is empty when nothing
        /// is selected.
        /// </summary>
        private List<DownloadItem> GetSelectedFilenames()
        {
            List<DownloadItem> selectedItemNames = new List<DownloadItem>();

            foreach (DownloadItem item in mLayoutControl.Items)
            {
                if (item == null)
                {
                    continue;
                }

                if (!item.Selected)
                {
                    continue;
                }

                selectedItemNames.Add(item);
            }
            return selectedItemNames;
        }


        private void SetAllChecked(bool bChecked)
        {
            // Non-forced updates raised while items are checked are skipped, and a single forced
            // update runs once the loop is done.
            mUpdateContolsEnabled = false;

            foreach (DownloadItem item in mLayoutControl.Items)
            {
                if (item == null)
                {
                    continue;
                }

                mLayoutControl.CheckItem(item, bChecked);
            }

            mUpdateContolsEnabled = true;
            UpdateUIControls(true);
        }

        #endregion

        #region Event Handlers

        private void mSelectAllBtn_Click(object sender, EventArgs e)
        {
            SetAllChecked(true);
        }

        private void mSelectNoneBtn_Click(object sender, EventArgs e)
        {
            SetAllChecked(false);
        }

        private void mDeleteBtn_Click(object sender, EventArgs e)
        {
            // Nothing is deleted unless the user confirms with OK.
            if (DialogResult.OK != AppManager.Instance.MainForm.DisplayMessageDialog(Strings.kPrompt_ConfirmDelete, Strings.kCaption_Warning))
            {
                return;
            }

            // Runs as a long operation, so controls stay disabled while DownloadList removes the
            // items; they leave the view through OnItemRemove.
            using (TimedOperation auto = new TimedOperation(mLongOperation))
            {
                Stack<DownloadItem> itemStack = new Stack<DownloadItem>();

                bool bKeep = false;

                foreach (DownloadItem item in mLayoutControl.Items)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    if (!item.Selected)
                    {
                        continue;
                    }

                    itemStack.Push(item);
                }

                DownloadList.Instance.Remove(itemStack);

                if (bKeep)
                {
                    AppManager.Instance.MainForm.DisplayError(Strings.kError_UnableToDeleteSomeFiles);
                }
            }
        }

        private void mBtnInstall_Click(object sender, EventArgs e)
        {
            // All main-form controls are off during the request; finally turns them back on even
            // if it throws, and the inner catch reports any failure.
            AppManager.Instance.MainForm.DoDisableAllControls();
            try
            {
                try
                {
                    RequestInstallation(GetSelectedFilenames());
                }
                catch (Exception)
                {
                    AppManager.Instance.MainForm.DisplayError(Strings.kError_ContentInstall);
                }
            }
            finally
            {
                AppManager.Instance.MainForm.DoEnableAllControls();
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
                // Any exception thrown during Init is swallowed, so loading the panel does not
                // fail.
                if (AppManager.Instance.IsRunning)
                {
                    if (!mbInitialized)
                    {
                        Init();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnTabButtonChanged(object sender, EventArgs e)
        {
            TSLBaseTabControl tabButtonControl = sender as TSLBaseTabControl;
            // Both the button being unchecked and the one being checked raise CheckedChanged; only
            // the newly checked one gets past this test, so each tab switch causes a single
            // refresh.
            if ((tabButtonControl == null) || !tabButtonControl.Checked)
            {
                return;
            }

            mbFilterPetContent = false;
            if (mAllTabRadioButton.Checked)
            {
                mDownloadTypeFilter = S3L_ContentType.S3L_CCT_Unknown;
            }
            else if (mSimsTabRadioButton.Checked)
            {
                mDownloadTypeFilter = S3L_ContentType.S3L_CCT_Sim;
            }
            else if (mPetsTabRadioButton.Checked)
            {
                // Pets uses the Sim type plus the pet flag, which is cleared for every other tab.
                mDownloadTypeFilter = S3L_ContentType.S3L_CCT_Sim;
                mbFilterPetContent = true;
            }
            else if (mLotsTabRadioButton.Checked)
            {
                mDownloadTypeFilter = S3L_ContentType.S3L_CCT_Lot;
            }
            else if (mObjectsTabRadioButton.Checked)
            {
                mDownloadTypeFilter = S3L_ContentType.S3L_CCT_Object;
            }
            else if (mPatternsTabRadioButton.Checked)
            {
                mDownloadTypeFilter = S3L_ContentType.S3L_CCT_Pattern;
            }

            DownloadList.Instance.RefreshList(RefreshViewControl);
        }

        /// <summary>
        /// Retries the rebuild for up to five seconds, sleeping 500 ms after each exception, which
        /// gives about ten attempts; it stops at the first success. The sleeps block the calling
        /// thread.
        /// </summary>
        private void RefreshViewControl()
        {
            DateTime endTime = DateTime.Now + new TimeSpan(5 * TimeSpan.TicksPerSecond);
            while (DateTime.Now < endTime)
            {
                try
                {
                    DownloadList.Instance.ListOperation(AddItems);
                    break;
                }
                catch (Exception)
                {
                    Thread.Sleep(500);
                }
            }
        }
        private delegate void SetScrollbarCallback();

        private void mCustomScrollBar_Scroll(object sender, EventArgs e)
        {
            // Marshals to the UI thread with Invoke when called from another thread.
            if (mDownloadsView.InvokeRequired)
            {
                SetScrollbarCallback d = new SetScrollbarCallback(OnUpdateScrollFromCustomScroll);
                Invoke(d, new object[] { });
            }
            else
            {
                OnUpdateScrollFromCustomScroll();
            }
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // We update list now when tab becomes visible
            if (Visible)
            {
                DownloadList list = DownloadList.Instance;
                list.RefreshList(RefreshViewControl);
            }
        }

        public void DoMouseWheelEvent(object sender, MouseEventArgs e)
        {
            mCustomScrollBar.CustomScrollbar_MouseWheel(sender, e);
        }

        private void mHelpButton_Click(object sender, EventArgs e)
        {
            HelpProvider.ShowHelp(S3L_PanelType.S3L_PT_Downloads);
        }

        private void mShowFileButton_Click(object sender, EventArgs e)
        {
            // Opens only the first selected item whose file exists, then stops.
            foreach (DownloadItem item in mLayoutControl.Items)
            {
                if (item == null)
                {
                    continue;
                }

                if (!item.Selected)
                {
                    continue;
                }

                if (System.IO.File.Exists(item.FilePath))
                {
                    Utility.ShowFile(item.FilePath);
                    break;
                }
            }
        }

        private void OnCheckedChangedShowInstalledContent(object sender, EventArgs e)
        {
            // Rebuilds the view, so installed items appear or disappear under the current tab
            // filter.
            DownloadList.Instance.RefreshList(RefreshViewControl);
        }

        #endregion
    }
}

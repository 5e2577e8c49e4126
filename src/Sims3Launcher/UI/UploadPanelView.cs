/*
 * Shows the entries of the shared UploadList in a scrolling list filtered by the selected content
 * tab, and lets the user select, upload, delete or open them. List events can arrive on other
 * threads, so each handler re-posts itself to the UI thread before it touches the
 * UploadFlowLayoutControl that holds the shown items and the scroll position. Long operations
 * (loads, runs, deletes, rebuilds) and short ones (single adds) nest through two counters. The
 * first long one disables the controls and suspends layout, and the last one to finish restores
 * both and forces a button refresh. Switching tabs or becoming visible asks UploadList to refresh,
 * which calls back into RefreshViewControl to rebuild the list. Selection changes drive which
 * buttons are enabled through UpdateUIControls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using Sims3Launcher.Localization;
using static Sims3Launcher.BusinessLogic;
using Sims3Launcher.UI.Controls;

namespace Sims3Launcher.UI
{
    #region Class UploadPanelView
    public partial class UploadPanelView : UserControl
    {
        /// <summary>
        /// Set at the start of Init and checked in OnLoad, so the event subscriptions in Init are
        /// made only once.
        /// </summary>
        private bool mbInitialized;
        /// <summary>
        /// Guards the tab rearrangement in Init so the tab positions are shifted at most once.
        /// </summary>
        private bool mbPetsTabInitialized;
        /// <summary>
        /// Result of IsAnyItemSelected from the last UpdateUIControls call; EnableButtons(true)
        /// restores Delete, Upload and Select None from this cached value instead of recomputing
        /// it.
        /// </summary>
        private bool mbEnabledState;

        /// <summary>
        /// Content type passed to Utility.DoesFilterMatch when items are added; S3L_CCT_Unknown is
        /// chosen for the All tab.
        /// </summary>
        private S3L_ContentType mUploadTypeFilter;
        /// <summary>
        /// True only when the Pets tab is checked, which filters on the Sim type together with this
        /// flag.
        /// </summary>
        private bool mbFilterPetContent;

        /// <summary>
        /// Wraps mUploadView and mCustomScrollBar and owns the shown items, their check state and
        /// the scroll value.
        /// </summary>
        private readonly UploadFlowLayoutControl mLayoutControl;

        /// <summary>
        /// Nesting depth of short operations: layout is suspended only on the 0→1 step and resumed
        /// only on the return to 0.
        /// </summary>
        private int mSuspendLayoutCount;
        /// <summary>
        /// Nesting depth of long operations; the controls stay disabled while it is above zero.
        /// </summary>
        private int mLongOperationCount;

        /// <summary>
        /// On false, UpdateUIControls only updates the controls when forced. On true
        /// it always updates them.
        /// </summary>
        private bool mUpdateContolsEnabled = true;

        /// <summary>
        /// This Operation is used to track long running load or operations, i.e. deleting items
        /// </summary>
        private OperationTimingEvents mLongOperation = new OperationTimingEvents();

        /// <summary>
        /// This Operation is used to track short running operations, i.e. AddItem
        /// </summary>
        private OperationTimingEvents mShortOperation = new OperationTimingEvents();

        /// <summary>
        /// Whether the pets tab is shown; determined in the Init function from the installed products
        /// </summary>
        private bool mbShowPetsTab = true;

        public UploadPanelView()
        {
            // Must run first, because every following line uses controls that the designer code
            // creates.
            InitializeComponent();

            this.DoubleBuffered = AppManager.UseDoubleBuffering;

            Utils.SetRegion(mTableBottom, AppManager.RegionId.kRegion_TableBottomBevel);

            // init the upload layout control
            mLayoutControl = new UploadFlowLayoutControl(mUploadView, mCustomScrollBar);

            // Any TimedOperation over mLongOperation therefore disables the panel's controls for
            // the length of its block, and any over mShortOperation suspends layout.
            mLongOperation.StartEvent += OnLongOperationStart;
            mLongOperation.CompleteEvent += OnLongOperationCompleted;

            mShortOperation.StartEvent += OnShortOperationStart;
            mShortOperation.CompleteEvent += OnShortOperationCompleted;

        }

        /// <summary>
        /// Returns true if the UploadItems contains any items, false otherwise
        /// </summary>
        private bool IsUploadItemsAvailable
        {
            // Used to enable Select All even when nothing is selected yet.
            get { return mLayoutControl.AnyItems; }
        }

        #region Methods

        private void Init()
        {
            // Set before anything that can throw, so if Init fails, OnLoad swallows the exception
            // and Init is not retried on a later load.
            mbInitialized = true;

            //determine whether to show pets
            uint installedProducts = BusinessLogic.Instance.Online.InstalledProducts;
            // Bit test on the installed-products mask: the tab is shown only when the EP05 flag
            // bit is set, giving a nonzero AND result.
            mbShowPetsTab = (((installedProducts & (uint)Sims3.ProductFlag_CS.kProductFlag_EP05) != 0));

            // wire up events

            // each list
            mUploadView.MouseWheel += DoMouseWheelEvent;

            // upload list
            UploadList.Instance.ItemAddEvent += OnItemAdd;
            // Loads and runs reuse the long-operation handlers, so the list and buttons stay
            // disabled while the UploadList is loading or running.
            UploadList.Instance.ItemRemoveEvent += OnItemRemove;
            UploadList.Instance.ItemModifyEvent += OnItemModify;
            UploadList.Instance.ItemsClearedEvent += OnItemsCleared;
            UploadList.Instance.ItemsLoadStartedEvent += OnLongOperationStart;
            UploadList.Instance.ItemsLoadCompletedEvent += OnLongOperationCompleted;
            UploadList.Instance.RunOperationStartedEvent += OnLongOperationStart;
            UploadList.Instance.RunOperationCompletedEvent += OnLongOperationCompleted;

            //wire the S3LEvents
            BusinessLogic.Instance.Events.UploadsCompleteEvent += OnUploadsComplete;

            // wire up form
            AppManager.Instance.MainForm.UpdateUIControlsEvent += OnUpdateUIControls;

            // set the font
            AppManager.Instance.SetAmbientFont(this);

            if (!mbPetsTabInitialized)
            {
                mbPetsTabInitialized = true;

                //rearrange pets tab
                if (!mbShowPetsTab)
                {
                    // Each tab takes its neighbour's location before that neighbour moves. The
                    // chain runs from Screenshots taking Video's old spot to Lots taking the
                    // hidden Pets tab's spot, which closes the gap the hidden tab leaves.
                    mPetsTabRadioButton.Visible = false;
                    mScreenshotsTabRadioButton.Location = mVideoTabRadioButton.Location;
                    mVideoTabRadioButton.Location = mPatternsTabRadioButton.Location;
                    mPatternsTabRadioButton.Location = mObjectsTabRadioButton.Location;
                    mObjectsTabRadioButton.Location = mLotsTabRadioButton.Location;
                    mLotsTabRadioButton.Location = mPetsTabRadioButton.Location;
                }
            }

            // Redraws the panel after the tab positions and font have changed.
            Refresh();
        }

        private void OnLoad(object sender, EventArgs e)
        {

            // Exceptions from Init are swallowed, so a failure leaves the panel only partly wired
            // rather than stopping the load.
            try
            {
                // do the first time initialization only when we know the app is really ready to go
                if (AppManager.Instance.IsRunning && !mbInitialized)
                {
                    Init();
                }
            }
            catch (Exception)
            {
            }
        }

        #region Flow Layout Management

        /// <summary>
        /// Ignores null, and adds the item only when it matches the current tab filter. The work
        /// runs inside a short operation, so layout stays suspended and UpdateUIControls(true) runs
        /// when the outermost short operation completes.
        /// </summary>
        private void AddItem(UploadItem item, bool bFirst)
        {
            if (item == null)
            {
                return;
            }

            using (new TimedOperation(mShortOperation))
            {
                if (Utility.DoesFilterMatch(mUploadTypeFilter, mbFilterPetContent, item))
                {
                    // Removing the handler before adding it keeps a single subscription when the
                    // same item is added again, for example after a tab switch rebuilds the list.
                    item.SelectedChangeEvent -= OnItemSelectedChange;
                    item.SelectedChangeEvent += OnItemSelectedChange;

                    mLayoutControl.AddItem(item, bFirst);
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch inside a long operation, so the controls are disabled
        /// during the rebuild and re-enabled with refreshed state at the end. Matching items are
        /// appended in collection order.
        /// </summary>
        private void AddItems(ReadOnlyCollection<UploadItem> roc)
        {
            using (new TimedOperation(mLongOperation))
            {
                // Called directly on the UI thread here, so the clear happens synchronously before
                // any item is added.
                OnItemsCleared();

                foreach (UploadItem item in roc)
                {
                    if (Utility.DoesFilterMatch(mUploadTypeFilter, mbFilterPetContent, item))
                    {
                        item.SelectedChangeEvent -= OnItemSelectedChange;
                        item.SelectedChangeEvent += OnItemSelectedChange;

                        mLayoutControl.AddItem(item, false);
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribes the item's selection handler, removes the item by its Key, and forces a
        /// button refresh because the removed item may have been selected.
        /// </summary>
        private void RemoveItem(UploadItem item)
        {
            if (item == null)
            {
                return;
            }

            SuspendLayout();

            item.SelectedChangeEvent -= OnItemSelectedChange;

            mLayoutControl.RemoveItem(item.Key);

            ResumeLayout();

            UpdateUIControls(true);
        }

        private void OnItemsCleared()
        {
            if (InvokeRequired)
            {
                BeginInvoke((ItemList<DownloadItem>.ItemsClearedDelegate)OnItemsCleared);
                return;
            }

            // After clearing, the scroll position is reset to the top and the scrollbar resized to
            // the empty list.
            mLayoutControl.Clear();

            mLayoutControl.ScrollValue = 0;
            mLayoutControl.UpdateCustomScrollBar();
        }
        #endregion Flow Layout Management

        /// <summary>
        /// With false, every control is disabled. With true, Delete, Upload and Select None come
        /// from the cached mbEnabledState, Select All from whether any items exist, and Show File
        /// only when exactly one item is selected; with two selected it stays off. The Pets tab is
        /// enabled only when it is shown.
        /// </summary>
        private void EnableButtons(bool bEnable)
        {
            mDeleteBtn.Enabled = bEnable ? mbEnabledState : false;
            mBtnUploadSelected.Enabled = bEnable ? mbEnabledState : false;
            mSelectAllBtn.Enabled = bEnable ? IsUploadItemsAvailable : false;
            mSelectNoneBtn.Enabled = bEnable ? mbEnabledState : false;
            mShowFileButton.Enabled = bEnable ? mLayoutControl.GetSelectedItemsCount() == 1 : false;
            mAllTabRadioButton.Enabled = bEnable ? true : false;
            mSimsTabRadioButton.Enabled = bEnable ? true : false;
            mPetsTabRadioButton.Enabled = bEnable ? mbShowPetsTab : false;
            
            mLotsTabRadioButton.Enabled = bEnable ? true : false;
            mObjectsTabRadioButton.Enabled = bEnable ? true : false;
            mPatternsTabRadioButton.Enabled = bEnable ? true : false;
            mVideoTabRadioButton.Enabled = bEnable ? true : false;
            mScreenshotsTabRadioButton.Enabled = bEnable ? true : false;
        }

        /// <summary>
        /// Enables and disables buttons and controls and changed the cursor while refreshing the content list
        /// </summary>
        private void EnableControls(bool bEnable)
        {
            // buttons
            EnableButtons(bEnable);

            // list box
            mUploadView.Enabled = bEnable;

            // custom scroll bar
            mCustomScrollBar.Enabled = bEnable;

            // cursor
            Application.UseWaitCursor = !bEnable;
            // The local cursor is set as well as the application-wide wait cursor, so the panel
            // shows the wait cursor at once.
            if (bEnable)
            {
                Cursor = Cursors.Default;
            }
            else
            {
                Cursor = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Callback function to indicate that the upload queue has been completed.
        /// </summary>
        private void OnUploadsComplete()
        {
            // Re-posts to the UI thread, because the upload-complete event may be raised on
            // another thread.
            if (this.InvokeRequired)
            {
                BeginInvoke((S3LEvents.UploadsCompleteDelegate)OnUploadsComplete);
                return;
            }

            // Counterpart of the EnableButtons(false) in mBtnUploadSelected_Click when an upload
            // was still running at the end of that handler.
            EnableButtons(true);
        }

        // thread-safe call before we update the UI (otherwise we risk running a collection updating from another thread)
        private void OnItemAdd(UploadItem item, bool bFirst)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call without waiting, passing item and bFirst through as
                // the delegate's arguments.
                BeginInvoke((ItemList<UploadItem>.ItemAddDelegate)OnItemAdd, new object[] { item, bFirst });
                return;
            }
            AddItem(item, bFirst);
        }

        private void OnItemRemove(UploadItem item)
        {
            if (InvokeRequired)
            {
                BeginInvoke((ItemList<UploadItem>.ItemRemoveDelegate)OnItemRemove, new object[] { item });
                return;
            }

            RemoveItem(item);
        }

        private void OnItemModify(UploadItem item)
        {
            // Item modifications are ignored; the shown list changes only on add, remove, clear
            // and rebuild.
            return;
        }

        private void OnUpdateScrollFromCustomScroll()
        {
            // Returns early when the list already matches the scrollbar, which avoids a redundant
            // refresh.
            if (mLayoutControl.ScrollValue == mCustomScrollBar.Value)
            {
                return;
            }

            // Layout is suspended while the scroll value changes and the list redraws, then
            // resumed once.
            mUploadView.SuspendLayout();

            mLayoutControl.ScrollValue = mCustomScrollBar.Value;

            mUploadView.Refresh();
            mCustomScrollBar.Invalidate();

            mUploadView.ResumeLayout();
        }

        internal void OnShortOperationStart()
        {
            // The counter is read and written under the panel's lock so concurrent start and
            // complete calls cannot interleave.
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
                // Clamped so an unmatched completion leaves the counter at 0 instead of negative;
                // the next start then suspends layout again as expected.
                if (--mSuspendLayoutCount < 0)
                {
                    mSuspendLayoutCount = 0;
                }

                if (mSuspendLayoutCount == 0)
                {
                    // Must call ResumeLayout(colTo) and UpdateUI(bForceUpdate), in
                    // that order for things to behave.
                    ResumeLayout();
                    UpdateUIControls(true);
                }
            }
        }

        internal void OnLongOperationStart()
        {
            if (InvokeRequired)
            {
                // Invoke waits for the UI thread, so the caller does not continue its load or run
                // until the controls are disabled.
                Invoke((ItemList<UploadItem>.ItemsLoadStartedDelegate)OnLongOperationStart);
                return;
            }

            lock (this)
            {
                // Only the outermost long operation disables controls and opens a short operation.
                // For example, a load starts (count 1, disabled), a run starts (2), the load
                // completes (1, still disabled), and the run completes (0, re-enabled).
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
                Invoke((ItemList<UploadItem>.ItemsLoadCompletedDelegate)OnLongOperationCompleted);
                return;
            }

            lock (this)
            {
                if (--mLongOperationCount < 0)
                {
                    mLongOperationCount = 0;
                }

                if (mLongOperationCount == 0)
                {
                    // The order is: close the short operation (resume layout, update), force
                    // another update, then re-enable. This way EnableButtons(true) reads an
                    // mbEnabledState that was just refreshed.
                    OnShortOperationCompleted();
                    UpdateUIControls(true);
                    EnableControls(true);
                }
            }
        }

        /// <summary>
        /// Does nothing unless forced or mUpdateContolsEnabled is true. Exceptions are swallowed so
        /// a failed refresh leaves the buttons as they were.
        /// </summary>
        private void UpdateUIControls(bool bForceUpdate)
        {
            if (bForceUpdate || mUpdateContolsEnabled)
            {
                try
                {
                    // Store current state of selection
                    mbEnabledState = mLayoutControl.IsAnyItemSelected();

                    // buttons
                    mDeleteBtn.Enabled = mBtnUploadSelected.Enabled = mbEnabledState;
                    // Select All is also kept off while the UploadList is still loading, even when
                    // some items are already shown.
                    mSelectAllBtn.Enabled = IsUploadItemsAvailable && !UploadList.Instance.IsLoadInProgress;
                    mSelectNoneBtn.Enabled = mbEnabledState;
                    // Show File opens a single path, so it is enabled only when exactly one item
                    // is selected.
                    mShowFileButton.Enabled = mLayoutControl.GetSelectedItemsCount() == 1;

                    // Update scroll bar
                    mLayoutControl.UpdateCustomScrollBar();
                }
                catch (Exception) { }
            }
        }

        private void OnUpdateUIControls()
        {
            if (InvokeRequired)
            {
                // Re-posts to the UI thread, because the main form's event may be raised on
                // another thread.
                BeginInvoke((OnUpdateUIControlsDelegate)OnUpdateUIControls);
                return;
            }
            UpdateUIControls(true);
        }
        private delegate void OnUpdateUIControlsDelegate();


        /// <summary>
        /// Buttons are disabled before the loop so nothing can be clicked while the description
        /// dialogs are open.
        /// </summary>
        private void mBtnUploadSelected_Click(object sender, EventArgs e)
        {
            EnableButtons(false);

            List<UploadItem> items = new List<UploadItem>();
            foreach (UploadItem item in mLayoutControl.Items)
            {
                if (item == null || !item.Selected)
                {
                    continue;
                }

                // Each selected media item opens a dialog for its name and description. Cancelling
                // skips only that item, and the other selected items are still uploaded.
                if (item is MediaItem)
                {
                    MediaItem mi = item as MediaItem;
                    MediaDescriptionDialog mdd = new MediaDescriptionDialog(mi.ContentName, mi.Description, mi.Thumbnail);
                    if (mdd.ShowDialog(AppManager.Instance.MainForm) != DialogResult.OK)
                    {
                        continue;
                    }

                    // Runs only after OK, so the entered name and description are stored on the
                    // item before it is queued for upload.
                    UploadList.Instance.SetNameAndDescription(mi, mdd.NameText, mdd.DescText);
                }

                items.Add(item);
            }

            // re-enable the buttons unless an upload is in progress
            UploadList.Instance.Upload(items);
            if (!BusinessLogic.Instance.Global.IsUploadInProgress)
            {
                EnableButtons(true);
            }
        }

        /// <summary>
        /// CheckedChanged fires for the tab being unchecked and for the one being checked; only the
        /// checked one passes the next test, giving one refresh per switch.
        /// </summary>
        private void OnTabButtonChanged(object sender, EventArgs e)
        {
            Sims3Launcher.UI.Controls.TSLBaseTabControl rb = sender as Sims3Launcher.UI.Controls.TSLBaseTabControl;

            if (rb == null || !rb.Checked)
            {
                return;
            }

            // Reset first so that every tab except Pets filters without the pet flag.
            mbFilterPetContent = false;

            if (mAllTabRadioButton.Checked)
            {
                mUploadTypeFilter = S3L_ContentType.S3L_CCT_Unknown;
            }
            else if (mSimsTabRadioButton.Checked)
            {
                mUploadTypeFilter = S3L_ContentType.S3L_CCT_Sim;
            }
            else if (mPetsTabRadioButton.Checked)
            {
                // Pets shares the Sim content type and is told apart only by mbFilterPetContent.
                mUploadTypeFilter = S3L_ContentType.S3L_CCT_Sim;
                mbFilterPetContent = true;
            }
            else if (mLotsTabRadioButton.Checked)
            {
                mUploadTypeFilter = S3L_ContentType.S3L_CCT_Lot;
            }
            else if (mObjectsTabRadioButton.Checked)
            {
                mUploadTypeFilter = S3L_ContentType.S3L_CCT_Object;
            }
            else if (mPatternsTabRadioButton.Checked)
            {
                mUploadTypeFilter = S3L_ContentType.S3L_CCT_Pattern;
            }
            else if (mVideoTabRadioButton.Checked)
            {
                mUploadTypeFilter = S3L_ContentType.S3L_CCT_Video;
            }
            else if (mScreenshotsTabRadioButton.Checked)
            {
                mUploadTypeFilter = S3L_ContentType.S3L_CCT_Screenshot;
            }

            // Asks the UploadList to refresh and call RefreshViewControl, which rebuilds the shown
            // items with the new filter.
            UploadList.Instance.RefreshList(RefreshViewControl);
        }

        /// <summary>
        /// Runs on the UI thread and retries ListOperation(AddItems) every 500 ms while it throws,
        /// until 5 seconds pass. That is about ten attempts, and the UI thread is blocked during
        /// the sleeps. Once the deadline passes, the loop ends with no error raised.
        /// </summary>
        private void RefreshViewControl()
        {
            if (InvokeRequired)
            {
                Invoke((RefreshViewControlDelegate)this.RefreshViewControl);
                return;
            }
            DateTime waitUntil = DateTime.Now + new TimeSpan(0, 0, 5);
            while (DateTime.Now < waitUntil)
            {
                try
                {
                    UploadList.Instance.ListOperation(AddItems);
                    break;
                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep(500);
                    continue;
                }
            }
        }
        private delegate void RefreshViewControlDelegate();

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // Rebuilds the list each time the panel is shown, so it reflects changes made while it
            // was hidden.
            if (Visible)
            {
                UploadList.Instance.RefreshList(RefreshViewControl);
            }
        }

        /// <summary>
        /// Checks or unchecks each shown item through the layout control, skipping null entries;
        /// items hidden by the current filter are not touched.
        /// </summary>
        private void SetAllChecked(bool bChecked)
        {
            foreach (UploadItem item in mLayoutControl.Items)
            {
                if (item == null)
                {
                    continue;
                }
                mLayoutControl.CheckItem(item, bChecked);
            }
        }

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
            // Nothing is removed unless the user confirms the dialog with OK.
            if (DialogResult.OK != AppManager.Instance.MainForm.DisplayMessageDialog(Strings.kPrompt_ConfirmDelete, Strings.kCaption_Warning))
            {
                return;
            }

            // The deletion runs as a long operation, so the controls are disabled until it
            // finishes.
            using (new TimedOperation(mLongOperation))
            {
                // Selected items that are not uploading are collected for removal; items still
                // uploading are left in place and only flagged.
                Stack<UploadItem> removedItems = new Stack<UploadItem>();
                bool bInUploadState = false;

                foreach (UploadItem item in mLayoutControl.Items)
                {
                    // if item exists and is selected
                    if (item == null || !item.Selected)
                    {
                        continue;
                    }

                    if (item.XferState != S3L_DLItemXferState.S3L_DLXS_Uploading)
                    {
                        // add to stack
                        removedItems.Push(item);
                    }
                    else
                    {
                        // we are in an upload state
                        bInUploadState = true;
                    }
                }

                // Called even when the stack is empty, for example when every selected item is
                // uploading.
                UploadList.Instance.Remove(removedItems);

                if (bInUploadState)
                {
                    // The error is shown after the removable items are gone, telling the user some
                    // selected files were kept.
                    AppManager.Instance.MainForm.DisplayError(Strings.kError_UnableToDeleteSomeFiles);
                }
            }
        }

        private void mCustomScrollBar_Scroll(object sender, EventArgs e)
        {
            if (mUploadView.InvokeRequired)
            {
                // Marshals the update to the UI thread when the scroll event comes from another
                // thread.
                this.Invoke(new SetScrollbarCallback(this.OnUpdateScrollFromCustomScroll));
                return;
            }
            this.OnUpdateScrollFromCustomScroll();
        }
        public void DoMouseWheelEvent(object sender, MouseEventArgs e)
        {
            // Mouse-wheel input on the list is passed to the custom scrollbar's wheel handler.
            mCustomScrollBar.CustomScrollbar_MouseWheel(sender, e);
        }
        private delegate void SetScrollbarCallback();

        private void mHelpButton_Click(object sender, EventArgs e)
        {
            HelpProvider.ShowHelp(S3L_PanelType.S3L_PT_Uploads);
        }

        private void OnItemSelectedChange(object sender)
        {
            // Not forced, so a selection change refreshes the buttons only while
            // mUpdateContolsEnabled is true.
            UpdateUIControls(false);
        }

        /// <summary>
        /// Opens the Content file in its designated application
        /// </summary>
        private void mShowFileButton_Click(object sender, EventArgs e)
        {
            // The as cast gives null when nothing is selected or the first selected item is not an
            // UploadItem, and then nothing is opened.
            UploadItem uploadItem = mLayoutControl.GetFirstSelectedItem() as UploadItem;
            if (uploadItem != null)
            {
                Utility.ShowFile(uploadItem.FilePath);
            }
        }

        #endregion Methods
    }
    #endregion Class UploadPanelView
}

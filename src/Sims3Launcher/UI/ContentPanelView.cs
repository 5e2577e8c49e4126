/*
 * Shows the installed content items that match the selected tab and lets the user select all or
 * none, uninstall the selected items, or turn on running without custom content. InstallList add,
 * remove and clear events are passed to the UI thread and applied to a ContentFlowLayoutControl,
 * which places the items and keeps the custom scroll bar in step. A tab change or the panel
 * becoming visible asks InstallList for a refresh, and RefreshViewControl then rebuilds the whole
 * filtered list through AddItems. Nested counters for short and long operations keep layout
 * suspended, and for long operations keep the controls disabled, until the outermost operation
 * completes. Init must run once, from OnLoad, before any list events reach this view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using Sims3Launcher.Localization;
using Sims3Launcher.UI.Controls;

namespace Sims3Launcher.UI
{
   public partial class ContentPanelView : UserControl
   {
      private delegate void OnUpdateUIControlsDelegate();
      private delegate void SetScrollbarCallback();
      private const string kPackageFileExt = ".package";
      /// <summary>
      /// The Pets tab is shown only when this bit is set in the installed-products mask read in
      /// Init.
      /// </summary>
      private const uint kPetsTabProductFlag = (uint)Sims3.ProductFlag_CS.kProductFlag_EP05;

      /// <summary>
      /// Starts as true and is overwritten from the installed-products mask in Init.
      /// </summary>
      private bool mbShowPetsTab = true;
      /// <summary>
      /// Makes OnLoad call Init only once, so the event subscriptions in Init are never added
      /// twice.
      /// </summary>
      bool mbInitialized;
      bool mbPetsTabInitialized;
      /// <summary>
      /// Last computed "any item selected" value, which EnableControls restores to the uninstall
      /// and select-none buttons when it re-enables them.
      /// </summary>
      bool mbEnabledState;
      /// <summary>
      /// S3L_CCT_Unknown is used for the All tab; the Pets tab uses S3L_CCT_Sim together with
      /// mbFilterPetContent set to true.
      /// </summary>
      private S3L_ContentType mContentType;
      bool mbFilterPetContent;

      ContentFlowLayoutControl mLayoutControl = null;
      /// <summary>
      /// Nesting depth of short operations; layout stays suspended while it is above zero.
      /// </summary>
      int mSuspendLayoutCount = 0;
      /// <summary>
      /// Nesting depth of long operations; the controls stay disabled while it is above zero.
      /// </summary>
      int mLongOperationCount = 0;
      /// <summary>
      /// Cleared by SetAllChecked so that the per-item selection events raised while it checks
      /// every item do not recompute the buttons each time.
      /// </summary>
      bool mUpdateContolsEnabled = true;

      /// <summary>
      /// TimedOperation raises StartEvent and CompleteEvent on these, and the constructor wires
      /// them to the operation counters below.
      /// </summary>
      OperationTimingEvents mLongOperation = new OperationTimingEvents();
      OperationTimingEvents mShortOperation = new OperationTimingEvents();

      public ContentPanelView()
      {
         InitializeComponent();

         // Replaces the designer's DoubleBuffered = true with the application-wide setting.
         this.DoubleBuffered = AppManager.UseDoubleBuffering;

         Utils.SetRegion(mTableBottom, AppManager.RegionId.kRegion_TableBottomBevel);
         // Built after InitializeComponent because it needs the content view and scroll bar to
         // exist already.
         mLayoutControl = new ContentFlowLayoutControl(mContentView, mCustomScrollbar);

         // mTypeAll is checked in the designer, so this sets the filter to all content and
         // requests the first refresh.
         OnTabButtonChanged(mTypeAll, new EventArgs());

         CheckBoxUtil.SetMask(mRunwithoutCustomContent);

         mLongOperation.StartEvent += OnLongOperationStart;
         mLongOperation.CompleteEvent += OnLongOperationCompleted;

         mShortOperation.StartEvent += OnShortOperationStart;
         mShortOperation.CompleteEvent += OnShortOperationCompleted;
      }

      bool IsContentItemsAvailable
      {
         get { return mLayoutControl.AnyItems; }
      }

      /// <summary>
      /// When enabling, the uninstall and select-none buttons come back only if an item was
      /// selected, and select-all only if any items are listed; disabling sets the wait cursor for
      /// the whole application.
      /// </summary>
      void EnableControls(bool bEnable)
      {
         mBtnUninstall.Enabled = bEnable ? mbEnabledState : false;
         mBtnSelectNone.Enabled = bEnable ? mbEnabledState : false;
         mBtnSelectAll.Enabled = bEnable ? IsContentItemsAvailable : false;
         mTypeAll.Enabled = bEnable;
         mTypeSim.Enabled = bEnable;
         mTypeObject.Enabled = bEnable;
         mTypePattern.Enabled = bEnable;
         mRunwithoutCustomContent.Enabled = bEnable;
         mContentView.Enabled = bEnable;
         mCustomScrollbar.Enabled = bEnable;
         
         Application.UseWaitCursor = !bEnable;

         if (bEnable)
         {
            this.Cursor = Cursors.Default;
         }
         else
         {
            this.Cursor = Cursors.WaitCursor;
         }
      }

      /// <summary>
      /// Uses a non-forced update, so nothing is recomputed while SetAllChecked is running.
      /// </summary>
      void OnItemSelectedChange(ContentItemBase contentItem)
      {
         if (contentItem != null)
         {
            UpdateUIControls(false);
         }
      }

      /// <summary>
      /// List events can arrive on another thread; BeginInvoke posts the same call to the UI thread
      /// without waiting, and the remove and clear handlers follow the same pattern.
      /// </summary>
      void OnItemAdd(InstalledItem item, bool bFirst)
      {
         if (this.InvokeRequired)
         {
            this.BeginInvoke(new ItemList<InstalledItem>.ItemAddDelegate(OnItemAdd), item, bFirst);
            return;
         }
         AddItem(item, bFirst);
      }

      void OnItemRemove(InstalledItem item)
      {
         if (this.InvokeRequired)
         {
            this.BeginInvoke(new ItemList<InstalledItem>.ItemRemoveDelegate(OnItemRemove), item);
            return;
         }
         RemoveItem(item);
      }

      /// <summary>
      /// A modified item does not change the view.
      /// </summary>
      void OnItemModify(InstalledItem item)
      {
      }

      /// <summary>
      /// Scrolling back to 0 after clearing keeps the scroll bar from pointing past the end of an
      /// empty list.
      /// </summary>
      void OnItemsCleared()
      {
         if (this.InvokeRequired)
         {
            this.BeginInvoke(new ItemList<InstalledItem>.ItemsClearedDelegate(OnItemsCleared));
            return;
         }
         mLayoutControl.Clear();
         mLayoutControl.ScrollValue = 0;
         mLayoutControl.UpdateCustomScrollBar();
      }

      /// <summary>
      /// Runs as a short operation, so layout is suspended while the item is added; removing the
      /// handler before adding it means re-adding an item never subscribes OnItemSelectedChange
      /// twice.
      /// </summary>
      void AddItem(InstalledItem item, bool bFirst)
      {
         if (item == null)
            return;

         using (new TimedOperation(mShortOperation))
         {
            if (Utility.DoesFilterMatch(mContentType, mbFilterPetContent, item))
            {
               mLayoutControl.AddItem(item, bFirst);
               item.SelectedChangeEvent -= new ContentItemBase.ContentItemUpdateDelegate(OnItemSelectedChange);
               item.SelectedChangeEvent += new ContentItemBase.ContentItemUpdateDelegate(OnItemSelectedChange);
            }
         }
      }

      /// <summary>
      /// Rebuilds the whole view as a long operation, so the controls stay disabled until every
      /// matching item is added; items that fail the tab filter are skipped.
      /// </summary>
      void AddItems(ReadOnlyCollection<InstalledItem> roc)
      {
         using (new TimedOperation(mLongOperation))
         {
            OnItemsCleared();

            foreach (InstalledItem item in roc)
            {
               if (Utility.DoesFilterMatch(mContentType, mbFilterPetContent, item))
               {
                  mLayoutControl.AddItem(item, false);
                  item.SelectedChangeEvent -= new ContentItemBase.ContentItemUpdateDelegate(OnItemSelectedChange);
                  item.SelectedChangeEvent += new ContentItemBase.ContentItemUpdateDelegate(OnItemSelectedChange);
               }
            }
         }
      }

      /// <summary>
      /// The layout control looks up and removes the item by its Key, and a forced update then
      /// recomputes the buttons.
      /// </summary>
      void RemoveItem(InstalledItem item)
      {
         if (item == null)
            return;

         item.SelectedChangeEvent -= new ContentItemBase.ContentItemUpdateDelegate(OnItemSelectedChange);
         mLayoutControl.RemoveItem(item.Key);

         UpdateUIControls(true);
      }

      /// <summary>
      /// Only the first start of a nesting suspends layout; the lock keeps the counter consistent
      /// across threads.
      /// </summary>
      internal void OnShortOperationStart()
      {
         lock (this)
         {
            if (mSuspendLayoutCount == 0)
            {
               SuspendLayout();
            }
            mSuspendLayoutCount++;
         }
      }

      /// <summary>
      /// Only the completion that brings the count to zero resumes layout and forces a button
      /// update.
      /// </summary>
      internal void OnShortOperationCompleted()
      {
         lock (this)
         {
            mSuspendLayoutCount--;
            // Clamped so a completion without a start cannot push the count below zero.
            if (mSuspendLayoutCount < 0)
            {
               mSuspendLayoutCount = 0;
            }
            if (mSuspendLayoutCount == 0)
            {
               ResumeLayout();
               UpdateUIControls(true);
            }
         }
      }

      /// <summary>
      /// Invoke waits for the UI thread, so the controls are already disabled when the caller
      /// continues. The outermost start also opens a short operation, which keeps layout suspended
      /// for the whole long operation.
      /// </summary>
      internal void OnLongOperationStart()
      {
         if (this.InvokeRequired)
         {
            this.Invoke(new ItemList<InstalledItem>.ItemsLoadStartedDelegate(OnLongOperationStart));
            return;
         }
         lock (this)
         {
            if (mLongOperationCount == 0)
            {
               EnableControls(false);
               OnShortOperationStart();
            }
            mLongOperationCount += 1;
         }
      }

      /// <summary>
      /// For example, two overlapping loads raise the count to 2; the first completion only lowers
      /// it to 1, and the second closes the short operation, updates the buttons and re-enables the
      /// controls.
      /// </summary>
      internal void OnLongOperationCompleted()
      {
         if (this.InvokeRequired)
         {
            this.Invoke(new ItemList<InstalledItem>.ItemsLoadCompletedDelegate(OnLongOperationCompleted));
            return;
         }
         lock (this)
         {
            mLongOperationCount -= 1;
            // We may get countered out of synch momentarily.
            if (mLongOperationCount < 0)
            {
               mLongOperationCount = 0;
            }
            if (mLongOperationCount == 0)
            {
               OnShortOperationCompleted();
               UpdateUIControls(true);
               EnableControls(true);
            }
         }
      }

      /// <summary>
      /// Uninstall also stays off while the main form is installing or uninstalling, and select-all
      /// stays off while InstallList is still loading.
      /// </summary>
      void UpdateUIControls(bool bForceUpdate)
      {
         if (bForceUpdate || mUpdateContolsEnabled)
         {
            mbEnabledState = mLayoutControl.IsAnyItemSelected();
            mBtnUninstall.Enabled = (mbEnabledState && !AppManager.Instance.MainForm.IsInstallingOrUinstalling);
            mBtnSelectNone.Enabled = mbEnabledState;
            mBtnSelectAll.Enabled = (IsContentItemsAvailable && !InstallList.Instance.IsLoadInProgress);
            mLayoutControl.UpdateCustomScrollBar();
         }
      }

      void OnUpdateUIControls()
      {
         if (this.InvokeRequired)
         {
            this.BeginInvoke(new OnUpdateUIControlsDelegate(OnUpdateUIControls));
            return;
         }
         UpdateUIControls(true);
      }

      /// <summary>
      /// Collects the package id and the Enabled flag of every listed item whose state has changed.
      /// </summary>
      List<EnableUpdateArgs> GetUpdatedPackages()
      {
         List<EnableUpdateArgs> list = new List<EnableUpdateArgs>();

         // Check list of items.
         foreach (InstalledItem item in mLayoutControl.Items)
         {
            if (item != null && item.StateChanged)
            {
               EnableUpdateArgs eua = new EnableUpdateArgs(item.PackageId, item.Enabled);
               list.Add(eua);
            }
         }

         return list;
      }

      /// <summary>
      /// Returns the package ids of the selected items whose type is not in skipTypes.
      /// </summary>
      List<string> GetSelectedPackagesExcludingTypes(List<S3L_ContentType> skipTypes)
      {
         List<string> list = new List<string>();

         // Check list of items.
         foreach (InstalledItem item in mLayoutControl.Items)
         {
            if (item != null && item.Selected)
            {
               if (!skipTypes.Contains(item.Type))
               {
                  list.Add(item.PackageId);
               }
            }
         }

         return list;
      }

      /// <summary>
      /// Returns the selected items whose type is in types; the uninstall handler uses it to find
      /// selected World packages.
      /// </summary>
      List<InstalledItem> GetSelectedPackagesOfTypes(List<S3L_ContentType> types)
      {
         List<InstalledItem> list = new List<InstalledItem>();

         // Check list of items.
         foreach (InstalledItem item in mLayoutControl.Items)
         {
            if (item != null && item.Selected)
            {
               if (types.Contains(item.Type))
               {
                  list.Add(item);
               }
            }
         }

         return list;
      }

      /// <summary>
      /// All main-form controls are disabled for the whole uninstall, and the finally block
      /// re-enables them on every path, including the early returns and the error path.
      /// </summary>
      void mBtnUninstall_Click(object sender, EventArgs e)
      {
         AppManager.Instance.MainForm.DoDisableAllControls();
         try
         {
            if (BusinessLogic.Instance.GameController.IsGameRunning)
            {
               AppManager.Instance.MainForm.DisplayError(Strings.kError_GameIsRunning);
                  return;
            }
            if (DialogResult.OK !=
                AppManager.Instance.MainForm.DisplayMessageDialog(Strings.kPrompt_ConfirmUninstall, Strings.kCaption_Warning))
            {
               return;
            }

            // Selecting any World item brings up a second confirmation about deleting saved games,
            // and cancelling it stops the uninstall.
            List<S3L_ContentType> types = new List<S3L_ContentType>();
            types.Add(S3L_ContentType.S3L_CCT_World);
            List<InstalledItem> savedGamePackages = GetSelectedPackagesOfTypes(types);
            if (savedGamePackages != null && savedGamePackages.Count > 0)
            {
               if (DialogResult.OK !=
                   AppManager.Instance.MainForm.DisplayMessageDialog(Strings.kPrompt_ConfirmDeleteSavedGames, Strings.kCaption_Warning))
               {
                  return; 
               }
            }

            // Make a copy of the list so we don't step on changes.
            Stack<InstalledItem> list = new Stack<InstalledItem>();
            foreach (InstalledItem item in mLayoutControl.Items)
            {
               if (item != null && item.Selected)
               {
                  list.Push(item);
               }
            }

            if (list.Count != 0)
            {
               // Items are pushed in layout order, so the stack gives them to Remove in reverse
               // order.
               InstallList.Instance.Remove(list);
            }
         }
         catch (Exception)
         {
            // Any exception thrown during the uninstall is shown to the user as one generic
            // uninstall error.
            AppManager.Instance.MainForm.DisplayError(Strings.kError_UnableToUnInstall);
         }
         finally
         {
            AppManager.Instance.MainForm.DoEnableAllControls();
         }
      }

      void Init()
      {
         /////////////////////////////////////////////////////////
         // WARNING: DO NOT MODIFY THIS FUNCTION.
         // If you need to add more initialization, put it in OnLoad.
         /////////////////////////////////////////////////////////

         mbInitialized = true;

         // The installed products form a bit mask, and only the pets flag is tested here.
         uint types = BusinessLogic.Instance.Online.InstalledProducts;
         mbShowPetsTab = ((types & kPetsTabProductFlag) != 0);

         // Wheel scrolling over the content list is passed to the custom scroll bar, which drives
         // the list's position.
         mContentView.MouseWheel += this.DoMouseWheelEvent;

         InstallList.Instance.ItemAddEvent += OnItemAdd;
         InstallList.Instance.ItemRemoveEvent += OnItemRemove;
         InstallList.Instance.ItemModifyEvent += OnItemModify;
         InstallList.Instance.ItemsClearedEvent += OnItemsCleared;

         // Loading the list and run operations both go through long-operation counting, so either
         // one disables the panel until it finishes.
         InstallList.Instance.ItemsLoadStartedEvent += OnLongOperationStart;
         InstallList.Instance.ItemsLoadCompletedEvent += OnLongOperationCompleted;

         InstallList.Instance.RunOperationStartedEvent += OnLongOperationStart;
         InstallList.Instance.RunOperationCompletedEvent += OnLongOperationCompleted;

         AppManager.Instance.MainForm.UpdateUIControlsEvent += OnUpdateUIControls;

         AppManager.Instance.SetAmbientFont(this);

         // CheckedChanged fires when this changes the box to checked, so the
         // run-without-custom-content warning is shown; choosing Cancel there unchecks the box and
         // writes the setting back as false.
         mRunwithoutCustomContent.Checked = (AppSettings.Instance.CustomContentDisabled);

         if (!mbPetsTabInitialized)
         {
            mbPetsTabInitialized = true;

            // Without pets, each tab moves into its neighbour's slot (Patterns to Objects, Objects
            // to Lots, Lots to Pets), so no gap is left where the hidden tab was.
            if (!mbShowPetsTab)
            {
               mTypePet.Visible = false;

               mTypePattern.Location = mTypeObject.Location;
               mTypeObject.Location = mLotsTabRadioButton.Location;
               mLotsTabRadioButton.Location = mTypePet.Location;
            }
         }

         Refresh();
      }

      /// <summary>
      /// Init runs only once the application is running and never twice; any exception it throws is
      /// dropped so the panel still loads.
      /// </summary>
      private void OnLoad(object sender, EventArgs e)
      {
         try
         {
            if (AppManager.Instance.IsRunning &&
                !mbInitialized)
            {
                Init();
            }
         }
         catch (Exception)
         {
         }
      }

      private void OnItemChecked(object sender, ItemCheckedEventArgs e)
      {
         UpdateUIControls(false);
      }

      /// <summary>
      /// When the scroll bar's value already matches the list, nothing happens; otherwise the list
      /// is scrolled with layout suspended and then repainted.
      /// </summary>
      void OnUpdateScrollFromCustomScroll()
      {
         if (mLayoutControl.ScrollValue != mCustomScrollbar.Value)
         {
            mContentView.SuspendLayout();
            mLayoutControl.ScrollValue = mCustomScrollbar.Value;
            mContentView.Refresh();
            mCustomScrollbar.Invalidate();
            mContentView.ResumeLayout();
         }
      }

      /// <summary>
      /// Turns off non-forced updates while every item is checked or unchecked, then does one
      /// forced update at the end.
      /// </summary>
      void SetAllChecked(bool bCheck)
      {
         mUpdateContolsEnabled = false;
         foreach (InstalledItem item in mLayoutControl.Items)
         {
            mLayoutControl.CheckItem(item, bCheck);
         }
         mUpdateContolsEnabled = true;
         UpdateUIControls(true);
      }

      void mCustomScrollbar_Scroll(object sender, EventArgs e)
      {
         // InvokeRequired required compares the thread ID of the
         // calling thread to the thread ID of the creating thread.
         // If these threads are different, it returns true.
         if (mContentView.InvokeRequired)
         {
            SetScrollbarCallback d = new SetScrollbarCallback(OnUpdateScrollFromCustomScroll);
            // Invoke blocks until the UI thread has applied the scroll.
            this.Invoke(d, new object[] {});
         }
         else
         {
            OnUpdateScrollFromCustomScroll();
         }
      }

     	void mBtnSelectAll_MouseClick(object sender, MouseEventArgs e)
		{
         SetAllChecked(true);
		}

		void mBtnSelectNone_MouseClick(object sender, MouseEventArgs e)
		{
         SetAllChecked(false);
		}

      /// <summary>
      /// Checking the box asks for confirmation, and Cancel unchecks it. That unchecking raises
      /// this handler again with the box unchecked, so it skips the dialog and stores false before
      /// the outer call returns.
      /// </summary>
      void mRunwithoutCustomContent_CheckChanged(object sender, EventArgs e)
      {
         if (mRunwithoutCustomContent.Checked && 
             (DialogResult.Cancel == AppManager.Instance.MainForm.DisplayMessageDialog(
               Strings.kWarn_SaveGame_RunWithoutCC, Strings.kCaption_Warning)))
         {
            mRunwithoutCustomContent.Checked = false;
            return;
         }
         CheckBoxUtil.CheckChanged(sender, e, true);
         AppSettings.Instance.CustomContentDisabled = mRunwithoutCustomContent.Checked;
      }

      private void mRunWithoutCustomContent_MouseEnter(object sender, EventArgs e)
      {
         CheckBoxUtil.MouseEnter(sender, e, true);
      }

      private void mRunWithoutCustomContent_MouseLeave(object sender, EventArgs e)
      {
         CheckBoxUtil.MouseLeave(sender, e, true);
      }

      /// <summary>
      /// The tab being unchecked raises CheckedChanged too; returning early for it means one tab
      /// switch triggers only one refresh.
      /// </summary>
      private void OnTabButtonChanged(object sender, EventArgs e)
      {
         TSLBaseTabControl control = sender as TSLBaseTabControl;
         if (control == null ||
             !control.Checked)
         {
            return;
         }
         // Cleared on every switch, so only the Pets tab leaves the pet filter on.
         mbFilterPetContent = false;
         if (mTypeAll.Checked)
         {
            mContentType = S3L_ContentType.S3L_CCT_Unknown;
         }
         else if (mTypeSim.Checked)
         {
            mContentType = S3L_ContentType.S3L_CCT_Sim;
         }
         else if (mTypePet.Checked)
         {
            mContentType = S3L_ContentType.S3L_CCT_Sim;
            mbFilterPetContent = true;
         }
         else if (mLotsTabRadioButton.Checked)
         {
            mContentType = S3L_ContentType.S3L_CCT_Lot;
         }
         else if (mTypeObject.Checked)
         {
            mContentType = S3L_ContentType.S3L_CCT_Object;
         }
         else if (mTypePattern.Checked)
         {
            mContentType = S3L_ContentType.S3L_CCT_Pattern;
         }

         // InstallList calls RefreshViewControl back to rebuild the view with the new filter.
         InstallList.Instance.RefreshList(new ItemList<InstalledItem>.RefreshListDelegate(RefreshViewControl));
      }

      /// <summary>
      /// If ListOperation throws, AddItems is tried again every 500 ms until 5 seconds have passed
      /// (about 10 tries); after that the refresh is dropped without any message.
      /// </summary>
      void RefreshViewControl()
      {
         const int kWaitTimeMS = 500;
         const int kMaxWait = 5000;

         // Keep trying for 5 seconds in case some other thread gets in the way.
         DateTime maxTime = DateTime.Now + TimeSpan.FromMilliseconds(kMaxWait);
         while (DateTime.Now < maxTime)
         {
            try
            {
               InstallList.Instance.ListOperation(new ItemList<InstalledItem>.ListOperationDelegate(AddItems));
            }
            catch (Exception)
            {
               System.Threading.Thread.Sleep(kWaitTimeMS);
               continue;
            }
            break;
         }
      }

      /// <summary>
      /// Rebuilds the list each time the panel is shown, so it reflects changes made while it was
      /// hidden.
      /// </summary>
      void OnVisibleChanged(object sender, EventArgs e)
      {
         if (Visible)
         {
            InstallList.Instance.RefreshList(new ItemList<InstalledItem>.RefreshListDelegate(RefreshViewControl));
         }
      }

		/// <summary>
		/// Public so it can be attached as the content view's MouseWheel handler in Init.
		/// </summary>
		public void DoMouseWheelEvent(object sender, MouseEventArgs e)
		{
			mCustomScrollbar.CustomScrollbar_MouseWheel(sender, e);
		}

      void mHelpButton_Click(object sender, EventArgs e)
      {
         // Opens the help page for the installs panel.
         HelpProvider.ShowHelp(S3L_PanelType.S3L_PT_Installs);
      }
   }
}

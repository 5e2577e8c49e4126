using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Sims3Launcher;

namespace Sims3Launcher
{
    internal class DownloadList : ItemList<DownloadItem>
    {
        // Creation and destruction
        public DownloadList()
        {
            Init();
        }

        /// <summary>
        /// The finalizer runs on the finalizer thread and calls Shutdown, which waits for the
        /// worker.
        /// </summary>
        ~DownloadList()
        {
            Shutdown();
        }

        /// <summary>
        /// Created when the class is first used, and its constructor subscribes to the
        /// BusinessLogic and AppManager events; both must be usable by then.
        /// </summary>
        private static DownloadList sInstance = new DownloadList();

        public static DownloadList Instance
        {
            get { return sInstance; }
        }

        public override bool IsEmpty
        {
            get
            {
                return BusinessLogic.Instance.Download.IsEmpty;
            }
        }

        public override bool Remove(IEnumerable<DownloadItem> items)
        {
            // Items are marked ToBeRemoved only while the engine call runs, and the marks are
            // cleared afterwards. The list itself only changes when the engine sends a remove
            // notice.
            int[] keys = GetKeysAndMark(items, true);
            bool bResult = BusinessLogic.Instance.Download.RemoveItems(keys);

            GetKeysAndMark(items, false);

            return bResult;
        }

        public override bool Remove(DownloadItem item)
        {
            return Remove(new DownloadItem[] { item });
        }

        // initialization work - hook us up to our parent event implementors
        protected override void Init()
        {
            base.Init();
            BusinessLogic.Instance.Events.DLStatusChangedEvent += new BusinessLogic.S3LEvents.DLStatusChangedDelegate(OnStatusChanged);
            BusinessLogic.Instance.Events.StatusErrorForItemEvent += new BusinessLogic.S3LEvents.StatusErrorForItemDelegate(OnItemError);

            AppManager.Instance.HideInTaskBarEvent += new AppManager.HideInTaskBarDelegate(OnHideInTaskBar);
            AppManager.Instance.UnhideInTaskBarEvent += new AppManager.UnhideInTaskBarDelegate(OnUnhideInTaskBar);
        }

        protected override void Shutdown()
        {
            BusinessLogic.Instance.Events.DLStatusChangedEvent -= new BusinessLogic.S3LEvents.DLStatusChangedDelegate(OnStatusChanged);
            BusinessLogic.Instance.Events.StatusErrorForItemEvent -= new BusinessLogic.S3LEvents.StatusErrorForItemDelegate(OnItemError);
            AppManager.Instance.HideInTaskBarEvent -= new AppManager.HideInTaskBarDelegate(OnHideInTaskBar);
            AppManager.Instance.UnhideInTaskBarEvent -= new AppManager.UnhideInTaskBarDelegate(OnUnhideInTaskBar);
            base.Shutdown();
        }

        private void OnHideInTaskBar()
        {
            // Hiding drops every item to free memory, and the next RefreshList reloads the list
            // because Clear resets the loaded flag.
            Clear();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void OnUnhideInTaskBar()
        {
        }

        // called when we start a load - go get all the items
        protected override void OnLoadStart(object sender, DoWorkEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }

            BackgroundWorker w = sender as BackgroundWorker;

            // Setting Thread.Name a second time on the same thread throws
            // InvalidOperationException, and the pool may reuse a thread for a later load, so
            // only a thread without a name is named.
            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = "DownloadListThread";
            }

            foreach (BusinessLogic.S3L_DownloadItem item in BusinessLogic.Instance.Download)
            {
                // grow our list with the items from the engine's list
                // bail if we've been told to cancel
                if (w.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                DownloadItem temp = new DownloadItem(item);

                // Challenge and passport challenge items are never added to this list.
                if (temp.Type != S3L_ContentType.S3L_CCT_PassportChallenge && temp.Type != S3L_ContentType.S3L_CCT_Challenge)
                {
                    // Don't send the Add event - otherwise we overflow the UI's queue
                    AddNoEvent(temp, false);
                }
            }
        }

        #region DLEventHandling
        // event handler - when something is added or removed
        // Note that this gets called from a different thread than the one
        // that our main list worker thread and our list display dialogs are executing on.
        // This is the list representing what we get from the engine, not our main sims3 list.

        private void OnStatusChanged(BusinessLogic.S3L_DownloadItem s3l_item, S3L_ChangeType change)
        {
            // The whole notice is handled under the list lock, so the lookup and the add or remove
            // cannot interleave with a load or a Clear. The nested Add and OnRemove calls take the
            // same lock again, which Monitor allows.
            lock (SyncObject)
            {
                DownloadItem myitem = Find(s3l_item.nKey);

                switch (change)
                {
                    // Engine found a new item in its XML list - add it
                    case S3L_ChangeType.S3L_CT_Add:
                    {
                        if (myitem == null)
                        {
                            myitem = new DownloadItem(s3l_item);
                            AddSendEvent(myitem, true);
                        }
                        break;
                    }

                    // Engine has detected a change in an item - send a change event
                    case S3L_ChangeType.S3L_CT_Modify:
                    {
                        if (myitem != null)
                        {
                            // Going to just pass it back to our existing object..
                            lock (myitem)
                            {
                                myitem.Modify(s3l_item);
                            }
                        }
                        break;
                    }

                    // Engine is removing this item from its list
                    case S3L_ChangeType.S3L_CT_Remove:
                    {
                        if (myitem != null)
                        {
                            lock (myitem)
                            {
                                myitem.ToBeRemoved = true;
                                OnRemove(myitem);
                            }
                        }
                        else
                        {
                            // Like InstallList and UploadList, a missing item is reported only
                            // when the list is loaded.
                            if(ListLoaded)
                            {
                                // The list is loaded...what happened here?
                                Utility.UserStackTrace(new Exception("UNHANDLED CONDITION"));
                            }
                        }

                        break;
                    }
                }
            }
        }

        private void OnItemError(S3L_PanelType ePanel, uint key, S3L_ErrorResultCode code, string strMessage)
        {
            // The error event is shared by all panels; only download panel errors are handled
            // here.
            if(ePanel == S3L_PanelType.S3L_PT_Downloads)
            {
                DownloadItem dli = Find(key);

                if (dli != null)
                {
                    dli.OnTransferError(ePanel, code, strMessage);
                }
            }
        }
        #endregion
        #region DownloadOperations
        public void Install(ICollection<DownloadItem> items)
        {
            BusinessLogic.Instance.Download.InstallItems(items);
        }

        public void Install(DownloadItem item)
        {
            if(item != null)
            {
                List<DownloadItem> items = new List<DownloadItem>();
                items.Add(item);
                BusinessLogic.Instance.Download.InstallItems(items);
            }
        }
        #endregion
    }
}

/*
 * Keeps one list holding the engine's upload items and media items together, with media items
 * stored as MediaItem objects inside this UploadItem list. A background load copies every upload
 * item and then every media item without per-item events. After that, one handler serves both the
 * upload and media change events and tells the two apart by runtime type. A separate handler
 * routes transfer errors for the uploads panel to the matching item. Removal splits the request by
 * exact item type between the engine's upload and media lists, while uploading and renaming pass
 * keys straight to the engine.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace Sims3Launcher
{
    internal class UploadList : ItemList<UploadItem>
    {
        private static UploadList sInstance = new UploadList();

        public static UploadList Instance
        {
            get { return sInstance; }
        }

        // Creation and destruction
        public UploadList()
        {
            Init();
        }

        ~UploadList()
        {
            Shutdown();
        }

        public override bool Remove(IEnumerable<UploadItem> items)
        {
            // Because the type test is exact, a MediaItem lands only in mediaKeys even though it
            // is also an UploadItem. Items of any other subclass are neither sent nor flagged.
            int[] uploadKeys = GetKeysAndMark(items, typeof(UploadItem), true);
            int[] mediaKeys = GetKeysAndMark(items, typeof(MediaItem), true);

            // The & operator, not &&, means the media removal runs even when the upload removal
            // fails. The result is true only when both engine calls succeed. For example, removing
            // one upload and one media item sends one key to each list, and each list also gets
            // called when its key array is empty.
            bool bResult = BusinessLogic.Instance.Upload.RemoveItems(uploadKeys);

             // Yes - we need it in both media and upload...
            bResult &= BusinessLogic.Instance.Media.RemoveItems(mediaKeys);

            // The same type filters are used, so exactly the items flagged above are reset.
            GetKeysAndMark(items, typeof(UploadItem), false);
            GetKeysAndMark(items, typeof(MediaItem), false);

            return bResult;
        }

        public override bool IsEmpty
        {
            get
            {
                // The list counts as empty only when both engine lists are empty.
                return BusinessLogic.Instance.Media.IsEmpty && BusinessLogic.Instance.Upload.IsEmpty;
            }
        }
        public override bool Remove(UploadItem item)
        {
            return Remove(new UploadItem[] { item });
        }


        /// <summary>
        /// Every key is sent with no type filter, and ToBeRemoved is cleared on each item as the
        /// keys are gathered.
        /// </summary>
        public bool Upload(ICollection<UploadItem> items)
        {
            return BusinessLogic.Instance.Upload.UploadItems(GetKeysAndMark(items, false));
        }

        public void SetNameAndDescription(MediaItem item, string name, string desc)
        {
            // A null item is ignored. The key is cast to int to match the engine call.
            if (item != null)
            {
                BusinessLogic.Instance.Media.SetDescription((int)item.Key, name, desc);
            }
        }
        #region Constructorandonthehandlingcallbacks
        // Initialize our event handlers
        protected override void Init()
        {
            base.Init();
            // Both this event and the media event below bind to the same OnStatusChanged, which
            // branches on whether the engine item is an S3L_MediaItem.
            BusinessLogic.Instance.Events.ULStatusChangedEvent += new BusinessLogic.S3LEvents.ULStatusChangedDelegate(OnStatusChanged);
            BusinessLogic.Instance.Events.MediaStatusChangedEvent += new BusinessLogic.S3LEvents.MediaStatusChangedDelegate(OnStatusChanged);
            // Transfer errors arrive for every panel, and OnItemError keeps only those for
            // uploads.
            BusinessLogic.Instance.Events.StatusErrorForItemEvent += new BusinessLogic.S3LEvents.StatusErrorForItemDelegate(OnItemError);
            AppManager.Instance.HideInTaskBarEvent += new AppManager.HideInTaskBarDelegate(OnHideInTaskBar);
            AppManager.Instance.UnhideInTaskBarEvent += new AppManager.UnhideInTaskBarDelegate(OnUnhideInTaskBar);


        }

        protected override void Shutdown()
        {
            BusinessLogic.Instance.Events.MediaStatusChangedEvent -= new BusinessLogic.S3LEvents.MediaStatusChangedDelegate(OnStatusChanged);
            BusinessLogic.Instance.Events.ULStatusChangedEvent -= new BusinessLogic.S3LEvents.ULStatusChangedDelegate(OnStatusChanged);
            BusinessLogic.Instance.Events.StatusErrorForItemEvent -= new BusinessLogic.S3LEvents.StatusErrorForItemDelegate(OnItemError);
            AppManager.Instance.HideInTaskBarEvent -= new AppManager.HideInTaskBarDelegate(OnHideInTaskBar);
            AppManager.Instance.UnhideInTaskBarEvent -= new AppManager.UnhideInTaskBarDelegate(OnUnhideInTaskBar);
            base.Shutdown();
        }

        private void OnHideInTaskBar()
        {
            // Clear also resets the loaded flag and raises ItemsCleared, so the next RefreshList
            // reloads both engine lists.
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

            // A thread's name can be set only once, and pool threads may run later loads, so a
            // thread that already has a name keeps it.
            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = "UploadListThread";
            }

            // Runs on the worker thread, copying upload items first. A cancel breaks this loop,
            // and because CancellationPending stays set for the rest of the run, the media loop
            // below stops on its first pass too. No content types are filtered out here.
            foreach (BusinessLogic.S3L_UploadItem item in BusinessLogic.Instance.Upload)
            {
                // grow our list with the items from the engine's list
                // bail if we've been told to cancel
                if (w.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                UploadItem temp = new UploadItem(item);

                // Don't send the Add event - otherwise we overflow the UI's queue
                AddNoEvent(temp, false);
            }

            foreach (BusinessLogic.S3L_MediaItem item in BusinessLogic.Instance.Media)
            {
                // grow our list with the items from the engine's list
                // bail if we've been told to cancel
                if (w.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                // Media items go into the same list and key dictionary as upload items.
                MediaItem temp = new MediaItem(item);

                // Don't send the Add event - otherwise we overflow the UI's queue
                AddNoEvent(temp, false);
            }

        }
        #endregion
        #region ULOperationsAndEvents
        // event handler - when something is added or removed
        private void OnStatusChanged(BusinessLogic.S3L_UploadItem s3l_item, S3L_ChangeType change)
        {
            // Find searches upload and media items alike, since both share one key dictionary.
            UploadItem myitem = Find(s3l_item.nKey);
            switch (change)
            {
                // Engine found a new item in its XML list - add it
                case S3L_ChangeType.S3L_CT_Add:
                    {
                        if (myitem == null)
                        {
                            // The engine item's runtime type decides which wrapper is built, so a
                            // media key gets a MediaItem that the Modify case can cast back.
                            if (s3l_item is BusinessLogic.S3L_MediaItem)
                            {
                                myitem = new MediaItem(s3l_item as BusinessLogic.S3L_MediaItem);
                            }
                            else
                            {
                                myitem = new UploadItem(s3l_item);
                            }
                            AddSendEvent(myitem, true);
                        }

                        break;
                    }

                // Engine has detected a change in an item - send a change event
                case S3L_ChangeType.S3L_CT_Modify:
                    {
                        if (myitem != null)
                        {
                            lock (myitem)
                            {
                                // This relies on the stored object for a media key being a
                                // MediaItem, as both the Add case and the load create it. The
                                // MediaItem overload of Modify then takes the media fields.
                                if (s3l_item is BusinessLogic.S3L_MediaItem)
                                {
                                    MediaItem mediaItem = myitem as MediaItem;
                                    mediaItem.Modify(s3l_item as BusinessLogic.S3L_MediaItem);
                                }
                                else
                                {
                                    myitem.Modify(s3l_item);
                                }
                            }
                        }

                        break;
                    }

                // Engine is removing this item from its list
                case S3L_ChangeType.S3L_CT_Remove:
                    {
                        if (myitem != null)
                        {
                            // OnRemove drops the item from the list and the key dictionary, and
                            // raises ItemRemove only if the item was present.
                            lock (myitem)
                            {
                                myitem.ToBeRemoved = true;
                                OnRemove(myitem);
                            }
                        }
                        else
                        {
                            // A missing key is reported only after LoadCompleted has run. Before
                            // that, the load may simply not have reached the item.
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
        private void OnItemError(S3L_PanelType ePanel, uint key, S3L_ErrorResultCode code, string strMessage)
        {
            // Errors for other panels, and for keys not in the list, are ignored. A media item
            // found under the key receives the error in the same way as an upload item.
            if (ePanel == S3L_PanelType.S3L_PT_Uploads)
            {
                UploadItem uploadItem = Find(key);

                if (uploadItem != null)
                {
                    uploadItem.OnTransferError(ePanel, code, strMessage);
                }
            }
        }
        #endregion
    }
}

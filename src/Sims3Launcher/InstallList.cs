/*
 * Mirrors the engine's installed-content list into one shared InstalledItem list that the UI reads
 * through ItemList. A background load copies every engine item except challenge types without
 * raising per-item events. Afterwards the engine's InstallStatusChanged callbacks keep the list in
 * step by key: adding new items, updating existing ones in place and dropping removed ones.
 * Uninstall requests go to the engine, and the local copy drops an item when the engine reports
 * its removal. Hiding the app from the task bar empties the list and marks it unloaded, so the
 * next refresh loads it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace Sims3Launcher
{
    internal class InstallList : ItemList<InstalledItem>
    {
        /// <summary>
        /// Created during type initialisation, and its constructor runs Init, so the event hooks
        /// exist before Instance is first returned.
        /// </summary>
        private static InstallList sInstance = new InstallList();

        public static InstallList Instance
        {
            get { return sInstance; }
        }

        // Creation and destruction
        public InstallList()
        {
            Init();
        }

        ~InstallList()
        {
            Shutdown();
        }

        public override bool IsEmpty
        {
            get
            {
                return BusinessLogic.Instance.Install.IsEmpty;
            }
        }

        /// <summary>
        /// Only items whose runtime type is exactly InstalledItem are flagged ToBeRemoved and sent
        /// to the engine, because the GetType comparison skips subclasses. The second pass clears
        /// the flag on every item, whether filtered or not. The result is true whatever the engine
        /// does. The local list is not changed here; the Remove case of OnStatusChanged drops
        /// items.
        /// </summary>
        public override bool Remove(IEnumerable<InstalledItem> items)
        {
            int[] keys = GetKeysAndMark(items, typeof(InstalledItem), true);
            BusinessLogic.Instance.Install.UninstallItems(keys);

            GetKeysAndMark(items, false);

            return true;
        }

        /// <summary>
        /// item must not be null, since GetKeysAndMark calls GetType on each element.
        /// </summary>
        public override bool Remove(InstalledItem item)
        {
            return Remove(new InstalledItem[] { item });
        }

        #region Constructorandonteventcallbackshandling
        // initialize our event call backs
        protected override void Init()
        {
            // base.Init wires the worker's DoWork to LoadStart, which calls OnLoadStart below, and
            // RunWorkerCompleted to LoadCompleted.
            base.Init();
            BusinessLogic.Instance.Events.InstallStatusChangedEvent += new BusinessLogic.S3LEvents.InstallStatusChangedDelegate(OnStatusChanged);
            AppManager.Instance.HideInTaskBarEvent += new AppManager.HideInTaskBarDelegate(OnHideInTaskBar);
            AppManager.Instance.UnhideInTaskBarEvent += new AppManager.UnhideInTaskBarDelegate(OnUnhideInTaskBar);
        }

        protected override void Shutdown()
        {
            BusinessLogic.Instance.Events.InstallStatusChangedEvent -= new BusinessLogic.S3LEvents.InstallStatusChangedDelegate(OnStatusChanged);
            AppManager.Instance.HideInTaskBarEvent -= new AppManager.HideInTaskBarDelegate(OnHideInTaskBar);
            AppManager.Instance.UnhideInTaskBarEvent -= new AppManager.UnhideInTaskBarDelegate(OnUnhideInTaskBar);
            base.Shutdown();
        }

        private void OnHideInTaskBar()
        {
            // Clear also resets the loaded flag and raises ItemsCleared, so a later RefreshList
            // starts a fresh load instead of reusing the old items.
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

            // A thread's name can be set only once, and pool threads serve later loads too, so a
            // thread that already has a name is left alone.
            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = "InstallListThread";
            }

            // Runs on the worker thread. Setting e.Cancel shows up as Cancelled in the completion
            // args, but LoadCompleted still marks the list loaded.
            foreach (BusinessLogic.S3L_InstallItem item in BusinessLogic.Instance.Install)
            {
                // grow our list with the items from the engine's list
                // bail if we've been told to cancel
                if (w != null && w.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                // A failure building one item is logged and skipped, so the rest of the engine
                // list still loads.
                try
                {
                    InstalledItem temp = new InstalledItem(item);

                    if (temp.Type != S3L_ContentType.S3L_CCT_Challenge &&
                        temp.Type != S3L_ContentType.S3L_CCT_PassportChallenge)
                    {
                        // Don't send the Add event - otherwise we overflow the UI's queue
                        AddNoEvent(temp, false);
                    }
                }
                catch (Exception Ex)
                {
                    UserLog.LogMessage("Error getting installed item", Ex);
                }
            }
        }

        // event handler - when something is added or removed
        private void OnStatusChanged(BusinessLogic.S3L_InstallItem s3l_item, S3L_ChangeType change)
        {
            // Find holds the list lock for the lookup only.
            InstalledItem myitem = Find(s3l_item.nKey);

            switch (change)
            {
                // Engine found a new item in its XML list - add it
                case S3L_ChangeType.S3L_CT_Add:
                    {
                        // A key that is already present is ignored, so a duplicate Add does not
                        // create a second object. New items raise ItemAdd with bFirst true.
                        if (myitem == null)
                        {
                            myitem = new InstalledItem(s3l_item);
                            AddSendEvent(myitem, true);
                        }

                        break;
                    }

                // Engine has detected a change in an item - send a change event
                case S3L_ChangeType.S3L_CT_Modify:
                    {
                        // The existing object is updated in place under its own lock. The list's
                        // Modify and its ItemModify event are not used, and a Modify for an
                        // unknown key is dropped.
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
                                // OnRemove takes the item out of both the list and the key
                                // dictionary, and raises ItemRemove only if the item was in the
                                // list.
                                myitem.ToBeRemoved = true;
                                OnRemove(myitem);
                            }
                        }
                        else
                        {
                            // Before LoadCompleted has run, a missing key is expected, since the
                            // load may not have copied the item yet.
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
        #endregion
    }
}

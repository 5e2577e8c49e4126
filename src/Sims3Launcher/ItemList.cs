using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;

namespace Sims3Launcher
{
    /// <summary>
    /// Base for the thread-safe content lists. Items are held twice, in insertion order in mList
    /// and by Key in mFastFind, and every change to either happens under SyncObject so the two stay
    /// in step.
    /// </summary>
    abstract class ItemList<T> where T : ContentItemBase
    {
        // Event declarations
        public delegate void ItemAddDelegate(T t, bool bFirst);
        public delegate void ItemRemoveDelegate(T t);
        public delegate void ItemModifyDelegate(T t);
        public delegate void ItemsLoadStartedDelegate();
        public delegate void ItemsLoadCompletedDelegate();
        public delegate void ItemsClearedDelegate();
        public delegate void RunOperationStartedDelegate();
        public delegate void RunOperationCompletedDelegate();

        // Our list of items
        protected BackgroundWorker mWorker = new BackgroundWorker();
        private List<T> mList = new List<T>();
        /// <summary>
        /// Keyed by the item's Key, so two items with the same Key share one slot and the later one
        /// wins here while both can still sit in mList.
        /// </summary>
        private Dictionary<uint, T> mFastFind = new Dictionary<uint, T>();
        private bool mbListLoaded = false;

        #region constructor, destructor, event declarations

        // Don't allow public construction or destruction of this object
        protected ItemList()
        {
        }

        /// <summary>
        /// Subclasses call this from their constructors. The worker supports cancellation so
        /// CancelLoad can stop a load partway, but it reports no progress.
        /// </summary>
        protected virtual void Init()
        {
            mWorker.WorkerReportsProgress = false;
            mWorker.WorkerSupportsCancellation = true;
            mWorker.DoWork += new DoWorkEventHandler(LoadStart);
            mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LoadCompleted);
        }

        /// <summary>
        /// Waits for any running load before dropping the worker. After this, IsLoadInProgress,
        /// StartLoad and CancelLoad would fail on the null worker.
        /// </summary>
        protected virtual void Shutdown()
        {
            Utility.WaitForBackgroundWorkerToShutdown(mWorker);
            mWorker = null;
        }


        // Events
        private ItemAddDelegate ItemAdd = null;
        private ItemRemoveDelegate ItemRemove = null;
        private ItemModifyDelegate ItemModify = null;
        private ItemsLoadStartedDelegate ItemsLoadStarted = null;
        private ItemsLoadCompletedDelegate ItemsLoadCompleted = null;
        private ItemsClearedDelegate ItemsCleared = null;
        private RunOperationStartedDelegate RunOperationStarted = null;
        private RunOperationCompletedDelegate RunOperationCompleted = null;


        // Add and Remove event methods
        public event ItemAddDelegate ItemAddEvent
        {
            // Synchronized accessors lock the instance, so adding and removing handlers from
            // several threads cannot lose a subscription in the Combine and Remove
            // read-modify-write.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { ItemAdd = (ItemAddDelegate)Delegate.Combine(ItemAdd, value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { ItemAdd = (ItemAddDelegate)Delegate.Remove(ItemAdd, value); }
        }

        public event ItemRemoveDelegate ItemRemoveEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { ItemRemove = (ItemRemoveDelegate)Delegate.Combine(ItemRemove, value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { ItemRemove = (ItemRemoveDelegate)Delegate.Remove(ItemRemove, value); }
        }

        public event ItemModifyDelegate ItemModifyEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { ItemModify = (ItemModifyDelegate)Delegate.Combine(ItemModify, value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { ItemModify = (ItemModifyDelegate)Delegate.Remove(ItemModify, value); }
        }

        public event ItemsLoadStartedDelegate ItemsLoadStartedEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { ItemsLoadStarted = (ItemsLoadStartedDelegate)Delegate.Combine(ItemsLoadStarted, value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { ItemsLoadStarted = (ItemsLoadStartedDelegate)Delegate.Remove(ItemsLoadStarted, value); }
        }

        public event ItemsLoadCompletedDelegate ItemsLoadCompletedEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { ItemsLoadCompleted = (ItemsLoadCompletedDelegate)Delegate.Combine(ItemsLoadCompleted, value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { ItemsLoadCompleted = (ItemsLoadCompletedDelegate)Delegate.Remove(ItemsLoadCompleted, value); }
        }

        public event ItemsClearedDelegate ItemsClearedEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { ItemsCleared = (ItemsClearedDelegate)Delegate.Combine(ItemsCleared, value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { ItemsCleared = (ItemsClearedDelegate)Delegate.Remove(ItemsCleared, value); }
        }

        public event RunOperationStartedDelegate RunOperationStartedEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { RunOperationStarted = (RunOperationStartedDelegate)Delegate.Combine(RunOperationStarted, value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { RunOperationStarted = (RunOperationStartedDelegate)Delegate.Remove(RunOperationStarted, value); }
        }

        public event RunOperationCompletedDelegate RunOperationCompletedEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { RunOperationCompleted = (RunOperationCompletedDelegate)Delegate.Combine(RunOperationCompleted, value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { RunOperationCompleted = (RunOperationCompletedDelegate)Delegate.Remove(RunOperationCompleted, value); }
        }
        #endregion

        #region wgdownloaderfunctions
        // WGDownloader methods
        public abstract bool IsEmpty { get; }

        /// <summary>
        /// True from RunWorkerAsync until the completed handler has run, including a load that is
        /// cancelling.
        /// </summary>
        public bool IsLoadInProgress
        {
            get { return mWorker.IsBusy; }
        }

        public abstract bool Remove(IEnumerable<T> items);
        public abstract bool Remove(T item);
        #endregion

        #region loadandstartstopmethods
        // Events and methods for loading and growing our lists of items
        public virtual void StartLoad()
        {
            // Start our background worker if it's not already busy
            if (BusinessLogic.Instance.IsReady && !mWorker.IsBusy)
            {
                // The list is cleared before the worker starts, so subscribers get ItemsCleared
                // and then refill from the load instead of merging with stale items.
                Clear();
                mWorker.RunWorkerAsync();
            }
        }

        public virtual void CancelLoad()
        {
            mWorker.CancelAsync();
        }
        #endregion

        #region LoadstartandendCallbacks
        /// <summary>
        /// Runs on the worker thread, so ItemsLoadStarted handlers and OnLoadStart run off the UI
        /// thread.
        /// </summary>
        private void LoadStart(object sender, DoWorkEventArgs e)
        {
            if (ItemsLoadStarted != null)
            {
                // Run an event to tell any clients that we are loading.
                ItemsLoadStarted();
            }

            // And call the subclasses load start routine
            OnLoadStart(sender, e);
        }

        /// <summary>
        /// Runs after the worker ends, whether it was cancelled, finished or threw; in every case
        /// the list is marked loaded with whatever items were added.
        /// </summary>
        private void LoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ListLoaded = true;

            OnLoadCompleted(sender, e);

            if (ItemsLoadCompleted != null)
            {
                // Run an event to tell any clients that we're complete
                ItemsLoadCompleted();
            }
            // Runs a full collection after a load so that objects left over from the load can be
            // freed before the refresh callback runs.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Runs any callback that RefreshList stored while the load was running.
            RunRefreshListCallback();
        }

        protected abstract void OnLoadStart(object sender, DoWorkEventArgs e);
        protected virtual void OnLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        #region ListLoadedClassVariable
        /// <summary>
        /// Reads and writes under SyncObject so the event threads see the value the worker thread
        /// set.
        /// </summary>
        protected bool ListLoaded
        {
            get
            {
                lock (SyncObject)
                {
                    return mbListLoaded;
                }
            }
            private set
            {
                lock (SyncObject)
                {
                    mbListLoaded = value;
                }
            }
        }
        #endregion

        #region AddAndRemoveEventHandling
        // Events and methods for adding and removing item
        public void AddSendEvent(T t, bool bFirst)
        {
            Add(t, bFirst, true);
        }

        /// <summary>
        /// Load loops use this path because one event per item would flood the UI; clients learn of
        /// the items from ItemsLoadCompleted instead.
        /// </summary>
        public void AddNoEvent(T t, bool bFirst)
        {
            // Don't send the Add event -
            // we are adding items faster than the UI can handle it.
            Add(t, bFirst, false);
        }

        /// <summary>
        /// A null item is ignored and no event is raised. The event is raised outside the lock so
        /// handlers can call back into the list without holding it.
        /// </summary>
        private void Add(T t, bool bFirst, bool bSendEvent)
        {
            if (t == null)
                return;

            // Lock the list while we are adding and removing from it,
            // so the client doesn't try and access and modify it while it
            // is undergoing a change

            // I have had instances where the item is found in the list and
            // also the add event is received, resulting in the list being
            // out of sync with the UI list thread.  In order to guarantee this
            // remove the item if we find it, and then re-add it.  This makes
            // sure it is always in the correct position at the front of the list.
            lock (SyncObject)
            {
                // Contains and Remove use the item type's equality. Removing first keeps each item
                // only once in mList, and adding it again puts it at the end.
                if (mList.Contains(t))
                    mList.Remove(t);

                mList.Add(t);
                mFastFind[t.Key] = t;
            }

            // With bSendEvent false the item is still stored, only the notification is skipped.
            if (ItemAdd != null)
            {
                // Tell any clients that we have an item
                if (bSendEvent)
                {
                    ItemAdd(t, bFirst);
                }
            }
        }


        // add change event method
        public void Modify(T t)
        {
            // Puts the item at the end of mList whether or not it was already there, so a change
            // for an item that is not yet listed adds it. No ItemAdd is raised in that case, only
            // ItemModify.
            lock (SyncObject)
            {

                // I have had instances where the item is found in the list and
                // also the add event is received, resulting in the list being
                // out of sync with the UI list thread.  In order to guarantee this
                // remove the item if we find it, and then re-add it.  This makes
                // sure it is always in the correct position at the front of the list.
                if (mList.Contains(t))
                {
                    mList.Remove(t);
                    mList.Add(t);
                    mFastFind[t.Key] = t;
                }
                else
                {
                    mList.Add(t);
                    mFastFind[t.Key] = t;
                }
            }

            if (ItemModify != null)
            {
                // Tell any clients that we have an item
                ItemModify(t);
            }
        }

        /// <summary>
        /// Also resets the loaded flag, so the next RefreshList starts a new load rather than using
        /// the emptied list.
        /// </summary>
        public void Clear()
        {
            // lock while clearing
            lock (SyncObject)
            {
                mbListLoaded = false;
                mList.Clear();
                mFastFind.Clear();
            }

            if (ItemsCleared != null)
            {
                ItemsCleared();
            }
        }
        #endregion

        #region FindMethodAndList
        /// <summary>
        /// Returns null when the key is unknown. The lookup and the read happen under one lock, so
        /// a concurrent Clear cannot run between them.
        /// </summary>
        public T Find(uint s3l_nKey)
        {
            lock (SyncObject)
            {
                if (mFastFind.ContainsKey(s3l_nKey))
                {
                    return mFastFind[s3l_nKey];
                }

                return null;
            }
        }

        public int Count
        {
            get
            {
                // mList is the object SyncObject returns, so this is the same lock as everywhere
                // else.
                lock (mList)
                {
                    return mList.Count;
                }
            }
        }
        #endregion

        #region ListOperationandRefreshlist
        public delegate void ListOperationDelegate(ReadOnlyCollection<T> roc);

        /// <summary>
        /// fn gets a copy of the list taken under the lock, so a change on another thread while fn
        /// runs does not alter roc.
        /// </summary>
        public void ListOperation(ListOperationDelegate fn)
        {
            // Lock the list, and create a readonly collection
            // copy of the items and carry out the operation
            ReadOnlyCollection<T> roc = null;
            lock (SyncObject)
            {
                roc = new List<T>(mList).AsReadOnly();
            }

            fn(roc);
        }

        public delegate void RefreshListDelegate();
        private RefreshListDelegate mRefreshListCallback = null;
        /// <summary>
        /// Only the last callback is kept; a second call before it runs replaces the first. If the
        /// engine is not ready or a load is running, the callback waits for LoadCompleted.
        /// </summary>
        public void RefreshList(RefreshListDelegate fn)
        {
            mRefreshListCallback = fn;
            if (!BusinessLogic.Instance.IsReady || mWorker.IsBusy)
            {
                return;
            }
            if (ListLoaded)
            {
                RunRefreshListCallback();
            }
            else
            {
                StartLoad();
            }
        }

        private void RunRefreshListCallback()
        {
            if (mRefreshListCallback != null)
            {
                if (RunOperationStarted != null)
                {
                    RunOperationStarted();
                }
                // The callback is cleared only after it returns; if it throws, it stays stored and
                // RunOperationCompleted is not raised.
                mRefreshListCallback();
                mRefreshListCallback = null;
                if (RunOperationCompleted != null)
                {
                    RunOperationCompleted();
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }


        // properties
        protected ReadOnlyCollection<T> ReadOnlyList
        {
            // A live read-only view taken without the lock.
            get { return mList.AsReadOnly(); }
        }
        #endregion

        #region OnRemove
        // Having this be protected is important so that classes which inherit this can't see it.
        // It is important so that the base class implementors don't have a way of removing from the dictionary without
        // also removing the item from the base class blist.
        protected bool OnRemove(T t)
        {
            bool bListRemoved = false;
            if (t != null)
            {
                // Lock our list while removing so we don't have any weird conflicts
                lock (SyncObject)
                {
                    bListRemoved = mList.Remove(t);
                    mFastFind.Remove(t.Key);
                }
            }

            // ItemRemove is raised only when the item was actually in mList.
            if (bListRemoved && ItemRemove != null)
            {
                // Tell any clients that we have removed an item
                ItemRemove(t);
            }

            return bListRemoved;
        }

        #endregion

        #region ListSynccriticalsection

        // sync object
        protected object SyncObject
        {
            get { return mList; }
        }

        #endregion

        #region utilitymethods

        /// <summary>
        /// Sets ToBeRemoved on every item and returns their keys cast to int, in enumeration order.
        /// Keys above int.MaxValue become negative in an unchecked context. An empty input gives an
        /// empty array.
        /// </summary>
        public static int[] GetKeysAndMark(IEnumerable<T> list, bool bToBeRemoved)
        {
            List<int> keys = new List<int>();

            foreach (T t in list)
            {
                t.ToBeRemoved = bToBeRemoved;

                keys.Add((int)t.Key);
            }

            return keys.ToArray();
        }

        /// <summary>
        /// Matches the exact runtime type, so subclasses of itemType are left out and are not
        /// marked.
        /// </summary>
        public static int[] GetKeysAndMark(IEnumerable<T> list, Type itemType, bool bToBeRemoved)
        {
            // Get the keys based only on a certain type

            List<int> keys = new List<int>();

            foreach (T t in list)
            {
                if (t.GetType() == itemType)
                {
                    t.ToBeRemoved = bToBeRemoved;

                    keys.Add((int)t.Key);
                }

            }

            return keys.ToArray();
        }
        #endregion
    }
}

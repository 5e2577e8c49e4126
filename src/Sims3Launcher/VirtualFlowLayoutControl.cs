using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Sims3Launcher.UI.Controls;
using System.Collections.ObjectModel;

namespace Sims3Launcher
{
  /// <summary>
  /// This is similar to the VirtualFlowLayoutPanel but has advantages of being able to host any control rather than 
  /// limiting us to one control option.
  /// </summary>
  internal abstract class VirtualFlowLayoutControl
    {
        #region Private Constants

        /// <summary>
        /// Four reusable slots of 67 pixels each, so the visible area is 4 * 67 = 268. Every scroll
        /// bound and slot index below is derived from these two numbers, so changing one moves them
        /// all.
        /// </summary>
        private const int
            kVisibleItemsMaxCount = 4,
            kItemHeight = 67,
            kVisibleAreaHeight = kVisibleItemsMaxCount * kItemHeight;

        #endregion
        #region Private Variables

        private S3L_PanelType mPanel;
        private Sims3Launcher.UI.Controls.TSLFlowLayoutPanel mViewPanel;
        private Sims3Launcher.UI.Controls.CustomScrollbar mCustomScrollBar;
        private int
            mScrollValue,
            mFirstVisibleItem;
        /// <summary>
        /// All list and selection state lives here. The view reads it only through the locked
        /// accessors.
        /// </summary>
        protected CollectionManager mCollectionManager = new CollectionManager();

        #endregion
        #region Overridden Functions

        /// <summary>
        /// Called once per slot from the base constructor, before the derived constructor body
        /// runs, so an override must not rely on fields set there. Slots are later used as
        /// BaseGenericControl; a control of any other type is never bound or hidden.
        /// </summary>
        protected abstract Control CreateItemControl();

        #endregion
        #region Getters / Setters

        /// <summary>
        /// Get the item count.
        /// </summary>
        private int ItemCount
        {
            get
            {
                return mCollectionManager.Count;
            }
        }

        /// <summary>
        /// Are any items in this control?
        /// </summary>
        internal bool AnyItems
        {
            get
            {
                return mCollectionManager.Count > 0;
            }
        }

        /// <summary>
        /// Get this control's items.
        /// </summary>
        internal ReadOnlyCollection<ContentItemBase> Items
        {
            get
            {
                return mCollectionManager.Items;
            }
        }

        /// <summary>
        /// Update the custom scroll bar.
        /// </summary>
        internal void UpdateCustomScrollBar()
        {
            if (mCustomScrollBar != null)
            {
                this.mCustomScrollBar.SuspendLayout();

                // Example: 10 items give Maximum 670, LargeChange 268 and SmallChange 6.
                mCustomScrollBar.Minimum = ScrollMinimum;
                mCustomScrollBar.Maximum = ScrollMaximum;
                mCustomScrollBar.LargeChange = ScrollLargeChange;
                this.mCustomScrollBar.SmallChange = this.ScrollSmallChange;
                // The bar gets the magnitude, so a negative ScrollValue shows as its positive
                // counterpart.
                this.mCustomScrollBar.Value = Math.Abs(this.ScrollValue);
                this.mCustomScrollBar.Visible = this.ScrollVisible;

                // The panel's own scrolling follows the bar: both are on only when more than four
                // items exist.
                this.AutoScroll = this.ScrollVisible;

                this.mCustomScrollBar.ResumeLayout();
            }
        }

        /// <summary>
        /// The value to set for the scroll bar.
        /// </summary>
        internal int ScrollValue
        {
            get
            {
                return this.mScrollValue;
            }
            set
            {
                // Pixel offset to first item index: 150 / 67 truncates to item 2. With 10 items
                // the index is capped at 10 - 4 = 6, so a value of 600 (item 8) still shows items
                // 6 to 9.
                if (this.mScrollValue != value)
                {
                    // get the new FirstVisibleItem 
                    int iNewFVI = (int)((float)value / (float)kItemHeight);

                    // The raw value is stored even when the index is unchanged or capped, so the
                    // getter returns what was set.
                    this.mScrollValue = value;
                    // only refresh the items if the firstVisibleItem has changed
                    if (iNewFVI != this.mFirstVisibleItem)
                    {
                        // if smaller than the visible count, we're already rendering the final set 
                        // of items (0 to MAX). if not, constrain the new iNewFVI to the last possible items (count-MAX to MAX)
                        if (this.ItemCount >= kVisibleItemsMaxCount)
                        {
                            iNewFVI = Math.Min(iNewFVI, this.ItemCount - kVisibleItemsMaxCount);
                        }

                        if (iNewFVI != this.mFirstVisibleItem)
                        {
                            // and if this change constrained the iNewFVI to the same as the current FVI, just get out
                            this.mFirstVisibleItem = iNewFVI;
                            // Slots are rebound only when the first visible index actually moves;
                            // pixel changes within one item height redraw nothing.
                            this.RefreshVisual();
                        }
                    }
                }
            }
        }

        private bool AutoScroll
        {
            get
            {
                return this.mViewPanel.AutoScroll;
            }
            set
            {
                this.mViewPanel.AutoScroll = value;
            }
        }

        /// <summary>
        /// Get the minimum scroll value.
        /// </summary>
        private int ScrollMinimum
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Get the maximum scroll value.
        /// </summary>
        private int ScrollMaximum
        {

            get
            {
                // Total content height, e.g. 10 items * 67 = 670; an empty list gives 0.
                return ((this.ItemCount * kItemHeight));
            }
        }

        /// <summary>
        /// Get the large change incrementation.
        /// </summary>
        private int ScrollLargeChange
        {
            get
            {
                return kVisibleAreaHeight;
            }
        }

        /// <summary>
        /// Get the small change incrementation.
        /// </summary>
        private int ScrollSmallChange
        {
            get
            {
                // One percent of the content height, at least 1: 10 items give 670 / 100 = 6,
                // while a single item gives 67 / 100 = 0, raised to 1.
                return (Math.Max(1, (this.ItemCount * kItemHeight) / 100));
            }
        }

        /// <summary>
        /// Get whether the scroll bar is visible.
        /// </summary>
        private bool ScrollVisible
        {
            get
            {
                // Exactly four items fit, so the bar appears from the fifth item on.
                return this.ItemCount > kVisibleItemsMaxCount;
            }
        }

        #endregion
        #region Protected Classes

        /// <summary>
        /// Make changes to the mItems list in here and it will sync changes between our threads
        /// </summary>
        protected sealed class CollectionManager
        {
            /// <summary>
            /// Every member locks on this list. Monitor is reentrant, so locked members can call
            /// Count, the indexer or IndexOf on the same thread without deadlock.
            /// </summary>
            private List<ContentItemBase> mItems = new List<ContentItemBase>();
            /// <summary>
            /// Anchor for shift-click ranges. Plain and ctrl clicks set it; shift-clicks and
            /// checking never move it.
            /// </summary>
            private ContentItemBase mLastSelectedItem;
            #region Getters / Setters
            /// <summary>
            /// Count of our synchronized items.
            /// </summary>
            public int Count
            {
                get
                {
                    int c;
                    Monitor.Enter(this.mItems); // if one thread is manipulating this list, others will have to 
                    try                         // wait until the first process exits the Monitor context
                    {
                        c = this.mItems.Count;
                    }
                    finally
                    {
                        Monitor.Exit(this.mItems); // if this flow didn't lock the synch object, all calling threads waiting to manipulate
                    }                              // this item list would blow chunks as an unhandled exception... 
                    return c;
                }
            }

            /// <summary>
            /// Get items as a read-only collection.
            /// </summary>
            public ReadOnlyCollection<ContentItemBase> Items
            {
                get
                {
                    ReadOnlyCollection<ContentItemBase> c;
                    Monitor.Enter(this.mItems);
                    try
                    {
                        // AsReadOnly wraps the live list rather than copying it. Later changes
                        // show through the wrapper, and reading it happens outside the lock.
                        c = this.mItems.AsReadOnly();
                    }
                    finally
                    {
                        Monitor.Exit(this.mItems);
                    }
                    return c;
                }
            }

            /// <summary>
            /// Synchronized indexer for manipulating items in the list by index. An index
            /// out of range returns null on get and is ignored on set.
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>

            public ContentItemBase this[int index]
            {
                get
                {
                    ContentItemBase item;
                    Monitor.Enter(this.mItems);
                    try
                    {
                        if (index >= 0 && index < this.Count)
                            item = this.mItems[index];
                        else
                            item = null;
                    }
                    finally { Monitor.Exit(this.mItems); }
                    return item;
                }
                set
                {
                    Monitor.Enter(this.mItems);   // note that if one flow wins the race here, the second
                    try                           // attempt will block until the first exits, at which 
                    {                             // point the second will attempt to set again. The lock 
                        if (index >= 0 && index < this.Count) // keeps it extra safe
                            this.mItems[index] = value;
                    }
                    finally { Monitor.Exit(this.mItems); } // always exit the lock: Processes will WAIT 
                }                            // for this to exit before acquiring the lock and continuing!
            }
            #endregion
            
            #region Public Functions
            /// <summary>
            /// Safely add an item to our collection.
            /// </summary>
            /// <param name="newItem"></param>
            /// <returns></returns>
            public bool AddItem(ContentItemBase newItem, bool bAddOnTop)
            {
                bool bSucceeded = false;
                // if one thread manipulating this list, others will acquire lock and wait until 
                // the first process exits the Monitor context to add
                Monitor.Enter(this.mItems);
                try
                {
                    bSucceeded = AddItem(this.mItems, newItem, bAddOnTop);
                }
                finally
                {
                    Monitor.Exit(this.mItems);
                    // if this flow didn't lock the synch object, all calling threads waiting to manipulate
                    // this item list would blow chunks as an unhandled exception...  
                }
                return (bSucceeded);
            }

            /// <summary>
            /// Safely remove an item from our collection.
            /// </summary>
            /// <param name="itemKey"></param>
            /// <returns></returns>
            public bool RemoveItem(uint itemKey, ref int lastIndex)
            {
                bool bSucceeded = false;
                // if one thread manipulating this list, others will acquire lock and wait until 
                // the first process exits the Monitor context to remove
                Monitor.Enter(this.mItems);
                try
                {
                    bSucceeded = RemoveItem(this.mItems, itemKey, ref lastIndex);
                }
                finally
                {
                    Monitor.Exit(this.mItems);
                    // if this flow didn't lock the synch object, all calling threads waiting to manipulate
                    // this item list would blow chunks as an unhandled exception...  
                }
                return (bSucceeded);
            }

            /// <summary>
            /// Safely get an item from our collection.
            /// </summary>
            /// <param name="itemKey"></param>
            /// <returns></returns>
            public ContentItemBase GetItem(uint itemKey)
            {
                ContentItemBase item = null;
                Monitor.Enter(this.mItems);
                try
                {
                    item = GetItem(this.mItems, itemKey);
                }
                finally { Monitor.Exit(this.mItems); }
                return item;
            }

            /// <summary>
            /// Safely clear the collection.
            /// </summary>
            public void Clear()
            {
                Monitor.Enter(this.mItems);
                try
                {
                    Clear(this.mItems);
                }
                finally { Monitor.Exit(this.mItems); }

            }

            /// <summary>
            /// Safely get an items index.
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            public int IndexOf(ContentItemBase item)
            {
                int index;
                Monitor.Enter(this.mItems);
                try
                {
                    index = IndexOf(this.mItems, item);
                }
                finally { Monitor.Exit(this.mItems); }
                return index;
            }
            #endregion
            #region Selection Functions
            /// <summary>
            /// Get count of selected items.
            /// </summary>
            /// <returns></returns>
            public int GetSelectedItemsCount()
            {
                return GetSelectedItems().Count;
            }

            /// <summary>
            /// Test if any items are selected.
            /// </summary>
            /// <returns></returns>
            public bool IsAnyItemSelected()
            {
                bool bResult;
                Monitor.Enter(this.mItems);
                try
                {
                    foreach (ContentItemBase item in this.mItems)
                    {
                        if (item.Selected)
                        {
                            // Returning from inside the try still runs finally, so the lock is
                            // released.
                            return (true);
                        }
                    }
                    bResult = false;
                }
                finally { Monitor.Exit(this.mItems); }
                return bResult;
            }

            /// <summary>
            /// Get a list of all selected items.
            /// </summary>
            /// <returns></returns>
            public ReadOnlyCollection<ContentItemBase> GetSelectedItems()
            {
                ReadOnlyCollection<ContentItemBase> selectedItems;
                Monitor.Enter(this.mItems);
                try
                {
                    selectedItems = new ReadOnlyCollection<ContentItemBase>(this.mItems.FindAll(delegate(ContentItemBase item) { return (IsItemSelected(item)); }));
                }
                finally { Monitor.Exit(this.mItems); }
                return selectedItems;
            }

            /// <summary>
            /// Get a list of all selected items that meet the requirements of the provided predicate.
            /// </summary>
            /// <returns></returns>
            public ReadOnlyCollection<ContentItemBase> GetSelectedItems(Predicate<ContentItemBase> match)
            {
                ReadOnlyCollection<ContentItemBase> selectedItems;
                Monitor.Enter(this.mItems);
                try
                {
                    // match runs while the lock is held and only for selected items. It must not
                    // wait on another thread that needs this lock.
                    selectedItems = new ReadOnlyCollection<ContentItemBase>(this.mItems.FindAll(delegate(ContentItemBase item) { return (IsItemSelected(item) && match(item)); }));
                }
                finally { Monitor.Exit(this.mItems); }
                return selectedItems;
            }

            /// <summary>
            /// Get first selected item only (probably best for single browsers with no sorted items).
            /// </summary>
            /// <returns></returns>
            public ContentItemBase GetFirstSelectedItem()
            {
                ContentItemBase item;
                Monitor.Enter(this.mItems);
                try
                {
                    item = this.mItems.Find(delegate(ContentItemBase curItem) { return (IsItemSelected(curItem)); });
                }
                finally { Monitor.Exit(this.mItems); }
                return item;
            }

            /// <summary>
            /// Handle an item being checked.
            /// </summary>
            /// <param name="item"></param>
            /// <param name="bChecked"></param>
            public void OnCheckItem(ContentItemBase item, bool bChecked)
            {
                if (item == null)
                {
                    return;
                }
                Monitor.Enter(this.mItems);
                try
                {
                    // Checking also selects, and unchecking deselects, so checked items count as
                    // selected. The shift-click anchor is not moved.
                    item.Checked = bChecked;
                    item.Selected = bChecked;
                }
                finally { Monitor.Exit(this.mItems); }
                
            }

            /// <summary>
            /// Handle item selection.
            /// </summary>
            /// <param name="item"></param>
            /// <param name="bShift"></param>
            /// <param name="bCtrl"></param>
            public void OnSelectItem(ContentItemBase item, bool bShift, bool bCtrl)
            {
                if (item == null)
                {
                    return;
                }

                Monitor.Enter(this.mItems);
                try
                {
                    bool bAlreadySelected = IsItemSelected(item);

                    if (bShift)
                    {
                        // Shift-click replaces the whole selection with the inclusive range from
                        // the anchor to the clicked item, in either direction. The selection is
                        // cleared first, so clicking an item that is not in the list leaves
                        // nothing selected.
                        ClearSelectedItems(true);
                        int itFirst = IndexOf(mLastSelectedItem);
                        int itLast = IndexOf(item);
                        if (itLast < 0)
                        {
                            return;
                        }
                        if (itFirst < 0)
                        {
                            // With no anchor, or one no longer in the list, the range starts at
                            // the first item: shift-clicking item 5 selects items 0 to 5.
                            itFirst = 0;
                        }
                        SelectRange(itFirst, itLast, true);
                    }
                    else if (bCtrl)
                    {
                        // Ctrl toggles a single item. Deselecting the anchor drops it, so a later
                        // shift-click starts from item 0.
                        if (bAlreadySelected)
                        {
                            item.Selected = false;
                            item.Checked = false;
                            if (item.Equals(mLastSelectedItem))
                            {
                                this.mLastSelectedItem = null;
                            }
                        }
                        else
                        {
                            item.Selected = true;
                            item.Checked = true;
                            this.mLastSelectedItem = item;
                        }
                    }
                    else
                    {
                        // Plain click gives a single selection, and the clicked item becomes the
                        // anchor.
                        if (!bShift && !bCtrl)
                        {
                            ClearSelectedItems(true);
                            item.Selected = true;
                            item.Checked = true;
                            this.mLastSelectedItem = item;
                        }
                    }
                }
                finally { Monitor.Exit(this.mItems); }
            }

            #endregion

            #region Private Functions

            /// <summary>
            /// Clear selected items.
            /// </summary>
            /// <param name="bUncheck"></param>
            private void ClearSelectedItems(bool bUncheck)
            {
                Monitor.Enter(this.mItems);
                try
                {
                     foreach(ContentItemBase item in this.mItems)
                      {
                        item.Selected = false;
                        if (bUncheck)
                          {
                            item.Checked = false;
                          }
                      }
                    
                }
                finally { Monitor.Exit(this.mItems); }
            }

            /// <summary>
            /// Select a range of items.
            /// </summary>
            /// <param name="first"></param>
            /// <param name="last"></param>
            /// <param name="bCheck"></param>
            private void SelectRange(int first, int last, bool bCheck)
            {
                // Bounds are checked before taking the lock. Any index outside 0..Count-1 selects
                // nothing rather than being clamped.
                if (first < 0 || first >= Count || last < 0 || last >= Count)
                    return;

                Monitor.Enter(this.mItems);
                try
                {
                    // A reversed range is swapped, so (5, 2) selects items 2 to 5.
                    if (first > last)
                    {
                        int iFirst = first;
                        first = last;
                        last = iFirst;
                    }

                    for (int iIndex = first; iIndex <= last; iIndex++)
                    {
                        this[iIndex].Selected = true;
                        if (bCheck)
                        {
                            this[iIndex].Checked = true;
                        }
                    }
                    
                }
                finally { Monitor.Exit(this.mItems); }
            }
            #endregion
            #region Private Operators
            private static bool IsItemSelected(ContentItemBase item)
            {
                if (item == null)
                {
                    return false;
                }
                return item.Selected;
            }

            /// <summary>
            /// Add item to the given list.
            /// </summary>
            /// <param name="list"></param>
            /// <param name="newItem"></param>
            /// <returns></returns>
            private static bool AddItem(List<ContentItemBase> list, ContentItemBase newItem, bool bAddOnTop)
            {
                // Returns false on a null item or a key already in the list. The duplicate check
                // and the insert run under the caller's lock, so two threads cannot both add the
                // same key.
                if (newItem == null || list == null)
                    return (false);

                //verify that the item is not already being duplicated inside the list!
                ContentItemBase item = GetItem(list, newItem.Key);
                //if the item with this key does not already exist, add to the MAIN items list
                if (item != null)
                {
                    return (false);
                }
                else
                {

                    Monitor.Enter(list);
                    try
                    {
                        if (bAddOnTop)
                        {
                            // Adding on top puts the item at index 0 and shifts every existing
                            // index up by one.
                            list.Insert(0, newItem);
                        }
                        else
                        {
                            list.Add(newItem);
                        }
                    }
                    finally { Monitor.Exit(list); }
                    return (true);
                }
            }

            /// <summary>
            /// Remove item from the given list.
            /// </summary>
            /// <param name="list"></param>
            /// <param name="itemKey"></param>
            /// <returns></returns>
            private static bool RemoveItem(List<ContentItemBase> list, uint itemKey, ref int lastIndex)
            {
                ContentItemBase item = GetItem(list, itemKey);
                if (item == null || list == null)
                    return (false);
                
                Monitor.Enter(list);
                try
                {
                    // Reports the index the item held before removal. On failure lastIndex is left
                    // as the caller passed it.
                    lastIndex = list.LastIndexOf(item);
                    list.Remove(item);
                }
                finally { Monitor.Exit(list); }
                return (true);
            }

            /// <summary>
            /// Get item from the given list.
            /// </summary>
            /// <param name="list"></param>
            /// <param name="itemKey"></param>
            /// <returns></returns>
            private static ContentItemBase GetItem(List<ContentItemBase> list, uint itemKey)
            {
                if (list == null)
                    return (null);

                ContentItemBase item;
                Monitor.Enter(list);
                try
                {
                    // Returns the first item whose Key matches, or null when none does.
                    item = list.Find(delegate(ContentItemBase match) { return match.Key == itemKey; });
                }
                finally { Monitor.Exit(list); }
                return item;
            }
            
            /// <summary>
            /// Clear items of the given list.
            /// </summary>
            /// <param name="list"></param>
            private static void Clear(List<ContentItemBase> list)
            {
                if (list == null)
                    return;
                Monitor.Enter(list);
                try
                {
                    list.Clear();
                }
                finally { Monitor.Exit(list); }
            }

            /// <summary>
            /// Get item index.
            /// </summary>
            /// <param name="list"></param>
            /// <param name="item"></param>
            /// <returns></returns>
            private static int IndexOf(List<ContentItemBase> list, ContentItemBase item)
            {
                if (list == null || item == null)
                    return (-1);

                int index;
                Monitor.Enter(list);
                try
                {
                    index = list.IndexOf(item);
                }
                finally
                {
                    Monitor.Exit(list);
                }
                return index;
            }
            #endregion
        }
    
    #endregion
    #region Constructor / Destructor
    
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="viewPanel"></param>
    /// <param name="customScrollBar"></param>
    internal VirtualFlowLayoutControl(S3L_PanelType epanel, Sims3Launcher.UI.Controls.TSLFlowLayoutPanel viewPanel, Sims3Launcher.UI.Controls.CustomScrollbar customScrollBar)
    {
        mPanel = epanel;
        if (viewPanel == null)
        {
            throw new ArgumentNullException("viewPanel");
        }

        if (customScrollBar == null)
        {
            throw new ArgumentNullException("customScrollBar");
        }

        this.mViewPanel = viewPanel;
        this.mCustomScrollBar = customScrollBar;

        // create as many fixed item containers as VISIBLE_ITEMS_MAX_COUNT
        for (int i = 0; i < kVisibleItemsMaxCount; ++i)
        {
          // Exactly four hidden slots are created. Later code addresses Controls[0..3] by slot
          // position, and Clear resets them only while the panel holds exactly these four.
          Control c = this.CreateItemControl();
          c.Visible = false;
          this.mViewPanel.Controls.Add(c);
        }
    }

    #endregion
    #region Internal Functions

    /// <summary>
    /// Add an item to this control.
    /// </summary>
    /// <param name="newItem"></param>
    internal bool AddItem(ContentItemBase newItem, bool bAddOnTop)
    {
        // A null item or a duplicate key changes nothing, and the view is left as it is.
        if(!mCollectionManager.AddItem(newItem, bAddOnTop))
            return (false);

        if (this.mViewPanel != null)
        {
          // The first visible index is clamped to the new count before the visibility test, so the
          // test sees the range the slots will show.
          this.mViewPanel.SuspendLayout();
          // update 
          this.UpdateVisibleRange();

          // if only on the visible items count, or the added item is actually visible, refresh.
          if (this.IsItemVisible(newItem.Key))
          {
            this.RefreshVisual();
          }
          if (bAddOnTop)
          {
              // Adding on top jumps back to the start. The setter does nothing when the value is
              // already 0; in that case the item at index 0 is visible, so the refresh above has
              // already shown it.
              this.ScrollValue = 0;
          }

          this.mViewPanel.ResumeLayout();
        }
        return (true);
    }

    //OVERLOAD WHEN NEW ITEM IS ADDED TO END
    internal void AddItem(ContentItemBase newItem)
    {
        AddItem(newItem, false);
    }
    

    /// <summary>
    /// Remove an item from this control.
    /// </summary>
    /// <param name="item"></param>
    internal bool RemoveItem(uint itemKey)
    {
        // should USE THE INTERNAL KEY of the item!!
        // check to see if one of the visible items is to be removed - refresh only if removed.
        bool bItemVisible = this.IsItemVisible(itemKey);
        // bItemVisible is taken before removal, because afterwards the key can no longer be found.
        int lastIndex = -1;
        if (!mCollectionManager.RemoveItem(itemKey, ref lastIndex))
            return (false);

        if (this.mViewPanel != null)
        {
            this.mViewPanel.SuspendLayout();
            // update.
            this.UpdateVisibleRange();

            // Refresh if the removed item was visible, or sat above the first visible one so the
            // shown items moved up. Otherwise don't.
            if (bItemVisible || lastIndex < this.mFirstVisibleItem)
            {
                this.RefreshVisual();
            }

            // When the removed item was the last of four (index 3), three remain and the panel is
            // scrolled to 3 * 67 = 201.
            if (this.ItemCount == 3 && lastIndex == this.ItemCount)
            {
                this.mViewPanel.AutoScrollPosition = new Point(0, this.ScrollMaximum);
            }

            this.mViewPanel.ResumeLayout();
        }

        // An emptied list switches off this panel's plumbob display on the main form.
        if(this.ItemCount==0)
            AppManager.Instance.MainForm.UpdatePlumbobDisplay(mPanel, false);
        return (true);
    }

    internal ContentItemBase GetItem(uint itemKey)
    {
        return (mCollectionManager.GetItem(itemKey));
    }

    /// <summary>
    /// Clear all items from this control.
    /// </summary>
    internal void Clear()
    {
        mCollectionManager.Clear();

        this.mScrollValue = 0;
        this.mFirstVisibleItem = 0;
        // clear information about the items, but leave
        // the actual container controls
        if (this.mViewPanel.Controls.Count == kVisibleItemsMaxCount)
        {
            for (int i = 0; i < kVisibleItemsMaxCount; ++i)
            {
                BaseGenericControl item = this.mViewPanel.Controls[i] as BaseGenericControl;
                if (item != null)
                {
                    item.Visible = false;
                    item.Item = null;
                }
            }
        }
    }
    #endregion
    #region Selection / Checking Functions

    /// <summary>
    /// Get selected items.
    /// </summary>
    /// <returns></returns>
    internal ReadOnlyCollection<ContentItemBase> GetSelectedItems()
    {
        return (mCollectionManager.GetSelectedItems());
    }

    /// <summary>
    /// Get selected items.
    /// </summary>
    /// <returns></returns>
    internal ReadOnlyCollection<ContentItemBase> GetSelectedItems(Predicate<ContentItemBase> match)
    {
        return (mCollectionManager.GetSelectedItems(match));
    }

    /// <summary>
    /// Get number of currently selected items.
    /// </summary>
    /// <returns></returns>
    internal int GetSelectedItemsCount()
    {
        return (mCollectionManager.GetSelectedItemsCount());
    }

    /// <summary>
    /// Test if any items are selected.
    /// </summary>
    /// <returns></returns>
    internal bool IsAnyItemSelected()
    {
        return (mCollectionManager.IsAnyItemSelected());
    }

    /// <summary>
    /// Check an item.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="bChecked"></param>
    internal void CheckItem(ContentItemBase item, bool bChecked)
    {
        mCollectionManager.OnCheckItem(item, bChecked);
    }

    /// <summary>
    /// Get the first selected item.
    /// </summary>
    /// <returns></returns>
    internal ContentItemBase GetFirstSelectedItem()
    {
        return (mCollectionManager.GetFirstSelectedItem());
    }

    #endregion
    #region Private Functions

    /// <summary>
    /// Update the visible range.
    /// </summary>
    private void UpdateVisibleRange()
    {
      if (this.mViewPanel == null)
      {
            return;
        }

        // The cap matches the scroll position's: 10 items give a cap of 10 - 4 = 6, so a first
        // visible index of 7 drops to 6 and the last item stays in view. An empty list gives 0.
        int iFirst = Math.Max(0, this.ItemCount - kVisibleItemsMaxCount);

        if (this.mFirstVisibleItem > iFirst)
        {
          this.mFirstVisibleItem = iFirst;
        }

        // remove "dead" items
        for (int i = 0; i < kVisibleItemsMaxCount; ++i)
        {
          // Slots past the end of the list are hidden and detached so they no longer show a
          // removed item.
          if (this.mFirstVisibleItem + i >= this.ItemCount)
          {
            BaseGenericControl item = this.mViewPanel.Controls[i] as BaseGenericControl;
            if (item != null)
            {
              item.Visible = false;
              item.Item = null;
            }
          }
        }
    }

    /// <summary>
    /// Update the visible items visually.
    /// </summary>
    private void RefreshVisual()
    {
        if (this.mViewPanel == null)
        {
            return;
        }

        // update the images of item controls
        for (int i = 0; i < kVisibleItemsMaxCount && (this.mFirstVisibleItem + i) < this.ItemCount; ++i)
        {
            BaseGenericControl item = this.mViewPanel.Controls[i] as BaseGenericControl;
            if (item != null)
            {
                ContentItemBase itemData = mCollectionManager[this.mFirstVisibleItem + i];
                // Only slots whose bound item changed are rebound and repainted. Slots past the
                // end are left to UpdateVisibleRange.
                if (item.Item != itemData)
                {
                    item.Visible = true;
                    item.Item = itemData;

                    item.Refresh();
                }
            }
        }
    }

    /// <summary>
    /// Determine if an item is visible.
    /// </summary>
    /// <param name="itemKey"></param>
    /// <returns></returns>
    private bool IsItemVisible(uint itemKey)
    {
        // Checks, by key, only the up to four items currently mapped to slots.
        for (int i = 0; i < kVisibleItemsMaxCount && (this.mFirstVisibleItem + i) < this.ItemCount; ++i)
        {
            if (mCollectionManager[this.mFirstVisibleItem + i].Key == itemKey)
            {
                return (true);
            }
        }

        return (false);
    }

    #endregion
  }
}

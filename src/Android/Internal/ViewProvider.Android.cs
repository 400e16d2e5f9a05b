/*
 * Answers the native list's questions about rows and items by passing each one to the view's data
 * adapter, which the constructor receives and keeps. A row is one of the adapter's nodes, and an
 * item is a visible index. A row runs from its node's start index to the end index that the
 * adapter finds from that start.
 */
using System;
using Android.Content;
using DevExpress.Android.CollectionView;
using DevExpress.Android.CollectionView.Swipes;
using DevExpress.Maui.CollectionView.Internal;

namespace DevExpress.Maui.CollectionView.Android.Internal {
    /// <summary>
    /// Gives the native list its rows and their items by asking the view's data adapter.
    /// </summary>
    class ViewProvider : IItemsViewProvider, ISwipeItemsViewProvider, IDisposable {
        readonly IListViewDataAdapter adapter;
        public ViewProvider(Context context, DXCollectionView collectionView, IListViewDataAdapter adapter) {
            Context = context;
            CollectionView = collectionView;
            this.adapter = adapter;
        }
        public Context Context { get; }
        public DXCollectionView CollectionView { get; }
        public int GetRowCount() {
            return adapter.ItemCount;
        }
        public int GetRowStartItem(int row) {
            return adapter.GetStartVisibleIndexInNode(row);
        }
        public int GetRowEndItem(int row) {
            // The end is looked up from the row's first item, not from the row itself, so a row's
            // start and end come from the same node.
            return adapter.GetEndVisibleIndexInNodeByItem(adapter.GetStartVisibleIndexInNode(row));
        }
        public int GetItemRow(int item) {
            return adapter.CalculateNodePosition(item);
        }
        /// <summary>
        /// The adapter's object is passed on unchanged; the example expects ItemViewInfo or
        /// GroupItemViewInfo here.
        /// </summary>
        public object GetItemInfo(int item) {
            return adapter.GetInfo(item);
        }
        // Nothing native is held here to release.
        public void Dispose() {
        }
    }
}

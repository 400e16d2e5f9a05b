using DevExpress.Android.CollectionView;

namespace DevExpress.Maui.CollectionView.Android.Internal {
    /// <summary>
    /// Listens to the native list on behalf of the view.
    /// </summary>
    class ListViewDelegate : INativeListener {
        public ListViewDelegate(DXCollectionView collectionView) {
            CollectionView = collectionView;
        }
        public DXCollectionView CollectionView { get; }
    }
}

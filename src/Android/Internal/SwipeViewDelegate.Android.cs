using DevExpress.Android.CollectionView.Swipes;

namespace DevExpress.Maui.CollectionView.Android.Internal {
    /// <summary>
    /// Listens to the native list's swipes on behalf of the view.
    /// </summary>
    class SwipeViewDelegate : ISwipeViewListener {
        public SwipeViewDelegate(DXCollectionView collectionView, ViewProvider viewProvider) {
            CollectionView = collectionView;
            ViewProvider = viewProvider;
        }
        public DXCollectionView CollectionView { get; }
        public ViewProvider ViewProvider { get; }
    }
}

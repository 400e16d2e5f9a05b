/*
 * Disposable contract for a platform collection view: scrolling, refreshing, rebuilding, moving
 * items with callbacks, and hiding swipe items.
 */
using System;
namespace DevExpress.Maui.CollectionView.Internal {
	public interface INativeCollectionView : IDisposable {
		void ScrollTo(int index);
		void UpdateItems();
		void Rebuild();
		void MoveItem(int fromVisibleIndex, int toVisibleIndex, Action updateDataSource, Action completeAction, bool animate);
		void HideSwipeItems(bool animated);
		bool IsDisposed();
	}
}

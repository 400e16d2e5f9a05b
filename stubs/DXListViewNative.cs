// Stand-in for the native Android list control (a renderer): it keeps the values it is given and reads its rows from its items provider.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using DevExpress.Android.CollectionView.Swipes;
using Java.Lang;

namespace DevExpress.Android.CollectionView {
	public interface IItemsViewProvider {
		int GetRowCount();
		int GetRowStartItem(int row);
		int GetRowEndItem(int row);
		int GetItemRow(int item);
		object GetItemInfo(int item);
	}
	public interface INativeListener {
	}
	public class DXListViewNative : View {
		public DXListViewNative(Context context) {
		}
		public bool AllowCascadeUpdate { get; set; }
		public int Orientation { get; set; }
		public bool ReduceSizeToContent { get; set; }
		public int MinItemSize { get; set; }
		public int ItemSize { get; set; }
		public int ItemSpacing { get; set; }
		public int GroupItemSpacing { get; set; }
		public int MinGroupItemSize { get; set; }
		public int GroupItemSize { get; set; }
		public int IndicatorColor { get; set; }
		public bool PullToRefreshEnabled { get; set; }
		public bool LoadMoreEnabled { get; set; }
		public bool Refreshing { get; set; }
		public bool ScrollBarVisible { get; set; }
		public IItemsViewProvider ItemsViewProvider { get; set; }
		public ISwipeItemsViewProvider SwipeItemsViewProvider { get; set; }
		public INativeListener NativeListener { get; set; }
		public ISwipeViewListener SwipeViewListener { get; set; }
		public List<object[]> Rows { get; } = new List<object[]>();
		public int ScrolledRow { get; private set; }
		public void UpdateItems() {
			Rebuild();
		}
		public void Rebuild() {
			Rows.Clear();
			for(int row = 0; ItemsViewProvider != null && row < ItemsViewProvider.GetRowCount(); row++) {
				int start = ItemsViewProvider.GetRowStartItem(row);
				Rows.Add(Enumerable.Range(start, ItemsViewProvider.GetRowEndItem(row) - start + 1).Select(ItemsViewProvider.GetItemInfo).ToArray());
			}
		}
		public void ScrollToItem(int item) {
			ScrolledRow = ItemsViewProvider.GetItemRow(item);
		}
		public void MoveItem(int fromItem, int toItem, Runnable updateSource, Runnable complete, bool animate) {
			updateSource.Run();
			Rebuild();
			complete.Run();
		}
		public void HideSwipeItems(bool animated) {
		}
	}
}

namespace DevExpress.Android.CollectionView.Swipes {
	public interface ISwipeItemsViewProvider {
	}
	public interface ISwipeViewListener {
	}
}

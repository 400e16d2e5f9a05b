/*
 * Declares the adapter that maps visible indexes to items, item kinds and display info, and
 * between items and nodes (rows of items).
 */
namespace DevExpress.Maui.CollectionView.Internal {
	public interface IListViewDataAdapter {
		int ItemCount { get; }
		object GetItemByVisibleIndex(int index);
		object GetInfo(int index);
		DataItemType GetItemType(int index);
		int CalculateNodePosition(int itemVisibleIndex);
		int GetStartVisibleIndexInNodeByItem(int itemVisibleIndex);
		int GetEndVisibleIndexInNodeByItem(int itemVisibleIndex);
		int GetStartVisibleIndexInNode(int nodePosition);
	}
}

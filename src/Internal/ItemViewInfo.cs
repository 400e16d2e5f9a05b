namespace DevExpress.Maui.CollectionView.Internal {
	public enum DataItemType {
		DataItem,
		GroupItem
	}
	/// <summary>
	/// What the default item view shows when no ItemTemplate is set.
	/// </summary>
	public class ItemViewInfo {
		public ItemViewInfo(object item, string text, int itemHandle) {
			Item = item;
			Text = text;
			ItemHandle = itemHandle;
		}
		public object Item { get; }
		public string Text { get; }
		public int ItemHandle { get; }
	}
	/// <summary>
	/// What the default group header shows when no GroupHeaderTemplate is set.
	/// </summary>
	public class GroupItemViewInfo {
		public GroupItemViewInfo(GroupInfo groupInfo) {
			GroupInfo = groupInfo;
		}
		public GroupInfo GroupInfo { get; }
	}
}

/*
 * A fixed snapshot of one group header's state, filled once by the constructor and never changed.
 * A header built from it does not follow a later collapse or expand.
 */
using DevExpress.Maui.Core.Internal;

namespace DevExpress.Maui.CollectionView {
	/// <summary>
	/// What a group header template binds to.
	/// </summary>
	public class GroupInfo {
		/// <summary>
		/// DisplayText and GroupDisplayText are both stored as given: neither is derived from the
		/// other or checked.
		/// </summary>
		public GroupInfo(DXCollectionView collectionView, int groupItemHandle, string caption, object value, string displayText, string groupDisplayText, bool isCollapsed, ColumnGroupInterval groupInterval) {
			CollectionView = collectionView;
			GroupItemHandle = groupItemHandle;
			Caption = caption;
			Value = value;
			DisplayText = displayText;
			GroupDisplayText = groupDisplayText;
			IsCollapsed = isCollapsed;
			GroupInterval = groupInterval;
		}
		public DXCollectionView CollectionView { get; }
		public int GroupItemHandle { get; }
		public string Caption { get; }
		public object Value { get; }
		public string DisplayText { get; }
		public string GroupDisplayText { get; }
		public bool IsCollapsed { get; }
		public ColumnGroupInterval GroupInterval { get; }
	}
}

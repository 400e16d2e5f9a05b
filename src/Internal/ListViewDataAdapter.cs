/*
 * Maps the data provider's visible rows onto nodes, the rows of ItemSpanCount items each:
 * ungrouped rows are cut into runs of the span, while grouped data gives each group header its own
 * node, followed, when the group is expanded, by ceil(children / span) nodes. Each calculation
 * method has three cases: span 1 makes node and visible index equal, no GroupDescription uses
 * plain division, and grouping walks data.GroupInfo in order, summing nodes per group. Handle and
 * visible index lookups go through the collection view. GetInfo turns a visible index into the
 * object returned for display.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Maui.Core.Internal;
namespace DevExpress.Maui.CollectionView.Internal
{
	public class ListViewDataAdapter : IListViewDataAdapter
	{
		IDataGridDataProvider data;
		DXCollectionView collectionView;
		public ListViewDataAdapter(IDataGridDataProvider data, DXCollectionView collectionView)
		{
			this.data = data;
			this.collectionView = collectionView;
		}
		#region IListViewDataAdapter
		/// <summary>
		/// Counts nodes, not items: span 3 with 7 ungrouped rows gives ceil(7/3) = 3; grouped, an
		/// expanded group of 5 gives 1 + 2 and a collapsed group adds 1, for 4.
		/// </summary>
		public int ItemCount
		{
			get
			{
				int spanCount = collectionView.ItemSpanCount;
				if(spanCount == 1)
					return data.VisibleRowCount;
				if(collectionView.GroupDescription == null)
					return (int)Math.Ceiling((double)data.VisibleRowCount / spanCount);
				int count = 0;
				foreach(GroupRowInfo groupInfo in data.GroupInfo)
				{
					count++;
					if(groupInfo.Expanded)
					{
						count += (int)Math.Ceiling((double)groupInfo.ChildControllerRowCount / spanCount);
					}
				}
				return count;
			}
		}
		#region Calculation
		public int CalculateNodePosition(int itemVisibleIndex)
		{
			int spanCount = collectionView.ItemSpanCount;
			if(spanCount == 1)
				return itemVisibleIndex;
			if(collectionView.GroupDescription == null)
				return (int)Math.Floor((double)itemVisibleIndex / spanCount);
			// A header is its own group; any other row is measured from its parent header.
			int itemRowHandle = GetRowHandleByVisibleIndex(itemVisibleIndex);
			int groupRowHandle = IsGroupItem(itemRowHandle) ? itemRowHandle : data.GetParentRowHandle(itemRowHandle);
			int groupVisibleIndex = GetVisibleIndexByRowHandle(groupRowHandle);
			// Offset from the header, so the header itself is 0 and its children start at 1.
			int itemInGroupIndex = itemVisibleIndex - groupVisibleIndex;
			int pos = 0;
			foreach(GroupRowInfo groupInfo in data.GroupInfo)
			{
				if(!groupInfo.Expanded)
				{
					if(groupInfo.Handle == groupRowHandle)
						return pos;
					pos++;
				}
				else
				{
					if(groupInfo.Handle == groupRowHandle)
						return pos + (int)Math.Ceiling((double)itemInGroupIndex / spanCount);
					pos += (int)Math.Ceiling((double)groupInfo.ChildControllerRowCount / spanCount);
					pos++;
				}
			}
			// Reached only when no group matched the item; falls back to the last row.
			return pos - 1;
		}
		/// <summary>
		/// Returns the first visible index in the item's node; ungrouped, item 7 with span 3 gives
		/// floor(7/3) * 3 = 6.
		/// </summary>
		public int GetStartVisibleIndexInNodeByItem(int itemVisibleIndex)
		{
			int spanCount = collectionView.ItemSpanCount;
			if(spanCount == 1)
				return itemVisibleIndex;
			if(collectionView.GroupDescription == null)
				return (int)Math.Floor((double)itemVisibleIndex / spanCount) * spanCount;
			int itemRowHandle = GetRowHandleByVisibleIndex(itemVisibleIndex);
			if(IsGroupItem(itemRowHandle))
				return itemVisibleIndex;
			int groupRowHandle = data.GetParentRowHandle(itemRowHandle);
			int groupVisibleIndex = GetVisibleIndexByRowHandle(groupRowHandle);
			// The extra minus one skips the header so children count from 0: header at 10, item 15
			// and span 3 give offset 4, then 10 + 1 + 3 = 14.
			int itemInGroupIndex = itemVisibleIndex - groupVisibleIndex - 1;
			return groupVisibleIndex + 1 + (int)Math.Floor((double)itemInGroupIndex / spanCount) * spanCount;
		}
		public int GetEndVisibleIndexInNodeByItem(int itemVisibleIndex)
		{
			int spanCount = collectionView.ItemSpanCount;
			if(spanCount == 1)
				return itemVisibleIndex;
			if(collectionView.GroupDescription == null)
				return Math.Min((int)Math.Floor((double)itemVisibleIndex / spanCount) * spanCount + spanCount - 1, data.VisibleRowCount - 1);
			int itemRowHandle = GetRowHandleByVisibleIndex(itemVisibleIndex);
			if(IsGroupItem(itemRowHandle))
				return itemVisibleIndex;
			int groupRowHandle = data.GetParentRowHandle(itemRowHandle);
			int groupVisibleIndex = GetVisibleIndexByRowHandle(groupRowHandle);
			int itemInGroupIndex = itemVisibleIndex - groupVisibleIndex - 1;
			int itemsInGroupCount = data.GetChildRowCount(groupRowHandle);
			// Clamped to the group's child count: header at 10 with 5 children, item 15 gives
			// min(5, 4) = 4, so 15.
			return groupVisibleIndex + 1 + Math.Min((int)Math.Floor((double)itemInGroupIndex / spanCount) * spanCount + spanCount - 1, itemsInGroupCount - 1);
		}
		/// <summary>
		/// Inverse of CalculateNodePosition: at the top of each pass pos is the node of the current
		/// group's header.
		/// </summary>
		public int GetStartVisibleIndexInNode(int nodePosition)
		{
			int spanCount = collectionView.ItemSpanCount;
			if(spanCount == 1)
				return nodePosition;
			if(collectionView.GroupDescription == null)
				return nodePosition * spanCount;
			int pos = 0;
			foreach(GroupRowInfo groupInfo in data.GroupInfo)
			{
				if(nodePosition == pos)
					return GetVisibleIndexByRowHandle(groupInfo.Handle);
				if(!groupInfo.Expanded)
				{
					pos++;
				}
				else
				{
					pos++;
					int nodesInGroupCount = (int)Math.Ceiling((double)groupInfo.ChildControllerRowCount / spanCount);
					pos += nodesInGroupCount;
					// True once the target node falls among this expanded group's child nodes.
					if(pos > nodePosition)
					{
						int start = pos - nodesInGroupCount - 1;
						if(nodePosition == start)
							return GetVisibleIndexByRowHandle(groupInfo.Handle);
						// Each node between the header and the target holds a full span: target
						// node 2 in a group starting at node 0 with span 3 skips (2 - 0 - 1) * 3 =
						// 3 children, giving header index + 3 + 1.
						int itemsBeforeCount = (nodePosition - start - 1) * spanCount;
						return GetVisibleIndexByRowHandle(groupInfo.Handle) + itemsBeforeCount + 1;
					}
				}
			}
			// Reached when the node lies past every group.
			return 0;
		}
		#endregion
		#endregion
		/// <summary>
		/// Reads straight from the data provider, while the other handle lookups go through the
		/// collection view.
		/// </summary>
		public object GetItemByVisibleIndex(int visibleIndex)
		{
			int rowHandle = data.GetRowHandleByVisibleIndex(visibleIndex);
			return data.GetRow(rowHandle);
		}
		public bool FindItemHandle(object item, out int rowHandle)
		{
			return collectionView.FindItemHandle(item, out rowHandle);
		}
		public int FindItemHandle(Predicate<object> predicate)
		{
			return collectionView.FindItemHandle(predicate);
		}
		public int GetSourceItemIndex(int itemHandle)
		{
			return collectionView.GetItemSourceIndex(itemHandle);
		}
		public int GetItemHandle(int sourceItemIndex)
		{
			return collectionView.GetItemHandle(sourceItemIndex);
		}
		public int GetVisibleIndexByRowHandle(int rowHandle)
		{
			return collectionView.GetItemVisibleIndex(rowHandle);
		}
		public int GetRowHandleByVisibleIndex(int visibleIndex)
		{
			return collectionView.GetItemHandleByVisibleIndex(visibleIndex);
		}
		public object GetFieldValue(int itemHandle, string fieldName)
		{
			return collectionView.GetFieldValue(itemHandle, fieldName);
		}
		public void SetFieldValue(int itemHandle, string fieldName, object value)
		{
			collectionView.SetFieldValue(itemHandle, fieldName, value);
		}
		public DataItemType GetItemType(int index)
		{
			int rowHandle = GetRowHandleByVisibleIndex(index);
			if(IsGroupItem(rowHandle))
				return DataItemType.GroupItem;
			return DataItemType.DataItem;
		}
		public object GetInfo(int visibleIndex)
		{
			int rowHandle = GetRowHandleByVisibleIndex(visibleIndex);
			object item = GetItemByVisibleIndex(visibleIndex);
			var itemType = GetItemType(visibleIndex);
			switch(itemType)
			{
				case DataItemType.DataItem:
					{
						// With an item template the raw item is returned; otherwise it is wrapped
						// with display text.
						if(collectionView.ItemTemplate != null)
							return item;
						if(string.IsNullOrEmpty(collectionView.DisplayMember))
							return new ItemViewInfo(item, item != null ? item.ToString() : null, rowHandle);
						object fieldValue = GetFieldValue(rowHandle, collectionView.DisplayMember);
						string text = collectionView.GetDisplayText(fieldValue, rowHandle, collectionView.DisplayMember);
						return new ItemViewInfo(item, text, rowHandle);
					}
				case DataItemType.GroupItem:
					{
						string displayText = collectionView.GetGroupDisplayText(rowHandle, out object value);
						// GroupDescription is dereferenced here, so group items are expected only
						// while it is set.
						string displayFormat = collectionView.GroupDescription.DisplayFormat;
						string caption = SplitStringHelper.SplitPascalCaseString(collectionView.GroupDescription.FieldName);
						string groupDisplayText = "";
						// With no DisplayFormat the caption is the field name split at Pascal
						// case, joined with the group text through GroupCaptionDisplayFormat;
						// otherwise the format is applied to the group value.
						if(string.IsNullOrEmpty(displayFormat))
						{
							groupDisplayText = string.Format(ListViewDisplayFormatProvider.Instance.GroupCaptionDisplayFormat, caption, displayText);
						}
						else
						{
							groupDisplayText = ListViewDisplayFormatProvider.Instance.GetDisplayText(displayFormat, value);
						}
						bool collapsed = data.IsGroupCollapsed(rowHandle);
						var info = new GroupInfo(collectionView, rowHandle, caption, value, displayText, groupDisplayText, collapsed, ((IDataGrid.IColumn)collectionView.GroupDescription).GroupInterval);
						// A group header template receives the GroupInfo itself; otherwise it is
						// wrapped for the default header.
						if(collectionView.GroupHeaderTemplate != null)
							return info;
						return new GroupItemViewInfo(info);
					}
			}
			// Reached only for item types other than data and group items.
			return null;
		}
		public bool IsGroupItem(int rowHandle)
		{
			return collectionView.IsGroupHeader(rowHandle);
		}
		public int GetChildItemCount(int groupItemHandle)
		{
			return collectionView.GetChildItemCount(groupItemHandle);
		}
		public int GetChildItemHandle(int groupItemHandle, int childIndex)
		{
			return collectionView.GetChildItemHandle(groupItemHandle, childIndex);
		}
		/// <summary>
		/// Copies each sort field value into the row; a null dictionary does nothing.
		/// </summary>
		void SetSortFieldValues(Dictionary<string, object> sortFieldValues, IDataSourceRow itemData)
		{
			if(sortFieldValues == null) return;
			foreach(var fieldName in sortFieldValues.Keys)
			{
				itemData.SetFieldValue(fieldName, sortFieldValues[fieldName]);
			}
		}
	}
}

// Stand-in for the outside core library's grid data provider: it sorts and groups a list of items and maps their handles to visible indexes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;

namespace DevExpress.Maui.Core.Internal {
	public interface IDataGridDataProvider {
		int VisibleRowCount { get; }
		IReadOnlyList<GroupRowInfo> GroupInfo { get; }
		object GetRow(int rowHandle);
		int GetRowHandleByVisibleIndex(int visibleIndex);
		int GetParentRowHandle(int rowHandle);
		int GetChildRowCount(int groupRowHandle);
		bool IsGroupCollapsed(int groupRowHandle);
	}
	/// <summary>
	/// A data row's handle is its place in the sorted order; group rows have the handles -1, -2, and
	/// so on, in ascending order of their values.
	/// </summary>
	public class DataGridDataProvider : IDataGridDataProvider {
		public const int InvalidRowHandle = int.MinValue;
		IList source;
		string groupFieldName;
		List<int> sourceIndexes = new List<int>();
		readonly List<int> parentHandles = new List<int>();
		readonly List<GroupRowInfo> groups = new List<GroupRowInfo>();
		readonly List<object> groupValues = new List<object>();
		readonly HashSet<object> collapsedGroupValues = new HashSet<object>();
		List<int> visibleHandles = new List<int>();

		public int VisibleRowCount => visibleHandles.Count;
		public IReadOnlyList<GroupRowInfo> GroupInfo => groups;

		public void Populate(IList source, IDataGrid.IColumn groupColumn, IEnumerable<(string FieldName, ListSortDirection SortOrder)> sortRules) {
			this.source = source;
			if(groupColumn?.FieldName != groupFieldName)
				collapsedGroupValues.Clear();
			groupFieldName = groupColumn?.FieldName;
			// The group field sorts first, so each group's rows stand together.
			var rules = (groupFieldName == null ? sortRules : sortRules.Prepend((groupFieldName, ListSortDirection.Ascending))).ToList();
			var comparer = Comparer<int>.Create((x, y) => rules.Select(rule => CompareSourceItems(x, y, rule)).FirstOrDefault(result => result != 0));
			sourceIndexes = Enumerable.Range(0, source?.Count ?? 0).OrderBy(index => index, comparer).ToList();
			parentHandles.Clear();
			groups.Clear();
			groupValues.Clear();
			for(int rowHandle = 0; groupFieldName != null && rowHandle < sourceIndexes.Count; rowHandle++) {
				object value = GetFieldValue(rowHandle, groupFieldName);
				if(groups.Count == 0 || !Equals(groupValues[^1], value)) {
					groups.Add(new GroupRowInfo(-groups.Count - 1, !collapsedGroupValues.Contains(value)));
					groupValues.Add(value);
				}
				groups[^1].ChildControllerRowCount++;
				parentHandles.Add(groups[^1].Handle);
			}
			UpdateVisibleHandles();
		}
		int CompareSourceItems(int x, int y, (string FieldName, ListSortDirection SortOrder) rule) {
			int result = Comparer<object>.Default.Compare(GetValue(source[x], rule.FieldName), GetValue(source[y], rule.FieldName));
			return rule.SortOrder == ListSortDirection.Ascending ? result : -result;
		}
		void UpdateVisibleHandles() {
			visibleHandles = groupFieldName == null
				? Enumerable.Range(0, sourceIndexes.Count).ToList()
				: groups.SelectMany(group => Enumerable.Range(GetChildRowHandle(group.Handle, 0), group.Expanded ? group.ChildControllerRowCount : 0).Prepend(group.Handle)).ToList();
		}
		public void SetGroupExpanded(int groupRowHandle, bool expanded) {
			groups[-groupRowHandle - 1].Expanded = expanded;
			if(expanded)
				collapsedGroupValues.Remove(GetGroupValue(groupRowHandle));
			else
				collapsedGroupValues.Add(GetGroupValue(groupRowHandle));
			UpdateVisibleHandles();
		}
		public object GetRow(int rowHandle) {
			return rowHandle >= 0 ? source[sourceIndexes[rowHandle]] : null;
		}
		public int GetRowHandleByVisibleIndex(int visibleIndex) {
			return visibleIndex >= 0 && visibleIndex < visibleHandles.Count ? visibleHandles[visibleIndex] : InvalidRowHandle;
		}
		public int GetVisibleIndexByRowHandle(int rowHandle) {
			return visibleHandles.IndexOf(rowHandle);
		}
		public int GetSourceIndex(int rowHandle) {
			return sourceIndexes[rowHandle];
		}
		public int GetRowHandle(int sourceIndex) {
			int rowHandle = sourceIndexes.IndexOf(sourceIndex);
			return rowHandle < 0 ? InvalidRowHandle : rowHandle;
		}
		public bool FindRowHandle(object item, out int rowHandle) {
			rowHandle = FindRowHandle(row => Equals(row, item));
			return rowHandle != InvalidRowHandle;
		}
		public int FindRowHandle(Predicate<object> predicate) {
			for(int rowHandle = 0; rowHandle < sourceIndexes.Count; rowHandle++) {
				if(predicate(GetRow(rowHandle)))
					return rowHandle;
			}
			return InvalidRowHandle;
		}
		public bool IsGroupRowHandle(int rowHandle) {
			return rowHandle < 0 && rowHandle >= -groups.Count;
		}
		public int GetParentRowHandle(int rowHandle) {
			return parentHandles[rowHandle];
		}
		public int GetChildRowCount(int groupRowHandle) {
			return groups[-groupRowHandle - 1].ChildControllerRowCount;
		}
		public int GetChildRowHandle(int groupRowHandle, int childIndex) {
			return parentHandles.IndexOf(groupRowHandle) + childIndex;
		}
		public bool IsGroupCollapsed(int groupRowHandle) {
			return !groups[-groupRowHandle - 1].Expanded;
		}
		public object GetGroupValue(int groupRowHandle) {
			return groupValues[-groupRowHandle - 1];
		}
		public object GetFieldValue(int rowHandle, string fieldName) {
			return GetValue(GetRow(rowHandle), fieldName);
		}
		public void SetFieldValue(int rowHandle, string fieldName, object value) {
			object row = GetRow(rowHandle);
			row.GetType().GetProperty(fieldName).SetValue(row, value);
		}
		static object GetValue(object item, string fieldName) {
			return item.GetType().GetProperty(fieldName).GetValue(item);
		}
	}
}

// Stand-in for the outside data library: a group row's state, and a data source row.
namespace DevExpress.Data {
	public class GroupRowInfo {
		public GroupRowInfo(int handle, bool expanded) {
			Handle = handle;
			Expanded = expanded;
		}
		public int Handle { get; }
		public bool Expanded { get; set; }
		public int ChildControllerRowCount { get; set; }
	}
	public interface IDataSourceRow {
		void SetFieldValue(string fieldName, object value);
	}
}

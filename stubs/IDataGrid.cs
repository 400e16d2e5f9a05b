// Stand-in for the outside core library's grid interfaces: a column as the data provider groups by it.
using System.Text.RegularExpressions;

namespace DevExpress.Maui.Core.Internal {
	public enum ColumnGroupInterval {
		Value
	}
	public interface IDataGrid {
		public interface IColumn {
			string FieldName { get; }
			ColumnGroupInterval GroupInterval { get; }
		}
	}
	public static class SplitStringHelper {
		public static string SplitPascalCaseString(string value) {
			return Regex.Replace(value, "(?<=[a-z0-9])(?=[A-Z])", " ");
		}
	}
}

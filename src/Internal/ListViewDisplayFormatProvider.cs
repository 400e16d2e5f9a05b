namespace DevExpress.Maui.CollectionView.Internal {
	public class ListViewDisplayFormatProvider {
		public static ListViewDisplayFormatProvider Instance { get; } = new ListViewDisplayFormatProvider();
		// Joins a group's caption and its value's text.
		public string GroupCaptionDisplayFormat => "{0}: {1}";
		public string GetDisplayText(string format, object value) {
			return string.Format(format, value);
		}
	}
}

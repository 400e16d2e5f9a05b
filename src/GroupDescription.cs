/*
 * Names the field that the collection view groups by. Its FieldName and DisplayFormat are
 * bindable, so changing either raises PropertyChanged, and DXCollectionView answers that by
 * regrouping. It also serves as the column that the data provider groups by.
 */
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.CollectionView {
	public class GroupDescription : BindableObject, IDataGrid.IColumn {
		public static readonly BindableProperty FieldNameProperty = BindableProperty.Create(nameof(FieldName), typeof(string), typeof(GroupDescription), null);
		public static readonly BindableProperty DisplayFormatProperty = BindableProperty.Create(nameof(DisplayFormat), typeof(string), typeof(GroupDescription), null);
		public string FieldName {
			get => (string)GetValue(FieldNameProperty);
			set => SetValue(FieldNameProperty, value);
		}
		public string DisplayFormat {
			get => (string)GetValue(DisplayFormatProperty);
			set => SetValue(DisplayFormatProperty, value);
		}
		// Items are grouped by their whole value.
		ColumnGroupInterval IDataGrid.IColumn.GroupInterval => ColumnGroupInterval.Value;
	}
}

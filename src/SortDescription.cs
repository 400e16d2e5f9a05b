/*
 * One sort rule for the collection view: a field name and a direction, ascending by default.
 * Editing a rule already in the view's SortDescriptions reaches the view through the collection's
 * SortDescriptionPropertyChanged event, which re-runs the data refresh.
 */
using System.ComponentModel;
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.CollectionView {
	public class SortDescription : BindableObject {
		public static readonly BindableProperty FieldNameProperty = BindableProperty.Create(nameof(FieldName), typeof(string), typeof(SortDescription), null);
		public static readonly BindableProperty SortOrderProperty = BindableProperty.Create(nameof(SortOrder), typeof(ListSortDirection), typeof(SortDescription), ListSortDirection.Ascending);
		public string FieldName {
			get => (string)GetValue(FieldNameProperty);
			set => SetValue(FieldNameProperty, value);
		}
		public ListSortDirection SortOrder {
			get => (ListSortDirection)GetValue(SortOrderProperty);
			set => SetValue(SortOrderProperty, value);
		}
	}
}

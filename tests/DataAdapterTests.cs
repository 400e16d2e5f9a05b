/*
 * Exercises the data adapter, which packs items into rows of ItemSpanCount, puts each group header
 * on its own row and builds item info from DisplayMember, templates and group captions. Each check
 * reads the adapter again after a property change, so it must follow the view live.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.Maui.CollectionView.Internal;
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.CollectionView.Tests {
	public class DataAdapterTests {
		static Person[] People() => new[] {
			new Person("Tom", "Paris"), new Person("Anna", "Berlin"), new Person("Lea", "Paris"), new Person("Max", "Berlin")
		};

		[Fact]
		public void FlatItemsFillRowsOfSpanCount() {
			// Seven items with span 3 give rows [0,1,2], [3,4,5] and [6], and ItemCount counts
			// rows, not items.
			var view = new DXCollectionView { ItemsSource = Enumerable.Range(0, 7).ToArray(), ItemSpanCount = 3 };
			var adapter = view.DataAdapter;
			Assert.Equal(3, adapter.ItemCount);
			Assert.Equal(1, adapter.CalculateNodePosition(4));
			Assert.Equal(3, adapter.GetStartVisibleIndexInNodeByItem(4));
			Assert.Equal(5, adapter.GetEndVisibleIndexInNodeByItem(4));
			// The last row is partial, so item 6 is both its start and its end.
			Assert.Equal(6, adapter.GetEndVisibleIndexInNodeByItem(6));
			Assert.Equal(6, adapter.GetStartVisibleIndexInNode(2));
		}

		[Fact]
		public void CollapsedGroupHeaderKeepsItsOwnRow() {
			var view = new DXCollectionView { ItemsSource = People(), GroupDescription = new GroupDescription { FieldName = "City" }, ItemSpanCount = 2 };
			// Groups come out as Berlin, then Paris, and -1 collapses Berlin, leaving rows Berlin
			// header, Paris header, then Tom and Lea.
			view.CollapseGroup(-1);
			var adapter = view.DataAdapter;
			Assert.Equal(3, adapter.ItemCount);
			// Tom and Lea at visible indices 2 and 3 share row 2, while each header fills a whole
			// row despite span 2.
			Assert.Equal(new[] { 0, 1, 2, 2 }, Enumerable.Range(0, 4).Select(adapter.CalculateNodePosition));
			Assert.Equal(2, adapter.GetStartVisibleIndexInNode(2));
			Assert.Equal(3, adapter.GetEndVisibleIndexInNodeByItem(2));
			Assert.Equal(DataItemType.GroupItem, adapter.GetItemType(1));
			Assert.Equal("Lea", ((Person)adapter.GetItemByVisibleIndex(3)).Name);
			view.ExpandGroup(-1);
			Assert.Equal(4, adapter.ItemCount);
		}

		[Fact]
		public void ItemInfoUsesDisplayMemberOrTextOrTemplate() {
			var view = new DXCollectionView { ItemsSource = People() };
			// Without DisplayMember the text is the item's ToString; with a template the item
			// itself comes back, and record value equality lets a fresh Person match.
			Assert.Equal(People()[0].ToString(), ((ItemViewInfo)view.DataAdapter.GetInfo(0)).Text);
			view.DisplayMember = "Name";
			Assert.Equal("Tom", ((ItemViewInfo)view.DataAdapter.GetInfo(0)).Text);
			view.ItemTemplate = new DataTemplate(typeof(Label));
			Assert.Equal(People()[0], view.DataAdapter.GetInfo(0));
		}

		[Fact]
		public void GroupHeaderInfoUsesCaptionOrDisplayFormat() {
			var born = new DateTime(1990, 5, 1);
			var view = new DXCollectionView { ItemsSource = new[] { new { BirthDate = born } }, GroupDescription = new GroupDescription { FieldName = "BirthDate" } };
			var info = ((GroupItemViewInfo)view.DataAdapter.GetInfo(0)).GroupInfo;
			// The caption is the field name split at its capital letters, followed by the group
			// value.
			Assert.Equal("Birth Date: " + born, info.GroupDisplayText);
			Assert.Equal(born, info.Value);
			view.GroupDescription.DisplayFormat = "Born in {0:yyyy}";
			// With a header template, GetInfo returns the GroupInfo itself instead of wrapping it.
			view.GroupHeaderTemplate = new DataTemplate(typeof(Label));
			Assert.Equal("Born in 1990", ((GroupInfo)view.DataAdapter.GetInfo(0)).GroupDisplayText);
		}

		[Fact]
		public void SortRulesReorderItems() {
			var view = new DXCollectionView { ItemsSource = People(), DisplayMember = "Name" };
			string Names() => string.Join(",", Enumerable.Range(0, view.DataAdapter.ItemCount).Select(i => ((ItemViewInfo)view.DataAdapter.GetInfo(i)).Text));
			Assert.Equal("Tom,Anna,Lea,Max", Names());
			var sort = new SortDescription { FieldName = "Name" };
			view.SortDescriptions.Add(sort);
			Assert.Equal("Anna,Lea,Max,Tom", Names());
			// Changing the order on a description already added re-sorts without adding it again.
			sort.SortOrder = ListSortDirection.Descending;
			Assert.Equal("Tom,Max,Lea,Anna", Names());
			// After the descending sort, visible index 3 is Anna, who is at index 1 of the source
			// array.
			Assert.Equal(1, view.GetItemSourceIndex(view.GetItemHandleByVisibleIndex(3)));
		}
	}
}

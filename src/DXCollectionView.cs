/*
 * A MAUI view that keeps a list of items, sorts and groups them in its data provider, and mirrors
 * the result into a native list. Changes to the items source, the group description or any of its
 * properties, and the sort descriptions all go through RefreshData. RefreshData repopulates the
 * provider and then rebuilds the native view, if one is attached and not disposed. Span changes
 * and collapsing or expanding a group only rebuild. Until SetNativeView is called, changes reach
 * only the provider. The public handle methods forward to the provider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Maui.CollectionView.Internal;
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace DevExpress.Maui.CollectionView {
	public class DXCollectionView : View, IAppearanceOwner {
		/// <summary>
		/// Shared change callback for the properties that shape the data: any new value re-runs the
		/// full populate and rebuild, whatever the old and new values are.
		/// </summary>
		static readonly BindableProperty.BindingPropertyChangedDelegate OnDataChanged = (bindable, oldValue, newValue) => ((DXCollectionView)bindable).RefreshData();
		public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(DXCollectionView), null, propertyChanged: OnDataChanged);
		/// <summary>
		/// Templates, DisplayMember, IndicatorColor and the size and flag properties below have no
		/// change callback in this class, so setting them after the native view exists triggers no
		/// rebuild from here.
		/// </summary>
		public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(DXCollectionView), null);
		public static readonly BindableProperty GroupHeaderTemplateProperty = BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(DXCollectionView), null);
		public static readonly BindableProperty DisplayMemberProperty = BindableProperty.Create(nameof(DisplayMember), typeof(string), typeof(DXCollectionView), null);
		/// <summary>
		/// Has its own callback instead of OnDataChanged so that it can move the PropertyChanged
		/// subscription from the old description to the new one.
		/// </summary>
		public static readonly BindableProperty GroupDescriptionProperty = BindableProperty.Create(nameof(GroupDescription), typeof(GroupDescription), typeof(DXCollectionView), null, propertyChanged: OnGroupDescriptionChanged);
		/// <summary>
		/// The span count changes only the layout, so it rebuilds the native view without
		/// repopulating the provider. One item per row is the default.
		/// </summary>
		public static readonly BindableProperty ItemSpanCountProperty = BindableProperty.Create(nameof(ItemSpanCount), typeof(int), typeof(DXCollectionView), 1, propertyChanged: (bindable, oldValue, newValue) => ((DXCollectionView)bindable).RebuildNativeView());
		public static readonly BindableProperty IndicatorColorProperty = BindableProperty.Create(nameof(IndicatorColor), typeof(Color), typeof(DXCollectionView), null);
		/// <summary>
		/// The default comes from DXCollectionViewTestInitializer when each view first needs it,
		/// not once when the type loads.
		/// </summary>
		public static readonly BindableProperty AllowCascadeUpdateProperty = BindableProperty.Create(nameof(AllowCascadeUpdate), typeof(bool), typeof(DXCollectionView), defaultValueCreator: bindable => DXCollectionViewTestInitializer.AllowCascadeUpdateDefaultValue);
		public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(ItemsLayoutOrientation), typeof(DXCollectionView), ItemsLayoutOrientation.Vertical);
		public static readonly BindableProperty ReduceSizeToContentProperty = BindableProperty.Create(nameof(ReduceSizeToContent), typeof(bool), typeof(DXCollectionView), false);
		public static readonly BindableProperty MinItemSizeProperty = BindableProperty.Create(nameof(MinItemSize), typeof(double), typeof(DXCollectionView), 0.0);
		// A negative size lets the content decide it.
		public static readonly BindableProperty ItemSizeProperty = BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(DXCollectionView), -1.0);
		public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(DXCollectionView), 0.0);
		public static readonly BindableProperty MinGroupHeaderSizeProperty = BindableProperty.Create(nameof(MinGroupHeaderSize), typeof(double), typeof(DXCollectionView), 0.0);
		/// <summary>
		/// Negative by default, as ItemSize is, so the header content decides its size.
		/// </summary>
		public static readonly BindableProperty GroupHeaderSizeProperty = BindableProperty.Create(nameof(GroupHeaderSize), typeof(double), typeof(DXCollectionView), -1.0);
		public static readonly BindableProperty IsPullToRefreshEnabledProperty = BindableProperty.Create(nameof(IsPullToRefreshEnabled), typeof(bool), typeof(DXCollectionView), false);
		public static readonly BindableProperty IsLoadMoreEnabledProperty = BindableProperty.Create(nameof(IsLoadMoreEnabled), typeof(bool), typeof(DXCollectionView), false);
		public static readonly BindableProperty IsRefreshingProperty = BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(DXCollectionView), false);
		public static readonly BindableProperty IsScrollBarVisibleProperty = BindableProperty.Create(nameof(IsScrollBarVisible), typeof(bool), typeof(DXCollectionView), true);
		// Visible indexes of the selected items.
		public static readonly BindableProperty SelectedIndexesProperty = BindableProperty.Create(nameof(SelectedIndexes), typeof(IList<int>), typeof(DXCollectionView), null);

		/// <summary>
		/// Owned by this view for its whole life. The adapter built in the constructor is given
		/// this same instance, so whatever Populate leaves here is what the native list reads.
		/// </summary>
		readonly DataGridDataProvider dataProvider = new DataGridDataProvider();
		/// <summary>
		/// Null until SetNativeView is called. It can later hold a disposed view, which
		/// ActiveNativeView screens out.
		/// </summary>
		INativeCollectionView nativeView;

		public DXCollectionView() {
			// The collection must exist before RefreshData can run, because RefreshData enumerates
			// it. Adding or removing a rule, or editing one, re-runs RefreshData.
			SortDescriptions = new SortDescriptionCollection();
			SortDescriptions.CollectionChanged += (sender, e) => RefreshData();
			SortDescriptions.SortDescriptionPropertyChanged += (sender, e) => RefreshData();
			DataAdapter = new ListViewDataAdapter(dataProvider, this);
			ActualAppearance = new CollectionViewAppearance(this);
		}

		public IList ItemsSource {
			get => (IList)GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}
		public DataTemplate ItemTemplate {
			get => (DataTemplate)GetValue(ItemTemplateProperty);
			set => SetValue(ItemTemplateProperty, value);
		}
		public DataTemplate GroupHeaderTemplate {
			get => (DataTemplate)GetValue(GroupHeaderTemplateProperty);
			set => SetValue(GroupHeaderTemplateProperty, value);
		}
		public string DisplayMember {
			get => (string)GetValue(DisplayMemberProperty);
			set => SetValue(DisplayMemberProperty, value);
		}
		public GroupDescription GroupDescription {
			get => (GroupDescription)GetValue(GroupDescriptionProperty);
			set => SetValue(GroupDescriptionProperty, value);
		}
		public int ItemSpanCount {
			get => (int)GetValue(ItemSpanCountProperty);
			set => SetValue(ItemSpanCountProperty, value);
		}
		public Color IndicatorColor {
			get => (Color)GetValue(IndicatorColorProperty);
			set => SetValue(IndicatorColorProperty, value);
		}
		public bool AllowCascadeUpdate {
			get => (bool)GetValue(AllowCascadeUpdateProperty);
			set => SetValue(AllowCascadeUpdateProperty, value);
		}
		public ItemsLayoutOrientation Orientation {
			get => (ItemsLayoutOrientation)GetValue(OrientationProperty);
			set => SetValue(OrientationProperty, value);
		}
		public bool ReduceSizeToContent {
			get => (bool)GetValue(ReduceSizeToContentProperty);
			set => SetValue(ReduceSizeToContentProperty, value);
		}
		public double MinItemSize {
			get => (double)GetValue(MinItemSizeProperty);
			set => SetValue(MinItemSizeProperty, value);
		}
		public double ItemSize {
			get => (double)GetValue(ItemSizeProperty);
			set => SetValue(ItemSizeProperty, value);
		}
		public double ItemSpacing {
			get => (double)GetValue(ItemSpacingProperty);
			set => SetValue(ItemSpacingProperty, value);
		}
		public double MinGroupHeaderSize {
			get => (double)GetValue(MinGroupHeaderSizeProperty);
			set => SetValue(MinGroupHeaderSizeProperty, value);
		}
		public double GroupHeaderSize {
			get => (double)GetValue(GroupHeaderSizeProperty);
			set => SetValue(GroupHeaderSizeProperty, value);
		}
		public bool IsPullToRefreshEnabled {
			get => (bool)GetValue(IsPullToRefreshEnabledProperty);
			set => SetValue(IsPullToRefreshEnabledProperty, value);
		}
		public bool IsLoadMoreEnabled {
			get => (bool)GetValue(IsLoadMoreEnabledProperty);
			set => SetValue(IsLoadMoreEnabledProperty, value);
		}
		public bool IsRefreshing {
			get => (bool)GetValue(IsRefreshingProperty);
			set => SetValue(IsRefreshingProperty, value);
		}
		public bool IsScrollBarVisible {
			get => (bool)GetValue(IsScrollBarVisibleProperty);
			set => SetValue(IsScrollBarVisibleProperty, value);
		}
		public IList<int> SelectedIndexes {
			get => (IList<int>)GetValue(SelectedIndexesProperty);
			set => SetValue(SelectedIndexesProperty, value);
		}
		/// <summary>
		/// Get-only, so the collection is edited but never replaced, and the handlers hooked in the
		/// constructor stay attached.
		/// </summary>
		public SortDescriptionCollection SortDescriptions { get; }
		public CollectionViewAppearance ActualAppearance { get; }
		internal ListViewDataAdapter DataAdapter { get; }

		static void OnGroupDescriptionChanged(BindableObject bindable, object oldValue, object newValue) {
			var view = (DXCollectionView)bindable;
			// Unhooking the old description keeps edits to it from refreshing this view. The new
			// one is then hooked, so editing its FieldName regroups the data.
			if(oldValue is GroupDescription oldGroupDescription)
				oldGroupDescription.PropertyChanged -= view.OnGroupDescriptionPropertyChanged;
			if(newValue is GroupDescription newGroupDescription)
				newGroupDescription.PropertyChanged += view.OnGroupDescriptionPropertyChanged;
			// Refreshes even when the new value is null, so clearing the description repopulates
			// the data without it.
			view.RefreshData();
		}
		void OnGroupDescriptionPropertyChanged(object sender, PropertyChangedEventArgs e) {
			RefreshData();
		}
		/// <summary>
		/// Repopulates before rebuilding so that the native view reads the new order. The rules are
		/// passed as (field, order) pairs in the collection's order, enumerated lazily by the
		/// provider.
		/// </summary>
		void RefreshData() {
			dataProvider.Populate(ItemsSource, GroupDescription, SortDescriptions.Select(sortDescription => (sortDescription.FieldName, sortDescription.SortOrder)));
			RebuildNativeView();
		}
		/// <summary>
		/// Only stores the reference and does not rebuild, so the native view gets nothing from
		/// here until the next data or layout change.
		/// </summary>
		internal void SetNativeView(INativeCollectionView nativeView) {
			this.nativeView = nativeView;
		}
		/// <summary>
		/// A disposed native view counts as absent, so changes made after teardown update only the
		/// provider and are not pushed to it.
		/// </summary>
		INativeCollectionView ActiveNativeView => nativeView != null && !nativeView.IsDisposed() ? nativeView : null;
		void RebuildNativeView() {
			ActiveNativeView?.Rebuild();
		}

		public void CollapseGroup(int groupHandle) {
			// The provider changes first and the rebuild follows, so the rebuild already sees the
			// group's rows hidden.
			dataProvider.SetGroupExpanded(groupHandle, false);
			RebuildNativeView();
		}
		public void ExpandGroup(int groupHandle) {
			dataProvider.SetGroupExpanded(groupHandle, true);
			RebuildNativeView();
		}
		/// <summary>
		/// The bool says whether the item was found; check it before using the handle.
		/// </summary>
		public bool FindItemHandle(object item, out int itemHandle) => dataProvider.FindRowHandle(item, out itemHandle);
		public int FindItemHandle(Predicate<object> predicate) => dataProvider.FindRowHandle(predicate);
		public int GetItemSourceIndex(int itemHandle) => dataProvider.GetSourceIndex(itemHandle);
		public int GetItemHandle(int sourceItemIndex) => dataProvider.GetRowHandle(sourceItemIndex);
		public int GetItemVisibleIndex(int itemHandle) => dataProvider.GetVisibleIndexByRowHandle(itemHandle);
		public int GetItemHandleByVisibleIndex(int visibleIndex) => dataProvider.GetRowHandleByVisibleIndex(visibleIndex);
		public object GetFieldValue(int itemHandle, string fieldName) => dataProvider.GetFieldValue(itemHandle, fieldName);
		/// <summary>
		/// Writes through the provider, then asks the native view to update its items instead of
		/// repopulating. A changed value therefore does not re-sort or regroup until the next
		/// RefreshData.
		/// </summary>
		public void SetFieldValue(int itemHandle, string fieldName, object value) {
			dataProvider.SetFieldValue(itemHandle, fieldName, value);
			ActiveNativeView?.UpdateItems();
		}
		/// <summary>
		/// itemHandle and fieldName are ignored: the text is the value's ToString, or null for a
		/// null value.
		/// </summary>
		public string GetDisplayText(object value, int itemHandle, string fieldName) => value?.ToString();
		/// <summary>
		/// Returns the raw group value through the out parameter and its ToString as the text. A
		/// null group value gives null text.
		/// </summary>
		public string GetGroupDisplayText(int groupHandle, out object value) {
			value = dataProvider.GetGroupValue(groupHandle);
			return value?.ToString();
		}
		public bool IsGroupHeader(int itemHandle) => dataProvider.IsGroupRowHandle(itemHandle);
		public int GetChildItemCount(int groupHandle) => dataProvider.GetChildRowCount(groupHandle);
		public int GetChildItemHandle(int groupHandle, int childIndex) => dataProvider.GetChildRowHandle(groupHandle, childIndex);
	}
}

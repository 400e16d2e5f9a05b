/*
 * Connects a DXCollectionView element to an Android DXListViewNative control and keeps the control
 * in step with the element. Connect creates one ViewProvider, which supplies both regular and
 * swipe item views, and attaches listeners that report native events back to the element. It also
 * registers itself with the element through SetNativeView, so the element can drive the control
 * through the INativeCollectionView methods. Property changes go through one switch, either one
 * name at a time or for all public properties at once. Disconnect undoes this setup.
 */
using Android.Content;
using Android.Views;
using Microsoft.Maui.Handlers;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using DevExpress.Android.CollectionView;
using DevExpress.Android.CollectionView.Swipes;
using DevExpress.Maui.Core.Internal;
using DevExpress.Maui.CollectionView.Internal;
using Microsoft.Maui.Graphics.Platform;
using Java.Lang;
using Microsoft.Maui.Platform;

namespace DevExpress.Maui.CollectionView.Android.Internal {
    class DXCollectionViewWrapper : DXViewWrapper<DXCollectionView, DXListViewNative>, INativeCollectionView, IDisposable {
        /// <summary>
        /// Non-null only between Connect and Disconnect; IsDisposed reports its absence.
        /// </summary>
        internal ViewProvider viewProvider;
        public override DXListViewNative CreateNativeView() {
            return new DXListViewNative(Context);
        }
        /// <summary>
        /// The same ViewProvider serves as both the items and the swipe items provider and is also
        /// passed to SwipeViewDelegate, so Disconnect has only one object to dispose.
        /// </summary>
        public override void Connect() {
            base.Connect();
            AssignProperties();
            viewProvider = new ViewProvider(Context, Element, Element.DataAdapter);
            Control.ItemsViewProvider = viewProvider;
            Control.SwipeItemsViewProvider = viewProvider;
            Element.SetNativeView(this);
            Control.NativeListener = new ListViewDelegate(Element);
            Control.SwipeViewListener = new SwipeViewDelegate(Element, viewProvider);
        }
        /// <summary>
        /// Teardown runs in the reverse order of Connect. The element's back-reference and both
        /// listeners are cleared first, then the provider is disposed and nulled, and
        /// base.Disconnect runs last.
        /// </summary>
        public override void Disconnect() {
            Element.SetNativeView(null);
            Control.NativeListener = null;
            Control.SwipeViewListener = null;
            viewProvider.Dispose();
            viewProvider = null;
            base.Disconnect();
        }
        public override void UpdateValue(string property) {
            base.UpdateValue(property);
            ApplyPropertyChange(property);
        }
        public override void UpdateAll() {
            base.UpdateAll();
            AssignProperties();
        }
        /// <summary>
        /// Reflects over every public instance property of DXCollectionView, inherited ones
        /// included, and sends each name through ApplyPropertyChange. Names without a matching case
        /// are ignored, so each supported property is pushed to the control once per call.
        /// </summary>
        void AssignProperties() {
            var properties = typeof(DXCollectionView).GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach(var property in properties) {
                ApplyPropertyChange(property.Name);
            }
        }
        /// <summary>
        /// Maps an element property name to its native setting; any other name does nothing. Size
        /// values are converted with the control's Context.
        /// </summary>
        void ApplyPropertyChange(string propertyName) {
            switch(propertyName) {
                case nameof(DXCollectionView.AllowCascadeUpdate):
                    Control.AllowCascadeUpdate = Element.AllowCascadeUpdate;
                    break;
                case nameof(DXCollectionView.Orientation):
                    Control.Orientation = Element.Orientation.ToNative();
                    break;
                case nameof(DXCollectionView.ReduceSizeToContent):
                    Control.ReduceSizeToContent = Element.ReduceSizeToContent;
                    break;
                case nameof(DXCollectionView.MinItemSize):
                    Control.MinItemSize = Element.MinItemSize.ToNative(Context);
                    break;
                case nameof(DXCollectionView.ItemSize):
                    Control.ItemSize = Element.ItemSize.ToNative(Context);
                    break;
                case nameof(DXCollectionView.ItemSpacing):
                    Control.ItemSpacing = Element.ItemSpacing.ToNative(Context);
                    // One ItemSpacing value sets the spacing for both regular items and group
                    // items.
                    Control.GroupItemSpacing = Element.ItemSpacing.ToNative(Context);
                    break;
                case nameof(DXCollectionView.MinGroupHeaderSize):
                    Control.MinGroupItemSize = Element.MinGroupHeaderSize.ToNative(Context);
                    break;
                case nameof(DXCollectionView.GroupHeaderSize):
                    Control.GroupItemSize = Element.GroupHeaderSize.ToNative(Context);
                    break;
                case nameof(DXCollectionView.BackgroundColor):
                    // Reads the resolved ActualAppearance, not the raw property, and uses
                    // transparent when no background color resolves.
                    Control.SetBackgroundColor(Element.ActualAppearance.BackgroundColor == null ? DXColor.Transparent.ToPlatform() : Element.ActualAppearance.BackgroundColor.ToPlatform());
                    break;
                case nameof(DXCollectionView.IndicatorColor):
                    // A missing indicator color falls back to transparent, just like the
                    // background color above.
                    Control.IndicatorColor = Element.ActualAppearance.IndicatorColor?.ToNative() ?? DXColor.Transparent.ToNative();
                    break;
                case nameof(DXCollectionView.IsPullToRefreshEnabled):
                    Control.PullToRefreshEnabled = Element.IsPullToRefreshEnabled;
                    break;
                case nameof(DXCollectionView.IsLoadMoreEnabled):
                    Control.LoadMoreEnabled = Element.IsLoadMoreEnabled;
                    break;
                case nameof(DXCollectionView.IsRefreshing):
                    Control.Refreshing = Element.IsRefreshing;
                    break;
                case nameof(DXCollectionView.IsScrollBarVisible):
                    Control.ScrollBarVisible = Element.IsScrollBarVisible;
                    break;
                case nameof(DXCollectionView.SelectedIndexes):
                    // There is no native selection property; a change to the selection is shown by
                    // refreshing the items.
                    Control.UpdateItems();
                    break;
            }
        }
        void INativeCollectionView.UpdateItems() {
            Control.UpdateItems();
        }
        void INativeCollectionView.Rebuild() {
            Control.Rebuild();
        }
        void INativeCollectionView.ScrollTo(int index) {
            Control.ScrollToItem(index);
        }
        void INativeCollectionView.MoveItem(int fromVisibleIndex, int toVisibleIndex, Action updateSource, Action completeAction, bool animate) {
            // The two callbacks are wrapped in Java Runnables so the native control can invoke
            // them.
            Control.MoveItem(fromVisibleIndex, toVisibleIndex, new Runnable(updateSource), new Runnable(completeAction), animate);
        }
        void INativeCollectionView.HideSwipeItems(bool animated) {
            Control.HideSwipeItems(animated);
        }
        bool INativeCollectionView.IsDisposed() {
            // The view provider lives from Connect to Disconnect.
            return viewProvider == null;
        }
        /// <summary>
        /// Does nothing; resources are released in Disconnect.
        /// </summary>
        void IDisposable.Dispose() {
        }
    }
}

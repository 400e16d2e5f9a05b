/*
 * Checks that a DXCollectionView connected through Connect drives a DXListViewNative: initial
 * properties, later changes, adapter rows and handler calls reach it until the view is
 * disconnected.
 */
using System.Collections.Generic;
using Android.Content;
using DevExpress.Android.CollectionView;
using DevExpress.Maui.CollectionView.Internal;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Platform;

namespace DevExpress.Maui.CollectionView.Tests {
	public class AndroidBridgeTests {
		static IElementHandler Connect(DXCollectionView view) {
			var builder = MauiApp.CreateBuilder().UseCollectionView();
			// Sizes are converted by multiplying with this context's density, so the assertions
			// below expect 30 to become 60 and 5 to become 10.
			builder.Services.AddSingleton(new Context(2));
			return view.ToHandler(new MauiContext(builder.Build().Services));
		}
		static string Text(object info) => ((ItemViewInfo)info).Text;

		[Fact]
		public void HandlerPushesPropertiesAndLaterChanges() {
			var view = new DXCollectionView { ItemSize = 30, IsPullToRefreshEnabled = true };
			var native = (DXListViewNative)Connect(view).PlatformView;
			Assert.Equal(60, native.ItemSize);
			Assert.True(native.PullToRefreshEnabled);
			// 1 is the native vertical orientation, the view's default.
			Assert.Equal(1, native.Orientation);
			Assert.Equal(Color.FromArgb("#FFFFFF").ToInt(), native.BackgroundColor);
			// These are set after connecting, so the checks below show that changes are pushed,
			// not only initial values.
			view.ItemSpacing = 5;
			view.IndicatorColor = Colors.Red;
			Assert.Equal(10, native.GroupItemSpacing);
			Assert.Equal(Colors.Red.ToInt(), native.IndicatorColor);
		}

		[Fact]
		public void NativeRowsFollowTheAdapter() {
			// Span 2 splits three items into rows [a, b] and [c].
			var view = new DXCollectionView { ItemsSource = new[] { "a", "b", "c" }, ItemSpanCount = 2 };
			var native = (DXListViewNative)Connect(view).PlatformView;
			Assert.Equal(new[] { "a", "b" }, System.Array.ConvertAll(native.Rows[0], Text));
			Assert.Equal("c", Text(Assert.Single(native.Rows[1])));
			view.ItemsSource = new[] { new Person("Tom", "Paris") };
			view.DisplayMember = "Name";
			view.SetFieldValue(0, "Name", "Eva");
			Assert.Equal("Eva", Text(Assert.Single(Assert.Single(native.Rows))));
		}

		[Fact]
		public void NativeOperationsReachTheListAndDisconnectReleasesIt() {
			var view = new DXCollectionView { ItemsSource = new[] { "a", "b", "c" }, ItemSpanCount = 2 };
			var handler = Connect(view);
			var native = (DXListViewNative)handler.PlatformView;
			var nativeView = (INativeCollectionView)handler;
			nativeView.ScrollTo(2);
			// Item 2 with span 2 lies in row 1, so that row is scrolled to.
			Assert.Equal(1, native.ScrolledRow);
			var steps = new List<string>();
			nativeView.MoveItem(0, 2, () => steps.Add("update"), () => steps.Add("complete"), false);
			Assert.Equal(new[] { "update", "complete" }, steps);
			// Clearing Handler disconnects the view, and the native list keeps its two earlier
			// rows even though ItemsSource changes afterwards.
			view.Handler = null;
			Assert.True(nativeView.IsDisposed());
			view.ItemsSource = new[] { "d" };
			Assert.Equal(2, native.Rows.Count);
		}

		[Fact]
		public void CascadeUpdateDefaultComesFromTheInitializer() {
			// The default is static state shared by every new view, so finally restores it for the
			// other tests.
			DXCollectionViewTestInitializer.AllowCascadeUpdateDefaultValue = false;
			try {
				Assert.False(new DXCollectionView().AllowCascadeUpdate);
			}
			finally {
				DXCollectionViewTestInitializer.AllowCascadeUpdateDefaultValue = true;
			}
		}
	}
}

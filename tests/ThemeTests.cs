/*
 * Checks that DXCollectionView colours follow the light or dark theme in force unless set on the
 * view, and that theme dictionaries hold sizes that depend on the device idiom. Each test changes
 * static state, the current application or device info, and resets it in finally.
 */
using System;
using System.Reflection;
using DevExpress.Maui.CollectionView.Internal;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;

namespace DevExpress.Maui.CollectionView.Tests {
	public class ThemeTests {
		[Fact]
		public void ColoursComeFromTheThemeInForceUnlessSetOnTheView() {
			var view = new DXCollectionView();
			Assert.Equal(Color.FromArgb("#FFFFFF"), view.ActualAppearance.BackgroundColor);
			Assert.Equal(Color.FromArgb("#1E88E5"), view.ActualAppearance.IndicatorColor);
			// The same view reports dark colours without being rebuilt, so ActualAppearance
			// reflects the theme each time it is read.
			Application.Current = new Application { UserAppTheme = AppTheme.Dark };
			try {
				Assert.Equal(Color.FromArgb("#121212"), view.ActualAppearance.BackgroundColor);
				Assert.Equal(Color.FromArgb("#90CAF9"), view.ActualAppearance.IndicatorColor);
				// A colour set on the view wins over the theme.
				view.IndicatorColor = Colors.Red;
				Assert.Equal(Colors.Red, view.ActualAppearance.IndicatorColor);
			}
			finally {
				Application.Current = null;
			}
		}

		[Fact]
		public void ThemesHoldGenericSizesForTheIdiom() {
			Assert.Equal(new Thickness(21, 24, 21, 24), ThemeResourceProvider.LightTheme["DXCollectionView_Item_ContentPadding"]);
			Assert.Equal(100.0, ThemeResourceProvider.DarkTheme["DXCollectionView_SwipeItem_Size"]);
			var setCurrent = typeof(DeviceInfo).GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic);
			// SetCurrent is non-public, so reflection makes the phone idiom current, and passing
			// null afterwards clears it.
			setCurrent.Invoke(null, new object[] { new Phone() });
			try {
				// With the phone idiom current, a new Generic dictionary yields a smaller padding
				// than the theme dictionaries read above.
				Assert.Equal(new Thickness(19, 20, 19, 20), new Generic()["DXCollectionView_Item_ContentPadding"]);
			}
			finally {
				setCurrent.Invoke(null, new object[] { null });
			}
		}

		/// <summary>
		/// Idiom is the member these assertions depend on; the others return empty or default
		/// values.
		/// </summary>
		class Phone : IDeviceInfo {
			public string Model => "";
			public string Manufacturer => "";
			public string Name => "";
			public string VersionString => "";
			public Version Version => new Version();
			public DevicePlatform Platform => DevicePlatform.Unknown;
			public DeviceIdiom Idiom => DeviceIdiom.Phone;
			public DeviceType DeviceType => DeviceType.Virtual;
		}
	}
}

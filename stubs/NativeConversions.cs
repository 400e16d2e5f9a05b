// Stand-in for the outside core library's conversions of MAUI values to the native Android ones.
using Android.Content;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace DevExpress.Maui.Core.Internal {
	public static class DXColor {
		public static readonly Color Transparent = Colors.Transparent;
	}
	public static class NativeConversions {
		public static int ToNative(this Color color) {
			return color.ToInt();
		}
		// Android's orientation constants: 1 is vertical, 0 horizontal.
		public static int ToNative(this ItemsLayoutOrientation orientation) {
			return orientation == ItemsLayoutOrientation.Vertical ? 1 : 0;
		}
		public static int ToNative(this double size, Context context) {
			return (int)System.Math.Round(size * context.Density);
		}
	}
}

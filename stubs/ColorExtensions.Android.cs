// Stand-in for MAUI's Android colour conversion: a colour becomes its ARGB int.
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Platform {
	public static class ColorExtensions {
		public static int ToPlatform(this Color color) {
			return color.ToInt();
		}
	}
}

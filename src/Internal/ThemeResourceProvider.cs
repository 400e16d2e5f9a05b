/*
 * Creates each theme dictionary the first time it is requested and returns that same instance on
 * every later request.
 */
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.CollectionView.Internal {
    static class ThemeResourceProvider {
        static ResourceDictionary lightTheme;
        static ResourceDictionary darkTheme;
        public static ResourceDictionary LightTheme { get => lightTheme ?? (lightTheme = new LightTheme()); }
        public static ResourceDictionary DarkTheme { get => darkTheme ?? (darkTheme = new DarkTheme()); }
    }
}

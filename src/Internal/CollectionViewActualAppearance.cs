/*
 * Supplies collection-view appearances with the light or dark theme dictionary from
 * ThemeResourceProvider, and shares one static resource cache across all of them.
 */
using System.Collections.Generic;
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.CollectionView.Internal {
    public abstract class CollectionViewActualAppearance : ActualAppearanceBase {
        protected CollectionViewActualAppearance(IAppearanceOwner owner) : base(owner) { }
        /// <summary>
        /// Static, so every instance of every subclass uses this one dictionary.
        /// </summary>
        static readonly Dictionary<string, object> resourceCache = new Dictionary<string, object>();
        protected override ResourceDictionary GetThemeResources(bool isLight) {
            return isLight ? ThemeResourceProvider.LightTheme : ThemeResourceProvider.DarkTheme;
        }
        protected override Dictionary<string, object> GetResourceCache() {
            return resourceCache;
        }
    }
}

// Stand-in for the outside core library's appearance base: a value set on the owner wins, else the resource of the theme in force.
using System.Collections.Generic;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.Core.Internal {
	public interface IAppearanceOwner {
		bool IsSet(BindableProperty property);
		object GetValue(BindableProperty property);
	}
	public abstract class ActualAppearanceBase {
		readonly IAppearanceOwner owner;
		protected ActualAppearanceBase(IAppearanceOwner owner) {
			this.owner = owner;
		}
		protected abstract ResourceDictionary GetThemeResources(bool isLight);
		protected abstract Dictionary<string, object> GetResourceCache();
		protected T GetValue<T>(BindableProperty property, string resourceKey) {
			if(owner.IsSet(property))
				return (T)owner.GetValue(property);
			bool isLight = Application.Current?.RequestedTheme != AppTheme.Dark;
			// Each theme's values are cached under keys of their own, so a switch of theme never reads the other's.
			string cacheKey = (isLight ? "Light:" : "Dark:") + resourceKey;
			var cache = GetResourceCache();
			if(!cache.TryGetValue(cacheKey, out object value))
				cache[cacheKey] = value = GetThemeResources(isLight)[resourceKey];
			return (T)value;
		}
	}
}

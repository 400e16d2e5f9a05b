using DevExpress.Maui.CollectionView.Android.Internal;
using Microsoft.Maui.Hosting;

namespace DevExpress.Maui.CollectionView {
	public static class CollectionViewHostingExtensions {
		/// <summary>
		/// Registers the handler that shows a DXCollectionView as the native Android list.
		/// </summary>
		public static MauiAppBuilder UseCollectionView(this MauiAppBuilder builder) {
			return builder.ConfigureMauiHandlers(handlers => handlers.AddHandler<DXCollectionView, DXCollectionViewWrapper>());
		}
	}
}

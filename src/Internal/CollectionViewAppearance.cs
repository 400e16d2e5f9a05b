/*
 * Exposes the view's background and indicator colours. Each passes the base class its bindable
 * property and a named resource key to read the value.
 */
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace DevExpress.Maui.CollectionView.Internal {
	public class CollectionViewAppearance : CollectionViewActualAppearance {
		public CollectionViewAppearance(IAppearanceOwner owner) : base(owner) {
		}
		public Color BackgroundColor => GetValue<Color>(VisualElement.BackgroundColorProperty, "DXCollectionView_BackgroundColor");
		public Color IndicatorColor => GetValue<Color>(DXCollectionView.IndicatorColorProperty, "DXCollectionView_IndicatorColor");
	}
}

/*
 * Holds a mutable static flag that defaults to true.
 */
namespace DevExpress.Maui.CollectionView {
	internal static class DXCollectionViewTestInitializer {
		internal static bool AllowCascadeUpdateDefaultValue = true;
	}
}

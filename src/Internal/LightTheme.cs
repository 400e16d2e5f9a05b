/*
 * Light-theme resource dictionary whose entries are loaded by InitializeComponent.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace DevExpress.Maui.CollectionView.Internal {
    public partial class LightTheme : ResourceDictionary  {
        public LightTheme() {
            InitializeComponent();
        }
    }
}

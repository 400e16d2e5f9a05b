/*
 * Builds the shared resource dictionary. Fixed sizes and paddings are added in code first, chosen
 * by device idiom and platform, and InitializeComponent then loads the remaining entries from
 * markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;

namespace DevExpress.Maui.CollectionView.Internal {
    public partial class Generic : ResourceDictionary {
        public Generic() {
            // AddResources runs before InitializeComponent, so the keys added in code are already
            // present when the markup entries load.
            AddResources();
            InitializeComponent();
        }
        void AddResources() {
            Add("DXCollectionView_Item_BorderThickness", 1.0);
            Add("DXCollectionView_Item_FontSize", 16.0);
            Add("DXCollectionView_GroupItem_BorderThickness", 1.0);
            Add("DXCollectionView_SwipeItem_Size", 100.0);
            // Phones get tighter paddings than other idioms, for example an item padding of 19 and
            // 20 instead of 21 and 24. The caption's top margin also depends on whether the
            // platform is Android.
            if(DeviceInfo.Idiom == DeviceIdiom.Phone) {
                Add("DXCollectionView_Item_ContentPadding", new Thickness(19.0, 20.0, 19.0, 20.0));
                Add("DXCollectionView_GroupItem_ContentPadding", new Thickness(14.0, 20.0, 14.0, 20.0));
                Add("DXCollectionView_GroupItem_CaptionMargin", DeviceInfo.Platform == DevicePlatform.Android ? new Thickness(0, 3, 0, 0) : new Thickness(0, 4.5, 0, 0));
            }
            else {
                Add("DXCollectionView_Item_ContentPadding", new Thickness(21.0, 24.0, 21.0, 24.0));
                Add("DXCollectionView_GroupItem_ContentPadding", new Thickness(16.0, 23.0, 16.0, 23.0));
                Add("DXCollectionView_GroupItem_CaptionMargin", DeviceInfo.Platform == DevicePlatform.Android ? new Thickness(0, 0.5, 0, 0) : new Thickness(0, 2.5, 0, 0));
            }
        }
    }
}

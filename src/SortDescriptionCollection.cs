/*
 * Keeps an observable list of sort descriptions and relays each item's property changes through
 * one internal event. Insert, replace, remove and clear each adjust item subscriptions, so only
 * items currently in the list report changes, and null items are skipped.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DevExpress.Maui.CollectionView {
	public class SortDescriptionCollection : ObservableCollection<SortDescription> {
		public SortDescriptionCollection() : base() {
		}
		internal event PropertyChangedEventHandler SortDescriptionPropertyChanged;

		protected override void InsertItem(int index, SortDescription item) {
			SubscribeItemEvents(item);
			base.InsertItem(index, item);
		}
		protected override void SetItem(int index, SortDescription item) {
			UnsubscribeItemEvents(this[index]);
			base.SetItem(index, item);
			SubscribeItemEvents(item);
		}
		protected override void RemoveItem(int index) {
			UnsubscribeItemEvents(this[index]);
			base.RemoveItem(index);
		}
		protected override void ClearItems() {
			// Unsubscribes before the base clear, because the items are gone once it runs.
			for(int i = 0; i < Count; i++) {
				UnsubscribeItemEvents(this[i]);
			}
			base.ClearItems();
		}
		void SubscribeItemEvents(SortDescription item) {
			if(item != null) {
				item.PropertyChanged += OnItemPropertyChanged;
			}
		}
		void UnsubscribeItemEvents(SortDescription item) {
			if(item != null) {
				item.PropertyChanged -= OnItemPropertyChanged;
			}
		}
		void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
			// Passes the changed sort description, not the collection, as sender.
			SortDescriptionPropertyChanged?.Invoke(sender, e);
		}
	}
}

// Stand-in for the outside core library's view handler base: it runs a wrapper's Connect, Disconnect and UpdateAll inside MAUI's handler.
using Android.Content;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Handlers;

namespace DevExpress.Maui.Core.Internal {
	public abstract class DXViewWrapper<TElement, TNative> : ViewHandler<TElement, TNative> where TElement : class, IView where TNative : class {
		protected DXViewWrapper() : base(ViewMapper) {
		}
		// The host registers its Android context among the app's services.
		public Context Context => MauiContext.Services.GetRequiredService<Context>();
		public TElement Element => VirtualView;
		// Kept from connecting to disconnecting: MAUI drops PlatformView before it disconnects.
		public TNative Control { get; private set; }
		public abstract TNative CreateNativeView();
		public virtual void Connect() {
		}
		public virtual void Disconnect() {
		}
		public virtual void UpdateAll() {
		}
		protected override TNative CreatePlatformView() {
			return CreateNativeView();
		}
		protected override void ConnectHandler(TNative platformView) {
			base.ConnectHandler(platformView);
			Control = platformView;
			Connect();
		}
		protected override void DisconnectHandler(TNative platformView) {
			Disconnect();
			Control = null;
			base.DisconnectHandler(platformView);
		}
		public override void SetVirtualView(IView view) {
			base.SetVirtualView(view);
			UpdateAll();
		}
	}
}

// Stand-in for the Android host: a context that knows the display density, and the base of native views.
namespace Android.Content {
	public class Context {
		public Context(float density) {
			Density = density;
		}
		public float Density { get; }
	}
}

namespace Android.Views {
	public class View {
		public int BackgroundColor { get; private set; }
		public void SetBackgroundColor(int color) {
			BackgroundColor = color;
		}
	}
}

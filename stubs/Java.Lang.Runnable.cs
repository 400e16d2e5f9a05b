// Stand-in for the Java runtime's Runnable, made from a .NET action.
using System;

namespace Java.Lang {
	public class Runnable {
		readonly Action action;
		public Runnable(Action action) {
			this.action = action;
		}
		public void Run() {
			action();
		}
	}
}

/*
 * Checks that the visual tree walk visits the root before its children, goes depth first and does
 * nothing for a null root. The assembly attribute stops parallel runs because other tests change
 * static state such as Application.Current.
 */
using System.Collections.Generic;
using DevExpress.Maui.CollectionView.Internal;
using Microsoft.Maui.Controls;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DevExpress.Maui.CollectionView.Tests {
	public record Person(string Name, string City);

	public class ElementTreeTests {
		[Fact]
		public void VisitsRootFirstDepthFirstAndSkipsNullRoot() {
			var first = new Label();
			var nested = new Label();
			var inner = new Grid { nested };
			var last = new Label();
			var root = new StackLayout { first, inner, last };
			var visited = new List<VisualElement>();
#pragma warning disable CS0612
			ElementTree.IterateOverVisualElements(root, visited.Add);
			ElementTree.IterateOverVisualElements(null, visited.Add);
#pragma warning restore CS0612
			Assert.Equal(new VisualElement[] { root, first, inner, nested, last }, visited);
		}
	}
}

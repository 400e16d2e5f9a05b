/*
 * Builds an app with the collection view handler registered, makes a view over five people grouped
 * by city and sorted by name, turns it into its native list through the handler, and prints that
 * list's rows before and after a group is collapsed.
 */
using System;
using System.Linq;
using Android.Content;
using DevExpress.Android.CollectionView;
using DevExpress.Maui.CollectionView;
using DevExpress.Maui.CollectionView.Internal;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Platform;

var builder = MauiApp.CreateBuilder().UseCollectionView();
// The Android host would hand in its context; here it is one with a density of 2.
builder.Services.AddSingleton(new Context(2));
var app = builder.Build();

var view = new DXCollectionView {
	ItemsSource = new[] {
		new Person("Anna", "Berlin"), new Person("Tom", "Paris"), new Person("Eva", "Berlin"),
		new Person("Max", "Berlin"), new Person("Lea", "Paris")
	},
	GroupDescription = new GroupDescription { FieldName = "City" },
	DisplayMember = "Name",
	ItemSpanCount = 2
};
view.SortDescriptions.Add(new SortDescription { FieldName = "Name" });
// The MauiContext wraps app.Services, so the handler can find the Context registered above; the
// cast expects the handler's platform view to be a DXListViewNative.
var native = (DXListViewNative)view.ToHandler(new MauiContext(app.Services)).PlatformView;

void PrintRows(string title) {
	Console.WriteLine(title);
	foreach(var row in native.Rows)
		Console.WriteLine("  " + string.Join(" | ", row.Select(info => info is GroupItemViewInfo group ? "[" + group.GroupInfo.GroupDisplayText + "]" : ((ItemViewInfo)info).Text)));
}
PrintRows("Rows:");
// The handle -1 names the first group in sorted order, Berlin here. Its header stays visible, its
// three people drop out, and the view then asks its native view to rebuild.
view.CollapseGroup(-1);
PrintRows("Rows after the first group is collapsed:");

/// <summary>
/// These property names are the ones that the FieldName and DisplayMember strings above refer to.
/// </summary>
record Person(string Name, string City);

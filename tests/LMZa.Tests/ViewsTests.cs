using System;
using System.Collections.Generic;
using System.IO;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Xunit;

namespace LMZa.Tests
{
	// The view rules of the stand-in that the app's screens rest on.
	public class ViewsTests
	{
		// A layout the app never inflates (so no shipped file stands in the way), written by the test.
		const string LayoutName = "abc_list_menu_item_layout";

		static void WriteLayout()
		{
			string dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "layout");
			Directory.CreateDirectory(dir);
			File.WriteAllText(System.IO.Path.Combine(dir, LayoutName + ".xml"),
				@"<LinearLayout xmlns:android=""http://schemas.android.com/apk/res/android"" android:orientation=""vertical"">
					<TextView android:id=""@+id/title"" android:text=""Hello"" android:layout_height=""20dp"" />
					<FrameLayout>
						<CheckBox android:id=""@+id/checkbox"" android:visibility=""gone"" />
						<SeekBar android:id=""@+id/seekbar"" />
					</FrameLayout>
					<LMZa.SpeanaSampleView android:id=""@+id/icon"" />
				</LinearLayout>");
		}

		[Fact]
		public void SetContentViewBuildsTheLayoutTree()
		{
			WriteLayout();
			var activity = new Android.App.Activity();
			activity.SetContentView(Resource.Layout.abc_list_menu_item_layout);

			var title = activity.FindViewById<TextView>(Resource.Id.title);
			Assert.Equal("Hello", title.Text);
			Assert.Equal(60, title.LayoutParameters.Height);
			var root = (LinearLayout)title.Parent;
			Assert.Equal(Orientation.Vertical, root.Orientation);
			Assert.Equal(3, root.ChildCount);
			Assert.Equal(ViewStates.Gone, activity.FindViewById<CheckBox>(Resource.Id.checkbox).Visibility);
			Assert.IsType<FrameLayout>(activity.FindViewById<SeekBar>(Resource.Id.seekbar).Parent);
			Assert.IsType<SpeanaSampleView>(root.FindViewById(Resource.Id.icon));

			var row = LayoutInflater.From(activity).Inflate(Resource.Layout.abc_list_menu_item_layout, null);
			Assert.NotSame(title, row.FindViewById(Resource.Id.title));
		}

		[Fact]
		public void EveryShippedLayoutInflates()
		{
			var activity = new Android.App.Activity();
			var failures = new List<string>();
			foreach (var field in typeof(Resource.Layout).GetFields())
			{
				string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "layout", field.Name + ".xml");
				if (field.Name == LayoutName || !File.Exists(file)) continue;
				try { LayoutInflater.From(activity).Inflate((int)field.GetValue(null), null); }
				catch (InflateException e) when (e.Message.StartsWith("Error inflating class LMZa.") && e.Message.EndsWith("class not found"))
				{
					// an app class not joined to the build yet
				}
				catch (Exception e) { failures.Add(field.Name + ": " + e); }
			}
			Assert.True(failures.Count == 0, string.Join("\n", failures));
		}

		class Rows : BaseAdapter<string>
		{
			public List<string> Items = new List<string> { "a", "b", "c" };
			public override string this[int position] => Items[position];
			public override int Count => Items.Count;
			public override long GetItemId(int position) => position;

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				var text = convertView as TextView ?? new TextView(parent.Context);
				text.Text = Items[position];
				return text;
			}
		}

		[Fact]
		public void ListViewLaysOutItsRowsAndRaisesItemEvents()
		{
			var list = new ListView(null) { ChoiceMode = ChoiceMode.Single };
			var adapter = new Rows();
			list.Adapter = adapter;
			Assert.Equal(3, list.ChildCount);
			Assert.Equal("b", ((TextView)list.GetChildAt(1)).Text);
			Assert.Same(list, list.GetChildAt(2).Parent);
			Assert.Equal(1, list.PointToPosition(0, list.GetChildAt(1).Top + 1));

			adapter.Items.RemoveAt(0);
			adapter.NotifyDataSetChanged();
			Assert.Equal(2, list.ChildCount);
			Assert.Equal("c", ((TextView)list.GetChildAt(1)).Text);

			int clicked = -1, longClicked = -1;
			list.ItemClick += (s, e) => clicked = e.Position;
			list.ItemLongClick += (s, e) => longClicked = e.Position;
			list.PerformItemClick(list.GetChildAt(1), 1, 1);
			Assert.Equal(1, clicked);
			Assert.Equal(1, list.CheckedItemPosition);
			Assert.True(list.GetChildAt(0).PerformLongClick());
			Assert.Equal(0, longClicked);
		}

		[Fact]
		public void ControlsRaiseTheirChanges()
		{
			var seek = new SeekBar(null) { Max = 200 };
			var changes = new List<(int, bool)>();
			seek.ProgressChanged += (s, e) => changes.Add((e.Progress, e.FromUser));
			seek.Progress = 300;
			seek.Layout(0, 0, 1000, 40);
			bool stopped = false;
			seek.StopTrackingTouch += (s, e) => stopped = true;
			seek.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 250, 10, MetaKeyStates.None));
			seek.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 500, 10, MetaKeyStates.None));
			Assert.Equal(new[] { (200, false), (50, true), (100, true) }, changes);
			Assert.True(stopped);

			var check = new CheckBox(null);
			bool? isChecked = null;
			check.CheckedChange += (s, e) => isChecked = e.IsChecked;
			check.PerformClick();
			Assert.True(check.Checked);
			Assert.True(isChecked);
		}

		[Fact]
		public void ColorArithmetic()
		{
			var c = Color.Argb(0x80, 0x12, 0x34, 0x56);
			Assert.Equal(unchecked((int)0x80123456), c.ToArgb());
			Assert.Equal((0x80, 0x12, 0x34, 0x56), ((int)c.A, (int)c.R, (int)c.G, (int)c.B));
			int asInt = c;
			Assert.Equal(c.ToArgb(), asInt);
			Assert.Equal(unchecked((int)0xff00ff00), Color.ParseColor("#00ff00").ToArgb());
			Assert.Equal(c, Color.ParseColor("#80123456"));

			Assert.Equal(unchecked((int)0xff00ffff), Color.HSVToColor(new[] { 180f, 1f, 1f }));
			Assert.Equal(unchecked((int)0x40ff8000), Color.HSVToColor(0x40, new[] { 30f, 1f, 1f }));
			var hsv = new float[3];
			Color.ColorToHSV(new Color(unchecked((int)0xff336699)), hsv);
			Assert.Equal(210f, hsv[0], 3);
			Assert.Equal(unchecked((int)0xff336699), Color.HSVToColor(hsv));
			Assert.Equal(210f, new Color(unchecked((int)0xff336699)).GetHue(), 3);
		}
	}
}

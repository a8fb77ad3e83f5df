using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Views;
using Android.Widget;
using Looper = Android.OS.Looper;
using Xunit;

namespace LMZa.Tests
{
	// What the user sees and touches on the started app: the library tabs' rows, the dialogs and popups on the
	// screen, the main screen's buttons (fields of MainActivity, as the app keeps them).
	static class Ui
	{
		public static void Run()
		{
			Looper.MainLooper.RunUntilIdle();
		}

		// Runs the main loop until the condition holds (the player starts songs on its timer thread).
		public static bool RunUntil(Func<bool> condition, double seconds = 5)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				if (DateTime.Now > end)
					return false;
				Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(20));
			}
			return true;
		}

		// Pauses the player once no song is starting on its timer thread (a pause before the start would not hold).
		public static void StopPlaying()
		{
			LMZaMediaPlayerService player = Global.Instance.FLMZaPlayer;
			RunUntil(() => Field<System.Threading.Timer>(player, "FPlayTimer") == null);
			player.Pause(true);
			Run();
		}

		// A view or object the app keeps in a field (e.g. a main-screen button).
		public static T Field<T>(object target, string name)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				if (f != null)
					return (T)f.GetValue(target);
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		// Shows the library tab of the type (Global.PageType) and returns its fragment.
		public static FragmentMusicList Tab(MainActivity main, int type)
		{
			main.FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.viewPager).CurrentItem = Global.Instance.FragPageList.IndexOf(type);
			Run();
			return main.SupportFragmentManager.Fragments.OfType<FragmentMusicList>().Single(f => f.Type == type);
		}

		// The main texts of a list's rows (library rows: titleTextView; other lists: the row's first text).
		public static string Rows(ListView list)
		{
			return string.Join(",", Enumerable.Range(0, list.ChildCount).Select(i => Text(list.GetChildAt(i))));
		}

		static string Text(View row)
		{
			TextView title = row.FindViewById<TextView>(Resource.Id.titleTextView) ?? row.FindViewById<TextView>(Resource.Id.rowtext);
			return title != null ? title.Text : Screen.Texts(row).Split(" | ")[0];
		}

		public static View Row(ListView list, string text)
		{
			for (int i = 0; i < list.ChildCount; i++)
				if (Text(list.GetChildAt(i)) == text)
					return list.GetChildAt(i);
			throw new ArgumentException("no row " + text + " in " + Rows(list));
		}

		public static void Tap(ListView list, string text)
		{
			Tap(list, list.GetPositionForView(Row(list, text)));
		}

		public static void Tap(ListView list, int position)
		{
			View row = list.GetChildAt(position - list.FirstVisiblePosition);
			list.PerformItemClick(row, position, list.GetItemIdAtPosition(position));
			Run();
		}

		public static void LongPress(ListView list, string text)
		{
			Row(list, text).PerformLongClick();
			Run();
		}

		public static void LongPress(ListView list, int position)
		{
			list.GetChildAt(position - list.FirstVisiblePosition).PerformLongClick();
			Run();
		}

		public static void Click(View view)
		{
			view.PerformClick();
			Run();
		}

		// Drags the seek bar (laid out 10 px a step) to the value and lets it go.
		public static void Slide(SeekBar seek, int value)
		{
			seek.Layout(0, 0, seek.Max * 10, 40);
			seek.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, value * 10, 20, 0));
			seek.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, value * 10, 20, 0));
			Run();
		}

		// Waits until the player plays and the main screen's panel shows the song.
		public static void Showing(MainActivity main, string title)
		{
			TextView panel = main.FindViewById<TextView>(Resource.Id.panel_title);
			// the player has started it and no play waits on its timer thread
			LMZaMediaPlayerService player = Global.Instance.FLMZaPlayer;
			Assert.True(RunUntil(() => player.IsPlaying && player.Ready && Field<MusicData>(player, "FPlayData") == null && panel.Text.Trim() == title), "not showing " + title);
		}

		// Taps a song of the artist tab (opening its artist, closing it after) and waits until it plays.
		public static void PlaySong(MainActivity main, string artist, string song)
		{
			ListView artists = Tab(main, Global.PageType.ARTIST_CATEGORY).ListView;
			Tap(artists, artist);
			Tap(artists, song);
			Tap(artists, artist);
			Showing(main, song);
		}

		// Plays the artist's songs from the artist tab's menu and waits until the first one plays.
		public static void PlayArtist(MainActivity main, string artist, string first)
		{
			ListView artists = Tab(main, Global.PageType.ARTIST_CATEGORY).ListView;
			LongPress(artists, artist);
			Pick(TopDialog, 2);
			Showing(main, first);
		}

		// Opens a song's information popup from the artist tab's song menu (its property item).
		public static PopupWindow Info(MainActivity main, string artist, string song)
		{
			ListView artists = Tab(main, Global.PageType.ARTIST_CATEGORY).ListView;
			Tap(artists, artist);
			LongPress(artists, song);
			Pick(TopDialog, 7);
			Tap(artists, artist);
			return Host.Popups.Last();
		}

		// The dialog on top of the screen, and the list it shows (its items or the list view in it).
		public static Dialog TopDialog => Host.Dialogs.Last();

		public static ListView List(Dialog dialog)
		{
			return (dialog as AlertDialog)?.ListView ?? (dialog as Android.Support.V7.App.AlertDialog)?.ListView ?? Find<ListView>(dialog.Window.DecorView);
		}

		public static void Pick(Dialog dialog, int item)
		{
			Tap(List(dialog), item);
		}

		public static T Find<T>(View view) where T : View
		{
			if (view is T found)
				return found;
			if (view is ViewGroup group)
				for (int i = 0; i < group.ChildCount; i++)
					if (Find<T>(group.GetChildAt(i)) is T inner)
						return inner;
			return null;
		}
	}
}

/*
 * Handles a music player's rating-and-category popup, its five-star user rating and a floating,
 * draggable and resizable lyrics window, and also tears down the activity's views and popups. The
 * lyrics popup is built lazily the first time it is shown, and later calls reuse it. LoadLyrics
 * refills the shared FLyrics list and sets FLyricsCurPos to a marker. SyncLyricsPos is then called
 * with the playback time and uses FLyricsCurPos and FLylicsNextPos to highlight and scroll to the
 * current line. The resize, move and maximize handlers share the stored popup position and size
 * fields. Dispose_AllResources calls the per-area dispose helpers in a fixed order.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Widget;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Media;
using Android.Support.V4.Media.Session;
using Android.Provider;
using Android.Views;
using Android.Locations;
using Java.Lang;
using System;
using System.Collections.Generic;
using Android.Support.V4.View;
using Android.Wallpapers;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Preferences;
using Android.Bluetooth;
using Android.Webkit;
using Android.Content.PM;
using Android.Text.Style;
using Android.Text;
using Android.Views.Animations;
using Android.Util;
using Android.Hardware.Fingerprints;
using Android.Net.Wifi;
using System.Threading.Tasks;

using Google.Android.Vending.Licensing;


using Android.Content.Res;

namespace LMZa
{
	public partial class MainActivity
		: AppCompatActivity
			, IServiceConnection
			, ViewPager.IOnPageChangeListener
			, ColorSettingDialog.IOnColorPatternChangedListener
			, View.IOnSystemUiVisibilityChangeListener
			, ILicenseCheckerCallback
	{
		/// <summary>
		/// Does nothing while the matching image is hidden. Otherwise it switches to the artist
		/// category tab, selects the data being rated, and closes the equalizer and rating popups.
		/// Any exception is swallowed and leaves the popups as they were.
		/// </summary>
		void Eval_AlbumArtist_Click(object sender, EventArgs e)
		{
			if(Eval_AlbumArtist_Image.Visibility == ViewStates.Invisible)
			{
				return;
			}
			try
			{
				SetTab(Global.PageType.ARTIST_CATEGORY);
				SelectData(FEvalData);
				DismissEqualizer();
				DismissEvaluatePopup();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Works the same way as the other category clicks but opens the genre tab. If SelectData
		/// throws, the popups stay open because the exception is swallowed.
		/// </summary>
		void Eval_Genre_Click(object sender, EventArgs e)
		{
			if(Eval_Genre_Image.Visibility == ViewStates.Invisible)
			{
				return;
			}
			try
			{
				SetTab(Global.PageType.GENRE_CATEGORY);
				SelectData(FEvalData);
				DismissEqualizer();
				DismissEvaluatePopup();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens the album tab for the rated data, after the same hidden-image check as the other
		/// category clicks.
		/// </summary>
		void Eval_Album_Click(object sender, EventArgs e)
		{
			if(Eval_Album_Image.Visibility == ViewStates.Invisible)
			{
				return;
			}
			try
			{
				SetTab(Global.PageType.ALBUM_CATEGORY);
				SelectData(FEvalData);
				DismissEqualizer();
				DismissEvaluatePopup();
			}
			catch
			{
			}
		}

		void Eval_Artist_Click(object sender, EventArgs e)
		{
			if(Eval_Artist_Image.Visibility == ViewStates.Invisible)
			{
				return;
			}
			try
			{
				SetTab(Global.PageType.ARTIST_CATEGORY);
				SelectData(FEvalData);
				DismissEqualizer();
				DismissEvaluatePopup();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Stores the rating before redrawing the stars. If SetUserEval throws, the stars are not
		/// updated, so the display never shows a rating that was not stored.
		/// </summary>
		void FViewStar5_Click(object sender, EventArgs e)
		{
			try
			{
				Global.Instance.FLMZaFavorites.SetUserEval(FEvalData.ID, 5);
				DispUserEval((byte)5);
			}
			catch
			{
			}
		}

		void FViewStar4_Click(object sender, EventArgs e)
		{
			try
			{
				Global.Instance.FLMZaFavorites.SetUserEval(FEvalData.ID, 4);
				DispUserEval((byte)4);
			}
			catch
			{
			}
		}

		void FViewStar3_Click(object sender, EventArgs e)
		{
			try
			{
				Global.Instance.FLMZaFavorites.SetUserEval(FEvalData.ID, 3);
				DispUserEval((byte)3);
			}
			catch
			{
			}
		}

		void FViewStar2_Click(object sender, EventArgs e)
		{
			try
			{
				Global.Instance.FLMZaFavorites.SetUserEval(FEvalData.ID, 2);
				DispUserEval((byte)2);
			}
			catch
			{
			}
		}

		void FViewStar1_Click(object sender, EventArgs e)
		{
			try
			{
				Global.Instance.FLMZaFavorites.SetUserEval(FEvalData.ID, 1);
				DispUserEval((byte)1);
			}
			catch
			{
			}
		}

		/// <summary>
		/// A score of n lights stars 1 through n and turns the rest off. For example, 3 gives on,
		/// on, on, off, off. Any value outside 1 to 5, including 0, falls to the default case and
		/// leaves every star image unchanged.
		/// </summary>
		void DispUserEval(byte score)
		{
			switch(score)
			{
				case 1:
					FViewStar1.SetImageResource(Resource.Drawable.star_on);
					FViewStar2.SetImageResource(Resource.Drawable.star_off);
					FViewStar3.SetImageResource(Resource.Drawable.star_off);
					FViewStar4.SetImageResource(Resource.Drawable.star_off);
					FViewStar5.SetImageResource(Resource.Drawable.star_off);
					break;

				case 2:
					FViewStar1.SetImageResource(Resource.Drawable.star_on);
					FViewStar2.SetImageResource(Resource.Drawable.star_on);
					FViewStar3.SetImageResource(Resource.Drawable.star_off);
					FViewStar4.SetImageResource(Resource.Drawable.star_off);
					FViewStar5.SetImageResource(Resource.Drawable.star_off);
					break;

				case 3:
					FViewStar1.SetImageResource(Resource.Drawable.star_on);
					FViewStar2.SetImageResource(Resource.Drawable.star_on);
					FViewStar3.SetImageResource(Resource.Drawable.star_on);
					FViewStar4.SetImageResource(Resource.Drawable.star_off);
					FViewStar5.SetImageResource(Resource.Drawable.star_off);
					break;

				case 4:
					FViewStar1.SetImageResource(Resource.Drawable.star_on);
					FViewStar2.SetImageResource(Resource.Drawable.star_on);
					FViewStar3.SetImageResource(Resource.Drawable.star_on);
					FViewStar4.SetImageResource(Resource.Drawable.star_on);
					FViewStar5.SetImageResource(Resource.Drawable.star_off);
					break;

				case 5:
					FViewStar1.SetImageResource(Resource.Drawable.star_on);
					FViewStar2.SetImageResource(Resource.Drawable.star_on);
					FViewStar3.SetImageResource(Resource.Drawable.star_on);
					FViewStar4.SetImageResource(Resource.Drawable.star_on);
					FViewStar5.SetImageResource(Resource.Drawable.star_on);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Called with the playback time. It keeps FLyricsCurPos on the last timed line that has
		/// started and FLylicsNextPos on the next timed line, and it redraws only when the current
		/// line changes.
		/// </summary>
		void SyncLyricsPos(int time)
		{
			if(!((Global)Application).FLyricsDisplay)
			{
				return;
			}
			if(((Global)Application).FIsPlaylistDisplayed)
			{
				return;
			}
			// This marker is set while lyrics are loading and after unsynced lyrics have been
			// shown, so every call returns here until LoadLyricsTask changes it.
			if(FLyricsCurPos == LYRICS_ASYNC_DISABLE)
			{
				return;
			}
			// Lyrics without timing are shown once from the top with no line highlighted. The
			// marker is then set so that later calls stop at the check above.
			if(FNoLyricsSync && FLyricsCurPos == LYRICS_RESET)
			{
				if(FLyricsPopup == null || !FLyricsPopup.IsShowing)
				{
					DispLyricsPopup();
				}
				FLyricsListView.SetSelectionFromTop(0, 0);
				((LyricsListViewAdapater)FLyricsListView.Adapter).CurrentPosition = -1;
				FLyricsCurPos = LYRICS_ASYNC_DISABLE;
				// Empty lyrics close the popup that was just shown. Non-empty lyrics go through
				// DispLyricsPopup a second time.
				if (FLyrics.Count == 0 && FLyricsPopup != null && FLyricsPopup.IsShowing)
				{
					FLyricsPopup.Dismiss();
				}
				else
				{
					if (FLyrics.Count != 0)
					{
						DispLyricsPopup();
					}
				}
				return;
			}
			if(FLyricsPopup == null || !FLyricsPopup.IsShowing)
			{
				DispLyricsPopup();
			}
			bool SetPos = false;
			// A negative position means a fresh start, so the list is scanned for the last timed
			// line whose time is not later than the playback time. Lines with time -1 have no
			// timing and are skipped. For example, times [-1, 1000, 5000, 9000] at time 6000 give
			// position 2, and the scan breaks at 9000.
			if(FLyricsCurPos < 0)
			{
				FLyricsCurPos = 0;
				for (int pos = 0; pos < FLyrics.Count; pos++)
				{
					if (FLyrics[pos].time != -1)
					{
						if (FLyrics[pos].time > time)
						{
							break;
						}

						FLyricsCurPos = pos;
					}
				}
				((LyricsListViewAdapater)FLyricsListView.Adapter).CurrentPosition = FLyricsCurPos;
				SetPos = true;
			}
			else if(FLyrics[FLylicsNextPos].time < time)
			{
				// At the last timed line, the next position is held equal to the current one, so
				// this returns without redrawing.
				if(FLyricsCurPos == FLylicsNextPos)
				{
					return;
				}
				FLyricsCurPos = FLylicsNextPos;
				if (((LyricsListViewAdapater)FLyricsListView.Adapter).CurrentPosition != FLyricsCurPos)
				{
					((LyricsListViewAdapater)FLyricsListView.Adapter).CurrentPosition = FLyricsCurPos;
					SetPos = true;
				}
			}
			if (SetPos)
			{
				// Auto-scroll is skipped while FUserUsingListview is true. The current line is
				// placed about half the list's height down, less OffSet, which is the font size in
				// pixels. The first line, or a list not yet measured (height 0), is placed at the
				// top.
				if (!FUserUsingListview)
				{
					FLyricsListView.SmoothScrollToPositionFromTop(FLyricsCurPos, FLyricsCurPos == 0 || FLyricsListView.Height == 0 ? 0 : FLyricsListView.Height / 2 - OffSet);
				}
				// Finds the first timed line after the current one that starts later than the
				// playback time. Continuing the example, the search from position 2 reaches 9000
				// and sets the next position to 3.
				for (int pos = FLyricsCurPos; pos < FLyrics.Count; pos++)
				{
					if (FLyrics[pos].time != -1 && FLyrics[pos].time > time)
					{
						FLylicsNextPos = pos;
						break;
					}
				}
				// If no later line was found, the old next position may lie behind the current
				// one. It is pulled up to the current position, which makes the end-of-lyrics
				// check above return.
				if (FLyricsCurPos > FLylicsNextPos)
				{
					FLylicsNextPos = FLyricsCurPos;
				}
			}
		}

		/// <summary>
		/// Returns when the popup has never been built, because the list view is created only in
		/// DispLyricsPopup. It also recomputes OffSet so that SyncLyricsPos centers lines for the
		/// new font size.
		/// </summary>
		void UpdateLyricsFont()
		{
			if (FLyricsListView == null)
			{
				return;
			}
			(FLyricsListView.Adapter as LyricsListViewAdapater).FontSize = ((Global)Application).FLyricsFontSize;
			(FLyricsListView.Adapter as LyricsListViewAdapater).NotifyDataSetChanged();
			OffSet = Common.Sp2Px(((Global)Application).FLyricsFontSize, Android.App.Application.Context);
		}

		void DispLyricsPopup()
		{
			MusicData CurrentPlaydata = ((Global)Application).FCurrentPlayData;
			if (CurrentPlaydata == null)
			{
				return;
			}
			// When lyrics display is turned off, this call only hides an existing popup and never
			// creates one.
			if(!((Global)Application).FLyricsDisplay)
			{
				if (FLyricsPopup == null)
				{
					return;
				}
				if (FLyricsPopup.IsShowing)
				{
					FLyricsPopup.Dismiss();
				}
				return;
			}
			// The popup and its handlers are built only once. Later calls reuse them, so the
			// handlers are not attached twice.
			if (FLyricsPopup == null)
			{
				FLyricsPopup = new PopupWindow();
				FLyricsPopup.Width = FLyricsPopupWidth;
				FLyricsPopup.Height = FLyricsPopupHeight;
				FLyricsPopup.WindowLayoutType = WindowManagerTypes.ApplicationPanel;
				// A dark background at alpha 204 out of 255, so the window is partly see-through.
				FLyricsPopupBackground = new ColorDrawable(Color.Argb(204, 0, 1, 17));
				FLyricsPopup.SetBackgroundDrawable(FLyricsPopupBackground);

				View LyricsLayout = LayoutInflater.Inflate(Resource.Layout.Lyrics, null);

				FLyricsPopup.ContentView = LyricsLayout;
				FLyricsPopup.Touchable = true;

				FLyricsTopBar = LyricsLayout.FindViewById<ImageView>(Resource.Id.popup_topbar);
				FLyricsTopBar.Touch += FLyricsTopBar_Touch;

				FLyricsBottomRightResize = LyricsLayout.FindViewById<ImageView>(Resource.Id.popup_bottomright_resize);
				FLyricsBottomRightResize.Touch += FLyricsBottomRightResize_Touch;

				FLyricsBottomLeftResize = LyricsLayout.FindViewById<ImageView>(Resource.Id.popup_bottomleft_resize);
				FLyricsBottomLeftResize.Touch += FLyricsBottomLeftResize_Touch;

				FLyricsButtonMaxMin = LyricsLayout.FindViewById<ImageButton>(Resource.Id.popup_maxmin);
				FLyricsButtonMaxMin.Click += FLyricsButtonMaxMin_Click;

				FLyricsListView = LyricsLayout.FindViewById<ListView>(Resource.Id.popup_lyrics_main);
				FLyricsListView.DividerHeight = 0;
				FLyricsListView.ItemClick += FLyricsListView_ItemClick;
				FLyricsListView.Touch += FLyricsListView_Touch;

				FLyricsCharset = LyricsLayout.FindViewById<TextView>(Resource.Id.popup_charset);
				FLyricsCharset.Click += FLyricsCharset_Click;

				FLyricsListView.Adapter = new LyricsListViewAdapater(((Global)Application), FLyrics, ((Global)Application).FLyricsFontSize);
				OffSet = Common.Sp2Px(((Global)Application).FLyricsFontSize, Android.App.Application.Context);

				// A negative stored position means no position has been chosen yet. The popup then
				// sits right-aligned over the button area and directly above it. For example, a
				// button area 1080 wide and a popup 600 wide give X = 480.
				if (FLyricsPopupX < 0)
				{
					FLyricsPopupX = FHorizontalButtonArea.Width - FLyricsPopupWidth;
				}
				if (FLyricsPopupY < 0)
				{
					int[] location = new int[2];
					FHorizontalButtonArea.GetLocationOnScreen(location);
					FLyricsPopupY = location[1] - FLyricsPopupHeight;
				}
			}
			StartLyricsFadeout();

			UpdateCharsetText(CurrentPlaydata);

			// The resize handles are hidden while maximized, and their touch handlers also ignore
			// input in that state.
			if(FLyricsPopupMaximize)
			{
				FLyricsBottomRightResize.Visibility = ViewStates.Invisible;
				FLyricsBottomLeftResize.Visibility = ViewStates.Invisible;
			}
			else
			{
				FLyricsBottomRightResize.Visibility = ViewStates.Visible;
				FLyricsBottomLeftResize.Visibility = ViewStates.Visible;
			}
			// A maximized popup is anchored just below the info area. Otherwise it uses the stored
			// position kept by the drag and resize handlers.
			if(FLyricsPopupMaximize)
			{
				int[] location_Info = new int[2];
				FInfoArea.GetLocationOnScreen(location_Info);
				int Y = location_Info[1] + FInfoArea.Height;
				int X = location_Info[0];
				FLyricsPopup.ShowAtLocation(LMZaViewPager, GravityFlags.NoGravity, X, Y);
			}
			else
			{
				FLyricsPopup.ShowAtLocation(LMZaViewPager, GravityFlags.NoGravity, FLyricsPopupX, FLyricsPopupY);
			}
			// Re-enables auto-scroll in SyncLyricsPos each time the popup is shown.
			FUserUsingListview = false;
		}

		/// <summary>
		/// A finger down, or any action other than Move and Up, clears the fade so the controls
		/// stay visible. Lifting the finger starts the fade again.
		/// </summary>
		void FLyricsListView_Touch(object sender, View.TouchEventArgs e)
		{
			switch (e.Event.Action)
			{
				case MotionEventActions.Up:
					StartLyricsFadeout();
					break;

				case MotionEventActions.Move:
					break;

				default:
					ResetLyricsFadeout();
					break;
			}

			// The event is left unhandled so the list can still scroll and receive item clicks.
			e.Handled = false;
		}

		/// <summary>
		/// Data with a negative ID always shows S-JIS, and FLyricsCharset_Click refuses to toggle
		/// it. Other data shows the global charset setting, and an unknown value leaves the label
		/// as it is.
		/// </summary>
		void UpdateCharsetText(MusicData AData)
		{
			if(AData.ID < 0)
			{
				if(FLyricsCharset.Text != "S-JIS")
				{
					FLyricsCharset.Text = "S-JIS";
				}
				FLyricsCharset.Invalidate();
				return;
			}

			switch(((Global)Application).FLyricsCharset)
			{
				case LyricsCharset.UTF8:
					FLyricsCharset.Text = "UTF-8";
					break;

				case LyricsCharset.SJIS:
					FLyricsCharset.Text = "S-JIS";
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Switches the global charset between UTF-8 and S-JIS and reloads the lyrics with the new
		/// choice. This is ignored when nothing is playing or the ID is negative.
		/// </summary>
		void FLyricsCharset_Click(object sender, EventArgs e)
		{
			MusicData CurrentPlaydata = ((Global)Application).FCurrentPlayData;
			if (CurrentPlaydata == null)
			{
				return;
			}
			if (((Global)Application).FCurrentPlayData.ID < 0)
			{
				return;
			}

			switch (((Global)Application).FLyricsCharset)
			{
				case LyricsCharset.UTF8:
					((Global)Application).FLyricsCharset = LyricsCharset.SJIS;
					break;

				case LyricsCharset.SJIS:
					((Global)Application).FLyricsCharset = LyricsCharset.UTF8;
					break;

				default:
					break;
			}

			UpdateCharsetText(CurrentPlaydata);
			LoadLyrics(CurrentPlaydata);

			StartLyricsFadeout();
		}

		/// <summary>
		/// The marker is set before the load is queued, so SyncLyricsPos stops touching FLyrics
		/// while it is being rebuilt. RunOnUiThread runs the load at once when already on the UI
		/// thread and posts it otherwise.
		/// </summary>
		void LoadLyrics(MusicData AData)
		{
			FLyricsCurPos = LYRICS_ASYNC_DISABLE;
			RunOnUiThread(() => LoadLyricsTask(AData));
		}

		/// <summary>
		/// Hands the shared FLyrics list to LyricGetter, then stores whether the result lacks
		/// timing. Setting the reset marker last lets the next SyncLyricsPos call take the unsynced
		/// path or rescan from the start.
		/// </summary>
		void LoadLyricsTask(MusicData AData)
		{
			Lyric.LyricGetter LG = new Lyric.LyricGetter(FLyrics, AData, ((Global)Application).FLyricsCharset);
			FNoLyricsSync = LG.NoLyricsSync;
			FLyricsCurPos = LYRICS_RESET;
		}


		/// <summary>
		/// Tapping a timed line seeks playback to that line and stops any digest play. The reset
		/// marker makes the next sync rescan, because the playback time has jumped. Untimed lines,
		/// and taps made while loading, only restart the fade.
		/// </summary>
		void FLyricsListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			if(FLyricsCurPos == LYRICS_ASYNC_DISABLE)
			{
				StartLyricsFadeout();
				return;
			}
			LyricData LD = FLyrics[e.Position];
			if (LD.time >= 0)
			{
				 CancelDigestPlay();
				((Global)Application).FLMZaPlayer.Seek(LD.time);
				if (FLyricsCurPos != LYRICS_ASYNC_DISABLE)
				{
					FLyricsCurPos = LYRICS_RESET;
				}
			}

			StartLyricsFadeout();
		}

		void FLyricsButtonMaxMin_Click(object sender, EventArgs e)
		{
			FLyricsPopupMaximize = !FLyricsPopupMaximize;
			LyricsPopupMaxMin();
			StartLyricsFadeout();
		}

		/// <summary>
		/// When maximized, the popup fills the space from the bottom of the info area to the top of
		/// the button area, at the info area's width. For example, an info area with top 200 and
		/// height 300 over buttons at 1700 gives Y 500 and height 1200. Otherwise the stored
		/// rectangle is restored.
		/// </summary>
		void LyricsPopupMaxMin()
		{
			if(FLyricsPopupMaximize)
			{
				FLyricsButtonMaxMin.SetImageResource(Resource.Drawable.minimize);
				FLyricsBottomRightResize.Visibility = ViewStates.Invisible;
				FLyricsBottomLeftResize.Visibility = ViewStates.Invisible;
				int[] location_Info = new int[2];
				FInfoArea.GetLocationOnScreen(location_Info);
				int[] location_Bottom = new int[2];
				FHorizontalButtonArea.GetLocationOnScreen(location_Bottom);
				int Height = location_Bottom[1] - location_Info[1] - FInfoArea.Height;
				int Width = FInfoArea.Width;
				int Y = location_Info[1] + FInfoArea.Height;
				int X = location_Info[0];
				FLyricsPopup.Update(X, Y, Width, Height);
			}
			else
			{
				FLyricsButtonMaxMin.SetImageResource(Resource.Drawable.maximize);
				FLyricsBottomRightResize.Visibility = ViewStates.Visible;
				FLyricsBottomLeftResize.Visibility = ViewStates.Visible;
				FLyricsPopup.Update(FLyricsPopupX, FLyricsPopupY, FLyricsPopupWidth, FLyricsPopupHeight);
			}
		}

		/// <summary>
		/// Removing the animation from the four overlay controls cancels the fade, so they are
		/// drawn normally while the user touches the popup.
		/// </summary>
		void ResetLyricsFadeout()
		{
			FLyricsBottomLeftResize.Animation = null;
			FLyricsBottomRightResize.Animation = null;
			FLyricsButtonMaxMin.Animation = null;
			FLyricsCharset.Animation = null;
		}

		/// <summary>
		/// The same FLyricsFadeOut animation is started on all four overlay controls.
		/// </summary>
		void StartLyricsFadeout()
		{
			FLyricsBottomLeftResize.StartAnimation(FLyricsFadeOut);
			FLyricsBottomRightResize.StartAnimation(FLyricsFadeOut);
			FLyricsButtonMaxMin.StartAnimation(FLyricsFadeOut);
			FLyricsCharset.StartAnimation(FLyricsFadeOut);
		}

		void FLyricsTopBar_Touch(object sender, View.TouchEventArgs e)
		{
			int x = (int)e.Event.RawX;
			int y = (int)e.Event.RawY;
			switch (e.Event.Action)
			{
				// Records the top bar's screen position as the popup position, and the finger's
				// offset from it. Move keeps that offset, so the popup follows the finger without
				// jumping.
				case MotionEventActions.Down:
					int[] location = new int[2];
					FLyricsTopBar.GetLocationOnScreen(location);
					FLyricsPopupX = location[0];
					FLyricsPopupY = location[1];
					FLyricsPopupDx = FLyricsPopupX - x;
					FLyricsPopupDy = FLyricsPopupY - y;
					break;

				case MotionEventActions.Move:
					FLyricsPopupX = x + FLyricsPopupDx;
					FLyricsPopupY = y + FLyricsPopupDy;
					// Passing -1 for both sizes moves the popup and keeps its current size.
					FLyricsPopup.Update(FLyricsPopupX, FLyricsPopupY, -1, -1);
					break;

					case MotionEventActions.Up:
					StartLyricsFadeout();
					break;

				 default:
					break;
				}
		}

		/// <summary>
		/// Dragging this handle moves the left edge with the finger while the top stays fixed.
		/// Width grows as the finger moves left, and height grows as it moves down.
		/// </summary>
		void FLyricsBottomLeftResize_Touch(object sender, View.TouchEventArgs e)
		{
			if(FLyricsPopupMaximize)
			{
				return;
			}
			int abs_x = (int)e.Event.RawX;
			int abs_y = (int)e.Event.RawY;

			switch (e.Event.Action)
			{
				case MotionEventActions.Down:
					int[] location = new int[2];
					FLyricsTopBar.GetLocationOnScreen(location);
					FLyricsPopupY = location[1];
					FLyricsPopupWidth = FLyricsPopup.Width;
					FLyricsPopupHeight = FLyricsPopup.Height;
					FLyricsPopupStartX_Abs = abs_x;
					FLyricsPopupStartY_Abs = abs_y;
					break;

				case MotionEventActions.Move:
					// The left edge is set to the finger's x even when the width is clamped below.
					FLyricsPopupX = abs_x;
					int NewWidth;
					if (FLyricsPopupStartX_Abs > abs_x)
					{
						NewWidth = FLyricsPopupWidth + (FLyricsPopupStartX_Abs - abs_x);
					}
					else
					{
						NewWidth = FLyricsPopupWidth - (abs_x - FLyricsPopupStartX_Abs);
					}
					int NewHeight;
					if (FLyricsPopupStartY_Abs > abs_y)
					{
						NewHeight = FLyricsPopupHeight - (FLyricsPopupStartY_Abs - abs_y);
					}
					else
					{
						NewHeight = FLyricsPopupHeight + (abs_y - FLyricsPopupStartY_Abs);
					}
					// The size is clamped to 100 to 300 dp wide and 100 to 500 dp tall. For
					// example, a start width of 600 px dragged 100 px to the left asks for 700 px,
					// which is then limited to 300 dp in pixels.
					int Width_min = Common.Dp2Px(100, ApplicationContext);
					int Width_max = Common.Dp2Px(300, ApplicationContext);
					int Height_min = Common.Dp2Px(100, ApplicationContext);
					int Height_max = Common.Dp2Px(500, ApplicationContext);

					if (NewWidth < Width_min)
					{
						NewWidth = Width_min;
					}
					if (NewWidth > Width_max)
					{
						NewWidth = Width_max;
					}
					if (NewHeight < Height_min)
					{
						NewHeight = Height_min;
					}
					if (NewHeight > Height_max)
					{
						NewHeight = Height_max;
					}

					FLyricsPopup.Update(FLyricsPopupX, FLyricsPopupY, NewWidth, NewHeight);
					break;

					// The final size is stored on release, so later moves, maximize-restore and
					// re-showing keep it.
					case MotionEventActions.Up:
					StartLyricsFadeout();
					FLyricsPopupWidth = FLyricsPopup.Width;
					FLyricsPopupHeight = FLyricsPopup.Height;
					break;

				 default:
					break;
				}
		}
		/// <summary>
		/// Pins the top-left corner at the top bar's position. Width grows as the finger moves
		/// right, and height grows as it moves down, within the same dp limits as the left handle.
		/// </summary>
		void FLyricsBottomRightResize_Touch(object sender, View.TouchEventArgs e)
		{
			if(FLyricsPopupMaximize)
			{
				return;
			}
			int abs_x = (int)e.Event.RawX;
			int abs_y = (int)e.Event.RawY;
			switch (e.Event.Action)
			{
				case MotionEventActions.Down:
					int[] location = new int[2];
					FLyricsTopBar.GetLocationOnScreen(location);
					FLyricsPopupX = location[0];
					FLyricsPopupY = location[1];
					FLyricsPopupWidth = FLyricsPopup.Width;
					FLyricsPopupHeight = FLyricsPopup.Height;
					FLyricsPopupStartX_Abs = abs_x;
					FLyricsPopupStartY_Abs = abs_y;
					FLyricsPopupDx = FLyricsPopupX - abs_x;
					FLyricsPopupDy = FLyricsPopupY - abs_y;
					break;

				case MotionEventActions.Move:
					int NewWidth;
					if (FLyricsPopupStartX_Abs > abs_x)
					{
						NewWidth = FLyricsPopupWidth - (FLyricsPopupStartX_Abs - abs_x);
					}
					else
					{
						NewWidth = FLyricsPopupWidth + (abs_x - FLyricsPopupStartX_Abs);
					}
					int NewHeight;
					if (FLyricsPopupStartY_Abs > abs_y)
					{
						NewHeight = FLyricsPopupHeight - (FLyricsPopupStartY_Abs - abs_y);
					}
					else
					{
						NewHeight = FLyricsPopupHeight + (abs_y - FLyricsPopupStartY_Abs);
					}
					int Width_min = Common.Dp2Px(100, ApplicationContext);
					int Width_max = Common.Dp2Px(300, ApplicationContext);
					int Height_min = Common.Dp2Px(100, ApplicationContext);
					int Height_max = Common.Dp2Px(500, ApplicationContext);

					if (NewWidth < Width_min)
					{
						NewWidth = Width_min;
					}
					if (NewWidth > Width_max)
					{
						NewWidth = Width_max;
					}
					if (NewHeight < Height_min)
					{
						NewHeight = Height_min;
					}
					if (NewHeight > Height_max)
					{
						NewHeight = Height_max;
					}
					FLyricsPopup.Update(FLyricsPopupX, FLyricsPopupY, NewWidth, NewHeight);
					break;

				case MotionEventActions.Up:
					StartLyricsFadeout();
					FLyricsPopupWidth = FLyricsPopup.Width;
					FLyricsPopupHeight = FLyricsPopup.Height;
					break;

				default:
					break;
			}
				}

		#region インスタンス破棄

		/// <summary>
		/// Closes the popups and then calls each area's dispose helper in turn.
		/// Dispose_ListViewResources runs before Dispose_LMZaViewPager, so the music lists are
		/// unhooked before their fragments are disposed.
		/// </summary>
		void Dispose_AllResources()
		{
			if(FAlbumArtPopup != null && FAlbumArtPopup.IsShowing)
			{
				FAlbumArtPopup.Dismiss();
			}

			if(FDispButtonSettingPopup != null && FDispButtonSettingPopup.IsShowing)
			{
				// ButtonSettingProc runs while the button-settings popup is still showing, before
				// it is dismissed.
				ButtonSettingProc();
				FDispButtonSettingPopup.Dismiss();
			}

			Dispose_HelperResources();
			DisposeEQPopupResouces();
			Dispose_SpeanaSettingResources();
			Dispose_ColorChangerSettingResources();
			Dispose_DigestSetteingResources();
			Dispose_QueueDropdownResources();
			Dispose_ListViewResources();
			Dispose_LMZaViewPager();
			Dispose_ButtonResource();
			Dispose_SpeanaResource();
			Dispose_PlaylistResources();
			Dispose_Resources();
			Dispose_VolumeViewResources();

			FFileDialog?.Dispose();
			FFileDialog = null;
		}

		//プレイリスト（左のドロワー）の破棄
		void Dispose_PlaylistResources()
		{
			if (FDrawerListView != null)
			{
				try
				{
					// The adapter is detached before it is disposed, so the list never holds a
					// disposed adapter.
					var LAdapter = FDrawerListView.Adapter;
					FDrawerListView.Adapter = null;
					LAdapter?.Dispose();
				}
				catch
				{
				}
				// The finally block clears the field even when Dispose throws, and the remaining
				// views are still processed.
				try {FDrawerListView.Dispose();} catch {} finally {FDrawerListView = null;}
			}
			try {FDrawerListTitleText?.Dispose();} catch {} finally {FDrawerListTitleText = null;}
			try {FDrawerTitleText?.Dispose();} catch {} finally {FDrawerTitleText = null;}
			try {FDrawerFromText?.Dispose();} catch {} finally {FDrawerFromText = null;}
			try {FDrawerModeText?.Dispose();} catch {} finally {FDrawerModeText = null;}
			try {FSelectModeButton?.Dispose();} catch {} finally {FSelectModeButton = null;}
			try {FPlayListDeleteButton?.Dispose();} catch {} finally {FPlayListDeleteButton = null;}
			try {FPlayListEditImportButton?.Dispose();} catch {} finally {FPlayListEditImportButton = null;}
			try {FPlayListEditNameExportButton?.Dispose();} catch {} finally {FPlayListEditNameExportButton = null;}
			try {FPlayListButtonNew?.Dispose();} catch {} finally {FPlayListButtonNew = null;}
			try {FPlayListButtonRandom?.Dispose();} catch {} finally {FPlayListButtonRandom = null;}
			try {FPlayListButtonRoot?.Dispose();} catch {} finally {FPlayListButtonRoot = null;}
			try {FDrawereLayout?.Dispose();} catch {} finally {FDrawereLayout = null;}
			try {FLeftDrawerLayout?.Dispose();} catch {} finally {FLeftDrawerLayout = null;}
			try {FPlaylistSpace?.Dispose();} catch {} finally {FPlaylistSpace = null;}
		}

		//音量・バッテリー表示の破棄
		void Dispose_VolumeViewResources()
		{
			// Each panel is cleaned up internally, removed from its parent and disposed. Null
			// panels are skipped, and both fields are cleared afterwards.
			foreach (VolumeView LView in new VolumeView[] { FVolumePanel, FBatteryPanel })
			{
				if (LView == null)
				{
					continue;
				}
				LView.Dispose_VolumeViewResources();
				try {(LView.Parent as ViewGroup)?.RemoveView(LView);} catch {}
				try {LView.Dispose();} catch {}
			}
			FVolumePanel = null;
			FBatteryPanel = null;
		}

		//破棄を待っているフラグメント（設定画面・ダイアログ）を破棄する
		void DisposeDestroyedFragments()
		{
			// Disposes each fragment in the shared queue and ignores any failure. The list is
			// cleared afterwards so no fragment is disposed twice.
			List<Android.Support.V4.App.Fragment> LFragments = Global.Instance.FFragmentsToDispose;
			foreach (var LFragment in LFragments)
			{
				try {LFragment?.Dispose();} catch {}
			}
			LFragments.Clear();
		}

		void Dispose_ListViewResources()
		{
			IList<Android.Support.V4.App.Fragment> fragments = SupportFragmentManager.Fragments;

			if (fragments != null)
			{
				for (int i = 0; i < fragments.Count; i++)
				{
					if (fragments[i] is FragmentMusicList)
					{
						// The using blocks dispose the wrappers for the fragment view and the list
						// at the end of each block.
						using (var FragView = fragments[i].View)
						{
							using (var lv = FragView.FindViewById<ListView>(Resource.Id.list))
							{
								try
								{
									lv.ItemClick -= Lv_ItemClick;
								}
								catch
								{
								}
								try
								{
									// The long-click listener is detached before it is disposed,
									// so the list never holds a disposed listener.
									var LListener = lv.OnItemLongClickListener;
									lv.OnItemLongClickListener = null;
									LListener.Dispose();
								}
								catch
								{
								}
								try
								{
									var LAdapter = lv.Adapter;
									lv.Adapter = null;
									LAdapter?.Dispose();
								}
								catch
								{
								}
								// Clears the adapter again, in case the step above threw before it
								// could.
								try
								{
									lv.Adapter = null;
								}
								catch
								{
								}
							}
						}
					}
				}
			}
		}

		void Dispose_LMZaViewPager()
		{
			if (LMZaViewPager == null)
			{
				return;
			}
			// Page-change listeners are removed first, so disposing the fragments and adapter
			// triggers no page callbacks on this activity.
			LMZaViewPager.ClearOnPageChangeListeners();
			IList<Android.Support.V4.App.Fragment> fragments = SupportFragmentManager.Fragments;
			if (fragments != null)
			{
				for (int i = 0; i < fragments.Count; i++)
				{
					if (fragments[i] is FragmentMusicList)
					{
						try
						{
							fragments[i].Dispose();
						}
						catch
						{
						}
					}
				}
			}
			try
			{
				LMZaViewPager.Adapter.Dispose();
			}
			catch
			{
			}
			if (LMZaViewPager != null)
			{
				try
				{
					LMZaViewPager.Dispose();
				}
				catch
				{
				}
				LMZaViewPager = null;
			}
		}
		#endregion
	}
}

/*
 * Binds MusicData items to the rows of a ListView for the play list, the directory view and the
 * artist, album and genre category trees, reusing rows through a view holder kept in each row's
 * Tag. GetView fills the text, indent, icons and checkbox for one row, then shows album art from
 * the shared bitmap cache in Global or starts GetArtworkAsync. That call runs GetArtWork on a
 * worker thread, gated by AsyncCounter, and stores the result in the cache on return. Each
 * holder's id records which item the row currently wants art for, so a load that finishes after
 * the row was recycled is not displayed.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Media.Session;
using Android.OS;
using Android.Support.V4.Media;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using Java.IO;

namespace LMZa
{
	/// <summary>
	/// The icon drawables are shared by every row, so a colour filter set for one row changes the
	/// icon in all rows that show it.
	/// </summary>
	public class MusicListViewAdapater : BaseAdapter<MusicData>
	{
		/// <summary>
		/// A null list acts as an empty adapter: Count is 0, the indexer returns null and GetView
		/// returns null.
		/// </summary>
		List<MusicData> items;
		/// <summary>
		/// Compared by reference in GetView to pick the focused title colour; it has no getter.
		/// </summary>
		MusicData selectedItem;
		Global global;
		LayoutInflater inflater;

		/// <summary>
		/// Derives from Java.Lang.Object so that it can be stored in View.Tag and found again when
		/// Android hands back a recycled row.
		/// </summary>
		class MyViewHolder : Java.Lang.Object
		{
			/// <summary>
			/// ID of the item whose art this row expects; for category rows it is replaced by the
			/// representative song's ID, and background loads compare against it to detect
			/// recycling.
			/// </summary>
			public long id;

			public TextView textNo;
			public TextView textMain;
			public TextView textSub1;
			public TextView textSub2;
			public TextView textSub3;
			public ImageView listIcon;
			public ImageView check;

			/// <summary>
			/// The last colours applied through this holder, kept so an unchanged colour does not
			/// re-tint the shared drawables; DirectoryColor is also used for the stop icon on the
			/// play page.
			/// </summary>
			public global::Android.Graphics.Color TitleColor;
			public global::Android.Graphics.Color DirectoryColor;
			public global::Android.Graphics.Color NoArtworkColor;

			public ImageView albumArt;
			/// <summary>
			/// Null means art must still be looked up, an empty string means a load already found
			/// no art, and any other value is the path of the item whose bitmap is shown.
			/// </summary>
			public string BitmapPath;
		};
		/// <summary>
		/// Every holder and row inflated by this adapter, kept only so that Dispose can release
		/// them.
		/// </summary>
		List<MyViewHolder> ViewHolderList = new List<MyViewHolder>();
		List<View> ViewList = new List<View>();

		/// <summary>
		/// A Global.PageType value; it picks the layout branch in GetView and the level setting in
		/// CategoryDepth.
		/// </summary>
		int type;
		int fontsize;
		int categoryDepth;
		/// <summary>
		/// Built by the CategoryDepth setter; entry Level-1 says what kind of category sits at that
		/// depth, where "0" selects artist images and "1" album images in the checks below.
		/// </summary>
		string[] categoryLevel;
		string songStr;
		/// <summary>
		/// Left indent in pixels added to every row's nesting indent.
		/// </summary>
		int padding;

		Drawable iconSong;
		Drawable iconFolder;
		Drawable iconFolder2;
		Drawable iconCheckbox;
		Drawable iconCheckboxUnchecked;
		Drawable iconStop;

		/// <summary>
		/// GetArtWork admits at most MAX_ASYNC_TASK loads at once, counted in AsyncCounter; with 1,
		/// decoding is serialised.
		/// </summary>
		int MAX_ASYNC_TASK = 1;
		int AsyncCounter = 0;
		/// <summary>
		/// Copied from Global on each GetView and read later when an async load completes.
		/// </summary>
		bool doFadeIn;

		// Current Playing list
		public List<MusicData> CurrentMusicList { get { return items; } set { items = value; } }
		/// <summary>
		/// Releases the Java peers of every cached child view, the icons and all inflated rows
		/// before the base adapter disposes itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (MyViewHolder viewHolder in ViewHolderList)
				{
					viewHolder.textNo?.Dispose();
					viewHolder.textNo = null;
					viewHolder.textMain?.Dispose();
					viewHolder.textMain = null;
					viewHolder.textSub1?.Dispose();
					viewHolder.textSub1 = null;
					viewHolder.textSub2?.Dispose();
					viewHolder.textSub2 = null;
					viewHolder.textSub3?.Dispose();
					viewHolder.textSub3 = null;
					viewHolder.listIcon?.Dispose();
					viewHolder.listIcon = null;
					viewHolder.albumArt?.Dispose();
					viewHolder.albumArt = null;
					viewHolder.check?.Dispose();
					viewHolder.check = null;

					viewHolder.Dispose();
				}

				iconSong.Dispose();
				iconSong = null;
				iconFolder.Dispose();
				iconFolder = null;
				iconFolder2.Dispose();
				iconFolder2 = null;
				iconCheckbox.Dispose();
				iconCheckbox = null;
				iconCheckboxUnchecked.Dispose();
				iconCheckboxUnchecked = null;

				ViewHolderList?.Clear();

				ViewList?.ForEach(m =>
				{
					m.Dispose();
				});

				ViewList?.Clear();
			}

			// Call this before Derived type disposes, and leave disposing
			// the base class to do it's own disposing.
			base.Dispose(disposing);

		}

		/// <summary>
		/// CategoryDepth is set through the property, which reads global and type, so those two
		/// fields must be assigned before it.
		/// </summary>
		public MusicListViewAdapater(Global App, List<MusicData> AList, int AType, int AFontSize, int ACategoryDepth)
		{
			global = App;
			items = AList;
			type = AType;
			fontsize = AFontSize;
			CategoryDepth = ACategoryDepth;

			// Pic1枚の場合はpadding多め
			if (App.FSelectorImage)
			{
				padding = Common.Dp2Px(4, App.ApplicationContext);
			}
			else
			{
				padding = Common.Dp2Px(8, App.ApplicationContext);
			}
			// Inflater and strings come from the application context, not from an activity.
			inflater = (LayoutInflater)Application.Context.GetSystemService(Context.LayoutInflaterService);
			songStr = Application.Context.GetString(Resource.String.song_str);
			// Context.GetDrawable needs API 21, so older releases go through
			// Resources.GetDrawable.
			if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
			{
				iconSong = Application.Context.Resources.GetDrawable(Resource.Drawable.song2);
				iconFolder = Application.Context.Resources.GetDrawable(Resource.Drawable.folder2);
				iconFolder2 = Application.Context.Resources.GetDrawable(Resource.Drawable.folder_open2);
				iconCheckbox = Application.Context.Resources.GetDrawable(Resource.Drawable.checkbox_chk);
				iconCheckboxUnchecked = Application.Context.Resources.GetDrawable(Resource.Drawable.checkbox_unchk);
				iconStop = Application.Context.Resources.GetDrawable(Resource.Drawable.stop2);
			}
			else
			{
				iconSong = Application.Context.GetDrawable(Resource.Drawable.song2);
				iconFolder = Application.Context.GetDrawable(Resource.Drawable.folder2);
				iconFolder2 = Application.Context.GetDrawable(Resource.Drawable.folder_open2);
				iconCheckbox = Application.Context.GetDrawable(Resource.Drawable.checkbox_chk);
				iconCheckboxUnchecked = Application.Context.GetDrawable(Resource.Drawable.checkbox_unchk);
				iconStop = Application.Context.GetDrawable(Resource.Drawable.stop2);
			}
			// Mutate gives the checkbox drawables their own state, so the colour filters set in
			// GetView do not reach other users of the same resources.
			iconCheckbox.Mutate();
			iconCheckboxUnchecked.Mutate();
		}

		public MusicData SelectedItem
		{
			set
			{
				selectedItem = value;
			}
		}

		/// <summary>
		/// Applied in sp to the title on the next GetView, and to the number on the play page.
		/// </summary>
		public int MainFontSize
		{
			set
			{
				fontsize = value;
			}
		}

		/// <summary>
		/// The setter rebuilds categoryLevel from the level setting for the current page type; for
		/// other page types cgl stays empty and Split yields one empty entry.
		/// </summary>
		public int CategoryDepth
		{
			get
			{
				return categoryDepth;
			}
			set
			{
				categoryDepth = value;
				string cgl = "";
				switch (type)
				{
					case Global.PageType.ARTIST_CATEGORY:
						cgl = global.FArtistLevel;
						break;
					case Global.PageType.ALBUM_CATEGORY:
						cgl = global.FAlbumLevel;
						break;
					case Global.PageType.GENRE_CATEGORY:
						cgl = global.FGenreLevel;
						break;
				}
				// For example a setting of "0,1" gives {"0","1"}, so a category at Level 1 reads
				// "0" and one at Level 2 reads "1".
				categoryLevel = cgl.Split(',');
			}
		}


		public override MusicData this[int position]
		{
			get
			{
				if (items == null)
				{
					return null;
				}
				return items[position];
			}
		}

		public override int Count
		{
			get
			{
				if (items == null)
				{
					return 0;
				}
				return items.Count;
			}
		}

		/// <summary>
		/// The position itself serves as the row ID.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// Reuses convertView when given, fills it for items[position] by page type, then decides
		/// whether the album art view is shown and where its image comes from.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			if (items == null)
			{
				return null;
			}
			// A position past the end falls back to the first item.
			if (position >= items.Count)
			{
				position = 0;
			}
			MusicData data = items[position];
			View view = convertView;
 			MyViewHolder holder;
			LMZaColor.ClassColorPatternSet cpref = global.FLMZaColor;
			doFadeIn = global.FImageLoadFadeIn;
			// A new row is inflated, its child views are cached in a holder, and both are recorded
			// for Dispose.
			if (view == null)
			{
				view = inflater.Inflate(Resource.Layout.music_item, null);
				holder = new MyViewHolder();
				holder.textNo = view.FindViewById<TextView>(Resource.Id.noTextView);
				holder.textMain = view.FindViewById<TextView>(Resource.Id.titleTextView);
				holder.textSub1 = view.FindViewById<TextView>(Resource.Id.subTextView1);
				holder.textSub2 = view.FindViewById<TextView>(Resource.Id.subTextView2);
				holder.textSub3 = view.FindViewById<TextView>(Resource.Id.subTextView3);
				holder.listIcon = view.FindViewById<ImageView>(Resource.Id.listIcon);
				holder.albumArt = view.FindViewById<ImageView>(Resource.Id.albumArt);
				holder.check = view.FindViewById<ImageView>(Resource.Id.listCheck);
				view.Tag = holder;

				ViewHolderList.Add(holder);
				ViewList.Add(view);

			}
			else
			{
				holder = view.Tag as MyViewHolder;
				// A recycled row showing a directory has its art hidden; new rows keep the
				// layout's default visibility.
				if (data.DataType == MusicDataType.Directory)
				{
					if (holder.albumArt.Visibility != ViewStates.Gone)
					{
						holder.albumArt.Visibility = ViewStates.Gone;   // フォルダ表示の場合は非表示で固定
					}
				}
			}
			// Setting id first makes any load still running for this row's previous item see a
			// mismatch and discard its result.
			holder.id = data.ID;
			// BitmapPath is kept only when the row is rebound to the same file, so the bitmap
			// already shown is not loaded again.
			if (holder.BitmapPath != data.AbsolutePath)
			{
				holder.BitmapPath = null;
			}
			holder.textMain.SetTextSize(ComplexUnitType.Sp, fontsize);

			// Edit Mode
			if (global.GEditMode)
			{
				// In edit mode only leaf songs get a checkbox, and Flag chooses the checked or
				// unchecked image tinted with the title colour.
				if (data.DataType == MusicDataType.Category ||
					data.DataType == MusicDataType.Directory)
				{
					holder.check.Visibility = ViewStates.Gone;
				}
				else
				{
					if (data.Flag == true)
					{
						iconCheckbox.SetColorFilter(cpref.ColorTitle, PorterDuff.Mode.SrcIn);
						holder.check.SetImageDrawable(iconCheckbox);
					}
					else
					{
						iconCheckboxUnchecked.SetColorFilter(cpref.ColorTitle, PorterDuff.Mode.SrcIn);
						holder.check.SetImageDrawable(iconCheckboxUnchecked);
					}
					holder.check.Invalidate();
					holder.check.Visibility = ViewStates.Visible;
				}
			}
			else
			{
				holder.check.Visibility = ViewStates.Gone;
			}

			if (data == null)
			{
				return view;
			}
			// The selected item is matched by reference, not by ID.
			if (selectedItem == data)
			{
				holder.textMain.SetTextColor(cpref.ColorTitleFocused);
				holder.textNo.SetTextColor(cpref.ColorTitleFocused);
			}
			else
			{
				holder.textMain.SetTextColor(cpref.ColorTitle);
				holder.textNo.SetTextColor(cpref.ColorTitle);
			}
			if (type == Global.PageType.PLAY)       // 再生ページの場合
			{
				// Only the row whose ID equals FPlayStopID shows the stop icon; every other row on
				// the play page hides the icon.
				if (global.FPlayStopID == data.ID)       // ストップ指定が有る場合
				{
					if (holder.DirectoryColor != cpref.ColorTitleFocused)
					{
						holder.DirectoryColor = cpref.ColorTitleFocused;
						iconStop.SetColorFilter(cpref.ColorTitleFocused, PorterDuff.Mode.SrcIn);
					}

					holder.listIcon.SetImageDrawable(iconStop);
					if (holder.listIcon.Visibility != ViewStates.Visible)
					{
						holder.listIcon.Visibility = ViewStates.Visible;
					}
				}
				else
				{
					if (holder.listIcon.Visibility != ViewStates.Gone)
					{
						holder.listIcon.Visibility = ViewStates.Gone;
					}
				}
			}
			else if (data.DataType == MusicDataType.Category ||
				data.DataType == MusicDataType.Directory)
			{
				if (holder.DirectoryColor != cpref.ColorDirectory)
				{
					holder.DirectoryColor = cpref.ColorDirectory;
					iconFolder.SetColorFilter(cpref.ColorDirectory, PorterDuff.Mode.SrcIn);
					iconFolder2.SetColorFilter(cpref.ColorDirectory, PorterDuff.Mode.SrcIn);
				}
				// For category and directory rows Flag selects the open folder icon.
				if (data.Flag)
				{
					holder.listIcon.SetImageDrawable(iconFolder2);
				}
				else
				{
					holder.listIcon.SetImageDrawable(iconFolder);
				}
				holder.listIcon.Invalidate();
			}
			else
			{
				if (holder.TitleColor != cpref.ColorTitle)
				{
					holder.TitleColor = cpref.ColorTitle;
					iconSong.SetColorFilter(cpref.ColorTitle, PorterDuff.Mode.SrcIn);
				}
				holder.listIcon.SetImageDrawable(iconSong);
				holder.listIcon.Invalidate();
			}
			global::Android.Graphics.Color directoryColor = cpref.ColorDirectory;
			holder.textSub1.SetTextColor(cpref.ColorAttribute);
			holder.textSub2.SetTextColor(cpref.ColorAttribute);
			holder.textSub3.SetTextColor(cpref.ColorAttribute);
			// DataList maps a category's AbsolutePath to its children. When art is wanted,
			// albumArtData becomes the song reached by walking down first children, and
			// albumArtDataType records which selector applied: -1 artist, -2 album, -3 genre.
			Dictionary<string, List<MusicData>> DataList = null;
			MusicData albumArtData = null;
			int albumArtDataType = 0;
			switch (type)
			{
				case Global.PageType.ARTIST_CATEGORY:
					DataList = global.FMusicByArtistList;
					if (data.DataType == MusicDataType.Category)
					{
						// カテゴリデータ
						view.SetPadding(data.Level * 25 + padding, 0, 0, 0);
						holder.textMain.SetTextColor(directoryColor);
						holder.textMain.Text = data.Title;
						// Category rows carry their song count in Track and a total duration in
						// seconds; leaf rows below use milliseconds.
						holder.textSub1.Text = data.Track.ToString() + songStr + " ";
						holder.textSub2.Text = Common.getTimeFromSec(data.Duration) + " ";
						holder.textSub3.Text = "";
						// Level 0 uses the page's own selector setting; deeper levels read
						// categoryLevel. Any lookup failure is swallowed, and the visibility
						// update after the walk is then skipped.
						try
						{
							bool albumArt = false;
							if (data.Level == 0)
							{
								albumArt = global.FSelectorArtistImage;
								albumArtDataType = -1;
							}
							else if (categoryLevel[data.Level - 1] == "1")
							{
								albumArt = global.FSelectorAlbumImage;
								albumArtDataType = -2;
							}
							else
							{
								albumArt = global.FSelectorGenreImage;
								albumArtDataType = -3;
							}
							if (albumArt)
							{
								albumArtData = data;
								// Each step takes the first child of the current node. For example
								// a Level 0 category with CategoryDepth 2 takes two steps:
								// category, its first subcategory, then that subcategory's first
								// song.
								for (int i = data.Level; i < CategoryDepth; i++)
								{
									albumArtData = DataList[albumArtData.AbsolutePath][0];
								}
								if (holder.albumArt.Visibility != ViewStates.Visible)
								{
									holder.albumArt.Visibility = ViewStates.Visible;
								}
							}
							else
							{
								if (holder.albumArt.Visibility != ViewStates.Gone)
								{
									holder.albumArt.Visibility = ViewStates.Gone;
								}
							}
						}
						catch
						{ }
					}
					else
					{
						// リーフデータ
						view.SetPadding(categoryDepth * 25 + padding, 0, 0, 0);
						// Leaf rows are indented by the full depth; with categoryDepth 2 and
						// padding 8 the indent is 58 px.
						holder.textMain.Text = data.Title;
						holder.textSub1.Text = Common.getTimeFromMSec(data.Duration) + " ";
						holder.textSub2.Text = data.Album + " ";
						holder.textSub3.Text = data.Genre + " ";
					}
					break;
				case Global.PageType.ALBUM_CATEGORY:
					DataList = global.FMusicByAlbumList;
					if (data.DataType == MusicDataType.Category)
					{
						// カテゴリデータ
						view.SetPadding(data.Level * 25 + padding, 0, 0, 0);
						holder.textMain.SetTextColor(directoryColor);
						holder.textMain.Text = data.Title;
						holder.textSub1.Text = data.Track.ToString() + songStr + " ";
						holder.textSub2.Text = Common.getTimeFromSec(data.Duration) + " ";
						holder.textSub3.Text = "";
						try
						{
							bool albumArt = false;
							if (data.Level == 0)
							{
								albumArt = global.FSelectorAlbumImage;
								albumArtDataType = -2;
							}
							else if (categoryLevel[data.Level - 1] == "0")
							{
								albumArt = global.FSelectorArtistImage;
								albumArtDataType = -1;
							}
							else
							{
								albumArt = global.FSelectorGenreImage;
								albumArtDataType = -3;
							}
							if (albumArt)
							{
								albumArtData = data;
								for (int i = data.Level; i < CategoryDepth; i++)
								{
									albumArtData = DataList[albumArtData.AbsolutePath][0];
								}
								if (holder.albumArt.Visibility != ViewStates.Visible)
								{
									holder.albumArt.Visibility = ViewStates.Visible;
								}
							}
							else
							{
								if (holder.albumArt.Visibility != ViewStates.Gone)
								{
									holder.albumArt.Visibility = ViewStates.Gone;
								}
							}
						}
						catch
						{ }
					}
					else
					{
						// リーフデータ
						view.SetPadding(categoryDepth * 25 + padding, 0, 0, 0);
						holder.textMain.Text = data.Title;
						holder.textSub1.Text = Common.getTimeFromMSec(data.Duration) + " ";
						holder.textSub2.Text = data.Artist + " ";
						holder.textSub3.Text = data.Genre + " ";
					}
					break;
				case Global.PageType.GENRE_CATEGORY:
					DataList = global.FMusicByGenreList;
					if (data.DataType == MusicDataType.Category)
					{
						// カテゴリデータ
						holder.textMain.SetTextColor(directoryColor);
						holder.textMain.Text = data.Title;
						holder.textSub1.Text = data.Track.ToString() + songStr + " ";
						holder.textSub2.Text = Common.getTimeFromSec(data.Duration) + " ";
						holder.textSub3.Text = "";
						view.SetPadding(data.Level * 25 + padding, 0, 0, 0);
						try
						{
							bool albumArt = false;
							if (data.Level == 0)
							{
								albumArt = global.FSelectorGenreImage;
								albumArtDataType = -3;
							}
							else if (categoryLevel[data.Level - 1] == "0")
							{
								albumArt = global.FSelectorArtistImage;
								albumArtDataType = -1;
							}
							else
							{
								albumArt = global.FSelectorAlbumImage;
								albumArtDataType = -2;
							}
							if (albumArt)
							{
								albumArtData = data;
								for (int i = data.Level; i < CategoryDepth; i++)
								{
									albumArtData = DataList[albumArtData.AbsolutePath][0];
								}
								if (holder.albumArt.Visibility != ViewStates.Visible)
								{
									holder.albumArt.Visibility = ViewStates.Visible;
								}
							}
							else
							{
								if (holder.albumArt.Visibility != ViewStates.Gone)
								{
									holder.albumArt.Visibility = ViewStates.Gone;
								}
							}
						}
						catch
						{ }
					}
					else
					{
						// リーフデータ
						holder.textMain.Text = data.Title;
						holder.textSub1.Text = Common.getTimeFromMSec(data.Duration) + " ";
						holder.textSub2.Text = data.Artist + " ";
						holder.textSub3.Text = data.Album + " ";
						view.SetPadding(categoryDepth * 25 + padding, 0, 0, 0);
					}
					break;
				case Global.PageType.DIRECTORY:
					// Directory rows show song count and total time. Files with ID 0 or above show
					// the file name as the title, and files with a negative ID show Title and put
					// the file name in a sub line.
					if (data.DataType == MusicDataType.Directory)
					{
						holder.textMain.Text = data.Title;
						holder.textMain.SetTextColor(directoryColor);
						holder.textSub1.Text = data.Track.ToString() + songStr + " ";
						holder.textSub2.Text = Common.getTimeFromSec(data.Duration) + " ";
						holder.textSub3.Text = "";
					}
					else
					{
						holder.textSub1.Text = Common.getTimeFromMSec(data.Duration) + " ";
						// The name after the last '/'; a path without '/' gives the whole path,
						// because LastIndexOf returns -1.
						string fileName = data.AbsolutePath.Substring(data.AbsolutePath.LastIndexOf('/') + 1);
						if (data.ID >= 0)
						{
							holder.textMain.Text = fileName;
							holder.textSub2.Text = data.Artist + " ";
							holder.textSub3.Text = data.Album + " ";
						}
						else
						{
							holder.textMain.Text = data.Title;
							holder.textSub2.Text = fileName + " ";
							holder.textSub3.Text = "";
						}
					}
					view.SetPadding(data.Level * 25 + padding, 0, 0, 0);
					break;
				case Global.PageType.PLAY:
					holder.textNo.SetTextSize(ComplexUnitType.Sp, fontsize);    // 番号のみFONTサイズ設定
					holder.textNo.Visibility = ViewStates.Visible;
					view.SetPadding(padding, 0, 0, 0);
					// Numbers are 1-based, so position 0 shows "1.".
					holder.textNo.Text = (position + 1).ToString() + ".";
					holder.textMain.Text = data.Title;
					holder.textSub1.Text = Common.getTimeFromMSec(data.Duration) + " ";
					holder.textSub2.Text = data.Artist + " ";
					holder.textSub3.Text = data.Album + " ";
					break;
			}

			// When the art size setting changes, the view is resized to a square of
			// FSelectorImagePx, reset to the placeholder, and BitmapPath is cleared so art is
			// loaded again at the new size.
			if (global.FSelectorImage)
			{
				ViewGroup.LayoutParams lp = holder.albumArt.LayoutParameters;
				if (lp.Width != global.FSelectorImagePx)
				{
					lp.Width = global.FSelectorImagePx;
					lp.Height = global.FSelectorImagePx;
					holder.albumArt.LayoutParameters = lp;
					if (holder.albumArt.GetScaleType() != ImageView.ScaleType.FitXy)
					{
						holder.albumArt.SetScaleType(ImageView.ScaleType.FitXy);
					}
					holder.albumArt.SetImageDrawable(global.FNoArtWorkDrawable);
					holder.BitmapPath = null;
				}
			}
			// Song rows show art only when FSelectorSongImage is set.
			if (data.DataType == MusicDataType.MediaStoreMusic)
			{
				if (global.FSelectorSongImage)
				{
					if (holder.albumArt.Visibility != ViewStates.Visible)
					{
						holder.albumArt.Visibility = ViewStates.Visible;
					}
				}
				else
				{
					if (holder.albumArt.Visibility != ViewStates.Gone)
					{
						holder.albumArt.Visibility = ViewStates.Gone;
					}
				}
			}
			// 特定の場合は、IDを入れ替える
			if (albumArtData != null)
			{
				// A surrogate item stands in for the category row. It keeps the representative
				// song's ID and path, carries the negative type code in Duration, and gets a Title
				// such as "-2:" plus the album name, which serves as its cache key.
				MusicData tmp = new MusicData();
				tmp.ID = albumArtData.ID;
				holder.id = albumArtData.ID;
				tmp.AbsolutePath = albumArtData.AbsolutePath;
				tmp.DataType = MusicDataType.MediaStoreMusic;
				tmp.Duration = albumArtDataType;
				switch (albumArtDataType)
				{
					case -1:
						tmp.Title = "-1:" + data.Artist;
						break;
					case -2:
						tmp.Title = "-2:" + data.Album;
						break;
					case -3:
						tmp.Title = "-3:" + data.Genre;
						break;
				}
				tmp.Artist = albumArtData.Artist;
				tmp.Album = albumArtData.Album;
				tmp.Genre = albumArtData.Genre;
				data = tmp;
			}

			// While nothing is loaded, the placeholder is set again only when the attribute colour
			// has changed since this holder last set it.
			if (holder.albumArt.Visibility == ViewStates.Visible)
			{
				if (holder.BitmapPath == "" || holder.BitmapPath == null)
				{
					if (holder.NoArtworkColor != cpref.ColorAttribute)
					{
						holder.NoArtworkColor = cpref.ColorAttribute;
						holder.albumArt.SetImageDrawable(global.FNoArtWorkDrawable);
						holder.albumArt.Invalidate();
					}
				}
				// Only null starts a lookup; an empty string means a load already found no art, so
				// it is not retried.
				if (holder.BitmapPath == null)
				{
					Bitmap bitmap = null;
					// The cache key rule must match GetArtworkAsync's. IDs below -1 go through
					// FBitmapCacheList to an image file path, surrogates use their Title, and all
					// others use the ID.
					if (data.ID < -1)
					{
						string xID = data.ID.ToString();
						if (global.FBitmapCacheList.ContainsKey(xID))
						{
							bitmap = global.FBitmapCache.Get(global.FBitmapCacheList[xID]) as Bitmap;
						}
					}
					else if (data.Duration < 0)
					{
						// アーティスト，アルバム，ジャンル名を画像に検索という特殊指定
						bitmap = global.FBitmapCache.Get(data.Title) as Bitmap;
					}
					else
					{
						bitmap = global.FBitmapCache.Get(data.ID.ToString()) as Bitmap;
					}
					if (bitmap != null)
					{
						holder.albumArt.SetImageBitmap(bitmap);
						holder.BitmapPath = data.AbsolutePath;
						bitmap.Dispose();
						bitmap = null;
					}
					else
					{
						// On a cache miss the placeholder is shown at once and the real image
						// arrives through GetArtworkAsync.
						holder.albumArt.SetImageDrawable(global.FNoArtWorkDrawable);
						holder.albumArt.Invalidate();
						GetArtworkAsync(global, data, holder);
					}
				}
			}
			else
			{
				if (holder.albumArt.Visibility != ViewStates.Gone)
				{
					holder.albumArt.Visibility = ViewStates.Gone;
				}
			}

			return view;
		}

		/// <summary>
		/// Awaits the worker-thread load and resumes on the calling context. A null result leaves
		/// the row as it is, the dummy bitmap marks the row as having no art, and any other bitmap
		/// is cached and shown if the row still wants it.
		/// </summary>
		async void GetArtworkAsync(Global App, MusicData AData, MyViewHolder holder)
		{
			Bitmap bitmap = await DoGetArtwork(App, AData, holder);
			if (bitmap == null)
			{
				return;
			}
			// Compared by reference with the shared dummy that GetArtWork returns when no image
			// was found.
			if (bitmap == global.FNoArtworkDummyBitmap)
			{
				holder.BitmapPath = "";
			}
			else
			{
				string key;
				// For IDs below -1, GetArtWork records the path entry before returning anything
				// but the dummy, so this lookup finds it.
				if (AData.ID < -1)
				{
					key = global.FBitmapCacheList[AData.ID.ToString()];
				}
				else if (AData.Duration < 0)
				{
					key = AData.Title;
				}
				else
				{
					key = AData.ID.ToString();
				}
				// The lock makes the check and the Put one step, so when two loads finish for the
				// same key only the first bitmap is stored.
				lock (App.FBitmapCache)
				{
					try
					{
						if (App.FBitmapCache.Get(key) == null)
						{
							App.FBitmapCache.Put(key, bitmap);
						}
					}
					catch
					{ }
				}
				// If the row was rebound while loading, the bitmap is still cached but not
				// displayed.
				if (holder.id == AData.ID)
				{
					holder.albumArt.SetImageBitmap(bitmap);
					holder.albumArt.Invalidate();
					if (doFadeIn)
					{
						using (AlphaAnimation alpha = new AlphaAnimation(0f, 1f)
						{
							StartOffset = 0,
							Duration = 500
						})
						{
							holder.albumArt.StartAnimation(alpha);
						}
					}
					holder.BitmapPath = AData.AbsolutePath;
				}
				bitmap.Dispose();
				bitmap = null;
			}
		}

		/// <summary>
		/// Runs GetArtWork on the thread pool so file and metadata reads stay off the UI thread.
		/// </summary>
		Task<Bitmap> DoGetArtwork(Global App, MusicData AData, MyViewHolder holder)
		{
			return Task.Run(() =>
			{
				return GetArtWork(App, AData, holder);
			});
		}

		/// <summary>
		/// Returns a bitmap scaled to FSelectorImagePx, the shared dummy when no image exists, or
		/// null when the row was rebound or an exception occurred.
		/// </summary>
		Bitmap GetArtWork(Global App, MusicData AData, MyViewHolder holder)
		{
			if (AData == null)
			{
				return null;
			}

			// Takes a slot by incrementing the counter; when that goes over the limit, it undoes
			// the increment, sleeps 100 ms and retries, giving up if the row no longer wants this
			// item.
			while (System.Threading.Interlocked.Increment(ref AsyncCounter) > MAX_ASYNC_TASK)
			{
				System.Threading.Interlocked.Decrement(ref AsyncCounter);
				Java.Lang.Thread.Sleep(100);
				if (holder.id != AData.ID)
				{
					return null;
				}
			}

			// Checked again after taking a slot; every exit from here on releases the slot.
			if (holder.id != AData.ID)
			{
				System.Threading.Interlocked.Decrement(ref AsyncCounter);
				return null;
			}

			Bitmap bitmap = global.FNoArtworkDummyBitmap;
			try
			{
				// Items with an ID below -1 look for an image beside the audio file. For
				// "/m/a/song.mp3" the order is "/m/a/song.PNG", "/m/a/song.JPG", "/m/a/a.PNG",
				// "/m/a/a.JPG", then the first PNG or JPG in the folder.
				if (AData.ID < -1)
				{
					string bitmappath = "";
					string path = AData.AbsolutePath;
					string fileName = path.Substring(path.LastIndexOf('/') + 1);
					// The base name keeps its trailing dot; a file name with no dot gives an empty
					// base name.
					string baseName = fileName.Substring(0, fileName.LastIndexOf('.') + 1);
					string dirPath = path.Substring(0, path.LastIndexOf('/'));
					string dirname = dirPath.Substring(dirPath.LastIndexOf('/') + 1);
					string dirPrefix = dirPath + "/";
					using (Java.IO.File folder = new Java.IO.File(dirPrefix))
					{
						// ファイル名.PNG
						bitmappath = dirPrefix + baseName + "PNG";
						if (!System.IO.File.Exists(bitmappath))
						{
							// ファイル名.JPG
							bitmappath = dirPrefix + baseName + "JPG";
							if (!System.IO.File.Exists(bitmappath))
							{
								// ディレクトリ名.PNG
								bitmappath = dirPrefix + dirname + ".PNG";
								if (!System.IO.File.Exists(bitmappath))
								{
									// ディレクトリ名.JPG
									bitmappath = dirPrefix + dirname + ".JPG";
									if (!System.IO.File.Exists(bitmappath))
									{
										// ディレクトリ内の適当な物
										bitmappath = "";
										// The first matching file in listing order is used; names
										// starting with a dot, or ending in one, are skipped, and
										// the extension check ignores case.
										foreach (Java.IO.File file in folder.ListFiles())
										{
											if (file.IsDirectory)
											{
												continue;
											}
											string fname = file.Name;
											int i = fname.LastIndexOf(".");
											if (i <= 0 || i + 1 == fname.Length)
											{
												continue;
											}
											string resultEx = fname.Substring(i + 1).ToUpper();
											if (resultEx != "PNG" && resultEx != "JPG")
											{
												continue;
											}
											bitmappath = file.Path;
											break;
										}
									}
								}
							}
						}
					}
					if (bitmappath != "")
					{
						// Bitmap生成
						bitmap = App.FBitmapCache.Get(bitmappath) as Bitmap;
						if (bitmap == null)
						{
							byte[] albumArt = System.IO.File.ReadAllBytes(bitmappath);
							using (global::Android.Graphics.BitmapFactory.Options options = new global::Android.Graphics.BitmapFactory.Options())
							{
								options.InMutable = true;
								using (Bitmap src = global::Android.Graphics.BitmapFactory.DecodeByteArray(albumArt, 0, albumArt.Length, options))
								{
									bitmap = Bitmap.CreateScaledBitmap(src, global.FSelectorImagePx, global.FSelectorImagePx, true);
								}
							}
						}
						// Records the ID-to-path mapping that GetView and GetArtworkAsync use as
						// the cache key for this item.
						global.FBitmapCacheList[AData.ID.ToString()] = bitmappath;
					}
				}
				else
				{
					string ipath = "";
					// Surrogate category items look in the search folder for the artist, album or
					// genre name, made file-name safe, trying JPG before PNG.
					if (AData.Duration < 0 && global.FSearchImage)
					{
						string bpath = "";
						if (System.IO.Directory.Exists(global.FSearchImageDir))
						{
							switch (AData.Duration)
							{
								case -1:        // アーティストで検索
									bpath = AData.Artist;
									break;
								case -2:        // アルバムで検索
									bpath = AData.Album;
									break;
								case -3:        // ジャンルで検索
									bpath = AData.Genre;
									break;
							}
							bpath = global.FSearchImageDir + "/" + Common.SafeFilename(bpath, "") + ".";
						}
						ipath = bpath + "JPG";
						if (!System.IO.File.Exists(ipath))
						{
							ipath = bpath + "PNG";
							if (!System.IO.File.Exists(ipath))
							{
								ipath = "";
							}
						}


						if (ipath != "")
						{
							bitmap = App.FBitmapCache.Get(ipath) as Bitmap;
							if (bitmap == null)
							{
								byte[] albumArt = System.IO.File.ReadAllBytes(ipath);
								using (global::Android.Graphics.BitmapFactory.Options options = new global::Android.Graphics.BitmapFactory.Options())
								{
									options.InMutable = true;
									using (Bitmap src = global::Android.Graphics.BitmapFactory.DecodeByteArray(albumArt, 0, albumArt.Length, options))
									{
										bitmap = Bitmap.CreateScaledBitmap(src, global.FSelectorImagePx, global.FSelectorImagePx, true);
									}
								}
							}
						}
					}
					// The fallback is the picture embedded in the audio file; for a surrogate this
					// is the representative song. If there is none, the dummy is returned.
					if (ipath == "")
					{
						using (MediaMetadataRetriever mediaMetadataRetriever = new MediaMetadataRetriever())
						{
							mediaMetadataRetriever.SetDataSource(AData.AbsolutePath);
							byte[] albumArt = mediaMetadataRetriever.GetEmbeddedPicture();
							if (albumArt != null)
							{
								using (global::Android.Graphics.BitmapFactory.Options options = new global::Android.Graphics.BitmapFactory.Options())
								{
									options.InMutable = true;
									using (Bitmap src = global::Android.Graphics.BitmapFactory.DecodeByteArray(albumArt, 0, albumArt.Length, options))
									{
										bitmap = Bitmap.CreateScaledBitmap(src, global.FSelectorImagePx, global.FSelectorImagePx, true);
									}
								}
							}
						}
					}
				}
				// Releases the slot taken above before returning the result.
				System.Threading.Interlocked.Decrement(ref AsyncCounter);
				return bitmap;
			}
			catch
			{
				System.Threading.Interlocked.Decrement(ref AsyncCounter);
				return null;
			}
		}

	}
}

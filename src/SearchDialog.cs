/*
 * A full-screen search dialog that filters the application's shared music list and hands the
 * picked track to the main activity. Typing a query and pressing the search key, the search button
 * or a history entry all set the query text and run doSearch. doSearch does a case-insensitive
 * substring match over several fields and swaps the result into the list adapter. The query text
 * and scroll position survive recreation through the saved-state bundle, and OnCreateDialog
 * restores them. A search history is read from a file in OnStart, kept most-recent-first on item
 * clicks, and written back or deleted in OnDismiss.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;

using Android.Views;
using Android.Widget;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views.InputMethods;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Content.PM;

namespace LMZa
{
	/// <summary>
	/// Must be hosted by a MainActivity whose Application is a Global, since the handlers cast to
	/// both. OnCreate takes the data source, OnCreateDialog builds the views and wires the
	/// handlers, and Dispose unwires and releases them.
	/// </summary>
	public class SearchDialog : Android.Support.V4.App.DialogFragment
	{
		/// <summary>
		/// Current search result, shared by reference with the adapter's CurrentPlayList; it stays
		/// null until the first doSearch.
		/// </summary>
		List<MusicData> list;
		/// <summary>
		/// The full music list from Global that every search filters; it is never modified here.
		/// </summary>
		List<MusicData> allList;
		int fontsize;
		ListView FListView;
		SubEditText FEdit;
		string FSearchText = "";
		string FInputText = "";
		ImageButton FBtnSearch;
		ImageButton FBtnClose;
		ImageButton FBtnClip;
		ImageButton FBtnSetting;
		ImageButton FBtnInput;
		ImageButton FBtnDummy;
		ImageButton FBtnHistory;
		ImageButton FBtnShuffle;
		TextView FSearchAction;
		/// <summary>
		/// Most recent query first, one query per line in the history file.
		/// </summary>
		List<string> FSearchHistory = new List<string>();
      /// <summary>
      /// When true, picking an item leaves the dialog open so several tracks can be chosen in a
      /// row.
      /// </summary>
      bool FClipped;
		const int SEARCH_HISTORY_MAX = 30;

		public override void OnCreate(Bundle bundle)
		{
			try
			{
				// If the cast or lookup throws, the exception is swallowed and allList stays null.
				// doSearch then fails inside its own catch and leaves the list unchanged.
				allList = ((Global)Activity.Application).FAllMusicList;
				fontsize = ((Global)Activity.Application).FListviewTextMainFontSize;
			}
			catch
			{
			}
			base.OnCreate(bundle);
		}

      /// <summary>
      /// Saves state that OnCreateDialog reads back. ListPos is the first visible row and ListTop
      /// is that row's pixel offset inside the list, so scrolling can be restored exactly. Both are
      /// written only when rows exist, because GetChildAt(0) needs a visible child.
      /// </summary>
      public override void OnSaveInstanceState(Bundle bundle)
		{
            try
            {
                bundle.PutString("InputText", FEdit.Text);
                bundle.PutString("SearchText", FSearchText);
                bundle.PutInt("ListCount", FListView.Count);
                if (FListView.Count != 0)
                {
                    bundle.PutInt("ListPos", FListView.FirstVisiblePosition);
                    bundle.PutInt("ListTop", FListView.GetChildAt(0).Top);
                }
            }
            catch
            {
            }
			base.OnSaveInstanceState(bundle);
		}

		string SearchHistoryFilename()
		{
			// Lives in the app's private Personal folder, so it needs no storage permission.
			return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/SearchHistory";
		}

		public override void OnStart()
		{
			base.OnStart();

			SetWindowSizePos();
			FBtnClose.Enabled = true;

			// Loads the history only while the in-memory list is empty, so a later OnStart on the
			// same instance does not append the file's lines a second time.
			if (FSearchHistory.Count == 0)
			{
				if (System.IO.File.Exists(SearchHistoryFilename()))
				{
					var lines = System.IO.File.ReadAllLines(SearchHistoryFilename());
					FSearchHistory.AddRange(lines);
				}
			}

		}

		public void SetWindowSizePos()
		{
         // Stretches the dialog window over the whole screen. It has to run after base.OnStart,
         // once the dialog window exists.
         Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			// Restore values for scrolling: the row index, its top offset, and how many rows the
			// list showed before recreation.
			int positionBak = 0;
			int innerTop = 0;
			int listCount = 0;
         void SetColor(ImageButton btn)
         {
            btn.SetColorFilter(Global.Instance.FLMZaColor.ColorButtonFore, PorterDuff.Mode.SrcIn);
            btn.Background = ((MainActivity)Activity).FButtonBKDrawrable;
         }

			// A non-empty keyword argument sets both the box text and the query, so the dialog
			// opens already showing results for it. Saved state read below overrides it.
			var val = Arguments.GetString("keyword");
			if (val != "")
			{
				FInputText = val;
				FSearchText = val;
			}

         // Saved state wins over the argument. The list count tells the code further down whether
         // a result list should be rebuilt.
         if (savedInstanceState != null)
         {
            FInputText = savedInstanceState.GetString("InputText","");
				FSearchText = savedInstanceState.GetString("SearchText", "");
            listCount = savedInstanceState.GetInt("ListCount", 0);
            if( listCount != 0 )
            {
               positionBak = savedInstanceState.GetInt("ListPos", 0);
               innerTop = savedInstanceState.GetInt("ListTop", 0);
            }
         }
			else if (FListView != null)
			{
            // With no saved state but an existing list view, the count comes from the previous
            // adapter, so reopening the same fragment instance rebuilds its results.
            listCount = FListView.Adapter.Count;
			}

         Android.App.AlertDialog.Builder dialog;
         // On KitKat the dialog uses a frameless theme; every other API level uses the normal
         // dialog theme.
         if (Android.OS.Build.VERSION.SdkInt == BuildVersionCodes.Kitkat)
         {
            dialog = new Android.App.AlertDialog.Builder(Activity, Resource.Style.Theme_Dialog_NoFrame);
         }
         else
         {
            dialog = new Android.App.AlertDialog.Builder(Activity, Resource.Style.Theme_Dialog);
         }
         var view = (Application.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater).Inflate(Resource.Layout.search_layout, null);

			dialog.SetView(view);

			var ad = dialog.Create();
			ad.Window.Attributes.Gravity = GravityFlags.Top;

			FListView = view.FindViewById<ListView>(Resource.Id.searchResultList);
			// list may still be null here; the adapter then reports zero rows until doSearch
			// supplies a result.
			FListView.Adapter = new SearchListViewAdapter(Activity, list, fontsize);
			FListView.ItemClick += FListView_ItemClick;
			FListView.ItemLongClick += FListView_ItemLongClick1;

			FSearchAction = view.FindViewById<TextView>(Resource.Id.searchAction);
         SetSearchActionText();

         FEdit = view.FindViewById<SubEditText>(Resource.Id.searchText);

			FBtnClose = view.FindViewById<ImageButton>(Resource.Id.closeSearch);
			FBtnClose.Click += FBtnClose_Click;

			FBtnClip = view.FindViewById<ImageButton>(Resource.Id.clipbtn);
			FBtnClip.Click += FBtnClip_Click;

			FBtnDummy = view.FindViewById<ImageButton>(Resource.Id.dummyBtn);

         if (FClipped)
         {
            FBtnClip.SetImageDrawable(((MainActivity)Activity).FBtnImageClipOn);
         }
         else
         {
            FBtnClip.SetImageDrawable(((MainActivity)Activity).FBtnImageClipOff);
         }
         if (FSearchText != "")
         {
            FEdit.Text = FSearchText;
         }
         // The raw input text is applied after the query, so an edited but unsearched text takes
         // precedence in the box.
         if (FInputText != "")
         {
            FEdit.Text = FInputText;
         }

			FEdit.SetTextColor(Color.Argb(255, 255, 255, 255));
			FEdit.SetHintTextColor(Color.Argb(255, 128, 128, 128));
			FEdit.EditorAction += FEdit_EditorAction;
			FBtnSearch = view.FindViewById<ImageButton>(Resource.Id.searchbtn);
			FBtnSearch.Click += FBtnSearch_Click;

			FBtnSetting = view.FindViewById<ImageButton>(Resource.Id.searchSetting);
			FBtnSetting.Click += FBtnSetting_Click;

			FBtnInput = view.FindViewById<ImageButton>(Resource.Id.searchInput);
			FBtnInput.Click += FBtnInput_Click;

			FBtnHistory = view.FindViewById<ImageButton>(Resource.Id.searchHistory);
			FBtnHistory.Click += FBtnHistory_Click;

			FBtnShuffle = view.FindViewById<ImageButton>(Resource.Id.searchShuffle);
			FBtnShuffle.Click += FBtnShuffle_Click;

         SetColor(FBtnClip);
         SetColor(FBtnClose);
         SetColor(FBtnSearch);
         SetColor(FBtnSetting);
         SetColor(FBtnInput);
         SetColor(FBtnHistory);
         SetColor(FBtnShuffle);
         SetColor(FBtnDummy);

			// The search runs on FSearchText, not on the box text.
			if (FSearchText != "")
            doSearch();

         // Runs the search again when there were rows before recreation. An empty query matches
         // every track, because IndexOf with an empty string returns 0.
         if( listCount != 0 )
         {
            doSearch();
            // The scroll position is restored only when the new result has the same number of rows
            // as the saved one. For example, if a saved count of 12 now yields 10, the list stays
            // at the top.
            if (list.Count == listCount)
            {
               FListView.SetSelectionFromTop(positionBak, innerTop);
            }
         }

         if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
         {
            FEdit.SetEvent(null);
         }
         else
         {
            FEdit.SetEvent(null);
         }

         FEdit.RequestFocus();
         // The keyboard is raised only when there is no result list, so returning to visible
         // results does not cover them.
         if (listCount == 0)
         {
            ShowSoftInput();
         }

			return ad;
		}
      #region 検索ボタン
      #region シャッフルボタン
      /// <summary>
      /// Does nothing on an empty result. Otherwise it passes the displayed list and a label to the
      /// main activity, which picks tracks at random from it.
      /// </summary>
      void FBtnShuffle_Click(object sender, EventArgs e)
      {
          if (FListView.Adapter.Count == 0)
             return;

          var currentPlayList = ((SearchListViewAdapter)FListView.Adapter).CurrentPlayList;
          // The label is the query, or a fixed resource string when the query is empty, which
          // means all tracks are listed.
          var spec = FSearchText == "" ? GetString(Resource.String.searchShuffleTarget) : FSearchText;

          ((MainActivity)Activity).playRandomFromSearch(currentPlayList, spec);
      }

      #endregion
      #region 履歴ボタン
      /// <summary>
      /// Shows the stored queries as a pick list. Picking one sets both the box and the query and
      /// searches right away.
      /// </summary>
      void FBtnHistory_Click(object sender, EventArgs e)
		{
			try
			{
				if (FSearchHistory.Count == 0)
					return;

				using (var builder = new AlertDialog.Builder(Activity))
				{
					// The negative button empties the in-memory history. OnDismiss then deletes
					// the history file instead of rewriting it.
					builder.SetNegativeButton(Resource.String.btnCancel, (b, args) =>
					{
						FSearchHistory.Clear();
					});

					builder.SetTitle(GetString(Resource.String.titleSearchHistory));

					var items = new string[FSearchHistory.Count];
					FSearchHistory.CopyTo(items);
					// items is a snapshot taken when the dialog is built, so args.Which indexes
					// that copy even if the history changes afterwards.
					builder.SetItems(items, (sender2, args) =>
					{
						FEdit.Text = items[args.Which];
						FSearchText = FEdit.Text;
						doSearch();
					});

					builder.Create().Show();
				}
			}
			catch
			{
			}
		}

      #endregion

      /// <summary>
      /// Shows the keyboard with the forced flag, then toggles it as well.
      /// </summary>
      void ShowSoftInput()
      {
            var mgr = Application.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
            mgr.ShowSoftInput(FEdit, ShowFlags.Forced);
            mgr.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
      }
      void CloseSoftInput()
      {
         var mgr = Application.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
         mgr.HideSoftInputFromWindow(FEdit.WindowToken, HideSoftInputFlags.None); //ソフトキーボードを下げる
      }
      #region 入力ボタン
      void FBtnInput_Click(object sender, EventArgs e)
		{
			try
			{
            FEdit.SelectAll();
				FEdit.RequestFocus();
            ShowSoftInput();

			}
			catch
			{
			}
		}

      #endregion
      #region 設定ボタン
      void FBtnSetting_Click(object sender, EventArgs e)
      {
         try
         {
            using (var builder = new AlertDialog.Builder(Activity))
            {
               builder.SetTitle(GetString(Resource.String.titleSearchAction));

               // The chosen index is stored globally and is also used to index the same string
               // array in SetSearchActionText.
               var items = Resources.GetStringArray(Resource.Array.SearchActionItems);
               builder.SetItems(items, (sender2, args) =>
               {
                  Global.Instance.FSearchAction = args.Which;
                  SetSearchActionText();
               });
               builder.Create().Show();
            }

         }
         catch
         {
         }

      }

      void SetSearchActionText()
      {
         string[] searchActionItems = Activity.Resources.GetStringArray(Resource.Array.SearchActionItems);
         // Shows the label for the current global action index. An index outside the array throws
         // here.
         FSearchAction.Text = Activity.Resources.GetString(Resource.String.titleSearchAction) + ":" + searchActionItems[Global.Instance.FSearchAction];
      }

      #endregion
      #region 閉じるボタン
      void FBtnClose_Click(object sender, EventArgs e)
		{
			try
			{
            CloseDialog();
			}
			catch
			{
			}
		}

      #endregion
      #region 固定ボタン
      void FBtnClip_Click(object sender, EventArgs e)
		{
			try
			{
				// Only the pin flag and its icon change. The flag is read in FListView_ItemClick
				// when the dialog decides whether to close.
				FClipped = !FClipped;

				if (FClipped)
				{
               FBtnClip.SetImageDrawable(((MainActivity)Activity).FBtnImageClipOn);
				}
				else
				{
               FBtnClip.SetImageDrawable(((MainActivity)Activity).FBtnImageClipOff);
				}
			}
			catch
			{
			}
		}

      #endregion

      public void CloseDialog()
      {
         var mgr = Application.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
         mgr.HideSoftInputFromWindow(FEdit.WindowToken, HideSoftInputFlags.None); //ソフトキーボードを下げる
         Dismiss();
      }
      #endregion

      //クリック・ロングクリック
      #region ロングクリック
      void FListView_ItemLongClick1(object sender, AdapterView.ItemLongClickEventArgs e)
		{
			try
			{
            // The keyboard is hidden first so the menu that DispMenuList shows is not covered.
            // Passing -1 is part of that call's contract with MainActivity.
            CloseSoftInput();
            ((MainActivity)Activity).DispMenuList(list[e.Position], -1);

         }
         catch
         {
         }


      }
      #endregion
		/// <summary>
		/// Updates the history for the current query, then sends the clicked track to the main
		/// activity, and closes the dialog unless it is pinned.
		/// </summary>
		void FListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{
            // A blank query, such as the show-all listing, adds nothing to the history.
            if (FSearchText.Trim() != "")
            {
               if (FSearchHistory.Count == 0)
               {
                  if (FEdit.Text.Trim() != "")
                  {
                     FSearchHistory.Add(FSearchText);
                  }
               }
               else
               {
                  // A query that is already stored moves to the front instead of being stored
                  // twice.
                  var index = FSearchHistory.IndexOf(FSearchText);
                  if (index != -1)
                  {
                     var a = FSearchHistory[index];
                     FSearchHistory.RemoveAt(index);
                     FSearchHistory.Insert(0, a);
                  }
                  else
                  {
                     // A new query goes to the front. When the insert brings the count to 30, the
                     // entry at index 29 is removed, so 29 entries remain.
                     FSearchHistory.Insert(0, FEdit.Text);
                     if (FSearchHistory.Count >= SEARCH_HISTORY_MAX)
                     {
                        FSearchHistory.RemoveAt(SEARCH_HISTORY_MAX - 1);
                     }
                  }
               }
            }

            ((MainActivity)Activity).SelectedFromSearch(list[e.Position]);

            // Pinned: the dialog and keyboard stay up for more picks.
            if (!FClipped)
            {
               CloseSoftInput();
               Dismiss();
            }
			}
			catch
			{
			}
		}

      void FEdit_EditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			try
			{
				// Only the IME search action starts a search. Other editor actions, such as Done
				// or Next, are ignored.
				if (e.ActionId == ImeAction.Search)
				{
					FSearchText = FEdit.Text;
					doSearch();
				}
			}
			catch
			{
			}
		}

      #region 検索ボタン
      void FBtnSearch_Click(object sender, EventArgs e)
		{
			try
			{
				FSearchText = FEdit.Text;
				doSearch();
			}
			catch
			{
			}
		}

      #endregion
      /// <summary>
      /// Filters allList into list and points the adapter at the new list.
      /// </summary>
      void doSearch()
		{
			try
			{
				// A track matches when the query appears, ignoring case under the current culture,
				// in its title, artist, album, genre or full path. For example, "live" matches an
				// album named "Live at Home".
				list = allList.FindAll(m => m.Title.IndexOf(FSearchText, StringComparison.CurrentCultureIgnoreCase) >= 0 ||
											  m.Artist.IndexOf(FSearchText, StringComparison.CurrentCultureIgnoreCase) >= 0 ||
											  m.Album.IndexOf(FSearchText, StringComparison.CurrentCultureIgnoreCase) >= 0 ||
											  m.Genre.IndexOf(FSearchText, StringComparison.CurrentCultureIgnoreCase) >= 0 ||
											  m.AbsolutePath.IndexOf(FSearchText, StringComparison.CurrentCultureIgnoreCase) >= 0);

			}
			catch
			{
				// If filtering throws, for example because allList is null, the adapter keeps its
				// previous list.
				return;
			}

			// The adapter gets a new list reference rather than a copy, so list and
			// CurrentPlayList stay the same object.
			SearchListViewAdapter adapter = ((FListView).Adapter as SearchListViewAdapter);
			adapter.CurrentPlayList = list;
			((FListView).Adapter as SearchListViewAdapter).NotifyDataSetChanged();
			
			// Every new result starts scrolled to the top. OnCreateDialog restores a saved
			// position only after this.
			FListView.SetSelection(0);
		}


		/// <summary>
		/// Unhooks every handler before disposing the managed peers of the views, so no event can
		/// reach a disposed object. The list view field is cleared afterwards.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				FListView.ItemClick -= FListView_ItemClick;
				FListView.ItemLongClick -= FListView_ItemLongClick1;

				FBtnSearch.Click -= FBtnSearch_Click;
				FEdit.EditorAction -= FEdit_EditorAction;

				// Disposing the adapter also releases every row view and holder that it inflated.
				FListView.Adapter.Dispose();
				FListView.Dispose(); FListView = null;
				FEdit.Dispose();

				FBtnSearch.Dispose();
				FBtnClose.Click -= FBtnClose_Click;
				FBtnClose.Dispose();
				FBtnClip.Click -= FBtnClip_Click;
				FBtnClip.Dispose();
				FBtnSetting.Click -= FBtnSetting_Click;
				FBtnSetting.Dispose();
				FBtnInput.Click -= FBtnInput_Click;
				FBtnInput.Dispose();
				FBtnHistory.Click -= FBtnHistory_Click;
				FBtnHistory.Dispose();
				FBtnShuffle.Click -= FBtnShuffle_Click;
				FBtnShuffle.Dispose();
				FSearchAction.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Keeps the box text for the next OnCreateDialog on this instance. The history is written
		/// one query per line, or the file is deleted when the history is empty.
		/// </summary>
		public override void OnDismiss(Android.Content.IDialogInterface dialog)
		{
			FInputText = FEdit.Text;

			var fileName = SearchHistoryFilename();
			if (FSearchHistory.Count != 0)
			{
				var lines = new string[FSearchHistory.Count];
				FSearchHistory.CopyTo(lines);
				System.IO.File.WriteAllLines(fileName, lines);
			}
			else
			{
				if (System.IO.File.Exists(fileName))
				{
					System.IO.File.Delete(fileName);
				}
			}
			base.OnDismiss(dialog);
		}

	}

	/// <summary>
	/// Binds each result track to a row showing title, duration, artist, album and file name. Rows
	/// are reused through the view-holder pattern.
	/// </summary>
	internal class SearchListViewAdapter : BaseAdapter<MusicData>
	{
		Activity context;
		List<MusicData> items;
		int TitleFontSize;

		/// <summary>
		/// Derives from Java.Lang.Object so it can be stored in View.Tag, which holds Java objects.
		/// </summary>
		class MyViewHolder : Java.Lang.Object
		{
			public long id;
			public TextView textMain;
			public TextView textSub1;
			public TextView textSub2;
			public TextView textSub3;
			public TextView textSub4;
		}

		/// <summary>
		/// Swapped by doSearch. A null value is treated as an empty list by Count and the indexer.
		/// </summary>
		public List<MusicData> CurrentPlayList
		{
			get
			{
				return items;
			}
			set
			{
				items = value;
			}
		}

		public int MainFontSize
		{
			set
			{
				TitleFontSize = value;
			}
		}

		/// <summary>
		/// Every inflated row and holder is recorded here so Dispose can release their peers.
		/// </summary>
		private List<MyViewHolder> ViewHolderList = new List<MyViewHolder>();
		private List<View> ViewList = new List<View>();

		public SearchListViewAdapter(Activity AContext, List<MusicData> AList, int AFontsize)
			: base()
		{
			this.context = AContext;
			items = AList;
			TitleFontSize = AFontsize;
		}
		/// <summary>
		/// Returns null rather than throwing when no list is set.
		/// </summary>
		public override MusicData this[int position]
		{
			get
			{
				if (items == null)
					return null;

				return items[position];
			}
		}
		public override int Count
		{
			get
			{
				if (items == null)
					return 0;

				return items.Count;
			}
		}
		/// <summary>
		/// Uses the position as the id, so ids change whenever the list changes.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}
		/// <summary>
		/// Disposes each holder's text views and then the holder itself, and finally every recorded
		/// row view.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (var a in ViewHolderList)
				{
					if (a.textMain != null)
					{
						a.textMain.Dispose();
						a.textMain = null;
					}
					if (a.textSub1 != null)
					{
						a.textSub1.Dispose();
						a.textSub1 = null;
					}
					if (a.textSub2 != null)
					{
						a.textSub2.Dispose();
						a.textSub2 = null;
					}
					if (a.textSub3 != null)
					{
						a.textSub3.Dispose();
						a.textSub3 = null;
					}
					if (a.textSub4 != null)
					{
						a.textSub4.Dispose();
						a.textSub4 = null;
					}

					a.Dispose();
				}

				if (ViewHolderList != null)
				{
					ViewHolderList.Clear();
				}

				if (ViewList != null)
				{
					ViewList.ForEach(m =>
					{
						m.Dispose();
					});
					ViewList.Clear();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// GetView is only called for positions below Count, so with a null list it is never
		/// reached.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{

			MusicData data = items[position];

			View view = convertView;

			MyViewHolder viewHolder;
			// A new row is inflated only when the list has no recycled view. The holder caches the
			// five text views so later binds skip FindViewById.
			if (view == null)
			{
				view = context.LayoutInflater.Inflate(Resource.Layout.result_dialog_item, null);
				viewHolder = new MyViewHolder()
				{
					textMain = view.FindViewById<TextView>(Resource.Id.text1),
					textSub1 = view.FindViewById<TextView>(Resource.Id.text2),
					textSub2 = view.FindViewById<TextView>(Resource.Id.text3),
					textSub3 = view.FindViewById<TextView>(Resource.Id.text4),
					textSub4 = view.FindViewById<TextView>(Resource.Id.text5),
				};
				ViewHolderList.Add(viewHolder);
				ViewList.Add(view); //デバッグ用

				view.Tag = viewHolder;
			}
			else
			{
				// A recycled row carries its holder in Tag, so only the texts and font size are
				// rebound below.
				viewHolder = view.Tag as MyViewHolder;
			}

			viewHolder.textMain.SetTextColor(Color.Argb(255, 255, 255, 255));
			viewHolder.textMain.Text = data.Title;
			viewHolder.textMain.SetTextSize(Android.Util.ComplexUnitType.Sp, TitleFontSize);
			viewHolder.textSub1.Text = Common.getTimeFromMSec(data.Duration);
			viewHolder.textSub2.Text = data.Artist;
			viewHolder.textSub3.Text = data.Album;

			var fileName = "";
			// Shows only the part after the last slash, for example "a.mp3" from "/music/a.mp3". A
			// path without a slash shows an empty name.
			var endIndex = data.AbsolutePath.LastIndexOf("/");
			if (endIndex >= 0)
			{
				fileName = data.AbsolutePath.Substring(endIndex + 1);
			}
			viewHolder.textSub4.Text = fileName;

			return view;
		}


	}
}

/*
 * Shows one category of music data (artist, album, genre, directory, or the play page) in a
 * multi-choice ListView, and forwards its item clicks, long clicks and queue-area buttons to
 * MainActivity handlers. OnViewCreated reads the page type and font size from the fragment
 * arguments and builds the adapter with an empty list. For the four category pages it also
 * attaches a ScrollListener, and it restores the saved scroll position from the Global application
 * object. The real list arrives later through CurrentMusicList, whose setter refreshes checked
 * states and selection. ScrollListener keeps the queue text in step with the first visible item,
 * and Dispose unhooks the handlers before releasing the views.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Widget;
using Android.Views;
using Android.Graphics.Drawables;
using System.Collections.Generic;
using System;
using Android.Graphics;
using Android.Text;

namespace LMZa
{
	class FragmentMusicList : Android.Support.V4.App.Fragment
	{
		ListView FListView;
		/// <summary>
		/// Page type read from the "Type" argument; it is compared both with Categories values and
		/// with Global.PageType.PLAY, and it picks the scroll listener, depth and saved position.
		/// </summary>
		int FType;
		int FFontsize;
		/// <summary>
		/// Set only for artist, album and genre pages from Global; on directory and play pages it
		/// keeps its field value, which is 0 for a new instance.
		/// </summary>
		int FCategoryDepth;
		LinearLayout FQueueArea;
		ImageButton FBtnQueue;
		ImageButton FBtnFolderUp;
		TextView FTextQueue;
		ScrollListener FSL;
		PortableFastScrollbar FFastScroll;
		GradientDrawable FSelectorDrawable;

		/// <summary>
		/// Read-only accessors that expose the views built in OnViewCreated; they return null if
		/// used before that call.
		/// </summary>
		public int Type { get { return FType; } }
		public TextView TextQueue { get { return FTextQueue; } }
		public ImageButton ButtonUp { get { return FBtnFolderUp; } }
		public ImageButton ButtonDown { get { return FBtnQueue; } }
		public ListView Selector { get { return FListView; } }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.listview, container, false);
		}

		/// <summary>
		/// X coordinate of the last touch-down on the list, which the long-click listener reads to
		/// choose a zone.
		/// </summary>
		public float TouchX = 0;

		/// <summary>
		/// Records where the finger went down. Setting Handled to false lets the ListView still
		/// process the same touch for clicks, long clicks and scrolling.
		/// </summary>
		void FListView_Touch(object sender, View.TouchEventArgs e)
		{
			if (e.Event.Action == MotionEventActions.Down) { TouchX = e.Event.GetX(); }
			e.Handled = false;
		}

		/// <summary>
		/// Views must be looked up here, after OnCreateView has inflated the layout. Every handler
		/// target is the hosting MainActivity, so the fragment must be attached to that activity
		/// type.
		/// </summary>
		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			MainActivity Act = (MainActivity)this.Activity;

			FListView = view.FindViewById<ListView>(Resource.Id.lv);
			FListView.ItemClick += Act.Lv_ItemClick;
			FListView.OnItemLongClickListener = new FListView_ItemLongClickListener(Act, this);
			FListView.Touch += FListView_Touch;
			FListView.ChoiceMode = ChoiceMode.Multiple;

			Bundle ab = this.Arguments;
			FType = ab.GetInt("Type");
			FFontsize = ab.GetInt("MainFontSize");

			// Runs before FQueueArea is assigned, so only the divider and selector are set here;
			// the buttons and text are tinted explicitly below.
			UpdateDividerAndSelector();  
			FQueueArea = view.FindViewById<LinearLayout>(Resource.Id.queuearea);
			FQueueArea.Visibility = ViewStates.Visible;
			FTextQueue = view.FindViewById<TextView>(Resource.Id.textqueue);
			FTextQueue.Click += Act.FTextQueue_Click;
			FTextQueue.SetTextColor(((Global)this.Activity.Application).FLMZaColor.ColorTitle);
			FBtnQueue = view.FindViewById<ImageButton>(Resource.Id.btn_queue);
			FBtnQueue.Click += Act.FBtnQueue_Click;
			FBtnQueue.SetColorFilter(((Global)this.Activity.Application).FLMZaColor.ColorButtonFore, PorterDuff.Mode.SrcIn);
			FBtnFolderUp = view.FindViewById<ImageButton>(Resource.Id.btn_folder_up);
			FBtnFolderUp.Click += Act.FBtnFolderUp_Click;
			FBtnFolderUp.SetColorFilter(((Global)this.Activity.Application).FLMZaColor.ColorButtonFore, PorterDuff.Mode.SrcIn);

			// The adapter starts with an empty list; real contents are pushed in later through
			// CurrentMusicList.
			List<MusicData> List = null;
			List = new List<MusicData>();
			// Only the four category pages get a ScrollListener. The play page gets none and hides
			// the folder-up button instead.
			switch (FType)
			{
				case (int)Categories.Artist:
					FSL = new ScrollListener(this, FType, FTextQueue, (Global)Act.Application);
					FListView.SetOnScrollListener(FSL);
					FCategoryDepth = ((Global)Act.Application).FArtistDepth;
					break;
				case (int)Categories.Album:
					FSL = new ScrollListener(this, FType, FTextQueue, (Global)Act.Application);
					FListView.SetOnScrollListener(FSL);
					FCategoryDepth = ((Global)Act.Application).FAlbumDepth;
					break;
				case (int)Categories.Genre:
					FSL = new ScrollListener(this, FType, FTextQueue, (Global)Act.Application);
					FListView.SetOnScrollListener(FSL);
					FCategoryDepth = ((Global)Act.Application).FGenreDepth;
					break;
				case (int)Categories.Directory:
					FSL = new ScrollListener(this, FType, FTextQueue, (Global)Act.Application);
					FListView.SetOnScrollListener(FSL);
					// Directory captions are paths, so they are truncated at the start to keep the
					// deepest folder name visible.
					FTextQueue.Ellipsize = TextUtils.TruncateAt.Start;
					break;
				case Global.PageType.PLAY:
					FBtnFolderUp.Visibility = ViewStates.Gone;
					break;
			}
			// FCategoryDepth is passed here and is 0 for directory and play pages unless it was
			// set earlier.
			FListView.Adapter = new MusicListViewAdapater((Global)this.Activity.Application, List, FType, FFontsize, FCategoryDepth);

			// Restores the list to the item index and pixel offset that Global saved for this page
			// type. Any exception thrown while restoring is swallowed, so view creation still
			// finishes.
			try
			{
                switch (FType)
				{
					case (int)Categories.Artist:
						FListView.SetSelectionFromTop(((Global)Act.Application).FArtistViewPrevPosition, ((Global)Act.Application).FArtistViewPrevY);
						break;
					case (int)Categories.Album:
						FListView.SetSelectionFromTop(((Global)Act.Application).FAlbumViewPrevPosition, ((Global)Act.Application).FAlbumViewPrevY);
						break;
					case (int)Categories.Genre:
						FListView.SetSelectionFromTop(((Global)Act.Application).FGenreViewPrevPosition, ((Global)Act.Application).FGenreViewPrevY);
						break;
					case (int)Categories.Directory:
						FListView.SetSelectionFromTop(((Global)Act.Application).FDirViewPrevPosotion, ((Global)Act.Application).FDirViewPrevY);
						break;
					case Global.PageType.PLAY:
						FListView.SetSelectionFromTop(((Global)Act.Application).FCurrentViewPrevPosotion, ((Global)Act.Application).FCurrentViewPrevY);
						break;
				}
			}
			catch (Exception e) { }
			base.OnViewCreated(view, savedInstanceState);
		}

		/// <summary>
		/// Re-reads the level order from Global after it changes; pages without a listener ignore
		/// the call.
		/// </summary>
		public void UpdateScrollListener()
		{
			if (FSL != null) { FSL.UpdateLevel(); }
		}
		
        /// <summary>
        /// Converts a long click into an item position plus a zone: 0 for the left half of the row,
        /// 1 otherwise.
        /// </summary>
        public class FListView_ItemLongClickListener : Java.Lang.Object, AdapterView.IOnItemLongClickListener
        {
            MainActivity act;
            FragmentMusicList frag;

            public FListView_ItemLongClickListener(MainActivity act, FragmentMusicList frag)
            {
                this.act = act;
                this.frag = frag;
            }

            /// <summary>
            /// Example: for a row 400 pixels wide, w / 2 is 200, so a touch-down at X 150 gives
            /// zone 0 and one at X 250 gives zone 1. Returning true consumes the long click, so no
            /// normal click follows.
            /// </summary>
            public bool OnItemLongClick(AdapterView parent, View view, int position, long id)
            {
                int w = view.Width;
                byte zone = 1;
                if (frag.TouchX < w / 2) { zone = 0; }
                act.FListView_ItemLongClick(position, zone);

                return true;
            }
        }
        /// <summary>
        /// Updates the queue caption text as the list scrolls, and changes the text only when the
        /// caption differs from the last one shown.
        /// </summary>
        public class ScrollListener : Java.Lang.Object, AbsListView.IOnScrollListener
        {
            FragmentMusicList FParent;
            int FType;
            List<MusicData> FList;
            /// <summary>
            /// Last caption written; comparing against it avoids resetting the TextView on every
            /// scroll callback.
            /// </summary>
            string FCur = "";
            TextView FText;
            /// <summary>
            /// Comma-separated level order from Global. It stays null for directory pages, whose
            /// branch never reads it.
            /// </summary>
            string[] FLevel;
            Global FApp;

            public ScrollListener(FragmentMusicList parent, int AType, TextView AText, Global AApp)
            {
                FType = AType; FParent = parent; FText = AText; FApp = AApp;
                UpdateLevel();
            }

            /// <summary>
            /// Example: if FArtistLevel is "1,2", FLevel becomes {"1","2"}.
            /// </summary>
            public void UpdateLevel()
            {
                switch (FType)
                {
                    case (int)Categories.Artist: FLevel = FApp.FArtistLevel.Split(','); break;
                    case (int)Categories.Album: FLevel = FApp.FAlbumLevel.Split(','); break;
                    case (int)Categories.Genre: FLevel = FApp.FGenreLevel.Split(','); break;
                }
            }

            /// <summary>
            /// Explicit interface members route the Java handle to the base object and make
            /// disposal of this listener a no-op.
            /// </summary>
            IntPtr IJavaObject.Handle { get { return this.Handle; } }

            void IDisposable.Dispose()
            {
            }

            void AbsListView.IOnScrollListener.OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
            {
                // Fetches the list on each callback because the fragment may have replaced it
                // since the last scroll.
                FList = FParent.CurrentMusicList;
                if(FList == null || FList.Count == 0) { return; }

                // The caption follows the item at the top of the visible area.
                MusicData md = FList[firstVisibleItem];
                string caption = "";
                switch (FType)
                {
                    case (int)Categories.Artist:
                        // Category rows store their path with tab separators, so "A\tB" is shown
                        // as "A/B".
                        if (md.DataType == MusicDataType.Category) { caption = md.AbsolutePath.Replace("\t", "/"); }
                        else
                        {
                            // Each level entry adds one segment. Example: with depth 2 and FLevel
                            // {"1","2"}, the caption is Artist + "/" + Album + "/" + Genre,
                            // because "1" means album and anything else means genre.
                            if (Global.Instance.FArtistDepth > 1)
                            {
                                for (int i = 0; i < FLevel.Length; i++)
                                {
                                    if (FLevel[i] == "1") { caption += "/" + md.Album; }
                                    else { caption += "/" + md.Genre; }
                                }
                            }
                            caption = md.Artist + caption;
                        }
                        if (FCur != caption) { FText.Text = caption; FCur = caption; }
                        break;
                    case (int)Categories.Album:
                        if (md.DataType == MusicDataType.Category) { caption = md.AbsolutePath.Replace("\t", "/"); }
                        else
                        {
                            if (Global.Instance.FAlbumDepth > 1)
                            {
                                for (int i = 0; i < FLevel.Length; i++)
                                {
                                    // On album pages "0" adds the artist and any other value adds
                                    // the genre.
                                    if (FLevel[i] == "0") { caption += "/" + md.Artist; }
                                    else { caption += "/" + md.Genre; }
                                }
                            }
                            caption = md.Album + caption;
                        }
                        if (FCur != caption) { FText.Text = caption; FCur = caption; }
                        break;
                    case (int)Categories.Genre:
                        if (md.DataType == MusicDataType.Category) { caption = md.AbsolutePath.Replace("\t", "/"); }
                        else
                        {
                            if (Global.Instance.FGenreDepth > 1)
                            {
                                for (int i = 0; i < FLevel.Length; i++)
                                {
                                    // On genre pages "1" adds the album and any other value adds
                                    // the artist.
                                    if (FLevel[i] == "1") { caption += "/" + md.Album; }
                                    else { caption += "/" + md.Artist; }
                                }
                            }
                            caption = md.Genre + caption;
                        }
                        if (FCur != caption) { FText.Text = caption; FCur = caption; }
                        break;
                    case (int)Categories.Directory:
                        // Keeps the path up to and including its last slash, so
                        // "/music/a/song.mp3" becomes "/music/a/". A path with no slash gives an
                        // empty caption, because LastIndexOf returns -1.
                        string dir = md.AbsolutePath;
                        dir = dir.Substring(0, dir.LastIndexOf('/') + 1);
                        if (FCur != dir) { FText.Text = dir; FCur = dir; }
                        break;
                }
            }

            void AbsListView.IOnScrollListener.OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState) { }
        }

        /// <summary>
        /// Passes the chosen item to the adapter, then notifies it so the rows redraw with the new
        /// highlight.
        /// </summary>
        public MusicData SelectedItem
        {
            set
            {
                MusicListViewAdapater ma = FListView.Adapter as MusicListViewAdapater;
                ma.SelectedItem = value;
                ma.NotifyDataSetChanged();
            }
        }
        public List<MusicData> CurrentMusicList
        {
            // Returns null when no adapter is attached yet; the scroll listener relies on this to
            // skip its work.
            get { if (FListView.Adapter != null) { return (FListView.Adapter as MusicListViewAdapater).CurrentMusicList; } else { return null; } }
            // The order is: swap the data, rebuild the checked states, let the activity set the
            // selection, then redraw.
            set
            {
                MusicListViewAdapater ma = FListView.Adapter as MusicListViewAdapater;
                ma.CurrentMusicList = value;
                MainActivity Act = (MainActivity)this.Activity;
                InitListViewCheckedState();
                Act.setListViewSelection();
                ma.NotifyDataSetChanged();
                FListView.Invalidate();
            }
        }

        /// <summary>
        /// Acts only in edit mode. Category and directory rows are always unchecked, and each song
        /// row is checked when its Flag is false.
        /// </summary>
        public void InitListViewCheckedState()
        {
            MainActivity Act = (MainActivity)this.Activity;
            if (((Global)Act.Application).GEditMode)
            {
                List<MusicData> List = (FListView.Adapter as MusicListViewAdapater).CurrentMusicList;
                for (int Index = 0; Index < List.Count; Index++)
                {
                    MusicData md = List[Index];
                    if (md.DataType == MusicDataType.Category || md.DataType == MusicDataType.Directory) { FListView.SetItemChecked(Index, false); }
                    else { FListView.SetItemChecked(Index, !md.Flag); }
                }
            }
        }
        public void Update()
        {
            (FListView.Adapter as MusicListViewAdapater).NotifyDataSetChanged();
        }

        public ListView ListView { get { return FListView; } }
        /// <summary>
        /// Stores the size locally and pushes it to the adapter, so both stay in step.
        /// </summary>
        public int MainFontSize { set { FFontsize = value; (FListView.Adapter as MusicListViewAdapater).MainFontSize = value; } get { return FFontsize; } }
        /// <summary>
        /// Reads and writes the adapter's depth directly; the FCategoryDepth field is not updated
        /// here.
        /// </summary>
        public int CategoryDepth { set { (FListView.Adapter as MusicListViewAdapater).CategoryDepth = value; } get { return (FListView.Adapter as MusicListViewAdapater).CategoryDepth; } }

        /// <summary>
        /// Applies the current theme colours and can be called again after they change. It returns
        /// early if the view has not been created yet.
        /// </summary>
        public void UpdateDividerAndSelector()
        {
            if (FListView == null) { return; }
            // GetDrawable on Context exists from Lollipop; older versions use the Resources
            // overload.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop) { FListView.Divider = this.Context.GetDrawable(Resource.Drawable.list_driver); }
            else { FListView.Divider = this.Context.Resources.GetDrawable(Resource.Drawable.list_driver); }
            FListView.DividerHeight = 2;

            if (FSelectorDrawable == null) { FSelectorDrawable = new GradientDrawable(); }
            // Reuses one GradientDrawable and only recolours it, using entry 5 of the selector
            // colour table.
            FSelectorDrawable.SetColor(((Global)((MainActivity)Activity).Application).FLMZaColor.IntSelector[5]);
            using (var state = new StateListDrawable())
            {
                // Only the pressed state has a drawable, so rows show the selector colour only
                // while touched.
                state.AddState(new int[] { Android.Resource.Attribute.StatePressed }, FSelectorDrawable);
                FListView.Selector = state;
            }
            FListView.InvalidateViews();
            // FQueueArea is null during the first call from OnViewCreated, so the tinting below
            // runs only on later theme refreshes.
            if (FQueueArea != null)
            {
                FBtnQueue.SetColorFilter(((Global)((MainActivity)Activity).Application).FLMZaColor.ColorButtonFore, PorterDuff.Mode.SrcIn);
                FBtnFolderUp.SetColorFilter(((Global)((MainActivity)Activity).Application).FLMZaColor.ColorButtonFore, PorterDuff.Mode.SrcIn);
                FTextQueue.SetTextColor(((Global)((MainActivity)Activity).Application).FLMZaColor.ColorTitle);
            }
        }

        /// <summary>
        /// Handlers are detached from the activity before the views are disposed. Each finally
        /// block clears its field even when disposal throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                try { if (FSelectorDrawable != null) { FSelectorDrawable.Dispose(); } } finally { FSelectorDrawable = null; }
                try
                {
                    // FBtnQueue guards the whole block, including the text-click detachment, since
                    // all three views are assigned together in OnViewCreated.
                    if (FBtnQueue != null)
                    {
                        FBtnQueue.Click -= ((MainActivity)Activity).FBtnQueue_Click;
                        FBtnFolderUp.Click -= ((MainActivity)Activity).FBtnFolderUp_Click;
                        FTextQueue.Click -= ((MainActivity)Activity).FTextQueue_Click;
                        FBtnQueue.Dispose();
                        FBtnFolderUp.Dispose();
                    }
                }
                finally { FBtnQueue = null; }
                try { if (FTextQueue != null) { FTextQueue.Dispose(); } } finally { FTextQueue = null; }
                try { if (FQueueArea != null) { FQueueArea.Dispose(); } } finally { FQueueArea = null; }
                // The scroll listener is detached from the list before it is disposed.
                FListView.SetOnScrollListener(null);
                try { if (FSL != null) { FSL.Dispose(); } } finally { FSL = null; }
                try { FListView.ItemClick -= ((MainActivity)Activity).Lv_ItemClick; } catch (Exception e) { }
                try { FListView.Touch -= FListView_Touch; } catch (Exception e) { }
                // Disposes the long-click listener wrapper and clears it from the list before the
                // list itself is released.
                try { FListView.OnItemLongClickListener.Dispose(); } finally { FListView.OnItemLongClickListener = null; }
                try { if (FListView != null) { FListView.Dispose(); } } finally { FListView = null; }
            }

            base.Dispose(disposing);
        }
	}
}

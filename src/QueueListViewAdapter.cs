using System;
using System.Collections.Generic;

namespace LMZa
{
	//---------------------------------------------------------
	public class QueueListViewAdapter : Android.Widget.BaseAdapter<MusicQueue>
	{
		Global global;
		/// <summary>
		/// FQueue is the same List instance as App.FLMZaQueue.Items, not a copy, so Count, the
		/// indexer and GetView always read the queue store's current contents; any reordering there
		/// shows up on the next refresh.
		/// </summary>
		List<MusicQueue> FQueue;
		/// <summary>
		/// ViewHolderList and ViewList gain an entry only when a row is inflated, never when a
		/// recycled row is rebound, so together they hold every row this adapter created; Dispose
		/// walks them to release those rows.
		/// </summary>
		List<MyViewHolder> ViewHolderList = new List<MyViewHolder>();
		List<Android.Views.View> ViewList = new List<Android.Views.View>();
		Android.Views.LayoutInflater inflater;
		/// <summary>
		/// -1 matches no row, because positions start at 0, so by default every row is drawn
		/// visible.
		/// </summary>
		int dragPosition = -1;
		string songStr;
		string songStr2;
		/// <summary>
		/// Both drawables are loaded once in the constructor and released in Dispose.
		/// </summary>
		Android.Graphics.Drawables.Drawable ImageClipOn, ImageClipOff;

		public QueueListViewAdapter(Global App)
		{
			// Everything here is taken from the application context, so the adapter does not hold
			// on to any activity.
			inflater = (Android.Views.LayoutInflater)Android.App.Application.Context.GetSystemService(Android.Content.Context.LayoutInflaterService);
			songStr = Android.App.Application.Context.GetString(Resource.String.song);
			songStr2 = Android.App.Application.Context.GetString(Resource.String.song2);
			FQueue = App.FLMZaQueue.Items;
			global = App;

			// Context.GetDrawable exists only from API 21 (Lollipop), so older devices load the
			// same two drawables through Resources.GetDrawable instead.
			if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.Lollipop)
			{
				ImageClipOn = Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.ic_add_white_24dp);
				ImageClipOff = Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.ic_singleclip_outline_24dp);
			}
			else
			{
				ImageClipOn = Android.App.Application.Context.GetDrawable(Resource.Drawable.ic_add_white_24dp);
				ImageClipOff = Android.App.Application.Context.GetDrawable(Resource.Drawable.ic_singleclip_outline_24dp);
			}
		}

		/// <summary>
		/// The setter only stores the value; the row at that position is hidden the next time
		/// GetView binds it, so the list has to be redrawn before the change shows.
		/// </summary>
		public int DragPosition{ set { dragPosition = value; } }

		public override int Count
		{
			get
			{
				return FQueue.Count;
			}
		}

		public override MusicQueue this[int position]
		{
			get
			{
				return FQueue[position];
			}
		}

		/// <summary>
		/// The id is simply the position, so a queue's id changes whenever the queue list is
		/// reordered.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// A new row is inflated and wired up only when convertView is null; otherwise the holder
		/// is taken from the recycled row's Tag. Either way, every bind resets the tags, texts and
		/// visibilities from FQueue[position].
		/// </summary>
		public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
		{
			Android.Views.View view = convertView;
			MyViewHolder viewHolder;

			if (view == null)
			{
				//行レイアウト設定
				view = inflater.Inflate(Resource.Layout.ListRow, null);
				viewHolder = new MyViewHolder();

				viewHolder.text = view.FindViewById<Android.Widget.TextView>(Resource.Id.rowtext);
				viewHolder.textSub1 = view.FindViewById<Android.Widget.TextView>(Resource.Id.rowtext_sub1);
				viewHolder.textSub2 = view.FindViewById<Android.Widget.TextView>(Resource.Id.rowtext_sub2);

				viewHolder.viewDelete = view.FindViewById<Android.Widget.ImageView>(Resource.Id.delete);
				// Each ClickListener keeps the list, its own row view and the id of the icon it
				// serves; a tap is forwarded to the list as an item click, with that icon id as
				// the id argument.
				viewHolder.deleteListener = new ClickListener(parent, view, Resource.Id.delete);
				viewHolder.viewDelete.SetOnClickListener(viewHolder.deleteListener);

				viewHolder.viewPlaylist = view.FindViewById<Android.Widget.ImageView>(Resource.Id.playlist);
				viewHolder.playlistListener = new ClickListener(parent, view, Resource.Id.playlist);
				viewHolder.viewPlaylist.SetOnClickListener(viewHolder.playlistListener);

				viewHolder.viewRename = view.FindViewById<Android.Widget.ImageView>(Resource.Id.rename);
				viewHolder.renameListener = new ClickListener(parent, view, Resource.Id.rename);
				viewHolder.viewRename.SetOnClickListener(viewHolder.renameListener);

				viewHolder.icon = view.FindViewById<Android.Widget.ImageView>(Resource.Id.row_icon);

				viewHolder.iconClipOn = view.FindViewById<Android.Widget.ImageView>(Resource.Id.row_del_icon);
				viewHolder.iconClipOnListener = new ClickListener(parent, view, Resource.Id.row_del_icon);
				viewHolder.iconClipOn.SetOnClickListener(viewHolder.iconClipOnListener);
				// Opaque cyan tint (alpha 255, red 0, green 255, blue 255), applied once when the
				// row is created; recycled rows keep it.
				viewHolder.iconClipOn.SetColorFilter(Android.Graphics.Color.Argb(255, 0, 255, 255));
				viewHolder.iconClipOff = view.FindViewById<Android.Widget.ImageView>(Resource.Id.row_del_cancel_icon);
				viewHolder.iconClipOffListener = new ClickListener(parent, view, Resource.Id.row_del_cancel_icon);
				viewHolder.iconClipOff.SetOnClickListener(viewHolder.iconClipOffListener);

				viewHolder.shuffle = view.FindViewById<Android.Widget.ImageView>(Resource.Id.row_random_icon);
				viewHolder.textSub3 = view.FindViewById<Android.Widget.TextView>(Resource.Id.rowtext_sub3);

				// The holder is kept in the view's Tag so that a recycled row skips every
				// FindViewById call and listener setup above.
				view.Tag = viewHolder;
				ViewHolderList.Add(viewHolder);
				ViewList.Add(view);
			}
			else
				viewHolder = view.Tag as MyViewHolder;

			// Tags are rewritten on every bind because a recycled row may last have shown another
			// position; ClickListener.OnClick reads this tag to learn which queue was tapped.
			viewHolder.viewDelete.Tag = position;
			viewHolder.viewPlaylist.Tag = position;
			viewHolder.iconClipOn.Tag = position;
			viewHolder.iconClipOff.Tag = position;
			viewHolder.viewRename.Tag = position;
			MusicQueue item = FQueue[position];
			// Numbering is 1-based: for example, position 2 with QueueName "Rock" shows "3.Rock".
			viewHolder.text.Text = (position + 1).ToString() + "." + item.QueueName;
			// The font size is read from Global on every bind, so a changed setting applies to
			// rows as they are redrawn.
			viewHolder.text.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Global.Instance.FListviewTextMainFontSize);
			viewHolder.textSub1.Text = item.Count.ToString() + songStr;
			viewHolder.textSub2.Text = Common.getTimeFromSec(item.Duration);
			// Row 0 holds the queue whose playback state SolleVelQueue.Update writes, so it shows
			// no resume marker. Other rows show "@", the 1-based PlayIndex, songStr2 and
			// PlayPosition formatted as milliseconds; PlayIndex 4 shows "@5".
			if (position == 0)
				viewHolder.textSub3.Text = "";
			else
				viewHolder.textSub3.Text = "@" + (item.PlayIndex + 1).ToString() + songStr2 + " " + Common.getTimeFromMSec(item.PlayPosition);

			// Row 0 shows its icon and hides delete with Invisible, which keeps the button's
			// layout space. Other rows remove the icon with Gone and show delete.
			if (position == 0)
			{
				viewHolder.icon.Visibility = Android.Views.ViewStates.Visible;
				viewHolder.viewDelete.Visibility = Android.Views.ViewStates.Invisible;
			}
			else
			{
				viewHolder.icon.Visibility = Android.Views.ViewStates.Gone;
				viewHolder.viewDelete.Visibility = Android.Views.ViewStates.Visible;
			}

			// IsClipped is -1 when the queue is not clipped; any other value is the slot index
			// that SolleVelQueue.SetClippedPosition stored.
			if (item.IsClipped != -1)
			{
				viewHolder.iconClipOn.Visibility = Android.Views.ViewStates.Visible;
				viewHolder.iconClipOff.Visibility = Android.Views.ViewStates.Gone;
			}
			else
			{
				viewHolder.iconClipOn.Visibility = Android.Views.ViewStates.Gone;
				viewHolder.iconClipOff.Visibility = Android.Views.ViewStates.Visible;
			}

			if (item.Mode == PlayMode.Shuffle)
				viewHolder.shuffle.Visibility = Android.Views.ViewStates.Visible;
			else
				viewHolder.shuffle.Visibility = Android.Views.ViewStates.Invisible;

			// Invisible rather than Gone, so the dragged row keeps its height and the rows around
			// it do not shift.
			if (position == dragPosition)
				view.Visibility = Android.Views.ViewStates.Invisible;
			else
				view.Visibility = Android.Views.ViewStates.Visible;

			return view;
		}


		/// <summary>
		/// When disposing is true, each inflated row's child views and listeners are released
		/// first, then the drawables, then the row views, and only after that does the base adapter
		/// dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (MyViewHolder holder in ViewHolderList)
				{
					holder.text?.Dispose();
					holder.text = null;
					holder.textSub1?.Dispose();
					holder.textSub1 = null;
					holder.textSub2?.Dispose();
					holder.textSub2 = null;
					holder.textSub3?.Dispose();
					holder.textSub3 = null;
					// The listener is detached before the view is disposed, and disposed itself
					// after that.
					holder.viewDelete?.SetOnClickListener(null);
					holder.viewDelete?.Dispose();
					holder.viewDelete = null;
					holder.deleteListener?.Dispose();
					holder.deleteListener = null;
					holder.iconClipOnListener?.Dispose();
					holder.iconClipOnListener = null;
					holder.iconClipOffListener?.Dispose();
					holder.iconClipOffListener = null;
					holder.icon?.Dispose();
					holder.icon = null;
					holder.iconClipOn?.Dispose();
					holder.icon = null;
					holder.iconClipOff?.Dispose();
					holder.icon = null;
					holder.shuffle?.Dispose();
					holder.shuffle = null;
					holder.viewPlaylist?.SetOnClickListener(null);
					holder.viewPlaylist?.Dispose();
					holder.viewPlaylist = null;
					holder.playlistListener?.Dispose();
					holder.playlistListener = null;
					holder.viewRename?.SetOnClickListener(null);
					holder.viewRename?.Dispose();
					holder.viewPlaylist = null;
					holder.renameListener?.Dispose();
					holder.playlistListener = null;
					holder.Dispose();
				}
				// Setting each drawable field to null after disposing it keeps a second Dispose
				// call from touching an object that has already been released.
				ImageClipOn?.Dispose();ImageClipOn = null;
				ImageClipOff?.Dispose();ImageClipOff = null;
				ViewHolderList?.Clear();
				// The row views are disposed only after their holders have released the child
				// views inside them.
				ViewList?.ForEach(m => { m.Dispose(); });
				ViewList?.Clear();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Derives from Java.Lang.Object so that it can be stored in View.Tag; it caches each row's
		/// child views and listeners for reuse.
		/// </summary>
		class MyViewHolder : Java.Lang.Object
		{
			public Android.Widget.TextView text;
			public Android.Widget.TextView textSub1;
			public Android.Widget.TextView textSub2;
			public Android.Widget.ImageView viewDelete;
			public ClickListener deleteListener;
			public Android.Widget.ImageView viewPlaylist;
			public ClickListener playlistListener;
			public Android.Widget.ImageView viewRename;
			public ClickListener renameListener;
			public Android.Widget.ImageView icon;
			public Android.Widget.ImageView iconClipOn;
			public ClickListener iconClipOnListener;
			public Android.Widget.ImageView iconClipOff;
			public ClickListener iconClipOffListener;
			public Android.Widget.ImageView shuffle;
			public Android.Widget.TextView textSub3;
		}

		/// <summary>
		/// A single class serves every clickable icon in a row; the icon is told apart by resId,
		/// and the position comes from the tapped view's Tag.
		/// </summary>
		class ClickListener : Java.Lang.Object, Android.Views.View.IOnClickListener, Android.Runtime.IJavaObject, IDisposable
		{
			Android.Views.ViewGroup parent;
			Android.Views.View view;
			long resId;

			public ClickListener(Android.Views.ViewGroup parent, Android.Views.View view, long resId)
			{
				this.parent = parent;
				this.view = view;
				this.resId = resId;
			}

			/// <summary>
			/// The explicit Handle implementation simply hands back the Java peer handle of the
			/// base Java.Lang.Object.
			/// </summary>
			IntPtr Android.Runtime.IJavaObject.Handle
			{
				get { return base.Handle; }
			}

			/// <summary>
			/// Reached only through an IDisposable reference, this drops the references to the list
			/// and the row view; it does not release the Java peer.
			/// </summary>
			void IDisposable.Dispose()
			{
				parent = null;
				view = null;
			}

			/// <summary>
			/// v.Tag holds the position GetView stored on this icon. The parent must be a
			/// SortableListView; if it is not, the cast throws InvalidCastException.
			/// </summary>
			void Android.Views.View.IOnClickListener.OnClick(Android.Views.View v)
			{
				int position = (int)v.Tag;
				SortableListView listView = (SortableListView)parent;

				// The icon's resource id takes the place of the usual row id, so the list's
				// item-click handler can tell delete, playlist, rename and the two clip icons
				// apart.
				listView.PerformItemClick(this.view, position, resId);
			}
		}
	}

    //---------------------------------------------------------
    public class MusicData {
        /// <summary>
        /// DataType defaults to Music and every other field defaults to zero, false or an empty
        /// string.
        /// </summary>
        public MusicDataType DataType = MusicDataType.Music;
        public long ID = 0;
        public string Artist = "";
        public string Title = "";
        public string Album = "";
        public string Genre = "";
        /// <summary>
        /// Duration is in milliseconds: MusicQueue.GetPlaylist divides it by 1000 to total seconds,
        /// and PlayData parcels it as an int.
        /// </summary>
        public int Duration=0;
        public int Track = 0;
        public byte Level = 0;
        public bool Flag = false;
        public string AbsolutePath="";
    }

    public class LyricData {
        public int time = -1;
        public string Lyric = "";
    }

    public class MusicQueue
    {
        /// <summary>
        /// ID picks the queue's list file "QueueInfo" + ID. Duration is in seconds, PlayIndex is
        /// 0-based, PlayPosition is in milliseconds, and Count caches the track count so rows can
        /// be drawn without loading the list.
        /// </summary>
        public int ID = 0;
        public string QueueName;
        public int PlayIndex = 0;
        public int PlayPosition = 0;
        public int Duration = 0;
        public PlayMode Mode = PlayMode.Sequence;
        /// <summary>
        /// The list stays null until it is assigned through Playlist or lazily read from disk by
        /// GetPlaylist.
        /// </summary>
        private List<MusicData> list;
        public bool NeedSave = false;
        public int Count = 0;
        public int IsClipped = -1;

        /// <summary>
        /// The setter replaces the list without updating Count, Duration or NeedSave; callers keep
        /// those in step.
        /// </summary>
        public List<MusicData> Playlist
        {
            get { return list; }
            set { list = value; }
        }

        /// <summary>
        /// Once list is set, later calls return it without touching the disk or AllData. On the
        /// first call it reads the queue's file of track IDs, resolves each one through AllData and
        /// updates the cached Duration and Count.
        /// </summary>
        public List<MusicData> GetPlaylist(Dictionary<long, MusicData> AllData)
        {
            if (list == null)
            {
                try
                {
                    // For example, ID 7 reads the file "QueueInfo7" in the Personal folder.
                    string path = global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.Personal) + "/" + "QueueInfo" + ID.ToString();

                    using (Java.IO.File lFile = new Java.IO.File(path))
                    {
                        // A missing file yields an empty cached list and a marker name. NeedSave
                        // stays false, so Save writes no list file for this queue.
                        if (!lFile.Exists())
                        {
                            list = new List<MusicData>();
                            NeedSave = false;
                            Duration = 0;
                            QueueName = "**File is lost**";
                            return list;
                        }
                    }

                    // Each line holds one MusicData ID. Lines that fail to parse, IDs absent from
                    // AllData and null entries are all skipped, so tracks that are no longer known
                    // drop out of the list.
                    string[] strIDs = System.IO.File.ReadAllLines(path);
                    list = new List<MusicData>();
                    int dur=0;
                    for (int i = 0; i < strIDs.Length; i++)
                    {
                        long lVal;
                        if (long.TryParse(strIDs[i], out lVal))
                        {
                            if (AllData.ContainsKey(lVal))
                            {
                                MusicData data = AllData[lVal];
                                if (data != null)
                                {
                                    list.Add(data);
                                    // The integer division happens per track: 61500 ms and 30900
                                    // ms add up to 61 + 30 = 91 seconds, not 92.
                                    dur += data.Duration / 1000;
                                }
                            }
                        }
                    }
                    // Duration and Count were loaded from the index file; if either disagrees with
                    // what was rebuilt here, NeedSave is set so the next Save rewrites the queue.
                    if (Duration != dur)
                    {
                        Duration = dur;
                        NeedSave = true;
                    }
                    if (Count != list.Count)
                    {
                        Count = list.Count;
                        NeedSave = true;
                    }
                    // With an empty list, list.Count - 1 is -1, so any PlayIndex is reset to 0
                    // along with the position.
                    if (PlayIndex > list.Count - 1)
                    {
                        PlayIndex = 0;
                        PlayPosition = 0;
                    }
                }
                catch
                {
                    // On any exception, the cached totals are zeroed and an empty list is returned
                    // to the caller.
                    Duration = 0;
                    Count = 0;
                    return new List<MusicData>();
                }
            }
            return list;
        }
    }

    public class SolleVelQueue
    {
        /// <summary>
        /// Index 0 is the queue SetList put in front and Update writes playback state into; Save
        /// stores only the queues from index 1 on.
        /// </summary>
        List<MusicQueue> QueueList;
        public const int MAX_QUEUE = 30;

        public SolleVelQueue()
        {
            QueueList = new List<MusicQueue>();
            // Loading happens in the constructor, so the saved queues are in the list before it is
            // first used.
            Load();
        }

        /// <summary>
        /// Items and GetQueue return the same List instance, which QueueListViewAdapter shares.
        /// </summary>
        public List<MusicQueue> Items { get { return QueueList; } }

        public List<MusicQueue> GetQueue { get { return QueueList; } }

        /// <summary>
        /// Only clipped queues count toward the limit, because unclipped ones can be dropped by
        /// SetList. With MAX_QUEUE 30 the limit is 15: 14 clipped queues gives false, and 15 gives
        /// true.
        /// </summary>
        public bool IsMax()
        {
            int cnt = 0;
            foreach (MusicQueue queue in QueueList) {
                if (queue.IsClipped != -1)
                    cnt += 1;
            }
            if (cnt < MAX_QUEUE / 2)    //最大交互キュー数を超えていなければ最大ではない（不在キューは削除できるため）
                return false;
            return true;
        }

        /// <summary>
        /// Each clipped queue at index 1 or higher records its current index in IsClipped; SetList
        /// uses that number to put it back in the same slot. Index 0 is never changed.
        /// </summary>
        public void SetClippedPosition()
        {
            if (QueueList.Count == 1)
                return;

            for(int i=1;i < QueueList.Count;i++)
            {
                if (QueueList[i].IsClipped != -1)
                    QueueList[i].IsClipped = i;
            }
        }


        /// <summary>
        /// Stores the current track index and millisecond position in queue 0 and marks it for
        /// saving; Count is refreshed only when the playlist is already loaded.
        /// </summary>
        public void Update(int APlayIndex, int APlayPosition)
        {
            if (QueueList == null)
                return;
            if (QueueList.Count == 0)
                return;

            MusicQueue lQueue = QueueList[0];     //CurPlayQue
            lQueue.PlayIndex = APlayIndex;
            lQueue.PlayPosition = APlayPosition;
            lQueue.NeedSave = true;
            if (lQueue.Playlist != null)
                lQueue.Count = lQueue.Playlist.Count;
        }

        /// <summary>
        /// Moves or adds the queue for AList to the front. It then takes clipped queues out, drops
        /// the oldest unclipped queue if there are too many, puts the clipped ones back in their
        /// recorded slots, and picks an ID for the target.
        /// </summary>
        public void SetList(List<MusicData> AList, int ADuration, PlayMode AMode, string AQueName)
        {
            int nextID = 0;
            MusicQueue lTargetQueue = null;

            //Listが存在しない場合無視
            if (AList == null)
                return;

            //AListと一致すれば削除してFirstに並びなおす
            bool find = false;
            // Matching is by reference: only the very same List instance counts as an existing
            // queue, not a list with equal contents.
            for (int i = 0; i < QueueList.Count; i++)
            {
                if (AList == QueueList[i].Playlist)
                {
                    lTargetQueue = QueueList[i];
                    lTargetQueue.Duration = ADuration;
                    lTargetQueue.Count = AList.Count;
                    QueueList.RemoveAt(i);
                    QueueList.Insert(0, lTargetQueue);
                    find = true;
                    // An existing queue keeps its own ID unless the trimming step below replaces
                    // nextID.
                    nextID = lTargetQueue.ID;
                    break;
                }
            }

            //一致しなければ新規
            if (find == false)
            {
                // A new queue becomes the front queue. Only the first queue ever registered gets
                // ID 1 right away; otherwise nextID stays 0 until the free-ID search below.
                lTargetQueue = new MusicQueue();
                lTargetQueue.QueueName = AQueName;
                lTargetQueue.Playlist = AList;
                lTargetQueue.Duration = ADuration;
                lTargetQueue.Mode = AMode;
                lTargetQueue.NeedSave = true;
                lTargetQueue.Count = AList.Count;
                lTargetQueue.IsClipped = -1;

                //リストに追加
                //キュー登録が初だったら常にID=1を入れる
                if (QueueList.Count == 0)
                    nextID = 1;
                //初めてのキュー設定じゃなかったらとりあえずFirstに入れる
                QueueList.Insert(0, lTargetQueue);
            }

            // Clipped queues are pulled out back to front, so RemoveAt never shifts an index the
            // loop has yet to visit. Sorting them by IsClipped means each insert lands at its
            // recorded slot; with slots 2 and 5, inserting 2 first keeps 5 correct.
            List<MusicQueue> rmItems = new List<MusicQueue>();
            int size = QueueList.Count;
            //交互再生キューか、解除時の不在キューかチェックし
            //交互のみ保持し
            //他については、整列して消す
            if (size > 1)
            {
                for (int i = size - 1; i > 0; i--)
                {
                    if (QueueList[i].IsClipped != -1)
                    {
                        rmItems.Add(QueueList[i]);
                        QueueList.RemoveAt(i);
                    }
                }

                rmItems.Sort((a, b) => { return a.IsClipped - b.IsClipped; });
            }

            // size was counted before the clipped queues were removed and includes the front
            // queue.
            if (size > MAX_QUEUE)
            {
                // If only the front queue is left after the clipped ones were pulled out, the list
                // is rebuilt from the sorted clipped queues alone, and the method returns without
                // assigning an ID.
                if (QueueList.Count == 1)
                {
                    QueueList.Clear();
                    QueueList.AddRange(rmItems);
                    return;
                }
                //Fistを残して一番古い（距離的に再生ポジションが高い）キューを消す
                MusicQueue Obj = QueueList[QueueList.Count - 1];
                QueueList.RemoveAt(QueueList.Count - 1);

                nextID = Obj.ID;
            }

            //残りの交互再生キューを元の順番で復旧
            for (int i = 0; i < rmItems.Count; i++)
                QueueList.Insert(rmItems[i].IsClipped, rmItems[i]);
            // Clearing the temporary list is all that is left of the restore step; the clipped
            // queues are back in QueueList.
            rmItems.Clear();

            //IDが決まっていない場合は追加する
            if (nextID == 0)
            {
                // Finds the smallest ID not used by queues 1 onward: sorted IDs [1,2,4] give 3 at
                // i = 2. With no gap, such as [1,2,3], MAX_QUEUE (30) is used.
                List<Int64> idList = new List<Int64>();
                for (int i = 1; i < QueueList.Count; i++)
                {
                    idList.Add(QueueList[i].ID);
                }
                idList.Sort();

                nextID = MAX_QUEUE;
                for (int i = 0; i < idList.Count; i++)
                {
                    if ((idList[i]) != i + 1)
                    {
                        nextID = i + 1;
                        break;
                    }
                }
                idList.Clear();
            }

            lTargetQueue.ID = nextID;
            // Global.FQueClipped is set to the target queue's clip state, which is -1 for a newly
            // created queue.
            Global.Instance.FQueClipped = lTargetQueue.IsClipped;
        }

        /// <summary>
        /// Writes the index file "QueueInfo" with one line per queue from index 1 on, then
        /// "QueueInfo" + ID for each of those queues whose NeedSave is set.
        /// </summary>
        public void Save()
        {
            try
            {
                string path = global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.Personal) + "/" + "QueueInfo";

                // With at most the front queue left, an existing index file is deleted rather than
                // rewritten.
                if (QueueList.Count < 2) //FirstキューはLMZaが元々持っているので保存不要
                {
                    using (Java.IO.File lFile = new Java.IO.File(path))
                    {
                        if (lFile.Exists() == false)
                            return;
                        lFile.Delete();
                    }
                    return;
                }

                string[] strFile = new string[QueueList.Count - 1];

                for (int j = 1; j < QueueList.Count; j++)
                {
                    MusicQueue Queue = QueueList[j];
                    // Commas separate the fields, so a name such as "A,B" is saved and reloaded as
                    // "A_B".
                    string strName = Queue.QueueName.Replace(",", "_");  //「,」は区切り記号として使う
                    string line;
                    //１行目のみキューの情報
                    line = Queue.ID.ToString() + ","
                         + strName + ","
                         + Queue.Duration.ToString() + ","
                         + Queue.PlayIndex.ToString() + ","
                         + Queue.PlayPosition.ToString() + ","
                         + ((int)Queue.Mode).ToString() + ","
                         + Queue.Count.ToString() + ","
                         + Queue.IsClipped.ToString();

                    // For example: ID 3, name Rock, 3600 s, PlayIndex 4, position 12000 ms, Mode
                    // as int, Count 15, unclipped gives "3,Rock,3600,4,12000,<mode>,15,-1".
                    strFile[j - 1] = line;

                    //Listの情報保存
                    if (Queue.NeedSave)    //更新があったら保存
                    {
                        // The flag is cleared before the write, so a null Playlist or a failed
                        // write still leaves it false, and that list file is not retried until the
                        // queue changes again.
                        Queue.NeedSave = false;
                        List<MusicData> list = Queue.Playlist;
                        if (list != null)
                        {
                            string[] strList = new string[list.Count];
                            for (int i = 0; i < list.Count; i++)
                            {
                                strList[i] = list[i].ID.ToString();
                            }

                            System.IO.File.WriteAllLines(path + Queue.ID.ToString(), strList);//ファイル書き込み
                        }
                    }
                }

                // The index file is written last, after all of the list files.
                System.IO.File.WriteAllLines(path, strFile); //ファイル書き込み
            }
            catch (Exception)
            {
                // Any exception silently ends the save; files written before the failure stay on
                // disk.
                return;
            }
        }

        /// <summary>
        /// Appends one MusicQueue per index-file line after whatever QueueList already holds.
        /// Playlists are left null for GetPlaylist to read later.
        /// </summary>
        public void Load()
        {
            try
            {
                if (QueueList == null)
                    return;

                string path = global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.Personal) + "/" + "QueueInfo";

                using (Java.IO.File lFile = new Java.IO.File(path))
                {
                    if (lFile.Exists() == false)
                        return;
                }

                string[] strInfo = System.IO.File.ReadAllLines(path);
                for (int i = 0; i < strInfo.Length; i++)
                {
                    string[] strQueInfo = strInfo[i].Split(',');

                    int lID;
                    // Lines whose first field is not an integer are skipped. A line with fewer
                    // than 7 fields throws inside the try, which ends the load but keeps the
                    // queues already added.
                    if (int.TryParse(strQueInfo[0], out lID))
                    {
                        MusicQueue lQueue = new MusicQueue();
                        lQueue.ID = lID;
                        lQueue.QueueName = strQueInfo[1];
                        int.TryParse(strQueInfo[2], out lQueue.Duration);
                        int.TryParse(strQueInfo[3], out lQueue.PlayIndex);
                        int.TryParse(strQueInfo[4], out lQueue.PlayPosition);
                        int iMode;
                        int.TryParse(strQueInfo[5], out iMode);
                        int.TryParse(strQueInfo[6], out lQueue.Count);

                        // Mode values other than 0 and 1 leave the default, Sequence.
                        switch (iMode)
                        {
                            case 0:
                                lQueue.Mode = PlayMode.Sequence;
                                break;
                            case 1:
                                lQueue.Mode = PlayMode.Shuffle;
                                break;
                        }

                        // A line with exactly 7 fields carries no clip field, so the queue is
                        // unclipped.
                        if (strQueInfo.Length == 7)//交互再生情報なし
                            lQueue.IsClipped = -1;
                        else
                            int.TryParse(strQueInfo[7], out lQueue.IsClipped);
                        // The freshly loaded queue matches the file, so nothing needs writing yet.
                        lQueue.NeedSave = false;

                        QueueList.Add(lQueue);
                    }
                }
            }
            catch
            {
                return;
            }
        }
    }

    //---------------------------------------------------------
    public class HistoryData
    {
        public string path;
        public string title;
        public string artist;
        public int position;
        public int duration;
    }

    //---------------------------------------------------------
    public class PlayData : Java.Lang.Object, Android.OS.IParcelable
    {
        public const int REQUEST_CONST_PLAYDATA = 1;    //リクエストコード
        public const string REQUEST_CONST_DATANAME = "returned_data";   //受け取るキー

        /// <summary>
        /// Only five fields of Data survive parceling; Album, Genre, Track, Level, Flag and
        /// DataType come back with MusicData's defaults.
        /// </summary>
        public MusicData Data { get; set; }

        public PlayData(MusicData AData)
        {
            Data = AData;
        }

        public int DescribeContents()
        {
            // 0 means the parcel holds no file descriptors.
            return 0;
        }

        /// <summary>
        /// Writes path, title, artist, ID and duration in this order; CreateFromParcel has to read
        /// them back in exactly the same order.
        /// </summary>
        public void WriteToParcel(global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
        {
            dest.WriteString(Data.AbsolutePath);
            dest.WriteString(Data.Title);
            dest.WriteString(Data.Artist);
            dest.WriteLong(Data.ID);
            dest.WriteInt(Data.Duration);
        }

        /// <summary>
        /// ExportField publishes the static CREATOR field that Android looks up to rebuild a
        /// Parcelable from a Parcel.
        /// </summary>
        [Java.Interop.ExportField("CREATOR")]
        public static Android.OS.IParcelableCreator GetCreator()
        {
            return new PlayDataParcelableCreator();
        }

        class PlayDataParcelableCreator : Java.Lang.Object, Android.OS.IParcelableCreator
        {
            public Java.Lang.Object CreateFromParcel(global::Android.OS.Parcel source)
            {
                // The object initializer evaluates its members in the order they are written,
                // which keeps the reads in step with WriteToParcel.
                return new PlayData(new MusicData()
                {
                    AbsolutePath = source.ReadString(),
                    Title = source.ReadString(),
                    Artist = source.ReadString(),
                    ID = source.ReadLong(),
                    Duration = source.ReadInt()
                });
            }

            public Java.Lang.Object[] NewArray(int size)
            {
                // Returns an array of the requested size with every slot null.
                return new Java.Lang.Object[size];
            }
        }
    }
}

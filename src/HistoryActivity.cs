/*
 * Shows the saved playback history as a list and returns the tapped entry to the calling activity.
 * OnCreate loads the entries once through Common.loadHistory into FHistoryList. The same list is
 * handed to HistViewAdapater and read again in Lv_ItemClick. Tapping a row wraps that entry in a
 * PlayData under the "returned_data" extra, sets Result.Ok and finishes.
 */
using System.Collections.Generic;
using System.IO;

using Android.OS;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Android.Graphics;

namespace LMZa
{
    [Activity(Label = "History", Theme = "@style/NotMainActivityTheme")]
    public class HistoryActivity : Activity
    {
        /// <summary>
        /// The adapter holds this same list instance, so a row position from ItemClick indexes the
        /// entry that row displays.
        /// </summary>
        private List<HistoryData> FHistoryList;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.history);

            FHistoryList = Common.loadHistory();

            string[] fileList = new string[FHistoryList.Count];
            for (int i = 0; i < FHistoryList.Count; i++)
            {
                Java.IO.File file = new Java.IO.File(FHistoryList[i].path);
                fileList[i] = file.Name;
            }

            ListView lv = FindViewById<ListView>(Resource.Id.history_lv);
            lv.Adapter = new HistViewAdapater(this, FHistoryList);
            lv.ItemClick += Lv_ItemClick;
        }

        private void Lv_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The position comes straight from the list view and is used unchecked as an index
            // into FHistoryList.
            int position = e.Position;
            MusicData data = new MusicData();
            // The entry is always sent back as directory music, whatever its source was.
            data.DataType = MusicDataType.DirectoryMusic;
            data.AbsolutePath = FHistoryList[position].path;
            data.Title = FHistoryList[position].title;
            data.Artist = FHistoryList[position].artist;
            data.Duration = FHistoryList[position].duration;
            // The saved resume offset, in milliseconds as shown by the adapter's formatting, is
            // carried back in the ID field.
            data.ID = FHistoryList[position].position;

            Intent intent = new Intent();
            intent.PutExtra("returned_data", new PlayData(data));
            SetResult(Result.Ok, intent);
            Finish();
        }
    }
    public class HistViewAdapater : BaseAdapter<HistoryData>
    {
        List<HistoryData> items;
        Activity context;
        public HistViewAdapater(Activity AContext, List<HistoryData> AList) : base()
        {
            context = AContext;
            items = AList;
        }
        public override HistoryData this[int position] { get { return items[position]; } }

        public override int Count { get { return items.Count; } }
        public override long GetItemId(int position)
        {
            // The id is only the row position, so it stays meaningful only while the list is not
            // reordered.
            return position;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            HistoryData item = items[position];
            View view = convertView;
            if (view == null)
            {
                // A recycled convertView is reused without re-inflating, so every field must be
                // overwritten below to avoid showing a previous row's values.
                view = context.LayoutInflater.Inflate(Resource.Layout.history_item, null);
            }
            view.FindViewById<TextView>(Resource.Id.history_title).Text = item.title;
            view.FindViewById<TextView>(Resource.Id.history_path).Text = item.artist;
            // Renders, for example, a resume point and a total length as two
            // Common.getTimeFromMSec strings joined by " / ".
            view.FindViewById<TextView>(Resource.Id.history_position).Text = Common.getTimeFromMSec(item.position) + " / " +
                                                                            Common.getTimeFromMSec(item.duration);
            return view;
        }
    }
}

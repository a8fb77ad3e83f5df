/*
 * Adapter that shows a list of strings, one per row, in the MenuList layout inflated through the
 * calling activity. Each row's position serves as its ID.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.App;

namespace LMZa
{
    /// <summary>
    /// リスト表示アダプタ
    /// </summary>
    class MenuAdapter : BaseAdapter<string>
    {
        /// <summary>
        /// 呼び出し元
        /// </summary>
        private Activity context;

        /// <summary>
        /// メニュー List
        /// </summary>
        private List<string> items;

        public MenuAdapter(Activity AContext, List<string> AList) : base()
        {
            context = AContext;
            items = AList;
        }

        public override string this[int position]
        {
            get
            {
                if (items == null)
                {
                    return null;
                }
                else
                {
                    return items[position];
                }
            }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            string item = items[position];

            View view = convertView;
            // A recycled row is reused as it is; only its text is replaced, and the TextView is
            // looked up by ID on each call.
            if (view == null) { view = context.LayoutInflater.Inflate(Resource.Layout.MenuList, null); }

            view.FindViewById<TextView>(Resource.Id.text_menu).Text = item;

            return view;
        }
    }
}

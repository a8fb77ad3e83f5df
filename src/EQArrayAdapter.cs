/*
 * Spinner adapter that shows the Name of each EQData entry, inflating one row layout for both the
 * closed spinner and its drop-down, and reusing rows through a ViewHolder kept in each view's Tag.
 * Every holder it creates is recorded so Dispose can release the TextView wrappers.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Support.Design.Button;


namespace LMZa
{
    /// <summary>
    /// Name is what the adapter displays; Data is carried alongside and not read here.
    /// </summary>
    public class EQData
	{
        public string Name = "";
        public string Data = "";
	}
    public class EQArrayAdapter : ArrayAdapter<EQData>
    {
        private List<EQData> list;
        private MainActivity act;
        private Context context;
        private EQArrayAdapter adapter;
        private bool isFromView;


        private LayoutInflater layoutInflator;

		/// <summary>
		/// Holders created by GetCustomView; reused rows add none.
		/// </summary>
		private List<ViewHolder> holders = new List<ViewHolder>();


		private class ViewHolder : Java.Lang.Object
		{
			public TextView mTextView;
			public EventHandler mTextView_Click;

		}

		public EQArrayAdapter(MainActivity act, Context context, int resId, List<EQData> list) : base(context, resId, list)
		{
            this.list = list;
            this.act = act;

            this.context = context;

            adapter = this;

            layoutInflator = (LayoutInflater)Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService);





        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetCustomView(position, convertView, parent, true);


        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetCustomView(position, convertView, parent, false);
        }
        /// <summary>
        /// Inflates a row only when no view is passed for reuse; otherwise the holder comes from
        /// the view's Tag. Drop-down rows get opaque white text and the closed spinner gets the
        /// theme title color, set on every call because a reused row keeps the color it last had.
        /// </summary>
        public View GetCustomView(int position, View convertView, ViewGroup parent, bool isDropdownItem)
        {
			ViewHolder viewHolder;
			if (convertView == null)
			{
                convertView = layoutInflator.Inflate(Resource.Layout.service_bluetooth_select_spinner, null);
				viewHolder = new ViewHolder();
				viewHolder.mTextView = convertView.FindViewById<TextView>(Resource.Id.a2dp_name);
				convertView.Tag = viewHolder;
				holders.Add(viewHolder);
			}
			else
			{
				viewHolder = (ViewHolder)convertView.Tag;



			}
			viewHolder.mTextView.Text = list[position].Name;
			if (isDropdownItem)
			{
				viewHolder.mTextView.SetTextColor(Android.Graphics.Color.Argb(255, 255, 255, 255));
			}
			else
			{
                viewHolder.mTextView.SetTextColor(Global.Instance.FLMZaColor.ColorTitle);
			}
			return convertView;
		}


		/// <summary>
		/// Reads the list given to the constructor, so changes to that list change the count.
		/// </summary>
		public override int Count
		{
			get
			{
				return list.Count;
			}
		}
		/// <summary>
		/// Disposes each tracked holder's TextView wrapper and the holder itself before the base
		/// dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (var holder in holders)
				{
					holder.mTextView?.Dispose();
					holder.mTextView = null;
					holder.Dispose();
				}
				holders?.Clear();
			}
			base.Dispose(disposing);
		}

	}
}

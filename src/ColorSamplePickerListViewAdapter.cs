/*
 * Shows each Color of a list as one grid cell by setting that color as the background of the
 * cell's sample view.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Widget;
using Android.Views;
using Java.Lang;
using Android.Views.Animations;
using Android.App;

namespace LMZa
{
    public class ColorSamplePickerListViewAdapter : BaseAdapter<Android.Graphics.Color>
    {

        private List<Android.Graphics.Color> items;


        public ColorSamplePickerListViewAdapter(List<Android.Graphics.Color> items)

        {

            this.items = items;

        }
        public override Android.Graphics.Color this[int position]
        {
            get
            {
                return items[position];
            }
        }

        public override int Count
        {
            get
            {
                // The list is read directly, so it must not be null.
                return items.Count;
            }
        }


        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;
            // Only a missing convertView is inflated. The background is set on every call, so a
            // recycled cell takes the new position's color.
            if (row == null)
            {

                var inflater = Application.Context.GetSystemService(
                    Context.LayoutInflaterService) as LayoutInflater;
                row = inflater.Inflate(Resource.Layout.StartUpColorSamplePickerGridItem, null);
            }

            row.FindViewById<View>(Resource.Id.ColorSamplePickerGridView1ItemColorSample).SetBackgroundColor(items[position]);

            return row;

        }
    }

}

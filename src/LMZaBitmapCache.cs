/*
 * LRU cache of bitmaps whose size is counted in bytes, so the limit given to the constructor is a
 * byte count; each bitmap that leaves the cache is disposed.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Util;
using Android.Util;
using Android.Views;
using Android.Widget;


namespace LMZa
{
    public class LMZaBitmapCache : LruCache
    {
        public int SelectorImageDP
        {
            get
            {
                return FSelectorImageDP;
            }
            set
            {
                FSelectorImageDP = value;
            }
        }
        private int FSelectorImageDP = 40;
        public LMZaBitmapCache(int maxSize) : base(maxSize) {

        }
        /// <summary>
        /// Runs for eviction, explicit removal and replacement alike, disposing the old bitmap's
        /// wrapper in each case.
        /// </summary>
        protected override void EntryRemoved(bool evicted, Java.Lang.Object key, Java.Lang.Object oldValue, Java.Lang.Object newValue)
        {
            base.EntryRemoved(evicted, key, oldValue, newValue);
            var oldBitmap = (Bitmap)oldValue;
            if (oldBitmap == null)
            {
                return;
            }
            
            oldBitmap?.Dispose();
        }

        /// <summary>
        /// A null value counts as zero bytes.
        /// </summary>
        protected override int SizeOf(Java.Lang.Object key, Java.Lang.Object value)
        {
            int byteCount = 0;
            if (value != null)
            {
                byteCount = (value as Bitmap).ByteCount;
            }

            return byteCount;
        }
    }
}

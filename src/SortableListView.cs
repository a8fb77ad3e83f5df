/*
 * A ListView whose rows can be reordered by drag and drop once Sortable is set. A long press takes
 * the pressed row as the start position and lets the DragListener veto it. It then starts a
 * platform drag with a half-transparent row shadow and attaches a fresh MyDragListener. During the
 * drag, Location events update PositionTo, drive AutoScroller near the top and bottom edges, and
 * call onDuringDrag whenever the pointer enters another row. Drop and Ended stop the scroller and
 * report onStopDrag. OnTouchEvent must see the touch-down first, because its X becomes the
 * shadow's grab point.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Content.Res;

namespace LMZa
{
    public class SortableListView : ListView, AdapterView.IOnItemLongClickListener
    {
        /** 並び替え可能か */
        private bool mSortable;

        private static Bitmap.Config DRAG_BITMAP_CONFIG = Bitmap.Config.Argb8888;

        /** スクロール速さ（速） */
        private static int SCROLL_SPEED_FAST = 50;

        /** スクロール速さ（遅） */
        private static int SCROLL_SPEED_SLOW = 8;

        /** タッチ X 座標 */
        private int TouchX;

        /** タッチ Y 座標 */
        private int TouchY;

        /** ドラッグリスナクラス */
        private DragListener mDragListener = new SimpleDragListener();
        /** FROM 位置 */
        private int mPositionFrom = -1;

        /** TO 位置 */
        private int mPositionTo = -1;

        /** ドラッグの View */
        public View mDownView = null;

        /// <summary>
        /// Set to the long-pressed row by OnItemLongClick, and moved to the row under the pointer
        /// each time onDuringDrag accepts a move; -1 means no drag has started.
        /// </summary>
        public int PositionFrom
        {
            get { return mPositionFrom; }
            set { mPositionFrom = value;  }

        }

        /// <summary>
        /// Written on every Location event with whatever row is under the pointer, including
        /// AdapterView.InvalidPosition (-1) over empty space.
        /// </summary>
        public int PositionTo
        {
            get { return mPositionTo; }
            set { mPositionTo = value; }

        }

        /// <summary>
        /// Created anew on each long press, so it captures the DragListener current at that moment;
        /// replacing the list's listener later does not affect a drag already running.
        /// </summary>
        public class MyDragListener : Java.Lang.Object, View.IOnDragListener
        {
            private SortableListView listview;
            private AutoScroller scroller;
            private DragListener listener;

            public MyDragListener(SortableListView ADropview, DragListener AListner)
            {
                listview = ADropview;
                listener = AListner;
                scroller = new AutoScroller(listview);
            }

            public DragListener DragListenerClass
            {
                set { listener = value; }
            }

            public bool OnDrag(View v, DragEvent e)
            {
                int sp;

                // Example for a 900 px list: smallAreaHeight is 100 and bigAreaHeight is 225. Then
                // y=50 gives -50, y=150 gives -8, any y from 225 to 675 gives 0, y=700 gives 8 and
                // y=850 gives 50. Negative speeds scroll toward the first rows.
                int ht = listview.Height;  // ListView の高さ
                int smallAreaHeight = ht / 9;    // 小さいエリアの高さ
                int bigAreaHeight = ht / 4;      // 大きいエリアの高さ

                switch (e.Action)
                {

                    case DragAction.Location:
                        // ListView のドラッグエリアチェック
                        if (listener == null)
                        {
                            // Without a listener, Location events neither change the scroll speed
                            // nor track positions.
                            break;
                        }

                        int x = (int)e.GetX();  // ドラッグ移動位置 X 座標
                        int y = (int)e.GetY();  // ドラッグ移動位置 Y 座標

                        // スクロール判定
                        if (y < bigAreaHeight)
                        {
                            sp = (y < smallAreaHeight) ? -SCROLL_SPEED_FAST : -SCROLL_SPEED_SLOW;
                        }
                        else if (y > ht - bigAreaHeight)
                        {
                            sp = (y > ht - smallAreaHeight) ? SCROLL_SPEED_FAST : SCROLL_SPEED_SLOW;
                        }
                        else
                        {
                            sp = 0;
                        }

                        // The scroller keeps ticking at whatever speed was set last, so leaving an
                        // edge band must set 0 here to stop scrolling.
                        scroller.SetSpeed(sp);


                        // リスナにドラッグを通知
                        int pt = listview.PointToPosition(x, y);  // Drag している座標にある Positon を取得

                        listview.PositionTo = pt;

                        // Example: with PositionFrom at 2 and the pointer over row 4,
                        // onDuringDrag(2, 4) runs. If it returns 0 or more, PositionFrom becomes
                        // 4, so the next move is measured from row 4. A negative return leaves
                        // PositionFrom at 2.
                        if (pt != listview.PositionFrom && pt != AdapterView.InvalidPosition)
                        {
                            int pt1 = listener.onDuringDrag(listview.PositionFrom, pt);  // リスナにドラッグを通知

                            if (pt1 >= 0)
                            {
                                listview.PositionFrom = pt;
                            }

                        }


                        break;

                    case DragAction.Ended:
                        if (listener != null)
                        {
                            scroller.Stop();
                            listener.onStopDrag(listview.PositionFrom, listview.PositionTo);

                        }

                        // Ended and Drop both stop the scroller and pass the final From and To to
                        // onStopDrag. The result of onStopDrag is not used here.
                        return false;

                    case DragAction.Drop:
                        // リスナにドラッグ終了を通知

                        if (listener != null)
                        {
                            scroller.Stop();
                            listener.onStopDrag(listview.PositionFrom, listview.PositionTo);
                        }

                        return true;

                    // Returning true at Started is what keeps this listener receiving the later
                    // Location, Drop and Ended events of the same drag.
                    case DragAction.Started:
                        scroller.Start();
                        return true;
                }

                return false;
            }

        }


        /// <summary>
        /// Drives scrolling with a self-reposting Handler loop. Start queues Scroll after 20 ms.
        /// Each Scroll smooth-scrolls by FSpeed pixels over 20 ms and queues itself again, and Stop
        /// cancels the queue. A speed of 0 keeps the loop running without moving the list. The
        /// parameterless Handler binds to the creating thread's Looper.
        /// </summary>
        public class AutoScroller
        {
            private ListView FListView;
            private int FSpeed;
            private Handler scrollHandler = new Handler();
            private const int Duration = 20;

            public AutoScroller(ListView lv)
            {
                FListView = lv;
            }

            public void SetSpeed(int sp)
            {
                FSpeed = sp;
            }

            public void Start()
            {
                scrollHandler.PostDelayed(Scroll, Duration);
            }

            public void Scroll()
            {
                FListView.SmoothScrollBy(FSpeed, Duration);
                scrollHandler.PostDelayed(Scroll, Duration);

            }

            public void Stop()
            {
                // Passing null removes every pending callback and message on this handler, which
                // ends the Scroll loop.
                scrollHandler.RemoveCallbacksAndMessages(null);
            }


        }

        public SortableListView(Context context) :base (context)
        {
            OnItemLongClickListener = this;
        }

        /// <summary>
        /// Used when the view is inflated from XML; like the other constructor, it makes the list
        /// its own long-click listener.
        /// </summary>
        public SortableListView(Context context, IAttributeSet attSet) : base (context, attSet)
        {
            OnItemLongClickListener = this;
        }

        public bool Sortable
        {
            set { mSortable = value; }
        }

        /**
         * タッチイベントを処理します。
         */

        public override bool OnTouchEvent(MotionEvent e)
        {
            // 並び替えが無効の場合
            if (!mSortable)
            {
                return base.OnTouchEvent(e);
            }

            // Only the touch-down is recorded; X and Y are relative to the list, and
            // OnItemLongClick later uses them for the drag shadow.
            if (e.Action == MotionEventActions.Down)
            {

                TouchX = (int)e.GetX();
                TouchY = (int)e.GetY();
                
            }

            return base.OnTouchEvent(e);
        }



        /// <summary>
        /// Shadow that paints a 50% alpha white fill and then the row itself on top. It is sized to
        /// the row, and the finger holds it at the recorded x and at half the row's height.
        /// </summary>
        private class DragShadow : View.DragShadowBuilder
        {
            private int x;
            private int y;
            public DragShadow(View v, int ax, int ay) : base(v)
            {
                x = ax;
                y = ay;
            }

            /*ドラッグ時の画像（ビットマップ）の設定*/
            public override void OnDrawShadow(Canvas canvas)
            {
                canvas.DrawColor(Color.Argb(128, 255, 255, 255));
                View.Draw(canvas);


            }

            /*ドラッグ時の画像の表示位置やサイズの設定*/
            public override void OnProvideShadowMetrics(Point outShadowSize, Point outShadowTouchPoint)
            {
                
                int width;
                int height;

                width = View.Width;

                height = View.Height;

                outShadowSize.Set(width, height);
                outShadowTouchPoint.Set(x, height/2);

            }
        }

        /// <summary>
        /// Passing null disables the start veto, and the next drag's MyDragListener will then
        /// ignore Location events and skip onStopDrag.
        /// </summary>
        public void setDragListener(DragListener listener)
        {
            mDragListener = listener;
        }

        /// <summary>
        /// Turns an adapter position into a child index. For example, position 12 with
        /// FirstVisiblePosition 10 gives child 2; GetChildAt gives null for rows that are not on
        /// screen.
        /// </summary>
        private View getChildByIndex(int index)
        {
            return GetChildAt(index - FirstVisiblePosition);
        }

        public bool OnItemLongClick(AdapterView parent, View view, int position, long id)
        {
            if (!mSortable)
            {
                return false;
            }

            mPositionFrom = position;

            if (mPositionFrom < 0)
            {
                // 並び替え位置が無効の場合
                return false;
            }

            if (mDragListener != null)
            {
                // リスナで確認
                mPositionFrom = mDragListener.onStartDrag(mPositionFrom);
                // A negative value from onStartDrag cancels the drag; otherwise the returned
                // value, which may differ from the pressed row, becomes the start position.
                if (mPositionFrom < 0)
                {
                    return false;
                }
            }

            DragShadow dragShadow = new DragShadow(view, TouchX, TouchY);


            // No clip data or local state is attached; drag events reach the list through the
            // OnDragListener set on the next line.
            view.StartDrag(null, dragShadow, null, 0);

            SetOnDragListener(new MyDragListener(this, mDragListener));

            return true;
        }

        /// <summary>
        /// Callbacks that steer a drag. onStartDrag returns the start position, or a negative value
        /// to refuse the drag. onDuringDrag returns 0 or more to accept a move. onStopDrag receives
        /// the final From and To.
        /// </summary>
        public interface DragListener
        {
            int onStartDrag(int position);

            int onDuringDrag(int positionFrom, int positionTo);

            bool onStopDrag(int positionFrom, int positionTo);
        }

        /// <summary>
        /// Default listener that accepts every start and every move unchanged; its methods are
        /// virtual so that a subclass can override just the callbacks it needs.
        /// </summary>
        public class SimpleDragListener : DragListener
        {
            public virtual int onStartDrag(int position)
            {
                return position;
            }

            public virtual int onDuringDrag(int positionFrom, int positionTo)
            {
                return positionFrom;
            }

            public virtual bool onStopDrag(int positionFrom, int positionTo)
            {
                // Example: (3, 5) gives true, (3, 3) gives true because positionTo is 0 or more,
                // and (-1, -1) gives false.
                return (positionFrom != positionTo && positionFrom >= 0) || (positionTo >= 0);
            }
        }

    }
}

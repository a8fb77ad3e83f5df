/*
 * Lets the user reorder a LinearLayout's image buttons by dragging one of them. The shadow builder
 * draws the dragged view and keeps the finger at its real vertical offset. The listener records
 * slot rectangles once and hides the dragged button. On each Location event it moves the button
 * into the slot under the pointer and repaints the slots. On Drop it asks the owning fragment
 * whether to accept, and on Ended it puts the button back at its start slot if the drop was
 * refused.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.Util;
using Android.Runtime;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Object = Java.Lang.Object;
using Java.Lang;
using Android.OS;
using Android.App;
using Google.Android.Vending.Licensing;

//SettingActivity 通知制御

namespace LMZa
{
	internal class BtnDragShadowBuilder : View.DragShadowBuilder
	{
		int x;
		int y;
		int touchPointY;
		int[] location = new int[] { 0, 0 };
		public BtnDragShadowBuilder(Android.Views.View v, int ax, int ay) : base(v)
		{
			x = ax;
			y = ay;

			v.GetLocationOnScreen(location);
			// Treats ay as a screen Y and converts it to an offset inside the view: with the
			// view's top at screen Y 300 and ay 340, the shadow is held 40 pixels below its top.
			touchPointY = y - location[1];
		}

		public override void OnDrawShadow(Canvas canvas)
		{
			base.View.Draw(canvas);
		}

		public override void OnProvideShadowMetrics(Point outShadowSize, Point outShadowTouchPoint)
		{
			int w = base.View.Width;
			int h = base.View.Height;

			outShadowSize.Set(w, h);
			outShadowTouchPoint.Set(w / 2, touchPointY);
		}
	}


	internal class BtnDragListener : Java.Lang.Object, Android.Views.View.IOnDragListener
	{
		readonly LinearLayout layoutView;
		readonly Rect[] listRect;
		readonly ImageButton dragButton;
		readonly int startPosition;
		readonly int btnNum;
		readonly Drawable bgEnable;
		readonly Drawable bgDisable;
		readonly Drawable bgNull;
		readonly int dragType;							//0=Compact 1=SubCompact

		readonly NotifButtonSettingDialogFragment FParent;

		public BtnDragListener(int DragType,
			LinearLayout ADropview, ImageButton DragButton, int BtnNum,
			Android.Graphics.Drawables.Drawable bgEnable, Android.Graphics.Drawables.Drawable bgDisable, NotifButtonSettingDialogFragment AParent)
		{
			layoutView = ADropview;
			dragButton = DragButton;
			btnNum = BtnNum;
			dragType = DragType;
			this.bgEnable = bgEnable;
			this.bgDisable = bgDisable;
			FParent = AParent;

			// Slot rectangles are taken once, from the layout as it stands now, and later serve as
			// fixed slot positions. Every child must be an ImageButton, because the cast result is
			// used directly.
			listRect = new Rect[layoutView.ChildCount];
			for (int i = 0; i < layoutView.ChildCount; i++)
			{
				listRect[i] = new Rect();
				(layoutView.GetChildAt(i) as ImageButton).GetHitRect(listRect[i]);
			}
			startPosition = ADropview.IndexOfChild(DragButton);

			bgNull = new ColorDrawable(Android.Graphics.Color.Argb(0, 0, 0, 0));
			dragButton.Background = bgNull;
			dragButton.ImageAlpha = 0;
		}

		//ドラッグの状態変化でこのイベント起動
		public bool OnDrag(View v, DragEvent e)
		{
			switch (e.Action)
			{
				case DragAction.Location:
				{
					//ドラッグアンドドロップ対象が移動したとき...
					int index = GetIndex((int)e.GetX(), (int)e.GetY());
					if (index != -1)
					{
						if ((layoutView.GetChildAt(index) as ImageButton) != dragButton)
						{
							//発見したドロップ対象に切り替える
							layoutView.RemoveView(dragButton);
							layoutView.AddView(dragButton, index);
							SetBGColor(true);
						}
					}
					break;
				}

				case DragAction.Ended:
				{
					// Result is false when no listener accepted the drop, so the button returns to
					// the slot it held when this listener was built.
					if (!e.Result)
					{
						layoutView.RemoveView(dragButton);
						layoutView.AddView(dragButton, startPosition);
					}
					dragButton.ImageAlpha = 255;
					SetBGColor(false);
					return false;
				}

				// Type 0 accepts every drop, first calling InitCompact if CompactIsValid reports
				// false. Type 1 accepts only when CompactIsValid is true. The value returned here
				// is what Ended later sees as Result.
				case DragAction.Drop:
				{
					//ドロップする対象であるかをメッセージ投げ返して制御
					if (dragType == 0)
					{
						if (!FParent.CompactIsValid())
						{
							FParent.InitCompact();
						}
						return true;
					}
					else
					{
						return FParent.CompactIsValid();
					}
				}

				case DragAction.Exited:
				{
					return false;
				}

				// Returning true here subscribes the listener to the rest of the drag. The drag's
				// local state must equal dragType, so each listener ignores drags of the other
				// type.
				case DragAction.Started:
				//ドラッグ開始されたとき...
				{
					//インテントはボタンID
					if ((int)e.LocalState == dragType)
						return true;
					else
						return false;
				}
			}
			return false;
		}


		/// <summary>
		/// Returns the first slot whose recorded rectangle contains the point, or -1 when the point
		/// is outside all of them, which leaves the order unchanged.
		/// </summary>
		int GetIndex(int x, int y)
		{
			int result = -1;
			for (int i = 0; i < layoutView.ChildCount; i++)
			{
				if (listRect[i].Contains(x, y))
				{
					result = i;
					break;
				}
			}
			return result;
		}

		void SetBGColor(bool Dragging)
		{
			for (int i = 0; i < layoutView.ChildCount; i++)
			{
				ImageButton v = layoutView.GetChildAt(i) as ImageButton;
				if (v == dragButton & Dragging) continue;

				var drawable = v.Background;
				// Colouring follows the slot, not the button: with btnNum 3, slots 0 to 2 get
				// bgEnable and later slots get bgDisable, whichever buttons currently fill them.
				if (i < btnNum)
				{
					if (drawable != bgEnable)
					{
						v.Background = bgEnable;
					}
				}
				else
				{
					if (drawable != bgDisable)
					{
						v.Background = bgDisable;
					}
				}
			}
		}
	}

}

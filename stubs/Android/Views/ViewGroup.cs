// Stand-in for Mono.Android's Android.Views.ViewGroup (children kept in order, searched by FindViewById),
// ViewGroup.LayoutParams / MarginLayoutParams (kept, plain), IViewParent and IViewManager.
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.Views
{
	public partial interface IViewParent : Android.Runtime.IJavaObject
	{
		IViewParent Parent { get; }
		bool ShowContextMenuForChild(View originalView);
		void RequestLayout();
	}

	public partial interface IViewManager : Android.Runtime.IJavaObject
	{
		void AddView(View view, ViewGroup.LayoutParams @params);
		void UpdateViewLayout(View view, ViewGroup.LayoutParams @params);
		void RemoveView(View view);
	}

	public partial class ViewGroup : IViewParent, IViewManager
	{
		readonly List<View> FChildren = new List<View>();

		public ViewGroup(Context context) : base(context) { }
		public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public Android.Animation.LayoutTransition LayoutTransition { get; set; }
		public virtual int ChildCount => FChildren.Count;
		public virtual View GetChildAt(int index) => index >= 0 && index < FChildren.Count ? FChildren[index] : null;
		public virtual int IndexOfChild(View child) => FChildren.IndexOf(child);

		protected virtual LayoutParams GenerateDefaultLayoutParams()
			=> new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

		internal LayoutParams NewLayoutParams() => GenerateDefaultLayoutParams();

		public void AddView(View child) { AddView(child, -1); }

		public void AddView(View child, int index) { AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams()); }

		public void AddView(View child, int width, int height) { AddView(child, -1, new LayoutParams(width, height)); }

		public virtual void AddView(View child, LayoutParams @params) { AddView(child, -1, @params); }

		/// <summary>
		/// Adding a child only stores it and its parameters. No layout pass or redraw follows, and
		/// Android's hierarchy-change listener is not told.
		/// </summary>
		public virtual void AddView(View child, int index, LayoutParams @params)
		{
			if (child.FParent != null)
				throw new System.InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.LayoutParameters = @params;
			if (index < 0 || index > FChildren.Count) FChildren.Add(child);
			else FChildren.Insert(index, child);
			child.FParent = this;
		}

		/// <summary>
		/// Any view is accepted and its parameters replaced, even one that is not a child. Android
		/// throws for a view that is not a child of the group.
		/// </summary>
		public virtual void UpdateViewLayout(View view, LayoutParams @params) { view.LayoutParameters = @params; }

		public virtual void RemoveView(View view)
		{
			if (FChildren.Remove(view)) view.FParent = null;
		}

		public virtual void RemoveViewAt(int index) { RemoveView(GetChildAt(index)); }

		public virtual void RemoveAllViews()
		{
			foreach (var c in FChildren) c.FParent = null;
			FChildren.Clear();
		}

		public void RemoveAllViewsInLayout() { RemoveAllViews(); }

		public virtual bool ShowContextMenuForChild(View originalView) => FParent != null && FParent.ShowContextMenuForChild(originalView);

		internal override View FindViewTraversal(int id)
		{
			if (id != NoId && Id == id) return this;
			foreach (var c in FChildren)
			{
				var v = c.FindViewTraversal(id);
				if (v != null) return v;
			}
			return null;
		}

		public partial class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height) { Width = width; Height = height; }
			public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }

			public int Width { get; set; }
			public int Height { get; set; }
		}

		public partial class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }
			public MarginLayoutParams(LayoutParams source) : base(source) { }

			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public int MarginStart { get; set; }
			/// <summary>
			/// MarginStart and MarginEnd are kept apart from LeftMargin and RightMargin here. They
			/// are never resolved into them as Android does.
			/// </summary>
			public int MarginEnd { get; set; }

			public void SetMargins(int left, int top, int right, int bottom)
			{
				LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom;
			}
		}
	}
}

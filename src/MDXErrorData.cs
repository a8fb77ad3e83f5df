/*
 * Shows MDX entries recorded as errors in a dialog with one checkbox row per entry. The list is
 * loaded from a CSV file in the app's personal folder. Tapping a row toggles its selection. The
 * button appends the selected raw lines to a second file, removes them from the list, rewrites the
 * error file with what is left and marks the music data for reload. When the dialog is destroyed,
 * a temporary error file is deleted, the reload is triggered if needed, and the event handlers and
 * views are released.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Runtime;

namespace LMZa
{
	/// <summary>
	/// One parsed CSV line; LineData keeps the whole line so it can be written back unchanged.
	/// </summary>
	public class MDXError
	{
		public string path;
		public string title;
		public string LineData;
		public bool selected;
	}

	public class MDXErrorData : Android.Support.V4.App.DialogFragment
	{
		private AlertDialog FDlg = null;
		private ListView FListView;

		private List<MDXError> FList;

		private Button FButton;
		/// <summary>
		/// Set after a successful button press, and read in OnDestroy to decide whether
		/// MainActivity reloads the music data.
		/// </summary>
		bool FReload; //リロード

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			var inflater = Application.Context.GetSystemService ("layout_inflater") as LayoutInflater;
			// The using blocks dispose only the builder and layout wrappers; the created dialog is
			// kept in FDlg and returned.
			using(var builder = new AlertDialog.Builder(Activity, Resource.Style.SolleVelDialog))
			{
				using(var layout = inflater.Inflate(Resource.Layout.MDXErrorData, null))
				{
					// リスト作成して、リストを表示する
					LoadMDXError();

					// The adapter holds the same FList instance, so RemoveAll on FList followed by
					// NotifyDataSetChanged updates the rows.
					FListView = layout.FindViewById<ListView>(Resource.Id.SolleVelMdxErr);
					FListView.Adapter = new MDXErrorListViewAdapter(this.Activity, FList);		// アダプター
					FListView.ItemClick += this.FListView_ItemClick;

					FButton = layout.FindViewById<Button>(Resource.Id.SolleVelMdxErrBtn);
					FButton.Click += FButton_Click;

					builder.SetView(layout);

					FDlg = builder.Create();
				}
			}

			// Reset on each dialog creation, so only presses made in this dialog cause a reload.
			FReload = false;

			return FDlg;
		}

		/// <summary>
		/// Copies the raw lines of the selected rows, then appends, removes, refreshes and rewrites
		/// in that order; with no selection nothing is written and FReload stays unchanged.
		/// </summary>
		void FButton_Click(object sender, EventArgs e)
		{
			// 選択されているものを取得
			List<string> SvList = new List<string>();
			int i;
			for(i = 0; i < FList.Count; i++)
			{
				if (FList[i].selected == true)
				{
					SvList.Add(FList[i].LineData);
				}
			}

			// 何も選択されていないときは終わる
			if (SvList.Count == 0) return;

			// データを保存する
			string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/MDXData";
			// AppendAllLines creates MDXData if it is missing and adds the lines to the end of any
			// existing content.
			System.IO.File.AppendAllLines(path, SvList);

			//リストからは削除する
			FList.RemoveAll(m => m.selected==true);

			//リストビューに反映する
			(FListView.Adapter as MDXErrorListViewAdapter).NotifyDataSetChanged();

			//エラーリストを更新
			SaveMDXError();

			//終了時にリロード
			FReload = true;

			//Sv用のリスト破棄
			SvList.Clear();
		}

		/// <summary>
		/// e.Position indexes FList directly, since the adapter shows the list in order.
		/// </summary>
		void FListView_ItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
			//選択
			FList[e.Position].selected = !FList[e.Position].selected;
			//リストビューに反映する
			(FListView.Adapter as MDXErrorListViewAdapter).NotifyDataSetChanged();
		}

		public override void OnDestroy()
		{
			// エラー一時ファイルを削除する
			string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/MDXError";
			// This deletes MDXError, a different file from the MDXErrorData list that is loaded
			// and saved here.
			if ( System.IO.File.Exists(path) )
			{
				System.IO.File.Delete(path);
			}

			// データ再取得
			if (FReload)
			{
				(this.Activity as MainActivity).ReloadMusicData();
			}

			// イベントを消す
			FListView.ItemClick -= FListView_ItemClick;
			// The handlers are detached before the views are disposed, so the disposed views keep
			// no references to this fragment.
			FListView.Dispose();
			FListView = null;

			FButton.Click -= FButton_Click;
			FButton.Dispose();
			FButton = null;

			base.OnDestroy();
		}

		//エラーリストを更新
		private void SaveMDXError()
		{
			// エラー状態保存のファイルを作成
			string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/MDXErrorData";
			// Only rows that are still in FList are written, so lines dropped while loading also
			// disappear from the file.
			List<string> SvList = new List<string>();
			int i;

			for(i = 0; i < FList.Count; i++)
			{
				SvList.Add(FList[i].LineData);
			}

			// WriteAllLines overwrites the file, and an empty list leaves an empty file.
			System.IO.File.WriteAllLines(path, SvList);
			SvList.Clear();
		}

		// 既にエラーとしてあげられているルート
		private void LoadMDXError()
		{
			FList = new List<MDXError>();

			string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/MDXErrorData";
			if ( System.IO.File.Exists(path) )
			{
				// リストにつっこむ
				string[] lines = System.IO.File.ReadAllLines(path);
				foreach(string line in lines)
				{
					//CSVからとっていく
					string[] w = line.Split(new char[]{','});
					// A line needs more than three comma fields; for example "a,b,c,d" gives path
					// "b" and title "c", while "a,b,c" is skipped.
					MDXError m = new MDXError();
					if (w.Length > 3)
					{
						m.path = w[1];
						m.title = w[2];
						m.selected = false;
						m.LineData = line;
						FList.Add(m);
					}
				}
			}
		}

	}

	/// <summary>
	/// List adapter for the error rows; the ID of each item is its position.
	/// </summary>
	class MDXErrorListViewAdapter : BaseAdapter<MDXError>
	{
		// adapter needs to know about the context (Activity) and the list (List<MDXError>)
		Activity context;

		public List<MDXError> CurrentDataList
		{
			get
			{
				return items;
			}
			set
			{
				items = value;
			}
		}
		private List<MDXError> items;

		/// <summary>
		/// Each inflated row and its holder are kept here so Dispose can release the Java objects
		/// later.
		/// </summary>
		private List<MyViewHolder> ViewHolderList = new List<MyViewHolder>();
		private List<View> ViewList = new List<View>();

		public MDXErrorListViewAdapter(Activity AContext, List<MDXError> AList) : base()
		{
			this.context = AContext;
			this.items = AList;
		}

		// return the Instance of items by position
		public override MDXError this[int position]
		{
			get
			{
				if ( items == null ) return null;
				return items[position];
			}
		}

		// each ListView item has a number
		public override int Count
		{
			get
			{
				if ( items == null ) return 0;
				return items.Count;
			}
		}

		class MyViewHolder : Java.Lang.Object   //Javaオブジェクトを使うとき *.Disposeする必要がある
		{
			public TextView path;			// TextView
			public TextView title;			// TextView
			public CheckBox chk;					// CheckBox
		}

		// item ID (but just use position)
		public override long GetItemId(int position)
		{
			return position;
		}

		// Each entry in items is passed over and pushed on the screen
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// Reads items directly, without the null check that the indexer makes.
			MDXError item = items[position]; //this[position]の時短形式

			var view = convertView;

			MyViewHolder holder;
			// if it's not recycled, initialize some attributes
			if ( view == null)
			{
				// Inflated only when no recycled row is passed in; the holder is stored in Tag so
				// recycled rows skip the FindViewById calls.
				view = context.LayoutInflater.Inflate(Resource.Layout.ListRowMDXError, null);
				holder = new MyViewHolder();

				holder.path = view.FindViewById<TextView>(Resource.Id.SolleVelMdxPath);
				holder.chk = view.FindViewById<CheckBox>(Resource.Id.SolleVelMdxChk);
				holder.title = view.FindViewById<TextView>(Resource.Id.SolleVelMdxTitle);

				view.Tag = holder;

				//これでリスト追加
				ViewHolderList.Add(holder);
				ViewList.Add(view);
			}
			else
			{
				holder = (MyViewHolder)view.Tag;
			}

			//選択
			holder.chk.Checked = item.selected;
			holder.path.Text = item.path;
			holder.title.Text = item.title;
			return view;
		}


		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// The holder's views are disposed first and then the holder itself, because each
				// holder is a Java object.
				foreach(var hold in ViewHolderList)
				{
					hold.path?.Dispose(); hold.path = null;
					hold.title?.Dispose(); hold.title = null;
					hold.chk?.Dispose(); hold.chk = null;
					hold.Dispose();
				}
				ViewHolderList?.Clear();

				// Then every row view that was inflated is disposed and the list is cleared.
				ViewList?.ForEach(m => { m.Dispose(); });
				ViewList?.Clear();
			}

			base.Dispose(disposing);
		}
	}
}

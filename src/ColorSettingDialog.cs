/*
 * Shows the saved color patterns in a single-choice list where the user can pick, add, rename,
 * delete, reset, import and export them, and stores the chosen pattern in default shared
 * preferences when the dialog closes. OnCreate fills FList through Load, and OnCreateDialog then
 * builds the list over it, selects the row whose PatternID matches the "ColorSetting" argument and
 * wires the buttons. Each edit changes FList, refreshes the adapter and calls Save, which rewrites
 * ColorSetting.csv. Dismiss writes the pattern at FSelectedIndex unless FCancel is still true,
 * then calls the listener picked in OnAttach. OnDestroy unhooks handlers and disposes the views.
 */
using System;
using System.Collections.Generic;
using OSPlatform = System.Runtime.InteropServices.OSPlatform;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Content;
using Android.Widget;
using Android.Net;
using Android.Preferences;
using Android.Provider;
using Android.Media;
using Android.Support.V4.App;
using Android.Database;
using Android.Support.V4.Content;
using Android.Support.V4.Provider;
using Environment = System.Environment;

namespace LMZa
{
	/// <summary>
	/// Holds the pattern list in FList plus the view and button references, so the handlers can
	/// edit the list and DisposeResources can release them.
	/// </summary>
	public class ColorSettingDialog : Android.Support.V4.App.DialogFragment
	{
		//アクティビティ作成
		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			//API19の場合
			if (Build.VERSION.SdkInt == BuildVersionCodes.Kitkat)
			{
				// On API 19 only, the window is anchored to the bottom, dimmed by half and sized
				// to the full width by the display height minus the status bar; for example,
				// 1080x1920 with a 72 px status bar gives 1080x1848.
				DisplayMetrics metrics = Resources.DisplayMetrics;
				int realWidth = metrics.WidthPixels;
				int realHeight = metrics.HeightPixels;

				int statusBarHeight = Common.GetStatusBarHeight(Activity);
				Dialog FDialog = Dialog;
				FDialog.Window.Attributes.Gravity = GravityFlags.Bottom;
				FDialog.Window.AddFlags(WindowManagerFlags.DimBehind);
				FDialog.Window.SetDimAmount(0.5f);
				FDialog.Window.SetLayout(realWidth, (realHeight - statusBarHeight));
			}
			base.OnActivityCreated(savedInstanceState);
		}

		public override void OnAttach(Context context)
		{
			base.OnAttach(context);
			// MainActivity is tested first; any other host goes through an as-cast, so a host that
			// is neither type leaves the listener null and Dismiss skips the callback.
			if (Activity is MainActivity)
			{
				ColorPatternChangedListener = Activity as MainActivity;
				return;
			}
			ColorPatternChangedListener = Activity as ColorEditorActivity;
		}

		/// <summary>
		/// Write-only, and it must be set before the dialog is built, because OnCreateDialog
		/// decides the button area's visibility from it and item clicks change behaviour on it.
		/// </summary>
		public bool DisplayButton
		{
			set { FDisplayButton = value; }
		}

		//作成
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Loading here fills FList before OnCreateDialog hands it to the adapter.
			Load();
		}

		//ビュー作成
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return base.OnCreateView(inflater, container, savedInstanceState);
		}

		//ダイアログ作成
		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			AlertDialog.Builder builder = null;
			try
			{
				//メインビュー作成
				if (Build.VERSION.SdkInt != BuildVersionCodes.Kitkat)
				{
					// API levels other than 19 get the app theme, while API 19 uses the default
					// theme plus the window changes made in OnActivityCreated.
					builder = new AlertDialog.Builder(Activity, Resource.Style.LMZaTheme);
				}
				else
				{
					builder = new AlertDialog.Builder(Activity);
				}
				var layoutInflater = (LayoutInflater)Application.Context.GetSystemService(Context.LayoutInflaterService);
				using (var view = layoutInflater.Inflate(Resource.Layout.colorsetting, null))
				{
					builder.SetView(view);

					ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
					// The drop-shadow flag defaults to true when the key is absent and is passed
					// on to the adapter.
					Shadow = prefs.GetBoolean("key_chkTextDropshadow", true);

					//ListView作成
					FListView = view.FindViewById<ListView>(Resource.Id.lvColorPattern);
					FListView.Adapter = new ColorPattenrSettingListViewAdapter(FList, FListView, Shadow);
					FListView.ChoiceMode = ChoiceMode.Single;
					FListView.ItemClick += FListView_ItemClick;

					//設定読み込み
					Bundle args = Arguments;
					if (args != null)
					{
						FSetting = args.GetString("ColorSetting");
					}
					else
					{
						// With no arguments, the first built-in setting string is treated as the
						// current one.
						FSetting = LMZaColor.LMZaColorSetting[0];
					}

					//読み込んだ設定と、同じ設定があればその位置を選択する
					LMZaColor.ClassColorPatternSet AData = LMZaColor.GetClassColorPatternSet(FSetting);
					// Matching uses PatternID only, and an ID not found in the list falls back to
					// row 0. FCurrentPatternID is kept so that delete refuses the pattern the
					// dialog opened with.
					FCurrentPatternID = AData.PatternID;
					FSelectedIndex = FList.FindIndex(m => m.PatternID == AData.PatternID);
					if (FSelectedIndex < 0)
					{
						FSelectedIndex = 0;
					}
					FListView.SetSelection(FSelectedIndex);
					FListView.SetItemChecked(FSelectedIndex, true);

					//ボタンエリア
					FBtnArea = view.FindViewById<FrameLayout>(Resource.Id.layoutButtonArea);
					if (FDisplayButton)
					{
						FBtnArea.Visibility = ViewStates.Visible;
					}
					else
					{
						FBtnArea.Visibility = ViewStates.Gone;
					}
					
					//ボタン
					FBtnEdit = view.FindViewById<ImageButton>(Resource.Id.btnEdit);
					FBtnEdit.Click += FBtnEdit_Click;

					FBtnDelete = view.FindViewById<ImageButton>(Resource.Id.btnDelete);
					//API19はDeleteだけ青色になるので塗りつぶし
					if (Build.VERSION.SdkInt == BuildVersionCodes.Kitkat)
					{
						// Mutate gives this button its own drawable state, so clearing the filter
						// does not touch other users of the same drawable.
						FBtnDelete.Drawable.Mutate();
						FBtnDelete.Drawable.ClearColorFilter();
					}
					FBtnDelete.Click += FBtnDelete_Click;

					FBtnAddNew = view.FindViewById<ImageButton>(Resource.Id.btnAddNew);
					FBtnAddNew.Click += FBtnAddNew_Click;

					FBtnEditName = view.FindViewById<ImageButton>(Resource.Id.btnEditName);
					FBtnEditName.Click += FBtnEditName_Click;

					FBtnReset = view.FindViewById<ImageButton>(Resource.Id.btnReset);
					FBtnReset.Click += FBtnReset_Click;

					FBtnColorImport = view.FindViewById<ImageButton>(Resource.Id.btnColorImport);
					FBtnColorImport.Click += FBtnColorImport_Click;

					FBtnColorExport = view.FindViewById<ImageButton>(Resource.Id.btnColorExport);
					FBtnColorExport.Click += FBtnColorExport_Click;

					//ビューを戻す
					AlertDialog FDialog = builder.Create();
					// On API 19, OnActivityCreated runs after this and sets the gravity to bottom
					// instead.
					FDialog.Window.Attributes.Gravity = GravityFlags.Top;
					return FDialog;
				}
			}
			finally
			{
				 // Only the builder is released here; the dialog it created is returned and stays
				 // in use.
				 builder.Dispose();
			}
		}

		//エクスポート
		void FBtnColorExport_Click(object sender, EventArgs e)
		{
			if ((int)Build.VERSION.SdkInt >= 23)
			{
				ContextCompat.CheckSelfPermission(Application.Context, Android.Manifest.Permission.WriteExternalStorage);
			}

			((ColorEditorActivity)Activity).FFileDialog?.Dispose();
			((ColorEditorActivity)Activity).FFileDialog = null;
			((ColorEditorActivity)Activity).FFileDialog = new MainActivity.FileDialog();
			// The mode value makes the activity's shared file dialog act as a color export; any
			// dialog the activity already held is disposed and replaced just before this.
			using (Bundle args = new Bundle())
			{
				args.PutInt("mode", (int)MainActivity.FileDialogMode.ExportColor);
				((ColorEditorActivity)Activity).FFileDialog.Arguments = args;
				((ColorEditorActivity)Activity).FFileDialog.Show(Activity.SupportFragmentManager, "fileDialog");
			}
		}

		//エクスポート　CSV
		public bool ExportColoring(string path)
		{
			// The file has two lines: the checked pattern's preference string, then the
			// panel-settings CSV for the same PatternID. ImportColorFile reads it back in that
			// order.
			bool ret = false;
			//エクスポート
			LMZaColor.ClassColorPatternSet ClassData = FList[FListView.CheckedItemPosition];
			string ColorCsv = LMZaColor.GetPreferenceString(ClassData);

			PanelSettingManage PSetting = ((Global)Activity.Application).FLMZaPanelSetting;
			PanelSetting PData = PSetting.GetSetting(ClassData.PatternID);
			string PanelCsv = PSetting.GetCSV(PData);
			ColorCsv += "\n" + PanelCsv;

			//CSVで書き出し
			string filename = "LMZaColor_";
			// A pattern named Blue would give LMZaColor_Blue.CSV, provided SafeFilename leaves the
			// name unchanged.
			filename += Common.SafeFilename(ClassData.PatternName, "_") + ".CSV";
			try
			{
				// WriteAllText replaces any existing file of that name; any write error shows the
				// failure toast and returns false.
				System.IO.File.WriteAllText(path + "/" + filename, ColorCsv);
				Toast.MakeText(Activity, GetString(Resource.String.color_edit_export_ok) + "\n" + filename, ToastLength.Long).Show();
				ret= true;
			}
			catch(Exception)
			{
				Toast.MakeText(Activity, GetString(Resource.String.color_edit_export_ng), ToastLength.Long).Show();
			}
			return ret;
		}

		//エクスポート　SAF
		public bool ExportColoringBySAF(DocumentFile pickedDir)
		{
			// Failures inside the inner block return false with no toast; only failures while
			// reading the checked item or building the file name reach the outer handler and its
			// error toast.
			try
			{
				//エクスポート
				LMZaColor.ClassColorPatternSet ClassData = FList[FListView.CheckedItemPosition];

				//CSVで書き出し
				string filename = "LMZaColor_";
				filename += Common.SafeFilename(ClassData.PatternName, "_") + ".CSV";
				try
				{
					// The MIME type comes from the extension, and the new document is created in
					// the picked directory under that type.
					string mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension("CSV");
					DocumentFile pickedFile = pickedDir.CreateFile(mimeType, filename);
					var stream = Application.Context.ContentResolver.OpenOutputStream(pickedFile.Uri);

					string ColorCsv = LMZaColor.GetPreferenceString(ClassData);

					PanelSettingManage PSetting = ((Global)Activity.Application).FLMZaPanelSetting;
					PanelSetting PData = PSetting.GetSetting(ClassData.PatternID);
					string PanelCsv = PSetting.GetCSV(PData);
					ColorCsv += "\n" + PanelCsv;

					//書き込み
					var bytes = System.Text.Encoding.UTF8.GetBytes(ColorCsv);
					stream.Write(bytes, 0, bytes.Length);
					stream.Close();
					Toast.MakeText(Activity, GetString(Resource.String.color_edit_export_ok) + "\n" + filename, ToastLength.Long).Show();
					return true;
				}
				catch
				{
					return false;
				}
			}
			catch (Exception)
			{
				Toast.MakeText(Activity, GetString(Resource.String.color_edit_export_ng), ToastLength.Long).Show();
				return false;
			}
		}


		//インポート
		void FBtnColorImport_Click(object sender, EventArgs e)
		{
			((ColorEditorActivity)Activity).FFileDialog?.Dispose();
			((ColorEditorActivity)Activity).FFileDialog = null;
			((ColorEditorActivity)Activity).FFileDialog = new MainActivity.FileDialog();
			using (Bundle args = new Bundle())
			{
				// Import mode makes the same file dialog pick files to read.
				args.PutInt("mode", (int)MainActivity.FileDialogMode.ImportColor);
				((ColorEditorActivity)Activity).FFileDialog.Arguments = args;
				((ColorEditorActivity)Activity).FFileDialog.Show(Activity.SupportFragmentManager, "fileDialog");
			}
		}
		
		//インポート　CSV
		public bool ImportColorFile(List<MainActivity.FileDialogData> list)
		{
			// A null or empty selection returns false without any toast.
			if (list == null || list.Count == 0)
			{
				return false;
			}

			// ret only records whether every file was read; it picks the toast, but the method
			// returns true for any non-empty list.
			bool ret = true;
			foreach(MainActivity.FileDialogData lp in list)
			{
				string filename = lp.path;
				using (Java.IO.File file = new Java.IO.File(filename))
				{
					try
					{
						string[] strArray = System.IO.File.ReadAllLines(filename);
						//文字色設定
						LMZaColor.ClassColorPatternSet ClassData = LMZaColor.GetClassColorPatternSet(strArray[0]);
						ClassData.PatternID = GetPatternID();
						FList.Add(ClassData);

						//パネル設定読み込み
						if (strArray.Length == 2)
						{
							string ItemString = strArray[1];
							PanelSettingManage PSetting = ((Global)Activity.Application).FLMZaPanelSetting;
							PanelSetting PData = new PanelSetting();
							PSetting.SetItem(ItemString, PData);
							PData.PatternID = ClassData.PatternID;
							PSetting.AddItem(PData);
						}
					}
					catch
					{
						ret = false;
					}
				}
			}
			((ColorPattenrSettingListViewAdapter)FListView.Adapter).NotifyDataSetChanged();
			// The last row is selected and the list saved even when some files failed; a pattern
			// added before a later failure in its own file stays in the list.
			FListView.SetItemChecked(FList.Count - 1, true);			//追加した項目にフォーカスする
			FListView.SetSelection(FList.Count - 1);
			FSelectedIndex = FList.Count - 1;
			Save();

			if (ret)
			{
				Toast.MakeText(Activity, GetString(Resource.String.color_edit_import_ok), ToastLength.Short).Show();
			}
			else
			{
				Toast.MakeText(Activity, GetString(Resource.String.color_edit_import_ng), ToastLength.Short).Show();
			}
			return true;
		}

		//色設定初期化
		void FBtnReset_Click(object sender, EventArgs e)
		{
			using (AlertDialog.Builder builder = new AlertDialog.Builder(Context))
			{
				//メッセージ書き込み
				builder.SetTitle(GetString(Resource.String.color_edit_item_reset));
				builder.SetMessage(GetString(Resource.String.color_edit_item_reset_message));

				//OK
				builder.SetPositiveButton(GetString(Resource.String.btn_ok), (sender2, arg) =>
				{
					//パネル設定もリセット
					((Global)Activity.Application).FLMZaPanelSetting.ResetDefault();

					//編集した内容を破棄
					List<LMZaColor.ClassColorPatternSet> OldColor = new List<LMZaColor.ClassColorPatternSet>();
					for (int i = 0; i < LMZaColor.LMZaColorSetting.Length; i++)
					{
						LMZaColor.ClassColorPatternSet ClassPattern = LMZaColor.GetClassColorPatternSet(LMZaColor.LMZaColorSetting[i]);
						OldColor.Add(ClassPattern);
					}

					//リセットしない色（追加した色）をスタックして戻す
					foreach (LMZaColor.ClassColorPatternSet lp in FList)
					{
						if (lp.PatternID >= 100)
						{
							OldColor.Add(lp);
						}
					}

					FList.Clear();
					for (int i = 0; i < OldColor.Count; i++)
					{
						FList.Add(OldColor[i]);
					}
					OldColor.Clear();

					Save();
					((ColorPattenrSettingListViewAdapter)FListView.Adapter).NotifyDataSetChanged();
					FListView.SetItemChecked(0, true);		//先頭にフォーカスする
					FListView.SetSelection(0);
				});

				//Cancel
				builder.SetNegativeButton(Resource.String.btn_cancel, (sender3, arg) =>
				{
					return;
				});

				AlertDialog dialog = builder.Create();
				dialog.Show();
			}
		}

		//編集
		void FBtnEdit_Click(object sender, EventArgs e)
		{
			// Clearing FCancel makes Dismiss store the pattern at FSelectedIndex and pass it to
			// the listener.
			FCancel = false;
			Dismiss();
		}

		//キャンセル
		public override void OnCancel(IDialogInterface dialog)
		{
			// FCancel is left as it is, so after a back press or outside touch Dismiss writes
			// nothing and passes an empty string.
			base.OnCancel(dialog);
			Dismiss();
		}

		//色選択
		void FListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			// With the buttons shown, the first tap only moves the selection and a tap on the
			// already-selected row confirms. Without them, any tap selects and closes at once.
			if (FDisplayButton)
			{
				if (FSelectedIndex == e.Position)
				{
					FCancel = false;
					Dismiss();
				}
				else
				{
					FSelectedIndex = e.Position;
					FListView.SetItemChecked(e.Position, true);
					((ColorPattenrSettingListViewAdapter)FListView.Adapter).NotifyDataSetChanged();
				}
				return;
			}
			FCancel = false;
			FSelectedIndex = e.Position;
			Dismiss();
		}

		//色追加
		void FBtnAddNew_Click(object sender, EventArgs e)
		{
			using (AlertDialog.Builder builder = new AlertDialog.Builder(Context))
			{
				builder.SetTitle(GetString(Resource.String.color_edit_item_add));
				EditText EditView = new EditText(Context);
				EditView.SetSingleLine();
				builder.SetView(EditView);

				//表示しているエディット部分の色をコピーして使う
				LMZaColor.ClassColorPatternSet NewData = new LMZaColor.ClassColorPatternSet();
				// The new pattern copies the colors of the checked row. Its ID is chosen now, but
				// it joins FList only on OK, so cancelling leaves the list unchanged.
				LMZaColor.CopyClassColorPatternSet(FList[FListView.CheckedItemPosition], ref NewData);
				int NewPatternID = GetPatternID();
				NewData.PatternID = NewPatternID;

				// The default name ends in ID minus 99, so ID 100 gives 1 and ID 103 gives 4.
				EditView.Text = GetString(Resource.String.color_edit_item_new) + (NewPatternID - 99).ToString();

				//OK
				builder.SetPositiveButton(GetString(Resource.String.btn_ok), (sender2, arg) =>
				{
					// Empty text keeps the name copied from the source pattern.
					if (EditView.Text != "") NewData.PatternName = EditView.Text;
					FList.Add(NewData);
					((ColorPattenrSettingListViewAdapter)FListView.Adapter).NotifyDataSetChanged();
					Save();
					FListView.SetItemChecked(FList.Count - 1, true);			//追加した項目にフォーカスする
					FListView.SetSelection(FList.Count - 1);
					FSelectedIndex = FList.Count - 1;
					EditView.Dispose();
				});

				//Cancel
				builder.SetNegativeButton(GetString(Resource.String.btn_cancel), (sender2, arg) =>
				{
					EditView.Dispose();
				});

				AlertDialog dialog = builder.Create();
				dialog.Show();
			}
		}

		//色名変更
		void FBtnEditName_Click(object sender, EventArgs e)
		{
			using (AlertDialog.Builder builder = new AlertDialog.Builder(Context))
			{
				builder.SetTitle(GetString(Resource.String.color_edit_item_rename));
				EditText EditView = new EditText(Context);
				EditView.SetSingleLine();
				builder.SetView(EditView);

				//色名エディットへ名前を貼り付け
				EditView.Text = FList[FListView.CheckedItemPosition].PatternName;

				//OK
				builder.SetPositiveButton(GetString(Resource.String.btn_ok), (sender2, arg) =>
				{
					// The checked position is read again when OK is pressed, and empty text leaves
					// the name as it was.
					if (EditView.Text != "") FList[FListView.CheckedItemPosition].PatternName = EditView.Text;
					Save();
					((ColorPattenrSettingListViewAdapter)FListView.Adapter).NotifyDataSetChanged();
					EditView.Dispose();
				});
				builder.SetNegativeButton(GetString(Resource.String.btn_cancel), (sender2, arg) =>
				{
					EditView.Dispose();
				});

				AlertDialog dialog = builder.Create();
				dialog.Show();
			}
		}

		//IDを取得
		int GetPatternID()
		{
			//使われているパターンIDを抽出
			List<int> PatternID = new List<int>();
			foreach (LMZaColor.ClassColorPatternSet lp in FList)
			{
				PatternID.Add(lp.PatternID);
			}
			PatternID.Sort();

			//使われていない値を取得して返す
			int ret = 1;
			int LatestPatternNo = 99;			//10未満には初期設定の色があるので、100未満には設定しないようにする
			for (int i = 0; i < PatternID.Count; i++)
			{
				if (PatternID[i] >= 100)
				{
					if (PatternID[i] - LatestPatternNo > 1)
					{
						ret = LatestPatternNo + 1;
						break;
					}

					LatestPatternNo = PatternID[i];
					if (i == PatternID.Count - 1)
					{
						ret = LatestPatternNo + 1;
					}
				}
			}
			// ret starts at 1 and stays there when no ID is 100 or more, so it is raised to 100.
			if (ret < 100) ret = 100;

			return ret;
		}

		//Delete
		void FBtnDelete_Click(object sender, EventArgs e)
		{
			int chkpos = FListView.CheckedItemPosition;
			// Row 0 can never be deleted, and neither can the pattern the dialog opened with,
			// matched by ID.
			if (chkpos == 0)
			{
				Toast.MakeText(Application.Context, GetString(Resource.String.color_edit_item_delete_error), ToastLength.Long).Show();
				return;
			}

			//現在指定されているパターンはIDが一致するなら削除できないようにする
			LMZaColor.ClassColorPatternSet AData = FList[chkpos];
			if (AData.PatternID == FCurrentPatternID)
			{
				Toast.MakeText(Application.Context, GetString(Resource.String.color_edit_item_delete_cannot), ToastLength.Long).Show();
				return;
			}

			using (AlertDialog.Builder builder = new AlertDialog.Builder(Context))
			{
				//メッセージ書き込み
				builder.SetTitle(GetString(Resource.String.color_edit_item_reset));
				builder.SetMessage(GetString(Resource.String.color_edit_item_delete));

				//OK
				builder.SetPositiveButton(GetString(Resource.String.btn_ok), (sender2, arg) =>
				{
					//コピー履歴を削除
					for (int i = ((Global)Activity.Application).FColorHistory.Count - 1; i >= 0; i--)
					{
						if (((Global)Activity.Application).FColorHistory[i].PatternID == AData.PatternID)
						{
							((Global)Activity.Application).FColorHistory.RemoveAt(i);
							if (((Global)Activity.Application).FColorHistoryPosition >= i)
							{
								((Global)Activity.Application).FColorHistoryPosition--;
							}
						}
					}

					//色情報削除
					FList.RemoveAt(chkpos);
					((ColorPattenrSettingListViewAdapter)FListView.Adapter).NotifyDataSetChanged();
					Save();
					// chkpos is at least 1 here, so the row above always exists.
					FListView.SetItemChecked(chkpos - 1, true);      //削除後は一個上の要素を選択状態にする
					FListView.SetSelection(chkpos - 1);
					FSelectedIndex = chkpos - 1;

					//パネル設定も削除
					if (AData.PatternID >= 100)
					{
						((Global)Activity.Application).FLMZaPanelSetting?.Delete(AData.PatternID);
					}
				});

				//Cancel
				builder.SetNegativeButton(Resource.String.btn_cancel, (sender3, arg) =>
				{
					return;
				});
				AlertDialog dialog = builder.Create();
				dialog.Show();
			}
		}

		/// <summary>
		/// The listener is always called, with an empty string when FCancel is still true.
		/// Otherwise the selected pattern's string is first committed to "key_ColorPattern".
		/// </summary>
		public override void Dismiss()
		{
			if (FNeedSave)
			{
				Save();
			}

			//色は特殊で、プリファレンスへ直接反映させる
			string SelectedStr = "";
			if (!FCancel)
			{
				SelectedStr = LMZaColor.GetPreferenceString(FList[FSelectedIndex]);
				ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
				prefs.Edit().PutString("key_ColorPattern", SelectedStr).Commit();
			}

			ColorPatternChangedListener?.OnColorPatternChange(SelectedStr);

			base.Dismiss();
		}

		public override void OnResume()
		{
			base.OnResume();
		}

		public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
		{
			base.Show(manager, tag);
		}

		/// <summary>
		/// Handler removals swallow any exception. Each dispose step nulls its field in a finally
		/// block, so the field is cleared even if Dispose throws, though that exception still
		/// leaves the method.
		/// </summary>
		void DisposeResources()
		{
			ColorPatternChangedListener = null;

			try
			{
				FListView.ItemClick -= FListView_ItemClick;
			}
			catch { }
			try
			{
				FListView?.Adapter.Dispose();
			}
			catch { }
			try
			{
				FListView?.Dispose();
			}
			finally
			{
				FListView = null;
			}

			try
			{
				FBtnEdit.Click -= FBtnEdit_Click;
			}
			catch { }
			try
			{
				FBtnDelete.Click -= FBtnDelete_Click;
			}
			catch { }
			try
			{
				FBtnAddNew.Click -= FBtnAddNew_Click;
			}
			catch { }
			try
			{
				FBtnEditName.Click -= FBtnEditName_Click;
			}
			catch { }

			try
			{
				FBtnEdit?.Dispose();
			}
			finally
			{
				FBtnEdit = null;
			}

			try
			{
				FBtnDelete?.Dispose();
			}
			finally
			{
				FBtnDelete = null;
			}
			
			try
			{
				FBtnAddNew?.Dispose();
			}
			finally
			{
				FBtnAddNew = null;
			}

			try
			{
				FBtnEditName?.Dispose();
			}
			finally
			{
				FBtnEditName = null;
			}

			try
			{
				FBtnArea?.Dispose();
			}
			finally
			{
				FBtnArea = null;
			}

			try
			{
				FBtnColorImport?.Dispose();
			}
			finally
			{
				FBtnColorImport = null;
			}

			try
			{
				FBtnColorExport?.Dispose();
			}
			finally
			{
				FBtnColorExport = null;
			}

			try
			{
				// The file dialog is held by the host activity, so it is released only when the
				// host is a ColorEditorActivity.
				if (Activity is ColorEditorActivity)
				{
					((ColorEditorActivity)Activity).FFileDialog?.Dispose();
				}
			}
			finally
			{
				if (Activity is ColorEditorActivity)
				{
					((ColorEditorActivity)Activity).FFileDialog = null;
				}
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			// Runs after the base teardown and releases the views that OnCreateDialog looked up.
			DisposeResources();
		}

		//色を別のスレッドから読まなくてはいけないので、別に色を読み込むメソッドを作る
		public void Load()
		{
			// FList is replaced by a new list from LMZaColor.Load.
			FList.Clear();
			FList = null;
			FList = LMZaColor.Load();
		}

		//ランダムで色を返す
		public string GetRandomColor()
		{
			// An empty list is reloaded first, and Next's exclusive upper bound keeps num between
			// 0 and Count minus 1.
			if (FList.Count == 0) Load();
			int num = rng.Next(0, FList.Count);
			return LMZaColor.GetPreferenceString(FList[num]);
		}


		/// <summary>
		/// Writes one line per pattern, in list order, to ColorSetting.csv in the personal folder.
		/// Any error is ignored, so a failed save leaves the old file and no message.
		/// </summary>
		public void Save()
		{
			try
			{
				string fname = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/ColorSetting.csv";
				string[] lines = new string[FList.Count];
				for (int i = 0; i < FList.Count; i++)
				{
					LMZaColor.ClassColorPatternSet AData = FList[i];
					string str;
					//PatternID０番は標準登録なので、LMZaColorSettingと同じにして書き込む
					if (AData.PatternID == 0)
					{
						// Pattern 0 is always written as the built-in string, so edits made to it
						// in memory are not saved.
						str = LMZaColor.LMZaColorSetting[0];
					}
					else
					{
						str = LMZaColor.GetPreferenceString(AData);
					}
					lines[i] = str;
				}
				System.IO.File.WriteAllLines(fname, lines);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Row order in the list view follows this list's order, and handlers index it with list
		/// positions.
		/// </summary>
		List<LMZaColor.ClassColorPatternSet> FList = new List<LMZaColor.ClassColorPatternSet>();
		ListView FListView = null;
		/// <summary>
		/// Stays -1 until OnCreateDialog picks a row; Dismiss reads it only when FCancel is false.
		/// </summary>
		int FSelectedIndex = -1;
		string FSetting = "";
		bool Shadow;
		/// <summary>
		/// Only the edit button and item clicks clear it.
		/// </summary>
		bool FCancel = true;            //最初はキャンセル状態
		Random rng = new Random();
		ImageButton FBtnEdit = null;
		ImageButton FBtnDelete = null;
		ImageButton FBtnEditName = null;
		ImageButton FBtnAddNew = null;
		ImageButton FBtnReset = null;
		ImageButton FBtnColorImport = null;
		ImageButton FBtnColorExport = null;
		FrameLayout FBtnArea = null;
		int FCurrentPatternID;
		bool FNeedSave;
		bool FDisplayButton;

		public interface IOnColorPatternChangedListener
		{
			void OnColorPatternChange(string newColorSetting);
		}
		/// <summary>
		/// Set in OnAttach, cleared in DisposeResources, and called from Dismiss with the chosen
		/// setting string.
		/// </summary>
		IOnColorPatternChangedListener ColorPatternChangedListener;
	}
}

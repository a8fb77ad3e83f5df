/*
 * Lets the user drag buttons between a vertical strip, a horizontal strip and an extra grid, and
 * provides a directory and file picker dialog for exporting or importing playlists, colour sets
 * and logs and for choosing folders. During a drag, the listener hit-tests the pointer against
 * button rectangles captured when the drag started. It either moves the button within its own area
 * or rebuilds all three areas from one flat list. The dialog keeps one shared FileDialogData list
 * that item clicks rebuild and that the list adapter renders according to the dialog mode.
 * Confirmation and folder-picker results are passed to whichever host activity opened the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Text;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Views.Animations;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V4.Content;
using Android.Support.V4.Media.Session;
using Android.Support.V4.App;
using Android.Support.V4.Provider;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.Media;
using Android.Util;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Nio;
using Java.Nio.Channels;
using Google.Android.Vending.Licensing;
using Java.Util;
using Object = Java.Lang.Object;
using Uri = Android.Net.Uri;
using AlertDialog = Android.App.AlertDialog;
using Application = Android.App.Application;
using LicenseDialog = Android.Support.V7.App.AlertDialog;
using Button = Android.Widget.Button;
using Environment = Android.OS.Environment;
using Exception = Java.Lang.Exception;
using File = Java.IO.File;
using String = System.String;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace LMZa
{
	public partial class MainActivity : AppCompatActivity, IServiceConnection
		, ViewPager.IOnPageChangeListener, ColorSettingDialog.IOnColorPatternChangedListener
		, Android.Views.View.IOnSystemUiVisibilityChangeListener, ILicenseCheckerCallback
	{
		#region "ButtonDrag"
		partial class LMZaBtnDragListener : Object, View.IOnDragListener
		{
			enum ButtonAreaType { Vertical = 0, Horizontal = 1, Extra = 2 }
			readonly MainActivity parent;
			readonly ImageButton dragButton;
			readonly LinearLayout layoutVertView, layoutHorizView;
			readonly GridLayout layoutExtraView;
			readonly int VertBtnCount, HorizBtnCount, ExtraBtnCount;	//横は末尾のポップアップボタン、エキストラは末尾のダミーを含む
			readonly Rect[] listRect;									//ボタン配置順(縦、横、エキストラ)の当たり判定
			/// <summary>
			/// The dragged button's own background is kept here so that DragAction.Ended can
			/// restore it. It is also given to the extra-area dummy at that point.
			/// </summary>
			readonly Drawable bgBackup;
			Drawable bgNull;
			/// <summary>
			/// Child position of the dragged button inside whichever area currently holds it.
			/// </summary>
			int curIndex;

			/// <summary>
			/// Builds the listener for one drag. It records each area's child count and the hit
			/// rectangle of every button in layout order: vertical first, then horizontal, then
			/// extra. It then makes the dragged button look like an empty slot by giving it a
			/// transparent background and zero image alpha. The rectangles are captured only here,
			/// so later moves are hit-tested against where the buttons stood when the drag began.
			/// </summary>
			public LMZaBtnDragListener(LinearLayout AVert, LinearLayout AHoriz, GridLayout AExtra, ImageButton DragButton, MainActivity AParent, int AIndex)
			{
				layoutVertView = AVert;
				layoutHorizView = AHoriz;
				layoutExtraView = AExtra;
				dragButton = DragButton;
				parent = AParent;
				curIndex = AIndex;
				VertBtnCount = AVert.ChildCount;
				HorizBtnCount = AHoriz.ChildCount;
				ExtraBtnCount = AExtra.ChildCount;

				var views = new List<View>();
				for (int i = 0; i < VertBtnCount; i++) views.Add(AVert.GetChildAt(i));
				// The last horizontal child is the popup button, so it is left out of the hit
				// list.
				for (int i = 0; i < HorizBtnCount - 1; i++) views.Add(AHoriz.GetChildAt(i));
				for (int i = 0; i < ExtraBtnCount - 1; i++) views.Add(AExtra.GetChildAt(i));
				// One extra Rect is allocated beyond the buttons and left empty. For example, with
				// 4 vertical, 5 horizontal and 3 extra children, views holds 4+4+2 = 10 buttons
				// and listRect has 11 entries.
				listRect = new Rect[views.Count + 1];
				for (int i = 0; i < listRect.Length; i++)
				{
					listRect[i] = new Rect();
					// GetHitRect gives coordinates relative to the button's parent area. This
					// matches the area-relative X and Y that drag events report to the area's
					// listener.
					if (i < views.Count) views[i].GetHitRect(listRect[i]);
				}

				bgBackup = dragButton.Background;
				bgNull = new ColorDrawable(Android.Graphics.Color.Argb(0, 0, 0, 0));
				dragButton.Background = bgNull;
				dragButton.ImageAlpha = 0;
			}

			//ボタン配置順の番号を、ドラッグ中のボタンの親の中の番号に変換
			int GetIndexInParent(int index)
			{
				if (dragButton.Parent == layoutVertView) return index;
				if (dragButton.Parent == layoutHorizView) return index - VertBtnCount;
				return index - (VertBtnCount + HorizBtnCount - 1);
			}

			/// <summary>
			/// Each area ViewGroup uses this listener. Non-ViewGroup views are ignored, and any
			/// exception during handling is swallowed with a false result.
			/// </summary>
			bool Android.Views.View.IOnDragListener.OnDrag(View v, DragEvent e)
			{
				if (!(v is ViewGroup)) return false;
				try
				{
					ViewGroup Area = v as ViewGroup;

					// Searches only the slice of listRect that belongs to the area receiving the
					// event. It returns -1 when no rectangle contains the point or when the area
					// is not one of the three known layouts.
					int GetIndex(int ax, int by)
					{
						int st = 0, en = 0;
						if (Area == layoutVertView)
						{
							st = 0;
							en = st + VertBtnCount;
						}
						if (Area == layoutHorizView)
						{
							st = VertBtnCount;
							en = st + HorizBtnCount;
						}
						if (Area == layoutExtraView)
						{
							if (ExtraBtnCount > 0)
							{
								st = VertBtnCount + HorizBtnCount - 1;
								en = st + ExtraBtnCount - 1;
							}
						}
						int index = -1;
						for (int i = st; i < en; i++)
						{
							if (listRect[i].Contains(ax, by))
							{
								index = i;
								break;
							}
						}

						return index;
					}

					switch (e.Action)
					{
						case Android.Views.DragAction.Location:
							int index = GetIndex((int)e.GetX(), (int)e.GetY());
							if (index != -1)
							{
								// Within the same area the button is simply removed and re-added
								// at the hovered position, and the other children shift around it.
								if (dragButton.Parent == Area)
								{
									curIndex = GetIndexInParent(index);
									if (Area.GetChildAt(curIndex) != dragButton)
									{
										Area.RemoveView(dragButton);
										Area.AddView(dragButton, curIndex);
									}
								}
								else
								{
									// Crossing areas rebuilds a flat list of every real button,
									// leaving out the popup button and the dummy. The dragged
									// button is moved to the hovered global index, and the list is
									// then dealt back out using the original per-area counts. Each
									// area keeps its size, so the button at a boundary spills into
									// the neighbouring area.
									var listBtn = new List<ImageButton>();
									for (int i = 0; i < VertBtnCount; i++)
									{
										listBtn.Add(layoutVertView.GetChildAt(i) as ImageButton);
									}
									for (int i = 0; i < HorizBtnCount - 1; i++)
									{
										listBtn.Add(layoutHorizView.GetChildAt(i) as ImageButton);
									}
									if (ExtraBtnCount > 0)
									{
										for (int i = 0; i < ExtraBtnCount - 1; i++)
										{
											listBtn.Add(layoutExtraView.GetChildAt(i) as ImageButton);
										}
									}

									int fromIndex = listBtn.IndexOf(dragButton);
									// Hovering over the button's own slot needs no rebuild.
									if (fromIndex == index)
									{
										return false;
									}
									listBtn.Remove(dragButton);
									// After the button is removed, inserting it at index puts it
									// in the hovered slot, and the buttons between the old and new
									// slots shift by one.
									if (index == 0)
									{
										listBtn.Insert(index, dragButton);
									}
									else
									{
										if (fromIndex > index)
										{
											listBtn.Insert(index, dragButton);
										}
										else
										{
											listBtn.Insert(index, dragButton);
										}
									}
									// Transitions are detached while every child is removed and
									// re-added so the rebuild is not animated. They are reattached
									// afterwards.
									LayoutTransition layoutTransVert = layoutVertView.LayoutTransition, layoutTransHorz = layoutHorizView.LayoutTransition, layoutTransEX = layoutExtraView.LayoutTransition;
									layoutVertView.LayoutTransition = null;
									layoutHorizView.LayoutTransition = null;
									layoutExtraView.LayoutTransition = null;

									layoutVertView.RemoveAllViews();
									layoutHorizView.RemoveAllViews();
									layoutExtraView.RemoveAllViews();

									// cnt walks the flat list while each area is refilled. The
									// last horizontal slot always receives the popup button and
									// the last extra slot the dummy, so those two keep their
									// positions.
									int cnt = 0;
									for (int c = 0; c < VertBtnCount; c++)
									{
										layoutVertView.AddView(listBtn[cnt]);
										cnt++;
									}
									for (int c = 0; c < HorizBtnCount; c++)
									{
										if (c == HorizBtnCount - 1)
										{
											layoutHorizView.AddView(parent.FPopupExtraButton);
										}
										else
										{
											layoutHorizView.AddView(listBtn[cnt]);
											cnt++;
										}
									}
									for (int c = 0; c < ExtraBtnCount; c++)
									{
										if (c == ExtraBtnCount - 1)
										{
											layoutExtraView.AddView(parent.FExtraAreaBtnDummy);
										}
										else
										{
											layoutExtraView.AddView(listBtn[cnt]);
											cnt++;
										}
									}

									layoutVertView.LayoutTransition = layoutTransVert;
									layoutHorizView.LayoutTransition = layoutTransHorz;
									layoutExtraView.LayoutTransition = layoutTransEX;

									parent.ValidateButtonAreaLayout(false);
									parent.ValidateExtraButtonMargin();
								}
							}
							break;

						// Ended goes to every area that accepted Started, so this block runs once
						// per area. Clearing bgNull after disposal lets the null-conditional skip
						// it on the later calls. The dummy is removed and re-added so that it
						// picks up the restored background.
						case Android.Views.DragAction.Ended:
							dragButton.Background = bgBackup;
							dragButton.ImageAlpha = 255;
							layoutExtraView.RemoveView(parent.FExtraAreaBtnDummy);
							parent.FExtraAreaBtnDummy.Background = null;
							parent.FExtraAreaBtnDummy.Background = bgBackup;
							layoutExtraView.AddView(parent.FExtraAreaBtnDummy);
							bgNull?.Dispose();
							bgNull = null;
							return false;

						case Android.Views.DragAction.Exited:
							break;

						// Returning true on Started is what makes the area receive Location and
						// Ended events for the rest of the drag.
						case Android.Views.DragAction.Started:
							return true;

						case Android.Views.DragAction.Drop:
							return true;

						default:
							break;
					}

					return false;
				}
				catch
				{
					return false;
				}
			}
		}
		#endregion
		#region "PopupFileDialog"
		/// <summary>
		/// One row of the picker. IsDirectory defaults to true, so roots and ".." entries count as
		/// folders, while file and playlist rows set it to false. selected records the import
		/// choice.
		/// </summary>
		public class FileDialogData
		{
			public string path, name;
			public bool selected, IsDirectory = true;
		}
		/// <summary>
		/// Picker dialog whose behaviour comes from the "mode" argument. FList holds the rows
		/// currently shown and FDlgPath the directory being browsed, which is empty while the
		/// storage-root list is shown.
		/// </summary>
		public class FileDialog : DialogFragment
		{
			Android.Widget.ListView FDlgListView;
			Android.Widget.TextView FDlgTitle, FDlgPath;
			Android.Widget.Spinner FDlgSpinner;
			Button FOkBtn, FCancelBtn;
			string FDlgTitleStr = "", FDlgTitleStr_ext = "";
			List<FileDialogData> FList;
			FileDialogMode FMode;
			AlertDialog dlg;
			/// <summary>
			/// The directory currently shown. OK treats an empty string as no folder chosen yet.
			/// </summary>
			public string ExportDir
			{
				get { return FDlgPath.Text; }
			}

			/// <summary>
			/// Builds a new list of the rows marked selected on each call.
			/// </summary>
			public List<FileDialogData> ImportList
			{
				get { return FList.FindAll(m => m.selected == true); }
			}
			/// <summary>
			/// The buttons are looked up before the mode switch because each mode sets the OK
			/// label. If Arguments is null or the mode is not listed, FMode keeps its default and
			/// the title stays empty. makeInitialData runs after FMode is known, because SD card
			/// visibility depends on it, and before the adapter is created, because the adapter
			/// receives the FList reference.
			/// </summary>
			public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
			{
				using (var builder = new Android.App.AlertDialog.Builder(Activity, Resource.Style.Theme_Custom_Dialog))
				{
					var inflater = Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
					var view = inflater.Inflate(Resource.Layout.file_list_dialog_inside, null);

					builder.SetView(view);

					FOkBtn = view.FindViewById<Button>(Resource.Id.file_dml_okbtn);
					FCancelBtn = view.FindViewById<Button>(Resource.Id.file_dml_cancelbtn);
					FCancelBtn.Click += FCancelBtn_Click;

					if (Arguments != null)
					{
						switch (Arguments.GetInt("mode", 0))
						{
							case (int)FileDialogMode.ExportPlaylist:
								FMode = FileDialogMode.ExportPlaylist;
								FDlgTitleStr = GetString(Resource.String.PleaseSelectExportDir);
								FOkBtn.Text = GetString(Resource.String.Common_ButtonLabelSave);
								break;
							case (int)FileDialogMode.ImportPlaylist:
								FMode = FileDialogMode.ImportPlaylist;
								FDlgTitleStr = GetString(Resource.String.SelectPlaylist);
								FOkBtn.Text = GetString(Resource.String.Loading);
								break;
							case (int)FileDialogMode.SelectMDXDir:
								FMode = FileDialogMode.SelectMDXDir;
								FDlgTitleStr = GetString(Resource.String.MDXRootDir);
								FOkBtn.Text = GetString(Resource.String.OK);
								break;
							case (int)FileDialogMode.ExportColor:
								FMode = FileDialogMode.ExportColor;
								FDlgTitleStr = GetString(Resource.String.PleaseSelectExportDir_Color);
								FOkBtn.Text = GetString(Resource.String.Common_ButtonLabelSave);
								break;
							case (int)FileDialogMode.ImportColor:
								FMode = FileDialogMode.ImportColor;
								FDlgTitleStr = GetString(Resource.String.SelectColor);
								FOkBtn.Text = GetString(Resource.String.Loading);
								break;
							case (int)FileDialogMode.SelectImageDir:
								FMode = FileDialogMode.SelectImageDir;
								FDlgTitleStr = GetString(Resource.String.SelectImageDirTitle);
								FOkBtn.Text = GetString(Resource.String.OK);
								break;
							case (int)FileDialogMode.ExportLog:
								FMode = FileDialogMode.ExportLog;
								FDlgTitleStr = GetString(Resource.String.SelectLogDir);
								FOkBtn.Text = GetString(Resource.String.Common_ButtonLabelSave);
								break;
						}
					}
					FOkBtn.Click += FOkBtn_Click;
					dlg = builder.Create();
					// The dialog is anchored to the top of the window.
					dlg.Window.Attributes.Gravity = GravityFlags.Top;

					builder.SetPositiveButton(GetString(Resource.String.Common_ButtonLabelClose), (sender2, arg) =>
					{
					});

					makeInitialData();

					FDlgTitle = view.FindViewById<TextView>(Resource.Id.file_dmltitle);
					FDlgTitle.Text = FDlgTitleStr;

					FDlgPath = view.FindViewById<Android.Widget.TextView>(Resource.Id.file_dmlpath);

					FDlgSpinner = view.FindViewById<Android.Widget.Spinner>(Resource.Id.file_dmlspinner1);
					var fileItems = Application.Context.Resources.GetStringArray(Resource.Array.file_items);
					var spinnerAdapter = new ArrayAdapter(Application.Context, Resource.Layout.custom_spinnerlayout, fileItems);
					spinnerAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);
					FDlgSpinner.Adapter = spinnerAdapter;

					FDlgListView = view.FindViewById<Android.Widget.ListView>(Resource.Id.file_dmllistview);
					FDlgListView.ChoiceMode = Android.Widget.ChoiceMode.None;
					// The adapter keeps its own reference to the list. Since makeInitialData
					// creates a new FList, every refresh reassigns CurrentDataList before
					// notifying.
					FDlgListView.Adapter = new FileDialogListViewAdapter(Activity, FList, FMode);
					FDlgListView.ItemClick += FListView_ItemClick;

					return dlg;
				}
			}

			/// <summary>
			/// Tears down views and handlers one by one. Handlers are unhooked and adapters
			/// detached before their owners are disposed. Each disposal sits in its own try block
			/// so that one failure does not stop the rest, and every field is set to null
			/// afterwards.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					FDlgListView.ItemClick -= FListView_ItemClick;
					var listAdapter = FDlgListView.Adapter;
					FDlgListView.Adapter = null;
					try
					{
						listAdapter?.Dispose();
					}
					catch { }
					finally
					{
						listAdapter = null;
					}
					try
					{
						FDlgListView?.Dispose();
					}
					catch { }
					finally
					{
						FDlgListView = null;
					}
					Android.Widget.ISpinnerAdapter spinAdapter = FDlgSpinner.Adapter;
					FDlgSpinner.Adapter = null;
					try
					{
						spinAdapter?.Dispose();
					}
					catch { }
					finally
					{
						spinAdapter = null;
					}
					try
					{
						FDlgSpinner?.Dispose();
					}
					catch { }
					finally
					{
						FDlgSpinner = null;
					}
					FCancelBtn.Click -= FCancelBtn_Click;
					try
					{
						FCancelBtn?.Dispose();
					}
					catch { }
					finally
					{
						FCancelBtn = null;
					}
					FOkBtn.Click -= FOkBtn_Click;
					try
					{
						FOkBtn?.Dispose();
					}
					catch { }
					finally
					{
						FOkBtn = null;
					}
					try
					{
						FDlgTitle?.Dispose();
					}
					catch { }
					finally
					{
						FDlgTitle = null;
					}
					try
					{
						FDlgPath?.Dispose();
					}
					catch { }
					finally
					{
						FDlgPath = null;
					}
					try
					{
						dlg?.Dispose();
					}
					catch { }
					finally
					{
						dlg = null;
					}
				}
				base.Dispose(disposing);
			}

			private void FCancelBtn_Click(object sender, EventArgs e)
			{
				Dismiss();
			}
			/// <summary>
			/// Receives the folder-tree picker result started when an SD card root is opened in an
			/// export mode. The persistable read/write grant keeps the returned URI usable later.
			/// The mode decides which host handles the export. A cancelled pick with this request
			/// code leaves the dialog open, and any other request code dismisses it.
			/// </summary>
			public override void OnActivityResult(int requestCode, int resultCode, Intent data)
			{
				// 「ファイルを保存」の戻り
				if (requestCode == PERMISSION_REQUEST_SAVE)
				{
					if (resultCode == (int)Android.App.Result.Ok)
					{
						var tmpDir = data.Data;
						Application.Context.ContentResolver.TakePersistableUriPermission(tmpDir, ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
						if (FMode == FileDialogMode.ExportPlaylist)
						{
							(Activity as MainActivity).ExportPlaylistBySAF(tmpDir);
						}
						else if (FMode == FileDialogMode.ExportColor)
						{
							(Activity as ColorEditorActivity).ExportColorBySAF(tmpDir);
						}
						else if (FMode == FileDialogMode.ExportLog)
						{
							Common.ExportLogBySAF(tmpDir, Context);
						}
						Dismiss();
					}
				}
				else
				{
					Dismiss();
				}
			}
			/// <summary>
			/// Export and folder modes need a non-empty path, meaning the user has entered a
			/// directory. Import modes need at least one selected row. The host activity's
			/// FileDialogEvent decides whether the dialog closes, and the cast depends on the mode:
			/// MainActivity for playlists, ColorEditorActivity for colours, SettingActivity for
			/// images. Log export writes directly and always closes.
			/// </summary>
			private void FOkBtn_Click(object sender, EventArgs e)
			{
				var rootDirs = StorageData.RootDirs;
				switch (FMode)
				{
					case FileDialogMode.ExportPlaylist:
						// ファイル出力
						if (FDlgPath.Text == "")
						{
							ShowMessage(GetString(Resource.String.SelectOrMakeFolder));
						}
						else
						{
							if ((Activity as MainActivity).FileDialogEvent(FMode))
							{
								Dismiss();
							}
						}
						break;
					case FileDialogMode.ImportPlaylist:
						// ファイル入力
						var selList = FList.FindAll(m => m.selected == true);
						if (selList == null || selList.Count == 0)
						{
							ShowMessage(GetString(Resource.String.SelectPlaylist));
						}
						else
						{
							if ((Activity as MainActivity).FileDialogEvent(FMode))
							{
								Dismiss();
							}
						}
						break;
					case FileDialogMode.SelectMDXDir:
						if (FDlgPath.Text == "")
						{
							ShowMessage(GetString(Resource.String.NoSelectedMDXDir));
						}
						else
						{
							if ((Activity as MainActivity).FileDialogEvent(FMode))
							{
								Dismiss();
							}
						}
						break;
					case FileDialogMode.ExportColor:
						// ファイル出力
						if (FDlgPath.Text == "")
						{
							ShowMessage(GetString(Resource.String.SelectOrMakeFolder));
						}
						else
						{
							if ((Activity as ColorEditorActivity).FileDialogEvent(FMode))
							{
								Dismiss();
							}
						}
						break;
					case FileDialogMode.ImportColor:
						// ファイル入力
						var selList2 = FList.FindAll(m => m.selected == true);
						if (selList2 == null || selList2.Count == 0)
						{
							ShowMessage(GetString(Resource.String.SelectColor));
						}
						else
						{
							if ((Activity as ColorEditorActivity).FileDialogEvent(FMode))
							{
								Dismiss();
							}
						}
						break;
					case FileDialogMode.SelectImageDir:
						if (FDlgPath.Text == "")
						{
							ShowMessage(GetString(Resource.String.NoSelectedImageDir));
						}
						else
						{
							if ((Activity as SettingActivity).FileDialogEvent(FMode))
							{
								Dismiss();
							}
						}
						break;
					case FileDialogMode.ExportLog:
						// ファイル出力
						if (FDlgPath.Text == "")
						{
							ShowMessage(GetString(Resource.String.SelectOrMakeFolder));
						}
						else
						{
							Common.OutputLog(FDlgPath.Text, GetString(Resource.String.ExportedLogFile));
							Dismiss();
						}
						break;
				}
			}
			/// <summary>
			/// Shows a plain message box with a close button. Any failure while building or showing
			/// it is ignored.
			/// </summary>
			private void ShowMessage(string msg)
			{
				try
				{
					using (var b = new Android.App.AlertDialog.Builder(Activity))
					{
						b.SetMessage(msg);
						// キャンセル
						b.SetNegativeButton(GetString(Resource.String.Common_ButtonLabelClose), (sender2, arg) =>
						{
							return;
						});
						b.Show();
					}
				}
				catch
				{
				}
			}

			/// <summary>
			/// A row with a null path belongs to the MediaStore playlist listing. A file row
			/// toggles its selection. A folder row navigates, with ".." on a storage root returning
			/// to the root list.
			/// </summary>
			private void FListView_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
			{
				FileDialogData data = FList[e.Position];
				if (data.path == null)
				{
					if (data.name == "..")
					{
						makeInitialData();
						FDlgPath.Text = "";
						FDlgTitle.Text = FDlgTitleStr;
					}
					else
					{
						// Lists MediaStore playlists behind a ".." row. Each path packs the data
						// column and id, so data "/music/a.m3u" with id 12 becomes
						// "/music/a.m3u:12:".
						FList.Clear();
						var ee = new FileDialogData();
						ee.name = "..";
						FList.Add(ee);
						ICursor c = (Activity as MainActivity).ContentResolver.Query(MediaStore.Audio.Playlists.ExternalContentUri, null, null, null, null);
						if (c != null && c.MoveToFirst())
						{
							do
							{
								long plId = c.GetLong(c.GetColumnIndex(MediaStore.Audio.Playlists.InterfaceConsts.Id));
								string plName = c.GetString(c.GetColumnIndex(MediaStore.Audio.Playlists.InterfaceConsts.Name));
								string plPath = c.GetString(c.GetColumnIndex(MediaStore.Audio.Playlists.InterfaceConsts.Data));
								var ff = new FileDialogData();
								ff.path = $"{plPath}:{plId}:";
								ff.name = plName;
								ff.IsDirectory = false;
								FList.Add(ff);
							} while (c.MoveToNext());
							c.Close();
						}
					}

					(FDlgListView.Adapter as FileDialogListViewAdapter).CurrentDataList = FList;
					(FDlgListView.Adapter as FileDialogListViewAdapter).NotifyDataSetChanged();

					// Stops here so the playlist rows skip the file-system navigation below.
					return;
				}

				try
				{
					// Selection state lives on the data row, and the adapter reads it when
					// redrawing the checkbox.
					if (!data.IsDirectory)
					{
						data.selected = !data.selected;
						(FDlgListView.Adapter as FileDialogListViewAdapter).NotifyDataSetChanged();

						return;
					}

					FList.Clear();

					var rootDirs = StorageData.RootDirs;
					// A ".." whose path is itself a root key leads back to the root list rather
					// than to a parent folder.
					if (data.name == ".." && rootDirs.ContainsKey(data.path))
					{
						makeInitialData();
						FDlgPath.Text = "";
						FDlgTitle.Text = FDlgTitleStr;
					}
					else
					{
						if (rootDirs.ContainsKey(data.path))
						{
							switch (rootDirs[data.path])
							{
								case RootType.Internal:
									FDlgTitleStr_ext = "-" + GetString(Resource.String.Common_InternalStorage);
									break;
								case RootType.SDCard:
									// エクスポート、カラーエクスポート、ログエクスポート時のみ、ディレクトリ選択はSAFにまかせる。
									if (FMode == FileDialogMode.ExportPlaylist || FMode == FileDialogMode.ExportColor || FMode == FileDialogMode.ExportLog)
									{
										// In the three export modes the SD card is handed to the
										// system folder-tree picker, and the outcome arrives in
										// OnActivityResult.
										Intent intent = new Intent(Intent.ActionOpenDocumentTree);
										this.StartActivityForResult(intent, PERMISSION_REQUEST_SAVE);
										return;
									}
									else
									{
										FDlgTitleStr_ext = "-" + GetString(Resource.String.Common_SDCardStorage);
									}
									break;
								case RootType.RecentDir:
									FDlgTitleStr_ext = "-" + GetString(Resource.String.Common_SDCardStorage);
									break;
							}
						}
						if (FDlgTitle.Text != FDlgTitleStr + FDlgTitleStr_ext)
						{
							FDlgTitle.Text = FDlgTitleStr + FDlgTitleStr_ext;
						}
						// For a normal folder the new ".." row carries that folder's own path.
						// Clicking it strips the last segment, so ".." with
						// "/storage/emulated/0/Music" lists "/storage/emulated/0". The next ".."
						// then carries that path and, if it is a root key, returns to the root
						// list.
						string dirPath = "";
						dirPath = data.path;
						var f2 = new FileDialogData();
						f2.name = "..";
						if (data.name == "..")
						{
							f2.path = dirPath.Substring(0, dirPath.LastIndexOf('/'));
						}
						else
						{
							f2.path = dirPath;
						}
						FDlgPath.Text = f2.path;
						FList.Add(f2);
						File ddir = new File(f2.path);
						// ListFiles returns null for an unreadable or missing directory. The
						// foreach then throws, and the catch shows whatever FList holds.
						foreach (File file in ddir.ListFiles())
						{
							if (file.IsDirectory)
							{
								var f1 = new FileDialogData();
								f1.path = file.Path;
								f1.name = file.Name;
								FList.Add(f1);
							}
							else
							{
								// Only the two import modes list files. Every other mode shows
								// folders only.
								string[] exType = { };
								if (FMode == FileDialogMode.ImportPlaylist)
								{
									exType = "M3U,WPL,M3U8".Split(",");
								}
								else if (FMode == FileDialogMode.ImportColor)
								{
									exType = "CSV".Split(",");
								}
								if (exType.Length > 0)
								{
									foreach (var ext in exType)
									{
										string fileName = file.Name;
										int dot = fileName.LastIndexOf(".");
										// The match ignores case. dot > 0 rejects names that start
										// with a dot, and the length check rejects a trailing dot,
										// so "list.m3u8" yields "M3U8" and is added once.
										if ((dot > 0) && ((dot + 1) != fileName.Length) && (fileName.Substring(dot + 1).ToUpper() == ext))
										{
											var f1 = new FileDialogData();
											f1.path = file.Path;
											f1.name = file.Name;
											f1.IsDirectory = false;
											FList.Add(f1);
										}
									}
								}
							}
						}
					}

					(FDlgListView.Adapter as FileDialogListViewAdapter).CurrentDataList = FList;
					(FDlgListView.Adapter as FileDialogListViewAdapter).NotifyDataSetChanged();
				}
				catch
				{
					(FDlgListView.Adapter as FileDialogListViewAdapter).CurrentDataList = FList;
					(FDlgListView.Adapter as FileDialogListViewAdapter).NotifyDataSetChanged();
					return;
				}
			}

			/// <summary>
			/// Rebuilds FList as the storage-root list. Internal storage always appears and recent
			/// directories never do. The SD card appears on Lollipop or later; below that it
			/// appears only in ImportPlaylist, ExportColor and ImportColor modes.
			/// </summary>
			private void makeInitialData()
			{
				FList = new List<FileDialogData>();

				var rootDirs = StorageData.RootDirs;

				foreach (var root in rootDirs)
				{
					var ff = new FileDialogData();
					ff.path = root.Key;
					switch (root.Value)
					{
						case RootType.Internal:
							ff.name = Activity.GetString(Resource.String.Common_InternalStorage);
							FList.Add(ff);
							break;
						case RootType.SDCard:
							if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop ||
								!(FMode == FileDialogMode.ExportPlaylist || FMode == FileDialogMode.SelectMDXDir || FMode == FileDialogMode.SelectImageDir || FMode == FileDialogMode.ExportLog))
							{
								ff.name = Activity.GetString(Resource.String.Common_SDCardStorage);
								FList.Add(ff);
							}
							break;
						case RootType.RecentDir:
							break;
					}
				}
			}
		}
		/// <summary>
		/// Renders FileDialogData rows. The list is shared by reference with the dialog and can be
		/// swapped through CurrentDataList.
		/// </summary>
		class FileDialogListViewAdapter : BaseAdapter<FileDialogData>
		{
			Android.App.Activity context;
			FileDialogMode mode;
			public List<FileDialogData> CurrentDataList
			{
				get { return items; }
				set { items = value; }
			}
			List<FileDialogData> items;

			public FileDialogListViewAdapter(Android.App.Activity AContext, List<FileDialogData> AList, FileDialogMode AMode) : base()
			{
				context = AContext;
				items = AList;
				mode = AMode;
			}

			/// <summary>
			/// A null list yields a null row here and a Count of zero below.
			/// </summary>
			public override FileDialogData this[int position]
			{
				get
				{
					if (items == null) { return null; }
					return items[position];
				}
			}

			public override int Count
			{
				get
				{
					if (items == null) { return 0; }
					return items.Count;
				}
			}

			public override long GetItemId(int position)
			{
				return position;
			}
			/// <summary>
			/// Recycles convertView when one is given. Because the mode is fixed for the adapter's
			/// lifetime, a recycled row never needs its checkbox or icon reset for a different
			/// mode. In import modes, folders show the icon and files show a checkbox that mirrors
			/// selected.
			/// </summary>
			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				FileDialogData item = items[position];

				View view = convertView;
				if (view == null)
					view = context.LayoutInflater.Inflate(Resource.Layout.file_list_dialog_under, null);

				var fileLayout = view.FindViewById<TextView>(Resource.Id.file_layoutview_filename);
				var chkLayout = view.FindViewById<CheckBox>(Resource.Id.file_layoutview_checkbox);
				var iconLayout = view.FindViewById<ImageView>(Resource.Id.file_layoutview_imageview);

				switch (mode)
				{
					case FileDialogMode.ExportPlaylist:
					case FileDialogMode.SelectMDXDir:
					case FileDialogMode.ExportColor:
					case FileDialogMode.ExportLog:
						chkLayout.Visibility = ViewStates.Gone;
						break;
					case FileDialogMode.ImportPlaylist:
					case FileDialogMode.ImportColor:
						if (item.IsDirectory)
						{
							chkLayout.Visibility = ViewStates.Gone;
							iconLayout.Visibility = ViewStates.Visible;
						}
						else
						{
							chkLayout.Visibility = ViewStates.Visible;
							chkLayout.Checked = item.selected;
							iconLayout.Visibility = ViewStates.Gone;
						}
						break;
				}

				fileLayout.Text = item.name;

				return view;
			}
		}
		#endregion
		#region "MDXScanをAsyncで"
		public partial class ScanMDX : AsyncTask<int, int, bool>
		{
			private ProgressBar pb;
			private List<string> list;
			private List<string> list_new;
			private string rootPath;
			private Global app;
			private bool finished = false;
			/// <summary>
			/// Reports -1 while listSearching is set, which it is from construction, and otherwise
			/// the number of collected paths.
			/// </summary>
			public int MDXFileCount
			{
				get { if (listSearching) { return -1; } return list.Count; }
			}

			public bool ScanFinished
			{
				get { return finished; }
				set { finished = value; }
			}
			public bool UIUpdate
			{
				set { uiUpdate = value; }
			}
			private bool listSearching = true, uiUpdate = true;
			/// <summary>
			/// Takes the progress bar and root path from app.FMDXDialog and puts the bar into
			/// indeterminate mode, since no count is known before the search.
			/// </summary>
			public ScanMDX(Global App)
			{
				list = new List<string>();
				app = App;
				pb = app.FMDXDialog.Progress;
				rootPath = app.FMDXDialog.MdxRootPath;
				list_new = new List<string>();
				app.FMDXDialog.Progress.Indeterminate = true;
			}
		}
		#endregion
	}
}

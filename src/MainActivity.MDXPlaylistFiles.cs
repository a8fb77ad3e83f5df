/*
 * Tears down the main screen's button, lyrics and spectrum views, opens the MDX settings and error
 * dialogs, and turns file dialog results into playlist exports, imports and a stored MDX folder.
 * Teardown removes each view's handlers, disposes the view and nulls its field. Shared state lives
 * on the Global application object (FPlaylist, FMDXDialog, FMdxScanTask) and in the static
 * FFileDialog. FileDialogEvent reads ExportDir or ImportList from FFileDialog, so that field must
 * still hold the dialog whose OK button was pressed. Picking the MDX folder only saves it and
 * scans when FMDXDialog already exists.
 */
using System;
using System.IO;

using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.Support.V7.App;
using Android.OS;
using Android.Runtime;
using Android.Media;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Preference;
using Android.Graphics.Drawables;
using Android.Animation;
using Android.Database;
using Android.Net;
using Android.Preferences;
using Android.Util;
using Android.Widget;
using Android.Webkit;
using Android.Content.Res;
using Android.Provider;
using Android.Text.Format;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Support.V4.App;

using HtmlAgilityPack;

using static Android.Support.V4.View.ViewPager;

namespace LMZa
{
	public partial class MainActivity : AppCompatActivity, IServiceConnection, IOnPageChangeListener, ColorSettingDialog.IOnColorPatternChangedListener, View.IOnSystemUiVisibilityChangeListener, Google.Android.Vending.Licensing.ILicenseCheckerCallback
	{
		/// <summary>
		/// Runs only when FExtraButtonPopup is set. Each step has its own empty catch, so one
		/// failed unsubscribe or Dispose does not stop the rest. Each finally nulls the field so
		/// later null checks skip it.
		/// </summary>
		void Dispose_ButtonResource()
		{
			if ( FExtraButtonPopup != null)
			{
				try
				{
					// The background is detached before the drawable is disposed, so the popup no
					// longer refers to that drawable.
					FExtraButtonPopup.SetBackgroundDrawable( (Drawable)null );
				}
				catch
				{}
				try
				{
					FExtraButtonPopupBackground?.Dispose();
				}
				catch
				{}
				finally
				{
					FExtraButtonPopupBackground = null;
				}
				try
				{
					FExtraButtonPopup.Dispose();
				}
				catch
				{}
				finally
				{
					FExtraButtonPopup = null;
				}				
				
				// Buttons that also close the popup carry ClosePopupExtraButton as well as their
				// own handler, so both are removed.
				if (FBtnHis != null) {
					try {
						FBtnHis.Click -= BtnHis_Click;
					} catch {}
					try {
						FBtnHis.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnHis.Dispose();
					} catch {} finally {
						FBtnHis = null;
					}
				}
				  
				if (FBtnRW != null) {
					try {
						FBtnRW.Click -= BtnRW_Click;
					} catch {}
					try {
						FBtnRW.Dispose();
					} catch {} finally {
						FBtnRW = null;
					}
				}
				if (FBtnPlayPause != null) {
					try {
						FBtnPlayPause.Click -= BtnPlayPause;
					} catch {}
					try {
						FBtnPlayPause.Dispose();
					} catch {} finally {
						FBtnPlayPause = null;
					}
				}
				if (FBtnFF != null) {
					try {
						FBtnFF.Click -= BtnFF_Click;
					} catch {}
					try {
						FBtnFF.Dispose();
					} catch {} finally {
						FBtnFF = null;
					}
				}
				if (FBtnPrev != null) {
					try {
						FBtnPrev.Click -= BtnPrev_Click;
					} catch {}
					try {
						FBtnPrev.Dispose();
					} catch {} finally {
						FBtnPrev = null;
					}
				}
				if (FBtnNext != null) {
					try {
						FBtnNext.Click -= BtnNext_Click;					
					} catch {}
					try {
						FBtnNext.Dispose();					
					} catch {} finally {
						FBtnNext = null;
					}
				}
				if (FBtnRandom != null) {
					try {
						FBtnRandom.Click -= BtnRandom_Click;
					} catch {}
					try {
						FBtnRandom.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnRandom.LongClick -= BtnRandom_LongClick;
					} catch {}
					try {
						FBtnRandom.LongClick -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnRandom.Dispose();
					} catch {} finally {
						FBtnRandom = null;
					}
				}
				if (FBtnUpper != null) {
					try {
						FBtnUpper.Click -= Button_Upper;
					} catch {}
					try {
						FBtnUpper.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnUpper.LongClick -= BtnUpper_LongClick;
					} catch {}
					try {
						FBtnUpper.LongClick -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnUpper.Dispose();					
					} catch {} finally {
						FBtnUpper = null;
					}
				}
				if (FBtnSpeana != null) {
					try {
						FBtnSpeana.Click -= FBtnSpeana_Click;					
					} catch {}
					try {
						FBtnSpeana.Dispose();					
					} catch {} finally {
						FBtnSpeana = null;
					}
				}
				if (FBtnRemotoCtrl != null) {
					try {
						FBtnRemotoCtrl.Click -= BtnRemotoCtrl_Click;
					} catch {}
					try {
						FBtnRemotoCtrl.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnRemotoCtrl.Dispose();					
					} catch {} finally {
						FBtnRemotoCtrl = null;
					}
				}				
				if (FBtnDigestPlay != null) {
					try {
						FBtnDigestPlay.Click -= BtnDigestPlay_Click;
					} catch {}
					try {
						FBtnDigestPlay.LongClick -= FBtnDigestPlay_LongClick;
					} catch {}
					try {
						FBtnDigestPlay.LongClick -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnDigestPlay.Dispose();					
					} catch {} finally {
						FBtnDigestPlay = null;
					}
				}	
				if (FBtnSearch != null) {
					try {
						FBtnSearch.Click -= BtnSearch_Click;
					} catch {}
					try {
						FBtnSearch.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnSearch.LongClick -= BtnSearch_LongClick;
					} catch {}
					try {
						FBtnSearch.LongClick -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnSearch.Dispose();					
					} catch {} finally {
						FBtnSearch = null;
					}
				}
				if (FBtnSleep != null) {
					try {
						FBtnSleep.Click -= BtnSleep_Click;
					} catch {}
					try {
						FBtnSleep.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnSleep.Dispose();					
					} catch {} finally {
						FBtnSleep = null;
					}
				}
				if (FBtnAlarm != null) {
					try {
						FBtnAlarm.Click -= BtnAlarm_Click;
					} catch {}
					try {
						FBtnAlarm.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnAlarm.Dispose();					
					} catch {} finally {
						FBtnAlarm = null;
					}
				}
				if (FBtnLock != null) {
					try {
						FBtnLock.Click -= FBtnLock_Click;					
					} catch {}
					try {
						FBtnLock.Dispose();
					} catch {} finally {
						FBtnLock = null;
					}
				}
				if (FBtnEQ != null) {
					try {
						FBtnEQ.Click -= BtnEQ_Click;
					} catch {}
					try {
						FBtnEQ.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnEQ.Dispose();
					} catch {} finally {
						FBtnEQ = null;
					}
				}
				if (FBtnSetting != null) {
					try {
						FBtnSetting.Click -= BtnSetting_Click;
					} catch {}
					try {
						FBtnSetting.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnSetting.Dispose();
					} catch {} finally {
						FBtnSetting = null;
					}
				}
				if (FBtnAppExit != null) {
					try {
						FBtnAppExit.Click -= FBtnAppExit_Click;
					} catch {}
					try {
						FBtnAppExit.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnAppExit.Dispose();
					} catch {} finally {
						FBtnAppExit = null;
					}
				}
				if (FBtnReload != null) {
					try {
						FBtnReload.Click -= FBtnReload_Click;
					} catch {}
					try {
						FBtnReload.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnReload.Dispose();					
					} catch {} finally {
						FBtnReload = null;
					}
				}
				if (FPopupExtraButton != null) {
					try {
						FPopupExtraButton.Click -= FPopupExtraButton_Click;
					} catch {}
					try {
						FPopupExtraButton.Dispose();					
					} catch {} finally {
						FPopupExtraButton = null;
					}
				}
				if (FBtnTracking != null) {
					try {
						FBtnTracking.Click -= FBtnTracking_Click;						
					} catch {}
					try {
						FBtnTracking.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnTracking.LongClick -= FBtnTracking_LongClick;
					} catch {}
					try {
						FBtnTracking.Dispose();
					} catch {} finally {
						FBtnTracking = null;
					}
				}
				if (FBtnPlaylist != null) {
					try {
						FBtnPlaylist.Click -= FBtnPlaylist_Click;
					} catch {}
					try {
						FBtnPlaylist.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnPlaylist.Dispose();					
					} catch {} finally {
						FBtnPlaylist = null;
					}
				}
				if (FBtnColorEditor != null) {
					try {
						FBtnColorEditor.Click -= this.FBtnColorEditor_Click;
					} catch {}
					try {
						FBtnColorEditor.Click -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnColorEditor.LongClick -= this.FBtnColorEditor_LongClick;
					} catch {}
					try {
						FBtnColorEditor.LongClick -= ClosePopupExtraButton;
					} catch {}
					try {
						FBtnColorEditor.Dispose();
					} catch {} finally {
						FBtnColorEditor = null;
					}
				}
				// These buttons have no null check and are not disposed or nulled here. A null
				// field throws, and the empty catch swallows the exception.
				try {
					FBtnMDX.Click -= FBtnMDX_Click;
				} catch {}
				try {
					FBtnMDX.Click -= ClosePopupExtraButton;
				} catch {}
				try {
					FBtnColor.Click -= FBtnColor_Click;
				} catch {}
				try {
					FBtnColor.Click -= ClosePopupExtraButton;
				} catch {}
				try {
					FBtnShare.Click -= FBtnShare_Click;
				} catch {}
				try {
					FBtnShare.Click -= ClosePopupExtraButton;
				} catch {}
				try {
					FBtnColor.LongClick -= FBtnColorEditor_LongClick;
				} catch {}
				try {
					FBtnColor.LongClick -= ClosePopupExtraButton;
				} catch {}
				try {
					FBtnRepeat.Click -= FPanelRepeat_Click;
				} catch {}
				try {
					FBtnRepeat.Click -= ClosePopupExtraButton;
				} catch {}
				try {
					FBtnProperty.Click -= FBtnProperty_Click;
				} catch {}
				try {
					FBtnProperty.Click -= ClosePopupExtraButton;
				} catch {}
				if (FBtnArtWork != null){
					try {
						FBtnArtWork.Click -= FBtnArtWork_Click;
					} catch {}
					try {
						FBtnArtWork.Dispose();					
					} catch {} finally {
						FBtnArtWork = null;
					}
				}			
				// FAlbumArt loses its touch handler and is disposed only while FAlbumArtPopup is
				// set. FAlbumArtPopup itself is not cleared here.
				if (FAlbumArtPopup != null) {
					try {
						FAlbumArt.Touch -= FAlbumArt_Touch;
					} catch {}
					try {
						FAlbumArt?.Dispose();
					} catch {} finally {
						FAlbumArt = null;
					}
				}
				if (FBtnRepeatHidden != null) {
					try {
						FBtnRepeatHidden.Click -= FPanelRepeat_Click;
					} catch {}
					try {
						FBtnRepeatHidden.Dispose();
					} catch {} finally {
						FBtnRepeatHidden = null;
					}
				}
				if (FBtnEvaluateHidden != null) {
					try {
						FBtnEvaluateHidden.Click -= FBtnEvaluateHidden_Click;
					} catch {}
					try {
						FBtnEvaluateHidden.Dispose();
					} catch {} finally {
						FBtnEvaluateHidden = null;
					}
				}
				if (FBtnLyrics != null) {
					try {
						FBtnLyrics.Click -= FBtnLyrics_Click;
					} catch {}
					try {
						FBtnLyrics.Dispose();					
					} catch {} finally {
						FBtnLyrics = null;
					}
				}
				if (FLyricsPopup != null) {
					try {	// 字幕ポップアップの後始末
						FLyricsTopBar.Touch -= FLyricsTopBar_Touch;
					} catch {}
					try {
						FLyricsBottomRightResize.Touch -= FLyricsBottomRightResize_Touch;
					} catch {}
					try {
						FLyricsBottomLeftResize.Touch -= FLyricsBottomLeftResize_Touch;
					} catch {}
					try {
						FLyricsButtonMaxMin.Click -= FLyricsButtonMaxMin_Click;
					} catch {}
					try {
						FLyricsListView.ItemClick -= FLyricsListView_ItemClick;					
					} catch {}
					try {
						FLyricsListView.Touch -= FLyricsListView_Touch;
					} catch {}
					try {
						FLyricsCharset.Click -= FLyricsCharset_Click;
					} catch {}
					// Clearing the scroll listener stops scroll callbacks into this activity from
					// a list that is about to be disposed.
					try {
						FLyricsListView.SetOnScrollListener( null );
					} catch {}
					// The adapter is detached from the list before it is disposed, so the list
					// never holds a disposed adapter.
					try {
						var LAdapter = FLyricsListView.Adapter;				
						FLyricsListView.Adapter = null;
						LAdapter?.Dispose();
					} catch {}
					try {
						FLyricsTopBar.Dispose();
					} catch {} finally {FLyricsTopBar = null;}
					try {
						FLyricsBottomRightResize.Dispose();
					} catch {} finally {FLyricsTopBar = null;}
					try {
						FLyricsBottomLeftResize.Dispose();
					} catch {} finally {FLyricsBottomLeftResize = null;}
					try {
						FLyricsButtonMaxMin.Dispose();
					} catch {} finally {FLyricsTopBar = null;}
					try {
						FLyricsListView.Dispose();
					} catch {} finally {FLyricsTopBar = null;}
					try {
						FLyricsCharset.Dispose();
					} catch {} finally {
						FLyricsCharset = null;
					}
				}
				
				// Children are removed and the layout transition is detached and disposed before
				// the layout itself. These first steps sit outside try, so an exception there ends
				// the method.
				if ( FExtraButtonLayout != null ){
					FExtraButtonLayout.RemoveAllViews();
					var LT = FExtraButtonLayout.LayoutTransition;
					FExtraButtonLayout.LayoutTransition = null;
					LT?.Dispose();
					try {
						FExtraButtonLayout.Dispose();
					} catch {} finally {
						FExtraButtonLayout = null;
					}
				}
				
				// The five handler removals are not wrapped in try, so a null button here throws
				// out of the method before the disposals below run.
				if ( FDispButtonSettingPopup != null){
					FVertBtnUp.Click -= FVertBtnUp_Click;
					FVertBtnDown.Click -= FVertBtnDown_Click;
					FHorizBtnUp.Click -= FHorizBtnUp_Click;
					FHorizBtnDown.Click -= FHorizBtnDown_Click;
					FTopBar.Touch -= FTopBar_Touch;
					try{ FVertBtnCnt.Dispose(); } catch {} finally { FVertBtnCnt = null;}
					try{ FHorizBtnCnt.Dispose(); } catch {} finally { FHorizBtnCnt = null;}
					try{ FTopBar.Dispose(); } catch {} finally { FTopBar = null;}
					try{ FVertBtnUp.Dispose(); } catch {} finally { FVertBtnUp = null;}
					try{ FVertBtnDown.Dispose(); } catch {} finally { FVertBtnDown = null;}
					try{ FHorizBtnUp.Dispose(); } catch {} finally { FHorizBtnUp = null;}
					try{ FHorizBtnDown.Dispose(); } catch {} finally { FHorizBtnDown = null;}
					FDispButtonSettingPopupBackground = null;
					try{ FDispButtonSettingPopupBackground.Dispose(); } catch {} finally { FDispButtonSettingPopupBackground = null;}
					try{ FDispButtonSettingPopup?.Dispose(); } catch {} finally { FDispButtonSettingPopup = null;}
				}									
			}
		}

		/// <summary>
		/// FSpeAna is removed from its container before the container is disposed. The capture
		/// listener is released whether or not the area exists.
		/// </summary>
		void Dispose_SpeanaResource()
		{
			if (FSpeanaArea != null) {
				FSpeanaArea.RemoveView( FSpeAna );
				try {
					FSpeanaArea.LongClick -= FSpeanaArea_LongClick;
				} catch {}
				try{ FSpeanaArea?.Dispose(); }catch{}finally{ FSpeanaArea = null; }
			}
			if(FCaptureListener != null)
				try{ FCaptureListener?.Dispose(); }catch{}finally{ FCaptureListener = null; }
		}

		/// <summary>
		/// The MDXSetting dialog is created once and kept on the Global application object, then
		/// reused on later calls. The bundle holds a single placeholder entry. Any exception from
		/// Show is swallowed, so a failed show does nothing.
		/// </summary>
		private void dispMDXDialog() {
			if( ( Application as Global ).FMDXDialog == null )
			{
				( Application as Global ).FMDXDialog = new MDXSetting();
			}
			using ( Bundle args = new Bundle() ) {
				try{
					args.PutString( "dummy", "" );
					( Application as Global ).FMDXDialog.Arguments = args;
					( Application as Global ).FMDXDialog.Show( SupportFragmentManager, "MdxDialog" );
				} catch {}
			}
		}
	
		/// <summary>
		/// Any earlier dialog is disposed and replaced. The static FFileDialog must keep this
		/// instance, because FileDialogEvent later reads ExportDir from it in SelectMDXDir mode.
		/// </summary>
		public void FBtnSelectMdxDir_Click( Object sender, EventArgs e ) {
			FFileDialog?.Dispose();
			FFileDialog = null;
			FFileDialog = new FileDialog();
			Bundle args = new Bundle();
			args.PutInt( "mode", (int)FileDialogMode.SelectMDXDir );
			FFileDialog.Arguments = args;
			FFileDialog.Show(SupportFragmentManager, "fileDialog");
		}
	
		/// <summary>
		/// Follows the same pattern as dispMDXDialog: one MDXErrorData kept on Global and reused,
		/// with a placeholder argument bundle and Show errors swallowed.
		/// </summary>
		public void FBtnErrorMDX_Click( Object sender, EventArgs e ) {
			if( ( Application as Global ).FMDXErrorData == null ) {
				( Application as Global ).FMDXErrorData = new MDXErrorData();
			}
			
			using ( Bundle args = new Bundle() ) {
				try{
					args.PutString( "dummy", "" );
					( Application as Global ).FMDXErrorData.Arguments = args;
					( Application as Global ).FMDXErrorData.Show( SupportFragmentManager, "MdxErrorManage" );
				} catch {}
			}
		}
		
	
		/// <summary>
		/// Returns false without saving or scanning when the MDX dialog was never created.
		/// </summary>
		public bool SetMDXDir( string path ) {
			var dialog = ( Application as Global ).FMDXDialog;
			if( dialog == null ) return false;
			
			dialog.MdxRootPath = path;
			// Writes FFileDialog.ExportDir into the MDXRootPath file in the personal folder,
			// replacing its contents. FileDialogEvent passes that same ExportDir as path, so both
			// values match there.
			File.WriteAllText( System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal ) + "/MDXRootPath", FFileDialog.ExportDir );
			
			ExecMdxScan();
			return true;
		}	
	
		public void FBtnReloadMDX_Click( Object sender, EventArgs e ) {
			ExecMdxScan();
		}
	
		
		/// <summary>
		/// Replaces any earlier scan task with a new ScanMDX and starts it, then disables scanning
		/// in the dialog. FMDXDialog must be non-null, or the last step throws after the task has
		/// started.
		/// </summary>
		void ExecMdxScan() {
			( Application as Global ).FMdxScanTask = new ScanMDX( Application as Global );
			( Application as Global ).FMdxScanTask.Execute();
			( Application as Global ).FMDXDialog.MdxScanEnabled = false;
		}

		// ファイルダイアログ (プレイリスト書き出し・読込、MDXフォルダ、ログ)
		public static FileDialog FFileDialog;

		// ファイルダイアログのOKボタン
		public bool FileDialogEvent( FileDialogMode mode ) {
			// ret stays false for any mode without a case below.
			bool ret = false;
			var playlist = ( Application as Global ).FPlaylist;
			switch( mode ) {
				// Export happens only when a playlist is selected, and the toast appears only when
				// Export reports success.
				case FileDialogMode.ExportPlaylist:
					var data = GetSelectedPlaylistData();
					if( data != null ) {
						ret = playlist.Export( data, FFileDialog.ExportDir );
					}
					if( ret ) {
						Common.MakeToast( GetString( Resource.String.message_export_done ), ToastLength.Short, true );
					}
					break;
				// Each chosen file becomes its own new playlist. ret is true if at least one
				// import works. Save runs even when every import fails.
				case FileDialogMode.ImportPlaylist:
					if( playlist == null ) break;
					foreach( FileDialogData file in FFileDialog.ImportList ) {
						if( ImportPlaylistFile( playlist, file ) ) {
							ret = true;
						}
					}
					playlist.Save();
					break;
				case FileDialogMode.SelectMDXDir:
					ret = SetMDXDir( FFileDialog.ExportDir );
					break;
			}
			return ret;
		}

		// 選択したファイル(M3U/M3U8/WPL)かメディアストアのプレイリスト("パス:ID:")を新しいプレイリストにする
		bool ImportPlaylistFile( classPlaylist playlist, FileDialogData file ) {
			var lines = new System.Collections.Generic.List<string>();
			try {
				// A media store entry looks like "name:12:". Split gives ["name","12",""], which
				// has length 3, so the ID is at Length-2, giving 12. A non-numeric ID makes
				// long.Parse throw and the import returns false.
				string[] mediaStore = file.path.Split( ':' );
				if( file.path.EndsWith( ":" ) && mediaStore.Length >= 3 ) {
					long id = long.Parse( mediaStore[mediaStore.Length - 2] );
					// Reads the audio_id column of every member of that playlist on the external
					// volume. Each song is stored as its numeric ID instead of a path.
					ICursor cursor = ContentResolver.Query( MediaStore.Audio.Playlists.Members.GetContentUri( "external", id ), new string[] { "audio_id" }, null, null, null );
					if( cursor != null ) {
						if( cursor.MoveToFirst() ) {
							do {
								lines.Add( cursor.GetLong( 0 ).ToString() );
							} while( cursor.MoveToNext() );
						}
						cursor.Close();
					}
				} else {
					// The playlist file's own folder is the base for relative entries.
					string dir = System.IO.Path.GetDirectoryName( file.path );
					string[] paths;
					// The extension check ignores case. A WPL file is parsed as HTML, and the src
					// of every media element is taken with its entities decoded. When no node
					// matches, SelectNodes returns null and the array stays empty.
					if( file.path.ToUpper().EndsWith( ".WPL" ) ) {
						var doc = new HtmlDocument();
						doc.Load( file.path );
						var nodes = doc.DocumentNode.SelectNodes( "//media[@src]" );
						paths = new string[nodes == null ? 0 : nodes.Count];
						for( int i = 0; i < paths.Length; i++ ) {
							paths[i] = HtmlEntity.DeEntitize( nodes[i].GetAttributeValue( "src", "" ) );
						}
					} else {
						paths = File.ReadAllLines( file.path );
					}
					foreach( string line in paths ) {
						// Example: with dir "/sdcard/List", the line " ..\Music\a.mp3 " becomes
						// "../Music/a.mp3" and resolves to "/sdcard/Music/a.mp3". Paths starting
						// with "/" are kept as they are. Blank lines and "#" directive lines are
						// skipped.
						string s = line.Trim().Replace( '\\', '/' );
						if( s == "" || s.StartsWith( "#" ) ) continue;
						lines.Add( s.StartsWith( "/" ) ? s : System.IO.Path.GetFullPath( System.IO.Path.Combine( dir, s ) ) );
					}
				}
			} catch {
				// Any read or parse failure returns before a playlist is created, so a failed
				// import adds nothing.
				return false;
			}

			// パスの行は LoadUserPlaylistFile で曲に置き換わる
			PlaylistTag tag = playlist.MakeNewPlaylist();
			// The name drops the last extension, so "rock.m3u" becomes "rock". A name whose only
			// dot is at index 0, or that has no dot, is used whole.
			tag.Name = file.name.LastIndexOf( '.' ) > 0 ? file.name.Substring( 0, file.name.LastIndexOf( '.' ) ) : file.name;
			// The playlist's file is named from PLAYLIST_FILENAME, the new tag's ID and ".M3U" in
			// the personal folder.
			File.WriteAllLines( System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal ) + "/" + classPlaylist.PLAYLIST_FILENAME + tag.ID.ToString() + ".M3U", lines );
			tag.ClearMusicList();
			playlist.AddPlaylist( tag );
			// MusicCount is read after AddPlaylist, so it matches the music list as it stands once
			// the tag has been added.
			tag.MusicCount = tag.MusicList.Count;
			return true;
		}

		// プレイリストを書き出す (SAFで選んだフォルダ)
		public bool ExportPlaylistBySAF( Android.Net.Uri uri ) {
			var data = GetSelectedPlaylistData();
			if( data == null ) return false;
			// Wraps the folder tree URI chosen through the storage access framework so the
			// playlist can write files into it.
			var documentDir = Android.Support.V4.Provider.DocumentFile.FromTreeUri( this, uri );
			bool ret = ( Application as Global ).FPlaylist.ExportBySAF( data, documentDir );
			if( ret ) {
				Common.MakeToast( GetString( Resource.String.message_export_done ), ToastLength.Short, true );
			}
			return ret;
		}

		// 選択中(編集中)のプレイリストの項目
		MusicData GetSelectedPlaylistData() {
			var playlist = ( Application as Global ).FPlaylist;
			if( playlist == null || playlist.Selection == null ) return null;
			// Returns the first list entry whose ID matches the selection, or null when none does.
			return playlist.PlayListForListView.Find( m => m.ID == playlist.Selection.ID );
		}

		// プレイリスト編集モード(GEditMode)の表示に合わせる 終了時は選択を解除して保存
		void EnterPlaylistEdit() {
			var app = Application as Global;
			var playlist = app.FPlaylist;
			if( playlist != null ) {
				// Every song's Flag is cleared first, so in edit mode only songs of the selected
				// playlist end up flagged.
				app.FAllMusicList?.ForEach( m => m.Flag = false );
				if( playlist.Selection != null ) {
					if( app.GEditMode ) {
						playlist.Selection.MusicList.ForEach( m => m.Flag = true );
					} else {
						// Leaving edit mode saves the playlist before clearing the selection, so
						// the edits are kept.
						playlist.Save();
						playlist.SetSelection( null );
					}
				}
			}
			FSelectModeButton?.SetImageDrawable( app.GEditMode ? FBtnImageSelectOn : FBtnImageSelectOff );
			if( SupportFragmentManager.Fragments == null ) return;
			// Only FragmentMusicList fragments that have a ListView are refreshed. Checked states
			// are reset before Update so the list redraws with the new flags.
			for( int i = 0; i < SupportFragmentManager.Fragments.Count; i++ ) {
				var fragment = SupportFragmentManager.Fragments[i] as FragmentMusicList;
				if( fragment != null && fragment.ListView != null ) {
					fragment.InitListViewCheckedState();
					fragment.Update();
				}
			}
		}
	}
}

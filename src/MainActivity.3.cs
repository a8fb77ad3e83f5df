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
		void Dispose_ButtonResource()
		{
			if ( FExtraButtonPopup != null)
			{
				try
				{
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
					try {
						FLyricsListView.SetOnScrollListener( null );
					} catch {}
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
	
		public void FBtnSelectMdxDir_Click( Object sender, EventArgs e ) {
			FFileDialog?.Dispose();
			FFileDialog = null;
			FFileDialog = new FileDialog();
			Bundle args = new Bundle();
			args.PutInt( "mode", 2 );
			FFileDialog.Arguments = args;
			FFileDialog.Show(SupportFragmentManager, "fileDialog");
		}
	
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
		
	
		public bool SetMDXDir( string path ) {
			var dialog = ( Application as Global ).FMDXDialog;
			if( dialog == null ) return false;
			
			dialog.MdxRootPath = path;
			File.WriteAllText( System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal ) + "/MDXRootPath", FFileDialog.ExportDir );
			
			ExecMdxScan();
			return true;
		}	
	
		public void FBtnReloadMDX_Click( Object sender, EventArgs e ) {
			ExecMdxScan();
		}
	
		
		void ExecMdxScan() {
			( Application as Global ).FMdxScanTask = new ScanMDX( Application as Global );
			( Application as Global ).FMdxScanTask.Execute();
			( Application as Global ).FMDXDialog.MdxScanEnabled = false;
		}
	}
}

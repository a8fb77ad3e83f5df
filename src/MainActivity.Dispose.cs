/*
 * Releases the activity's view, drawable, animation and popup references in one pass, so the
 * activity stops holding them after teardown. Dispose_Resources walks a long, fixed list of
 * fields. For each one it calls Dispose through a null-conditional, swallows any exception and
 * sets the field to null in a finally block. Views that had Click or LongClick handlers attached
 * have those handlers removed first, while the field still points at the object. Popups that may
 * be on screen are dismissed before disposal, and the evaluation popup's child views are torn down
 * only when that popup exists.
 */
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;

using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Media.Session;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;
using Android.Widget;
using Google.Android.Vending.Licensing;

namespace LMZa
{
	public partial class MainActivity : AppCompatActivity, IServiceConnection, ViewPager.IOnPageChangeListener, ColorSettingDialog.IOnColorPatternChangedListener, View.IOnSystemUiVisibilityChangeListener, ILicenseCheckerCallback
	{
		#pragma warning disable 0169
		/// <summary>
		/// Tears down every cached UI object the activity holds. Each step is independent, so a
		/// failing Dispose or handler removal does not stop the steps after it. A second call
		/// changes nothing: every field is already null, so each ?.Dispose() is skipped, and each
		/// handler removal on a null field throws NullReferenceException into its empty catch.
		/// </summary>
		private void Dispose_Resources ()
		{
			// Every field below uses this pattern. The ?. skips a field that was never created,
			// the empty catch keeps one failing Dispose from aborting the rest, and finally clears
			// the field even when Dispose throws, so no later code reaches a disposed wrapper
			// through it.
			try {FPanelTitle?.Dispose ();} catch {} finally {FPanelTitle = null;}
			try {FPanelArtist?.Dispose ();} catch {} finally {FPanelArtist = null;}
			try {FPanel_Playtime?.Dispose ();} catch {} finally {FPanel_Playtime = null;}
			try {FPanel_Duration?.Dispose ();} catch {} finally {FPanel_Duration = null;}
			try {FPanelPlayPosition?.Dispose ();} catch {} finally {FPanelPlayPosition = null;}
			try {FPanelLMZaText?.Dispose ();} catch {} finally {FPanelLMZaText = null;}
			try {FPanelLMZaLine?.Dispose ();} catch {} finally {FPanelLMZaLine = null;}
			try {FPanelEQ?.Dispose ();} catch {} finally {FPanelEQ = null;}
			try {FadeIn?.Dispose ();} catch {} finally {FadeIn = null;}
			try {FadeOut?.Dispose ();} catch {} finally {FadeOut = null;}
			try {StatusFadeIn?.Dispose ();} catch {} finally {StatusFadeIn = null;}
			try {FBlinkAnim?.Dispose ();} catch {} finally {FBlinkAnim = null;}
			try {FadeOutPitch?.Dispose ();} catch {} finally {FadeOutPitch = null;}
			try {FadeOutSpeed?.Dispose ();} catch {} finally {FadeOutSpeed = null;}
			try {FLyricsFadeOut?.Dispose ();} catch {} finally {FLyricsFadeOut = null;}
			try {FPlayStatus?.Dispose ();} catch {} finally {FPlayStatus = null;}
			try {FPlayStatusTitle?.Dispose ();} catch {} finally {FPlayStatusTitle = null;}
			try {FPanelClock?.Dispose ();} catch {} finally {FPanelClock = null;}
			// Handler removal must come before the matching Dispose line, because the finally
			// there nulls the field and the handler could no longer be reached to detach. This
			// line has no ?., so when FPanelAttribute is null the removal throws and the empty
			// catch absorbs it, letting the dispose step on the next line still run.
			try {FPanelAttribute.Click -= DispPlaybackParamsPopup;} catch {}
			try {FPanelAttribute?.Dispose ();} catch {} finally {FPanelAttribute = null;}
			try {FPanelSlash?.Dispose ();} catch {} finally {FPanelSlash = null;}
			try {FPanelVolume?.Dispose ();} catch {} finally {FPanelVolume = null;}
			try {FPanelBatteryArea?.Dispose ();} catch {} finally {FPanelBatteryArea = null;}
			try {FPanelVolumeValue?.Dispose ();} catch {} finally {FPanelVolumeValue = null;}
			try {FPanelVolumeLabel?.Dispose ();} catch {} finally {FPanelVolumeLabel = null;}
			try {FSeekBar?.Dispose ();} catch {} finally {FSeekBar = null;}
			try {FInfoArea?.Dispose ();} catch {} finally {FInfoArea = null;}
			try {FPanelPlace?.Dispose ();} catch {} finally {FPanelPlace = null;}
			try {FPanelBattery?.Dispose ();} catch {} finally {FPanelBattery = null;}
			try {FPanelIcon1?.Dispose ();} catch {} finally {FPanelIcon1 = null;}
			try {FPanelIcon2?.Dispose ();} catch {} finally {FPanelIcon2 = null;}
			try {FPanelGaplessIcon?.Dispose ();} catch {} finally {FPanelGaplessIcon = null;}
			try {FPanelSleep?.Dispose ();} catch {} finally {FPanelSleep = null;}
			try {FSleepTime?.Dispose ();} catch {} finally {FSleepTime = null;}
			try {FDigestTime?.Dispose ();} catch {} finally {FDigestTime = null;}
			try {FAlarmPanelTime?.Dispose ();} catch {} finally {FAlarmPanelTime = null;}
			try {FAlarmPanelIcon?.Dispose ();} catch {} finally {FAlarmPanelIcon = null;}
			try {FX68PanelIcon?.Dispose ();} catch {} finally {FX68PanelIcon = null;}
			try {FLMZaIcon?.Dispose ();} catch {} finally {FLMZaIcon = null;}
			// The repeat panel follows the same detach-then-dispose order with its own click
			// handler.
			try {FPanelRepeat.Click -= FPanelRepeat_Click;} catch {}
			try {FPanelRepeat?.Dispose ();} catch {} finally {FPanelRepeat = null;}
			// FPanelPitch, FPanelSpeed and FPanelAttribute all share DispPlaybackParamsPopup, so
			// that one handler is detached from each of the three views before each is disposed.
			try {FPanelPitch.Click -= DispPlaybackParamsPopup;} catch {}
			try {FPanelPitch?.Dispose ();} catch {} finally {FPanelPitch = null;}
			try {FPanelSpeed.Click -= DispPlaybackParamsPopup;} catch {}
			try {FPanelSpeed?.Dispose ();} catch {} finally {FPanelSpeed = null;}
			try {FButtonBKDrawrable?.Dispose ();} catch {} finally {FButtonBKDrawrable = null;}
			try {FButtonBKDrawrable2?.Dispose ();} catch {} finally {FButtonBKDrawrable2 = null;}
			// FPanelBK1 carries a LongClick handler rather than Click; it is removed the same way,
			// before the field is disposed and nulled.
			try {FPanelBK1.LongClick -= FPanelBK1_LongClick;} catch {}
			try {FPanelBK1?.Dispose ();} catch {} finally {FPanelBK1 = null;}
			// The FBtnImage fields from here through FBtnImageRandom have no handler removed in
			// this method; each gets only the dispose-and-null step.
			try {FBtnImagePlay?.Dispose ();} catch {} finally {FBtnImagePlay = null;}
			try {FBtnImagePause?.Dispose ();} catch {} finally {FBtnImagePause = null;}
			try {FBtnImageSwitchOn?.Dispose ();} catch {} finally {FBtnImageSwitchOn = null;}
			try {FBtnImageSwitchOff?.Dispose ();} catch {} finally {FBtnImageSwitchOff = null;}
			try {FBtnImageSpeana?.Dispose ();} catch {} finally {FBtnImageSpeana = null;}
			try {FBtnImagePartplay?.Dispose ();} catch {} finally {FBtnImagePartplay = null;}
			try {FBtnImageTracking?.Dispose ();} catch {} finally {FBtnImageTracking = null;}
			try {FBtnImageTracking_Current?.Dispose ();} catch {} finally {FBtnImageTracking_Current = null;}
			try {FBtnImageFloatCtrl?.Dispose ();} catch {} finally {FBtnImageFloatCtrl = null;}
			try {FBtnImageLockBase?.Dispose ();} catch {} finally {FBtnImageLockBase = null;}
			try {FBtnImageLockKey?.Dispose ();} catch {} finally {FBtnImageLockKey = null;}
			try {FBtnImageSpeanaOn?.Dispose ();} catch {} finally {FBtnImageSpeanaOn = null;}
			try {FBtnImageSpeanaOff?.Dispose ();} catch {} finally {FBtnImageSpeanaOff = null;}
			try {FBtnImageTrackingOn?.Dispose ();} catch {} finally {FBtnImageTrackingOn = null;}
			try {FBtnImageTrackingOff?.Dispose ();} catch {} finally {FBtnImageTrackingOff = null;}
			try {FBtnImageLocked?.Dispose ();} catch {} finally {FBtnImageLocked = null;}
			try {FBtnImageUnlocked?.Dispose ();} catch {} finally {FBtnImageUnlocked = null;}
			try {FBtnImageFloatCtrlOff?.Dispose ();} catch {} finally {FBtnImageFloatCtrlOff = null;}
			try {FBtnImageFloatCtrlOn?.Dispose ();} catch {} finally {FBtnImageFloatCtrlOn = null;}
			try {FBtnImagePartplayOff?.Dispose ();} catch {} finally {FBtnImagePartplayOff = null;}
			try {FBtnImagePartplayOn?.Dispose ();} catch {} finally {FBtnImagePartplayOn = null;}
			try {FBtnImageExtra?.Dispose ();} catch {} finally {FBtnImageExtra = null;}
			try {FBtnImageSearch?.Dispose ();} catch {} finally {FBtnImageSearch = null;}
			try {FBtnImageSleep?.Dispose ();} catch {} finally {FBtnImageSleep = null;}
			try {FBtnImageAlarm?.Dispose ();} catch {} finally {FBtnImageAlarm = null;}
			try {FBtnImageEQ?.Dispose ();} catch {} finally {FBtnImageEQ = null;}
			try {FBtnImageSetting?.Dispose ();} catch {} finally {FBtnImageSetting = null;}
			try {FBtnImageAppExit?.Dispose ();} catch {} finally {FBtnImageAppExit = null;}
			try {FBtnImageReload?.Dispose ();} catch {} finally {FBtnImageReload = null;}
			try {FBtnImagePlayList?.Dispose ();} catch {} finally {FBtnImagePlayList = null;}
			try {FBtnImageHis?.Dispose ();} catch {} finally {FBtnImageHis = null;}
			try {FBtnImageFF?.Dispose ();} catch {} finally {FBtnImageFF = null;}
			try {FBtnImageRW?.Dispose ();} catch {} finally {FBtnImageRW = null;}
			try {FBtnImageNext?.Dispose ();} catch {} finally {FBtnImageNext = null;}
			try {FBtnImagePrev?.Dispose ();} catch {} finally {FBtnImagePrev = null;}
			try {FBtnImageUpper?.Dispose ();} catch {} finally {FBtnImageUpper = null;}
			try {FBtnImageRandom?.Dispose ();} catch {} finally {FBtnImageRandom = null;}
			// The icon groups below come in ShadowOn, plain and Shadow variants of the same names.
			// Each variant is a separate field and is released on its own, in this fixed order.
			try {FPanelIconRandomShadowOn?.Dispose ();} catch {} finally {FPanelIconRandomShadowOn = null;}
			try {FPanelIconRepeatShadowOn?.Dispose ();} catch {} finally {FPanelIconRepeatShadowOn = null;}
			try {FPanelIconRepeat1ShadowOn?.Dispose ();} catch {} finally {FPanelIconRepeat1ShadowOn = null;}
			try {FPanelIconRepeatStopShadowOn?.Dispose ();} catch {} finally {FPanelIconRepeatStopShadowOn = null;}
			try {FPanelIconPartplayShadowOn?.Dispose ();} catch {} finally {FPanelIconPartplayShadowOn = null;}
			try {FPanelIconGaplessShadowOn?.Dispose ();} catch {} finally {FPanelIconGaplessShadowOn = null;}
			try {FPanelX68ShadowOn?.Dispose ();} catch {} finally {FPanelX68ShadowOn = null;}
			try {FPanelLMZaShadowOn?.Dispose ();} catch {} finally {FPanelLMZaShadowOn = null;}
			try {FPanelIconAlarmShadowOn?.Dispose ();} catch {} finally {FPanelIconAlarmShadowOn = null;}
			try {FPanelIconSleepShadowOn?.Dispose ();} catch {} finally {FPanelIconSleepShadowOn = null;}
			try {FPanelIconRandom?.Dispose ();} catch {} finally {FPanelIconRandom = null;}
			try {FPanelIconRepeat?.Dispose ();} catch {} finally {FPanelIconRepeat = null;}
			try {FPanelIconRepeat1?.Dispose ();} catch {} finally {FPanelIconRepeat1 = null;}
			try {FPanelIconRepeatStop?.Dispose ();} catch {} finally {FPanelIconRepeatStop = null;}
			try {FPanelIconPartplay?.Dispose ();} catch {} finally {FPanelIconPartplay = null;}
			try {FPanelIconGapless?.Dispose ();} catch {} finally {FPanelIconGapless = null;}
			try {FPanelX68?.Dispose ();} catch {} finally {FPanelX68 = null;}
			try {FPanelLMZa?.Dispose ();} catch {} finally {FPanelLMZa = null;}
			try {FPanelIconAlarm?.Dispose ();} catch {} finally {FPanelIconAlarm = null;}
			try {FPanelIconSleep?.Dispose ();} catch {} finally {FPanelIconSleep = null;}
			try {FPanelIconEQ?.Dispose ();} catch {} finally {FPanelIconEQ = null;}
			try {FPanelIconEQ2?.Dispose ();} catch {} finally {FPanelIconEQ2 = null;}
			try {FPanelIconRandomShadow?.Dispose ();} catch {} finally {FPanelIconRandomShadow = null;}
			try {FPanelIconRepeatShadow?.Dispose ();} catch {} finally {FPanelIconRepeatShadow = null;}
			try {FPanelIconRepeat1Shadow?.Dispose ();} catch {} finally {FPanelIconRepeat1Shadow = null;}
			try {FPanelIconRepeatStopShadow?.Dispose ();} catch {} finally {FPanelIconRepeatStopShadow = null;}
			try {FPanelIconPartplayShadow?.Dispose ();} catch {} finally {FPanelIconPartplayShadow = null;}
			try {FPanelIconGaplessShadow?.Dispose ();} catch {} finally {FPanelIconGaplessShadow = null;}
			try {FPanelX68Shadow?.Dispose ();} catch {} finally {FPanelX68Shadow = null;}
			try {FPanelLMZaShadow?.Dispose ();} catch {} finally {FPanelLMZaShadow = null;}
			try {FPanelIconAlarmShadow?.Dispose ();} catch {} finally {FPanelIconAlarmShadow = null;}
			try {FPanelIconSleepShadow?.Dispose ();} catch {} finally {FPanelIconSleepShadow = null;}
			try {FPanelIconEQShadow?.Dispose ();} catch {} finally {FPanelIconEQShadow = null;}
			try {FPanelIconEQ2Shadow?.Dispose ();} catch {} finally {FPanelIconEQ2Shadow = null;}
			// The button area containers, tab layout and view pager have no handler removed in
			// this method, so they also get only the dispose-and-null step.
			try {FHorizontalButtonArea?.Dispose ();} catch {} finally {FHorizontalButtonArea = null;}
			try {FVerticalButtonArea?.Dispose ();} catch {} finally {FVerticalButtonArea = null;}
			try {FTabLayout?.Dispose ();} catch {} finally {FTabLayout = null;}
			try {FViewPager?.Dispose ();} catch {} finally {FViewPager = null;}
			// These FBtnImage fields and the two list divider drawables are likewise only disposed
			// and cleared.
			try {FBtnImageSelectOn?.Dispose ();} catch {} finally {FBtnImageSelectOn = null;}
			try {FBtnImageSelectOff?.Dispose ();} catch {} finally {FBtnImageSelectOff = null;}
			try {FListDividerGradientDrawable?.Dispose ();} catch {} finally {FListDividerGradientDrawable = null;}
			try {FListDividerInsetDrawable?.Dispose ();} catch {} finally {FListDividerInsetDrawable = null;}
			try {FBtnImagePlayListImport?.Dispose ();} catch {} finally {FBtnImagePlayListImport = null;}
			try {FBtnImagePlayListEditName?.Dispose ();} catch {} finally {FBtnImagePlayListEditName = null;}
			try {FBtnImagePlayListExport?.Dispose ();} catch {} finally {FBtnImagePlayListExport = null;}
			try {FBtnImagePlayListRoot?.Dispose ();} catch {} finally {FBtnImagePlayListRoot = null;}
			try {FBtnImagePlaylistAddNew?.Dispose ();} catch {} finally {FBtnImagePlaylistAddNew = null;}
			try {FBtnImageSelect?.Dispose ();} catch {} finally {FBtnImageSelect = null;}
			try {FBtnImageDelete?.Dispose ();} catch {} finally {FBtnImageDelete = null;}
			try {FBtnImageSelectUnchecked?.Dispose ();} catch {} finally {FBtnImageSelectUnchecked = null;}
			try {FBtnImageColorEditor?.Dispose ();} catch {} finally {FBtnImageColorEditor = null;}
			try {FBtnImageMDX?.Dispose ();} catch {} finally {FBtnImageMDX = null;}
			try {FBtnImageShare?.Dispose ();} catch {} finally {FBtnImageShare = null;}
			try {FBtnImageColor?.Dispose ();} catch {} finally {FBtnImageColor = null;}
			try {FBtnImageRepeat?.Dispose ();} catch {} finally {FBtnImageRepeat = null;}
			try {FBtnImageProperty?.Dispose ();} catch {} finally {FBtnImageProperty = null;}
			try {FPanelTitleArea?.Dispose ();} catch {} finally {FPanelTitleArea = null;}
			try {FBtnImageArtWork?.Dispose ();} catch {} finally {FBtnImageArtWork = null;}
			try {FBtnImageArtWorkOn?.Dispose ();} catch {} finally {FBtnImageArtWorkOn = null;}
			try {FBtnImageArtWorkOff?.Dispose ();} catch {} finally {FBtnImageArtWorkOff = null;}
			try {FBtnImageLyrics?.Dispose ();} catch {} finally {FBtnImageLyrics = null;}
			try {FBtnImageLyricsOn?.Dispose ();} catch {} finally {FBtnImageLyricsOn = null;}
			try {FBtnImageLyricsOff?.Dispose ();} catch {} finally {FBtnImageLyricsOff = null;}
			try {FAlbumArtPopup?.Dispose ();} catch {} finally {FAlbumArtPopup = null;}
			try {FMusicInfoPopupBackground?.Dispose ();} catch {} finally {FMusicInfoPopupBackground = null;}
			// A lyrics popup still on screen is dismissed before its wrapper is disposed. The null
			// check and IsShowing test sit in their own try, so a failure there does not skip the
			// Dispose on the next line.
			try {if (FLyricsPopup != null && FLyricsPopup.IsShowing) {FLyricsPopup.Dismiss ();}} catch {}
			try {FLyricsPopup?.Dispose ();} catch {} finally {FLyricsPopup = null;}
			try {FLyricsPopupBackground?.Dispose ();} catch {} finally {FLyricsPopupBackground = null;}
			// The evaluation popup block runs only when the popup exists. If it was never created,
			// the star and Eval_ fields are left as they are, neither disposed nor cleared.
			if (FEvaluatePopup != null) {
				// The popup is closed, when showing, before any of its handlers or child views are
				// touched.
				if (FEvaluatePopup.IsShowing) {FEvaluatePopup.Dismiss ();}
				// All handler removals share a single try, so the first one that throws ends the
				// group and the removals after it are skipped. Control then continues with the
				// disposal steps below, each of which has its own try.
				try {
					FViewStar1.Click   -= FViewStar1_Click;
					FViewStar2.Click   -= FViewStar2_Click;
					FViewStar3.Click   -= FViewStar3_Click;
					FViewStar4.Click   -= FViewStar4_Click;
					FViewStar5.Click   -= FViewStar5_Click;
					Eval_Title.Click         -= Eval_Title_Click;
					Eval_Artist.Click        -= Eval_Artist_Click;
					Eval_Album.Click         -= Eval_Album_Click;
					Eval_Genre.Click         -= Eval_Genre_Click;
					Eval_AlbumArtist.Click   -= Eval_AlbumArtist_Click;
					Eval_Filepath.Click      -= Eval_Filepath_Click;
					// The column-name labels and the images reuse the handlers of the matching
					// value fields. For example, Eval_Title_Click is removed three times: from
					// Eval_Title, from Eval_Title_ColName and from Eval_Title_Image.
					Eval_Title_ColName.Click -= Eval_Title_Click;
					Eval_Artist_ColName.Click -= Eval_Artist_Click;
					Eval_Album_ColName.Click -= Eval_Album_Click;
					Eval_Genre_ColName.Click -= Eval_Genre_Click;
					Eval_AlbumArtist_ColName.Click -= Eval_AlbumArtist_Click;
					Eval_Filepath_ColName.Click -= Eval_Filepath_Click;
					Eval_Title_Image.Click   -= Eval_Title_Click;
					Eval_Artist_Image.Click  -= Eval_Artist_Click;
					Eval_Album_Image.Click   -= Eval_Album_Click;
					Eval_Genre_Image.Click   -= Eval_Genre_Click;
					Eval_AlbumArtist_Image.Click  -= Eval_AlbumArtist_Click;
					Eval_Filepath_Image.Click -= Eval_Filepath_Click;
					// DismissEvent is detached last in the group, still before the popup itself is
					// disposed at the end of the block.
					FEvaluatePopup.DismissEvent -= FEvaluatePopup_DismissEvent;
				} catch{}
				// Child views are disposed before the popup that holds them. Each field gets the
				// same dispose-and-null step whether or not a handler was removed from it above.
				try {FViewStar1?.Dispose ();} catch {} finally {FViewStar1 = null;}
				try {FViewStar2?.Dispose ();} catch {} finally {FViewStar2 = null;}
				try {FViewStar3?.Dispose ();} catch {} finally {FViewStar3 = null;}
				try {FViewStar4?.Dispose ();} catch {} finally {FViewStar4 = null;}
				try {FViewStar5?.Dispose ();} catch {} finally {FViewStar5 = null;}
				try {Eval_Title?.Dispose ();} catch {} finally {Eval_Title = null;}
				try {Eval_Artist?.Dispose ();} catch {} finally {Eval_Artist = null;}
				try {Eval_Album?.Dispose ();} catch {} finally {Eval_Album = null;}
				try {Eval_Genre?.Dispose ();} catch {} finally {Eval_Genre = null;}
				try {Eval_AlbumArtist?.Dispose ();} catch {} finally {Eval_AlbumArtist = null;}
				// Eval_Composer, Eval_Filename, Eval_Filesize, Eval_Playtimes and Eval_Score had
				// no click handler removed above, so they are only disposed and cleared.
				try {Eval_Composer?.Dispose ();} catch {} finally {Eval_Composer = null;}
				try {Eval_Filename?.Dispose ();} catch {} finally {Eval_Filename = null;}
				try {Eval_Filesize?.Dispose ();} catch {} finally {Eval_Filesize = null;}
				try {Eval_Playtimes?.Dispose ();} catch {} finally {Eval_Playtimes = null;}
				try {Eval_Score?.Dispose ();} catch {} finally {Eval_Score = null;}
				try {Eval_Filepath?.Dispose ();} catch {} finally {Eval_Filepath = null;}
				try {Eval_Title_ColName?.Dispose ();} catch {} finally {Eval_Title_ColName = null;}
				try {Eval_Artist_ColName?.Dispose ();} catch {} finally {Eval_Artist_ColName = null;}
				try {Eval_Album_ColName?.Dispose ();} catch {} finally {Eval_Album_ColName = null;}
				try {Eval_Genre_ColName?.Dispose ();} catch {} finally {Eval_Genre_ColName = null;}
				try {Eval_AlbumArtist_ColName?.Dispose ();} catch {} finally {Eval_AlbumArtist_ColName = null;}
				try {Eval_Filepath_ColName?.Dispose ();} catch {} finally {Eval_Filepath_ColName = null;}
				try {Eval_Title_Image?.Dispose ();} catch {} finally {Eval_Title_Image = null;}
				try {Eval_Artist_Image?.Dispose ();} catch {} finally {Eval_Artist_Image = null;}
				try {Eval_Album_Image?.Dispose ();} catch {} finally {Eval_Album_Image = null;}
				try {Eval_Genre_Image?.Dispose ();} catch {} finally {Eval_Genre_Image = null;}
				try {Eval_AlbumArtist_Image?.Dispose ();} catch {} finally {Eval_AlbumArtist_Image = null;}
				try {Eval_Filepath_Image?.Dispose ();} catch {} finally {Eval_Filepath_Image = null;}
				// The popup wrapper goes last, after its DismissEvent handler and all child view
				// fields have been released.
				try {FEvaluatePopup?.Dispose ();} catch {} finally {FEvaluatePopup = null;}
			}
			// FPlaylistLine sits outside the evaluation block, so it is released whether or not
			// that popup was created.
			try {FPlaylistLine?.Dispose ();} catch {} finally {FPlaylistLine = null;}
		}
		#pragma warning restore 0169
	}
}

/*
 * Releases the widgets, event handlers, background drawables and popup windows behind four of the
 * activity's popups: the Speana settings, color-changer settings, digest settings and queue
 * dropdown list. Each method follows the same sequence: skip everything when its anchor field is
 * null, clear the popup's background, detach handlers, dispose child views, dispose the background
 * drawable, and dispose the popup last. Every step sits in its own try with an empty catch, so a
 * null field or an object that throws skips only that step and the rest still runs. The methods
 * share MainActivity fields set elsewhere and do not call each other. For the three settings
 * popups the popup field is nulled at the end, so a repeated call does nothing.
 */
using Android.App;
using Android.Content;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Google.Android.Vending.Licensing;

namespace LMZa
{
    public partial class MainActivity : AppCompatActivity, IServiceConnection, ViewPager.IOnPageChangeListener, ColorSettingDialog.IOnColorPatternChangedListener,
        View.IOnSystemUiVisibilityChangeListener, ILicenseCheckerCallback
    {
        #region スペアナ設定用ポップアップウインドウの解放

        //スペアナ設定用ポップアップウインドウの解放
        private void Dispose_SpeanaSettingResources()
        {
            // The whole teardown is gated on the popup field; because that field is set to null in
            // the final finally block, a second call finds it null and skips the body.
            if (FSpeanaSettingPopup != null)
            {
                //ポップアップを消す
                try
                {
                    // The background is detached from the popup first, so the window no longer
                    // references the drawable that is disposed near the end of this method.
                    FSpeanaSettingPopup.SetBackgroundDrawable(null);
                }
                catch { };

                //スピード用TextViewの解放
                try
                {
                    // An empty catch after each step means a null field, which throws
                    // NullReferenceException here, costs only this step and does not abort the
                    // disposal of the remaining widgets.
                    FSpeanaSpeedText.Dispose();
                }
                catch { };

                //変更イベントを解除する
                try
                {
                    // Handlers are removed before the seek bars are disposed and nulled below; in
                    // the opposite order the field would already be null, the -= would throw, the
                    // empty catch would swallow it and the handler would stay attached.
                    FSpeanaSpeedSeek.ProgressChanged -= FSpeanaSpeedSeek_ProgressChanged;
                }
                catch { };
                try
                {
                    FSpeanaBarNumberSeek.ProgressChanged -= FSpeanaBarNumberSeek_ProgressChanged;
                }
                catch { };
                try
                {
                    FSpeanaBarWidthSeek.ProgressChanged -= FSpeanaBarWidthSeek_ProgressChanged;
                }
                catch { };
                try
                {
                    FSpeanaPeakHoldTimeSeek.ProgressChanged -= FSpeanaPeakHoldTimeSeek_ProgressChanged;
                }
                catch { };
                try
                {
                    FSpeanaPeakHoldSpeedSeek.ProgressChanged -= FSpeanaPeakHoldSpeedSeek_ProgressChanged;
                }
                catch { };

                //操作イベントを解除する
                try
                {
                    // Each seek bar carries both a ProgressChanged and a StopTrackingTouch
                    // handler, and both must come off before its Dispose below.
                    FSpeanaSpeedSeek.StopTrackingTouch -= FSpeanaSpeedSeek_StopTrackingTouch;
                }
                catch { };
                try
                {
                    FSpeanaBarNumberSeek.StopTrackingTouch -= FSpeanaBarNumberSeek_StopTrackingTouch;
                }
                catch { };
                try
                {
                    FSpeanaBarWidthSeek.StopTrackingTouch -= FSpeanaBarWidthSeek_StopTrackingTouch;
                }
                catch { };
                try
                {
                    FSpeanaPeakHoldTimeSeek.StopTrackingTouch -= FSpeanaPeakHoldTimeSeek_StopTrackingTouch;
                }
                catch { };
                try
                {
                    FSpeanaPeakHoldSpeedSeek.StopTrackingTouch -= FSpeanaPeakHoldSpeedSeek_StopTrackingTouch;
                }
                catch { };
                try
                {
                    // The bar-height seek bar has its pair of handlers removed here,
                    // StopTrackingTouch before ProgressChanged, ahead of its disposal below.
                    FSpeanaBarHeightSeek.StopTrackingTouch -= FSpeanaBarHeightSeek_StopTrackingTouch;
                }
                catch { };
                try
                {
                    FSpeanaBarHeightSeek.ProgressChanged -= FSpeanaBarHeightSeek_ProgressChanged;
                }
                catch { };

                //選択イベントを解除する
                try
                {
                    // Click handlers on the display-style choices are removed before those views
                    // are disposed further down.
                    FSpeanaNormal.Click -= FSpeanaNormal_Click;
                }
                catch { };
                try
                {
                    FSpeanaReverse.Click -= FSpeanaReverse_Click;
                }
                catch { };
                try
                {
                    FSpeanaRain.Click -= FSpeanaRain_Click;
                }
                catch { };
                try
                {
                    FSpeanaMonochrome.Click -= FSpeanaMonochrome_Click;
                }
                catch { };

                try
                {
                    // The three peak-hold choices lose their Click handlers here for the same
                    // reason: they are disposed and nulled later in this method.
                    FPeakHoldOff.Click -= FPeakHoldOff_Click;
                }
                catch { };
                try
                {
                    FPeakHoldFix.Click -= FPeakHoldFix_Click;
                }
                catch { };
                try
                {
                    FPeakHoldVar.Click -= FPeakHoldVar_Click;
                }
                catch { };

                //シークバーの解放
                try
                {
                    // Dispose and the null assignment share one try, so if Dispose throws the
                    // field keeps its reference; the background and popup steps at the end null
                    // their fields in finally instead.
                    FSpeanaBarNumberSeek.Dispose();
                    FSpeanaBarNumberSeek = null;
                }
                catch { };
                try
                {
                    FSpeanaBarWidthSeek.Dispose();
                    FSpeanaBarWidthSeek = null;
                }
                catch { };
                try
                {
                    FSpeanaPeakHoldTimeSeek.Dispose();
                    FSpeanaPeakHoldTimeSeek = null;
                }
                catch { };
                try
                {
                    FSpeanaPeakHoldSpeedSeek.Dispose();
                    FSpeanaPeakHoldSpeedSeek = null;
                }
                catch { };
                try
                {
                    FSpeanaBarHeightSeek.Dispose();
                    FSpeanaBarHeightSeek = null;
                }
                catch { };

                //TextViewの解放
                try
                {
                    // The bar-height text view is released after its seek bar, in the same
                    // dispose-then-null form.
                    FSpeanaBarHeightText.Dispose();
                    FSpeanaBarHeightText = null;
                }
                catch { };

                //チェックボックスの解放
                try
                {
                    // The peak-hold choices are disposed only after their Click handlers were
                    // removed above.
                    FPeakHoldOff.Dispose();
                    FPeakHoldOff = null;
                }
                catch { };
                try
                {
                    FPeakHoldFix.Dispose();
                    FPeakHoldFix = null;
                }
                catch { };
                try
                {
                    FPeakHoldVar.Dispose();
                    FPeakHoldVar = null;
                }
                catch { };

                try
                {
                    // The four display-style choices are disposed and nulled in the same way.
                    FSpeanaMonochrome.Dispose();
                    FSpeanaMonochrome = null;
                }
                catch { };
                try
                {
                    FSpeanaNormal.Dispose();
                    FSpeanaNormal = null;
                }
                catch { };
                try
                {
                    FSpeanaReverse.Dispose();
                    FSpeanaReverse = null;
                }
                catch { };
                try
                {
                    FSpeanaRain.Dispose();
                    FSpeanaRain = null;
                }
                catch { };

                try
                {
                    // The ?. call plus finally clears the field in every case: drawable never
                    // created, disposed normally, or Dispose throwing.
                    FSpeanaSettingPopupBackground?.Dispose();
                }
                catch { }
                finally
                {
                    FSpeanaSettingPopupBackground = null;
                }

                //Popupウインドウの解放
                try
                {
                    // The popup goes last, after everything it hosted and its background; the
                    // finally nulling is what turns later calls into no-ops.
                    FSpeanaSettingPopup?.Dispose();
                }
                catch { }
                finally
                {
                    FSpeanaSettingPopup = null;
                }
            }
        }
        #endregion

        #region 色替え設定用ポップアップウィンドウの解放
        //色替え設定用ポップアップウィンドウの解放
        private void Dispose_ColorChangerSettingResources()
        {
            // Same gate as the Speana teardown: once FColorChangerSettingPopup is nulled at the
            // end, a later call does nothing.
            if (FColorChangerSettingPopup != null)
            {
                //ポップアップを消す
                try
                {
                    FColorChangerSettingPopup.SetBackgroundDrawable(null);
                }
                catch { }

                //TextViewの解放
                try
                {
                    // Here each child field is cleared in finally, so it ends up null even when
                    // its Dispose throws.
                    FColorChangerText.Dispose();
                }
                catch { }
                finally
                {
                    FColorChangerText = null;
                }

                //操作イベントを解除する
                try
                {
                    // Both seek-bar handlers come off before FColorChangerSeek is disposed and
                    // nulled below; after that point the -= would hit null and be swallowed.
                    FColorChangerSeek.StopTrackingTouch -= FColorChangerSeek_StopTrackingTouch;
                }
                catch { };
                try
                {
                    FColorChangerSeek.ProgressChanged -= FColorChangerSeek_ProgressChanged;
                }
                catch { };

                //選択イベントの解除
                try
                {
                    // The three choices lose their Click handlers before they are disposed further
                    // down.
                    FColorChangerNone.Click -= FColorChangerNone_Click;
                }
                catch { };
                try
                {
                    FColorChangerStartup.Click -= FColorChangerStartup_Click;
                }
                catch { };
                try
                {
                    FColorChangerMusic.Click -= FColorChangerMusic_Click;
                }
                catch { };

                //シークバーの解放
                try
                {
                    // The seek bar is released only after both of its handlers were detached
                    // above.
                    FColorChangerSeek.Dispose();
                }
                catch { }
                finally
                {
                    FColorChangerSeek = null;
                }

                //ラジオボタンの解放
                try
                {
                    FColorChangerNone.Dispose();
                }
                catch { }
                finally
                {
                    FColorChangerNone = null;
                }
                try
                {
                    FColorChangerStartup.Dispose();
                }
                catch { }
                finally
                {
                    FColorChangerStartup = null;
                }
                try
                {
                    FColorChangerMusic.Dispose();
                }
                catch { }
                finally
                {
                    FColorChangerMusic = null;
                }

                //背景ドローワブルの解放
                try
                {
                    // The background drawable is already detached from the popup at the start, so
                    // disposing it here leaves no window pointing at it.
                    FColorChangerPopupBackground?.Dispose();
                }
                catch { }
                finally
                {
                    FColorChangerPopupBackground = null;
                }

                //仕切線の解放
                try
                {
                    // The divider line view is released just before the popup that hosts it.
                    FColorChangerLine.Dispose();
                }
                catch { }
                finally
                {
                    FColorChangerLine = null;
                }

                //ポップアップの解放
                try
                {
                    // Disposed last; nulling in finally makes the method idempotent through the
                    // gate above.
                    FColorChangerSettingPopup?.Dispose();
                }
                catch { }
                finally
                {
                    FColorChangerSettingPopup = null;
                }
            }
        }
        #endregion

        #region ダイジェスト設定用ポップアップウィンドウの解放
        /// <summary>
        /// Follows the same order as the color-changer teardown; only ProgressChanged handlers are
        /// detached from the three digest seek bars.
        /// </summary>
        private void Dispose_DigestSetteingResources()
        {
            // FDigestSettingPopup is the gate; it is nulled in the final finally, so a repeated
            // call skips the body.
            if (FDigestSettingPopup != null)
            {
                //ポップアップウインドウを消す
                try
                {
                    FDigestSettingPopup.SetBackgroundDrawable(null);
                }
                catch { }

                //イベントを外す
                try
                {
                    // Each handler is removed while its seek bar is still assigned; the seek bars
                    // are disposed and nulled right after.
                    FDigestPlayFrom.ProgressChanged -= FDigestPlayFrom_ProgressChanged;
                }
                catch { }
                try
                {
                    FDigestPlayTo.ProgressChanged -= FDigestPlayTo_ProgressChanged;

                }
                catch { }
                try
                {
                    FDigestPlayPeriod.ProgressChanged -= FDigestPlayPeriod_ProgressChanged;
                }
                catch { }

                //シークバーの解放
                try
                {
                    // Dispose sits in try and the null assignment in finally, so the field is
                    // cleared even if Dispose throws.
                    FDigestPlayFrom.Dispose();
                }
                catch { }
                finally
                {
                    FDigestPlayFrom = null;
                }
                try
                {
                    FDigestPlayTo.Dispose();
                }
                catch { }
                finally
                {
                    FDigestPlayTo = null;
                }
                try
                {
                    FDigestPlayPeriod.Dispose();
                }
                catch { }
                finally
                {
                    FDigestPlayPeriod = null;
                }

                //TextViewの解放
                try
                {
                    // The three value text views are released after the seek bars, each cleared in
                    // finally.
                    FDigestPlayFromValue.Dispose();
                }
                catch { }
                finally
                {
                    FDigestPlayFromValue = null;
                }
                try
                {
                    FDigestPlayToValue.Dispose();
                }
                catch { }
                finally
                {
                    FDigestPlayToValue = null;
                }
                try
                {
                    FDigestPlayPeriodValue.Dispose();
                }
                catch { }
                finally
                {
                    FDigestPlayPeriodValue = null;
                }

                //線の解放
                try
                {
                    // The divider line is released before the background drawable and the popup.
                    FDigestLine.Dispose();
                }
                catch { }
                finally
                {
                    FDigestLine = null;
                }

                //背景ドローワブルの解放
                try
                {
                    // The ?. call covers a drawable that was never created; finally clears the
                    // field in every case.
                    FDigestSettingPopupBackground?.Dispose();
                }
                catch { }
                finally
                {
                    FDigestSettingPopupBackground = null;
                }

                //ポップアップウィンドウの解放
                try
                {
                    // The popup is released last, after every view it hosted.
                    FDigestSettingPopup?.Dispose();
                }
                catch { }
                finally
                {
                    FDigestSettingPopup = null;
                }
            }
        }
        #endregion

        #region キュー一覧用のドロップダウンリストの解放
        //キュー一覧用のドロップダウンリストの解放
        private void Dispose_QueueDropdownResources()
        {
            // This gate covers only the list view's adapter, listener and view; the background and
            // popup steps further down run even when FQueueListView is null.
            if (FQueueListView != null)
            {
                //アダプターの解放
                try
                {
                    // The adapter is disposed only when one is set; the list view's Adapter
                    // property itself is left as it is.
                    if (FQueueListView.Adapter != null) FQueueListView.Adapter.Dispose();
                }
                catch { };

                //イベントの解放
                try
                {
                    // With no listener set, this call throws, the empty catch swallows it, and the
                    // finally still assigns null.
                    FQueueListView.OnItemClickListener.Dispose();
                }
                catch { }
                finally
                {
                    FQueueListView.OnItemClickListener = null;
                }

                //ビューの解放
                try
                {
                    // The list view is disposed after its adapter and listener have been released.
                    FQueueListView.Dispose();
                }
                catch { }
            }

            //背景ドローワブルの解放
            try
            {
                // Both ?. calls are no-ops when the popup was never created, so this part of the
                // method is harmless on a fresh or already-cleared activity.
                FQueueListPopup?.SetBackgroundDrawable(null);
            }
            catch { }
            try
            {
                // The drawable is disposed only after the popup stopped using it as its background
                // in the step above.
                FQueueListPopupBackground?.Dispose();
            }
            catch { }
            finally
            {
                FQueueListPopupBackground = null;
            }

            //ポップアップウィンドウの解放
            try
            {
                // The popup is released last and its field cleared in finally, whether or not
                // Dispose throws.
                FQueueListPopup?.Dispose();
            }
            catch { }
            finally
            {
                FQueueListPopup = null;
            }
        }
        #endregion
    }
}

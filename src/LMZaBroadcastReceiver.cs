/*
 * Converts system broadcasts into work for the app: each receiver builds an explicit intent to
 * LMZaMediaPlayerService carrying an "Event" string (and sometimes a "Count"), or, for the custom
 * view action, brings MainActivity to the front. LMZaMediaButtonReceiver turns a media-button
 * press into either a skip or a seek by timing the gap between its first key-down and its key-up.
 * The press start times are static, so they are shared by every instance of that receiver. Every
 * receiver swallows all exceptions, so a failing intent or service start is silently dropped.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Media;

namespace LMZa
{
    [BroadcastReceiver]
    [IntentFilter(new[] {AudioManager.ActionAudioBecomingNoisy})]
    public class LMZaHeadsetPlugChecker : BroadcastReceiver
    {
		public override void OnReceive (Context context, Intent intent)
		{
			try{
				// Fires when audio output is about to become noisy, for example when headphones
				// are unplugged, and asks the service to stop playback.
				Intent SI = new Intent(context, typeof(LMZaMediaPlayerService));

				SI.PutExtra("Event", "LMZa.app.action.PlayStop");
				context.StartService(SI);
			}catch{
			}
		}
    }

    [BroadcastReceiver]
    [IntentFilter(new string[] { "android.intent.action.HEADSET_PLUG" })]
    public class LMZaHeadsetPlugDetection : BroadcastReceiver
    {
		public override void OnReceive (Context context, Intent intent)
		{
			try{
				// Forwards every headset plug broadcast without looking at its extras, so the
				// service must read the plug state itself.
				Intent SI = new Intent(context, typeof(LMZaMediaPlayerService));

				SI.PutExtra("Event", "LMZa.app.action.HeadsetPlug");
				context.StartService(SI);
			}catch{
			}
		}
    }

    [BroadcastReceiver]
    [IntentFilter(new string[] { "lantaTia.LMZa.VIEW" })]
    public class LMZaStart : BroadcastReceiver
    {
		public override void OnReceive (Context context, Intent intent)
		{
			try{
				Intent I = new Intent(context, typeof(MainActivity));

				// SetFlags replaces all flags with SingleTop, and AddFlags then ORs in NewTask,
				// which a receiver's non-activity context needs in order to start an activity.
				I.SetFlags(ActivityFlags.SingleTop);
				I.AddFlags(ActivityFlags.NewTask);
				context.StartActivity(I);
			}catch{
			}
		}
    }

    [BroadcastReceiver]
    [IntentFilter(new string[] { "android.intent.action.MEDIA_BUTTON", "android.media.VOLUME_CHANGED_ACTION" })]
    public class LMZaMediaButtonReceiver : BroadcastReceiver
    {
        #region Field
        const string IntentMediaVolumeChangedAction = "android.media.VOLUME_CHANGED_ACTION";
        const int FF_RW_PERIOD = 5;
        // Static so the time recorded on the key-down survives until the matching key-up, even if
        // another receiver instance handles it.
        static long MediaNextRepeatStart;
        static long MediaPrevRepeatStart;
        long DownMsec;
        // Last seek amount computed for FF/RW; it is also sent with volume-change events, so it
        // carries whatever value this instance last stored.
        int Count;
        #endregion

        #region Property
        public string ComponentName
        {
            // Returns the Java class name of this receiver.
            get { return Class.Name; }
        }
        #endregion

        #region Callback methods
        public override void OnReceive (Context context, Intent intent)
        {
            try
            {		
                string Ev = "";

				// A volume change is forwarded and then returns at the media-button check below,
				// because its action is not ActionMediaButton.
				if( intent.Action == IntentMediaVolumeChangedAction){
					Intent SI = new Intent(context, typeof(LMZaMediaPlayerService));

					Ev = "LMZa.app.action.VolumeChange";
                    SI.PutExtra("Event", Ev);
                    SI.PutExtra("Count", Count);
                    context.StartService(SI);
				}

                if (intent.Action != Intent.ActionMediaButton) return;

                // If the key extra is missing this is null and the next access throws, which the
                // catch below absorbs.
                KeyEvent k = (KeyEvent)intent.GetParcelableExtra(Intent.ExtraKeyEvent);

				// Next repeat counter control
				if ((k.Action == KeyEventActions.Down) && (k.KeyCode == Keycode.MediaNext)) {
	                // Only the first down event (RepeatCount 0) records the start; auto-repeats
	                // while the key is held leave it unchanged, so the hold is measured from the
	                // first press.
	                if (k.RepeatCount < 1) MediaNextRepeatStart = Java.Lang.JavaSystem.CurrentTimeMillis();
				}

				// Prev repeat counter control
				if ((k.Action == KeyEventActions.Down) && (k.KeyCode == Keycode.MediaPrevious)) {
	                if (k.RepeatCount < 1) MediaPrevRepeatStart = Java.Lang.JavaSystem.CurrentTimeMillis();
				}

                // KeyCode detect
                if (k.Action == KeyEventActions.Up)
                {
                    switch (k.KeyCode)
                    {
                        case Keycode.MediaPlay:
                        case Keycode.MediaPause:
                        case Keycode.MediaPlayPause:
                			Ev = "LMZa.app.action.PlayPause";
                            break;

                        case Keycode.MediaNext:
                            // Example: down recorded at 1000 ms and up at 1300 ms gives 300, which
                            // is under 500, so the track is skipped. An up at 1800 ms gives 800,
                            // so fast-forward is sent with Count 800*30 = 24000.
                            DownMsec = Java.Lang.JavaSystem.CurrentTimeMillis() - MediaNextRepeatStart;
                            if (DownMsec < 500)
                            {
                                Ev = "LMZa.app.action.PlayNext";
                            }
                            else
                            {
                                Ev = "LMZa.app.action.PlayFF";
                                Count = (int)(DownMsec * 30);
                            }
                            break;

                        case Keycode.MediaPrevious:
                            DownMsec = Java.Lang.JavaSystem.CurrentTimeMillis() - MediaPrevRepeatStart;
                            if (DownMsec < 500)
                            {
                                Ev = "LMZa.app.action.PlayPrev";
                            }
                            else
                            {
                                Ev = "LMZa.app.action.PlayRW";
                                Count = (int)(DownMsec * 30);
                            }
                            break;
                    }
                }

                // Down events and unhandled key codes leave Ev empty, so no service intent is sent
                // for them.
                if (Ev != "")
                {
                    Intent SI = new Intent(context, typeof(LMZaMediaPlayerService));
                    SI.PutExtra("Event", Ev);
                    SI.PutExtra("Count", Count);
                    context.StartService(SI);
                }
            }catch{
            }
        }
        #endregion
    }

}

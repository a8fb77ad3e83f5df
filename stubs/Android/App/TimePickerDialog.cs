// Stand-in for Mono.Android's Android.App.TimePickerDialog: a dialog for a time of day (UpdateTime sets it as the
// user's picker would); its OK button (GetButton(-1), the positive one) reports it through TimeSet.
using System;
using Android.Content;

namespace Android.App
{
	public partial class TimePickerDialog : AlertDialog
	{
		public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
		{
			HourOfDay = hourOfDay;
			Minute = minute;
			Alert.SetButton(-1, "OK", (sender, e) => callBack?.Invoke(this, new TimeSetEventArgs(HourOfDay, Minute)));
		}

		internal int HourOfDay { get; set; }

		internal int Minute { get; set; }

		public void UpdateTime(int hourOfDay, int minuteOfHour)
		{
			HourOfDay = hourOfDay;
			Minute = minuteOfHour;
		}

		internal override string Describe()
		{
			return "[time] " + HourOfDay.ToString("00") + ":" + Minute.ToString("00");
		}

		public partial class TimeSetEventArgs : EventArgs
		{
			public TimeSetEventArgs(int hourOfDay, int minute)
			{
				HourOfDay = hourOfDay;
				Minute = minute;
			}

			public int HourOfDay { get; }

			public int Minute { get; }
		}
	}
}

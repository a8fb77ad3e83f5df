/*
 * Edits artwork display settings that are kept as one comma-separated profile string with nine
 * fields: four art-type flags, an image size in dp, a folder flag, a folder path, a cache limit in
 * MB and a fade-in flag. ArtworkSetting holds and persists that string, and the dialog fragment
 * splits it with SplitProfile when its view is bound and fills the controls from it. When the user
 * confirms, OnDialogClosed rebuilds the string from the controls and stores it if the change
 * listener accepts it. The bitmap cache and the folder dialog are reached through Global.Instance,
 * and OnDetach unhooks handlers and disposes the views.
 */
using System;

using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Preferences;
using Android.Graphics;

namespace LMZa
{
    public class ArtworkSettingDialogFragment : PreferenceDialogFragmentCompat
    {
        public const int IMAGE_MIN_DP=40;
        public const int IMAGE_DEFAULT_DP=50;
        /// <summary>
        /// The key travels in the arguments bundle so that OnBindDialogView can read it back into
        /// Key after the fragment is recreated.
        /// </summary>
        public static ArtworkSettingDialogFragment NewInstance(string key)
        {
            var frag = new ArtworkSettingDialogFragment();
            var b = new Bundle(1);
            b.PutString("key", key);
            frag.Arguments = b;
            return frag;
        }
		/// <summary>
		/// Writes into the existing Arguments bundle, so it needs an instance whose Arguments is
		/// already set, such as one made by NewInstance.
		/// </summary>
		public void ReuseInstanve(string key)
		{
            Arguments.PutString("key", key);
            Key = key;
		}


		string Key;

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

		SeekBar seekArtworkSize;
        SeekBar seekCacheSize;
        ImageView imageArtwork;
        ProgressBar progressUsedMemory;
        TextView textUsedCacheSize;
        TextView textMaxCacheSize;
        TextView textImageSize;
        CheckBox chkArtistArt;
        CheckBox chkAlbumArt;
        CheckBox chkGenreArt;
        CheckBox chkSongArt;
        CheckBox chkFadeIn;
        Button btnSelectDir;
        CheckBox chkImageDir;
        TextView TextImageDir;
        Button BtnClearCache;

        /// <summary>
        /// Built as "0,0,0,0,50,0,,0" followed by half the heap limit in MB, which splits into
        /// eight fields. If the heap limit is 512 MB, the last field is "0256" and int.Parse gives
        /// 256. No fade-in field is present, so the dialog shows fade-in unchecked.
        /// </summary>
        public static string defaultSelectorImageSetting = "0,0,0,0,"+IMAGE_DEFAULT_DP.ToString()+",0,,0"+(((int)Java.Lang.Runtime.GetRuntime().MaxMemory()/1024/1024/2).ToString());

        //フォルダ名のカンマで区切らないよう、前の6項目と後ろの2項目の間をフォルダとする
        public static string[] SplitProfile(string SavedProfileString)
        {
            // For example, "1,0,0,0,50,1,/a,b,256,1" splits into ten parts, and Join over index 6
            // with count 2 rebuilds the folder as "/a,b".
            string[] Profile = SavedProfileString.Split(',');
            if (Profile.Length <= 9)
            {
                return Profile;
            }
            return new string[] { Profile[0], Profile[1], Profile[2], Profile[3], Profile[4], Profile[5],
                string.Join(",", Profile, 6, Profile.Length - 8), Profile[Profile.Length - 2], Profile[Profile.Length - 1] };
        }

		int maxMemory;
        int minMemory;
        int curUsedSize;
        int curMaxSize;
        int curArtworkDP;

		protected override void OnBindDialogView(View view)
		{
			var b = Arguments;
			Key = b.GetString("key");

            // A null value means nothing was persisted or restored, so the default profile fills
            // the controls.
            string SavedProfileString = ((ArtworkSetting)Preference).PreferenceValue;
			if (SavedProfileString == null)
			{
                SavedProfileString = defaultSelectorImageSetting;
            }

            string[] Profile = SplitProfile(SavedProfileString);

            chkArtistArt = view.FindViewById<CheckBox>(Resource.Id.checkSelectorArtist);
            chkAlbumArt = view.FindViewById<CheckBox>(Resource.Id.checkSelectorAlbum);
            chkGenreArt = view.FindViewById<CheckBox>(Resource.Id.checkSelectorGenre);
            chkSongArt = view.FindViewById<CheckBox>(Resource.Id.checkSelectorSong);
            chkFadeIn = view.FindViewById<CheckBox>(Resource.Id.checkFadeIn);
            chkArtistArt.Checked = (Profile[0] == "0") ? false : true;
            chkAlbumArt.Checked = (Profile[1] == "0") ? false : true;
            chkGenreArt.Checked = (Profile[2] == "0") ? false : true;
            chkSongArt.Checked = (Profile[3] == "0") ? false : true;
            textImageSize = view.FindViewById<TextView>(Resource.Id.textImageSize);
            seekArtworkSize = view.FindViewById<SeekBar>(Resource.Id.seekMaxSelector);
            seekArtworkSize.ProgressChanged += SeekArtworkSize_ProgressChanged;
            seekCacheSize = view.FindViewById<SeekBar>(Resource.Id.seekMaxCache);
            seekCacheSize.ProgressChanged += SeekCacheSize_ProgressChanged;
            imageArtwork = view.FindViewById<ImageView>(Resource.Id.imageSelector);
            textUsedCacheSize = view.FindViewById<TextView>(Resource.Id.textUsedCacheSize);
            textMaxCacheSize = view.FindViewById<TextView>(Resource.Id.textMaxCacheSize);
            progressUsedMemory = view.FindViewById<ProgressBar>(Resource.Id.progressSelUsedCacheSize);
			chkImageDir = view.FindViewById<CheckBox>(Resource.Id.checkSelectorDir);
            chkImageDir.CheckedChange += ChkImageDir_CheckedChange;
            TextImageDir = view.FindViewById<TextView>(Resource.Id.textSelectorDir);
            btnSelectDir = view.FindViewById<Button>(Resource.Id.btnSelectDir);
            btnSelectDir.Click += BtnSelectDir_Click1;
            BtnClearCache = view.FindViewById<Button>(Resource.Id.btnSelectorClearCache);
            BtnClearCache.Click += BtnClearCache_Click;
			// Twelve steps of 5 dp cover image sizes from 40 to 100 dp.
			seekArtworkSize.Max = 12;

            curArtworkDP = int.Parse(Profile[4]);
            // Integer division maps the stored size to a step, for example 50 dp gives (50-40)/5 =
            // 2, and a size between steps is truncated down.
            seekArtworkSize.Progress = (curArtworkDP-IMAGE_MIN_DP)/5;

			// With a 512 MB heap limit, maxMemory is 512 and minMemory is 64, so the cache seek
			// bar runs from 0 to 448 and a stored limit of 256 sets its progress to 192.
			maxMemory = (int)Math.Ceiling(Java.Lang.Runtime.GetRuntime().MaxMemory() / 1024f / 1024f);
			minMemory = maxMemory / 8;

            TextImageDir.Text = Profile[6];
            // A missing or deleted folder clears the text as well as the check, so confirming the
            // dialog saves an empty path.
            if(Profile[6] == "" || !System.IO.Directory.Exists(Profile[6]))
			{
                chkImageDir.Checked = false;
                TextImageDir.Text = "";
			}else{
				chkImageDir.Checked = (Profile[5] == "0") ? false : true;
			}
            
            curMaxSize = int.Parse(Profile[7]);


			// Only nine-field strings carry the fade-in flag, and eight-field strings such as the
			// default leave it unchecked.
			if(Profile.Length == 9)
			{
				chkFadeIn.Checked = (Profile[8] == "0") ? false : true;
			}else{
				chkFadeIn.Checked = false;
			}

			
			seekCacheSize.Max = maxMemory - minMemory;
			seekCacheSize.Progress = curMaxSize - minMemory;
            
            // The usage bar's maximum is the cache limit in MB, so the used size is drawn as a
            // share of that limit.
            progressUsedMemory.Max = seekCacheSize.Progress + minMemory;

			if (Global.Instance.FBitmapCache == null)
			{
                curUsedSize = 0;
            }
			else
			{
                // The cache size is divided by 1024 twice and rounded up to whole MB, and no cache
                // yet counts as 0.
                curUsedSize = (int)Math.Ceiling(Global.Instance.FBitmapCache.Size() / 1024f / 1024f);
            }

            progressUsedMemory.Progress = curUsedSize;
            textUsedCacheSize.Text = curUsedSize.ToString() + "MB";
			
			base.OnBindDialogView(view);
		}

        /// <summary>
        /// Does nothing before the cache exists; otherwise it empties both the cache and its
        /// companion list and resets the usage display to zero.
        /// </summary>
        private void BtnClearCache_Click(object sender, EventArgs e)
        {
			if (Global.Instance.FBitmapCache == null)
			{
                return;
			}
            Global.Instance.FBitmapCache.EvictAll();
            Global.Instance.FBitmapCacheList.Clear();
            progressUsedMemory.Progress = 0;
            curUsedSize = 0;

            progressUsedMemory.Progress = 0;
            textUsedCacheSize.Text = "0MB";
        }

        private void ChkImageDir_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
			// Unchecking from inside the handler raises CheckedChange again with IsChecked false,
			// so this branch does not loop.
			if (e.IsChecked && TextImageDir.Text == "")
			{
                chkImageDir.Checked = false;
                Common.MakeToast(Application.Context.GetString(Resource.String.msgNotSelectedImageDir), ToastLength.Long, true);
            }
        }

        private void BtnSelectDir_Click1(object sender, EventArgs e)
        {
			// One folder dialog is created lazily and kept in Global.Instance until OnDetach
			// disposes it. Its mode argument is replaced on every click.
			if (Global.Instance.FImageDirFileDialog == null)
			{
				Global.Instance.FImageDirFileDialog = new MainActivity.FileDialog();
			}

            using (var bun = new Bundle())
            {
                bun.PutInt("mode", (int)MainActivity.FileDialogMode.SelectImageDir);
                Global.Instance.FImageDirFileDialog.Arguments = bun;
                Global.Instance.FImageDirFileDialog.Show(FragmentManager, "fileDialog");
            }
        }

        /// <summary>
        /// The text is set before the box is checked so ChkImageDir_CheckedChange sees a non-empty
        /// path and keeps the check. The result is always true.
        /// </summary>
        public bool SetImageDir(string path)
        {
            TextImageDir.Text = path;
            chkImageDir.Checked = true;

            return true;
        }

        /// <summary>
        /// The label and the usage bar's maximum add minMemory back to the seek value, and Progress
        /// is set again after Max changes.
        /// </summary>
        private void SeekCacheSize_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            textMaxCacheSize.Text = (e.Progress + minMemory).ToString() + "MB";
            progressUsedMemory.Max = e.Progress + minMemory;
            progressUsedMemory.Progress = curUsedSize;
        }

        /// <summary>
        /// The preview side is 40 + 5 × progress dp, converted to pixels, so progress 2 gives a 50
        /// dp square. The label pads both numbers to two characters, as in " 2/12".
        /// </summary>
        private void SeekArtworkSize_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            int progress = e.Progress;
            int w = Common.Dp2Px(IMAGE_MIN_DP + (5 * progress), Application.Context);
            int h = Common.Dp2Px(IMAGE_MIN_DP + (5 * progress), Application.Context);
            var para = imageArtwork.LayoutParameters;
            para.Width = w;
            para.Height = h;
            imageArtwork.LayoutParameters = para;

            textImageSize.Text = e.Progress.ToString().PadLeft(2) + "/" + e.SeekBar.Max.ToString().PadLeft(2);

        }

		public override void OnDialogClosed(bool positiveResult)
		{
			if (positiveResult)
			{
                // The fields are written in the order that SplitProfile and OnBindDialogView read
                // them back: size as 40 + 5 × progress and the cache limit as progress +
                // minMemory. A folder containing commas is recovered by SplitProfile because it
                // lies between the first six and the last two fields.
                string SavedProfileString = (chkArtistArt.Checked ? "1" : "0") + "," +
                    (chkAlbumArt.Checked ? "1" : "0") + "," +
                     (chkGenreArt.Checked ? "1" : "0") + "," +
                     (chkSongArt.Checked ? "1" : "0") + "," +
                     (((seekArtworkSize.Progress * 5) + IMAGE_MIN_DP)).ToString() + "," +
                     (chkImageDir.Checked ? "1" : "0") + "," +
                     TextImageDir.Text + "," +
                     ((seekCacheSize.Progress + minMemory)).ToString() + "," +
                     (chkFadeIn.Checked ? "1" : "0")
                     ;
				// The new string is stored and persisted only when the change listener returns
				// true, and a cancelled dialog leaves the stored value untouched.
				if (Preference.CallChangeListener(SavedProfileString))
				{
                    ((ArtworkSetting)Preference).PreferenceValue = SavedProfileString;
                }
			}
		}

		/// <summary>
		/// Each unsubscribe is wrapped in try because the view fields stay null if the view was
		/// never bound, and removing a handler from a null field throws. The views are then
		/// disposed and nulled.
		/// </summary>
		public override void OnDetach()
		{
			base.OnDetach();
			try
			{ 
                seekArtworkSize.ProgressChanged -= SeekArtworkSize_ProgressChanged;
            } catch { }
			try
			{ 
                seekCacheSize.ProgressChanged -= SeekCacheSize_ProgressChanged;
            } catch { }
			try
			{ 
                chkImageDir.CheckedChange -= ChkImageDir_CheckedChange;
            } catch { }
			try
			{ 
                BtnClearCache.Click -= BtnClearCache_Click;
            } catch { }
            seekArtworkSize?.Dispose();
            seekArtworkSize = null;


            seekCacheSize?.Dispose();
            seekCacheSize = null;


            imageArtwork?.Dispose();
            imageArtwork = null;


            progressUsedMemory?.Dispose();
            progressUsedMemory = null;


            textUsedCacheSize?.Dispose();
            textUsedCacheSize = null;


            textMaxCacheSize?.Dispose();
            textMaxCacheSize = null;


            textImageSize?.Dispose();
            textImageSize = null;


            chkArtistArt?.Dispose();
            chkArtistArt = null;


            chkAlbumArt?.Dispose();
            chkAlbumArt = null;


            chkGenreArt?.Dispose();
            chkGenreArt = null;


            chkSongArt?.Dispose();
            chkSongArt = null;


            chkImageDir?.Dispose();
            chkImageDir = null;


            TextImageDir?.Dispose();
            TextImageDir = null;


            BtnClearCache?.Dispose();
            BtnClearCache = null;


            chkFadeIn?.Dispose();
            chkFadeIn = null;


			try
			{ 
                btnSelectDir.Click -= BtnSelectDir_Click1;
            } catch { }
            btnSelectDir?.Dispose();
            btnSelectDir = null;


            // Disposing the shared folder dialog and clearing the global reference makes the next
            // folder button click create a new dialog.
            Global.Instance.FImageDirFileDialog?.Dispose();
            Global.Instance.FImageDirFileDialog = null;
        }
    }

    public class ArtworkSetting : DialogPreference
    {
        /// <summary>
        /// The dialog fragment inflates this layout, which supplies the control ids that
        /// OnBindDialogView looks up.
        /// </summary>
        public ArtworkSetting(Context context, IAttributeSet attSet) : base(context, attSet)
        {
            DialogLayoutResource = Resource.Layout.selector_image_setting;
        }

        protected override void OnSetInitialValue(bool restorePersistedValue, Java.Lang.Object defaultValue)
        {
            // When restoring, the persisted string wins, and "2" is the fallback when no default
            // value is supplied; otherwise the default's text becomes the value.
            if (restorePersistedValue)
            {
                if (defaultValue == null)
                {
                    SavedProfileString = GetPersistedString("2");
                }
                else
                {
                    SavedProfileString = GetPersistedString(defaultValue.ToString());
                }
            }
            else
            {
                SavedProfileString = defaultValue.ToString();
            }
        }

		string SavedProfileString;

		/// <summary>
		/// Every assignment also persists the string, so the fragment saves a confirmed profile
		/// with this one setter.
		/// </summary>
		public String PreferenceValue
		{
            get
            {
                return SavedProfileString;
            }

            set
            {
                SavedProfileString = value;
                PersistString(value);
            }
        }



    }
}

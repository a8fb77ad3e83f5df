/*
 * Edits one preference value, a comma-separated list of integer codes, in a dialog with a
 * drag-sortable list. OnBindDialogView picks an editor kind from the preference key, parses the
 * stored value into ClassVPSetting items in FList and puts the same items into FListBak.
 * VE_DragListener reorders FList during a drag and item clicks toggle Checked; the adapter shares
 * FList, so each change shows after a refresh. OnDialogClosed either writes FList back as a new
 * comma string, passing it through the change listener first, or restores FList from FListBak.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Preferences;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LMZa {
    public class ViewpagerEditorDialogFragment : PreferenceDialogFragmentCompat {
        /// <summary>
        /// Writes nothing to outState and skips the base call; the editor state lives only in the
        /// fields below.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState) {
        }
        /// <summary>
        /// Points an existing instance at another key. The key is written into the Arguments bundle
        /// that NewInstance set, so Arguments must not be null. Both lists are emptied so the next
        /// OnBindDialogView rebuilds them from the new preference value instead of appending to the
        /// old items.
        /// </summary>
        public void ReuseInstance(string key) {
            Bundle b = Arguments;
            b.PutString("key", key);
            Key = key;
            FList.Clear();
            FListBak.Clear();
        }

        /// <summary>
        /// Stores the preference key under "key" in a one-entry Bundle, which OnBindDialogView
        /// reads and ReuseInstance rewrites.
        /// </summary>
        public static ViewpagerEditorDialogFragment NewInstance(string key) {
            ViewpagerEditorDialogFragment fragment = new ViewpagerEditorDialogFragment();
            Bundle b = new Bundle(1);
            b.PutString("key", key);
            fragment.Arguments = b;
            return fragment;
        }

        /// <summary>
        /// Working list, shared by reference with the adapter; drags and clicks change it in place,
        /// and OnDialogClosed serializes it.
        /// </summary>
        public List<ClassVPSetting> FList = new List<ClassVPSetting>();
        /// <summary>
        /// Holds the same item objects as FList, in the order of the last bind or confirmed close;
        /// a cancelled dialog copies this order back into FList.
        /// </summary>
        public List<ClassVPSetting> FListBak = new List<ClassVPSetting>();

        private SortableListView TabListView;
        private TextView TitleTextView;
        private EditorType editorType;
        private string Key;

        /// <summary>
        /// Keeps FList and the adapter's DragPosition in step with a drag in progress; -1 means no
        /// item is being dragged.
        /// </summary>
        public class VE_DragListener : SortableListView.SimpleDragListener {
            /// <summary>
            /// Static, so one value is shared by every listener instance rather than kept per
            /// dialog.
            /// </summary>
            private static int FDraggingPosition = -1;
            private SortableListView lv;
            private int from, to;
            private ViewpagerEditorDialogFragment parent;

            public VE_DragListener(SortableListView AListView, ViewpagerEditorDialogFragment AParent) {
                lv = AListView;
                parent = AParent;
            }

            public override int onStartDrag(int position) {
                FDraggingPosition = position;
                ((VPTabListViewAdapter)lv.Adapter).DragPosition = FDraggingPosition;
                lv.InvalidateViews();
                return position;
            }

            /// <summary>
            /// Moves the dragged item each time the pointer crosses a row and returns the new
            /// index, which becomes the dragged position for the next call. Negative or equal
            /// positions leave the list untouched.
            /// </summary>
            public override int onDuringDrag(int positionFrom, int positionTo) {
                if (positionFrom < 0 || positionTo < 0 || positionFrom == positionTo) {
                    return positionFrom;
                }
                if (positionFrom != positionTo) {
                    var item = parent.FList[positionFrom];
                    // Remove takes out the first element equal to item; ClassVPSetting does not
                    // override Equals, so this is the same reference read at positionFrom.
                    // Example: [A,B,C] moved from 0 to 2 becomes [B,C], then [B,C,A].
                    parent.FList.Remove(item);
                    parent.FList.Insert(positionTo, item);
                    from = positionFrom;
                    to = positionTo;
                }

                // The adapter gets the new row index and is refreshed so the moved item is drawn
                // in its new place.
                FDraggingPosition = positionTo;
                ((VPTabListViewAdapter)lv.Adapter).DragPosition = FDraggingPosition;
                ((VPTabListViewAdapter)lv.Adapter).NotifyDataSetChanged();

                return positionTo;
            }

            /// <summary>
            /// Clears the drag index on the adapter and redraws; the list order left by
            /// onDuringDrag is kept.
            /// </summary>
            public override bool onStopDrag(int positionFrom, int positionTo) {
                FDraggingPosition = -1;
                ((VPTabListViewAdapter)lv.Adapter).DragPosition = FDraggingPosition;
                ((VPTabListViewAdapter)lv.Adapter).NotifyDataSetChanged();

                return base.onStopDrag(positionFrom, positionTo);
            }
        }
        /// <summary>
        /// Reads the key, chooses the editor kind, wires the list, then fills FList and FListBak
        /// from the preference's current value. Both lists are only appended to here; NewInstance
        /// and ReuseInstance leave them empty.
        /// </summary>
        protected override void OnBindDialogView(View view) {
            var b = Arguments;
            Key = b.GetString("key");
            TabListView = (SortableListView)view.FindViewById(Resource.Id.TabButtonListView);
            TitleTextView = (TextView)view.FindViewById(Resource.Id.ViewpagerEditorTitle);
            // Both flags go to the adapter: TabOrder and TabButton turn checking off, and only
            // TabButton sets AddEmptyData.
            bool checkable = true;
            bool AddEmptyData = false;

            // A key not listed keeps editorType's current value, which on a fresh instance is
            // TabArtist (the enum's zero value), and leaves the title text as laid out.
            switch (Key) {
                case "pageList": {
                        editorType = EditorType.TabOrder;
                        TitleTextView.Text = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtPageOrder);
                        checkable = false;
                        break;
                    }
                case "artistTabLevel": {
                        editorType = EditorType.TabArtist;
                        break;
                    }
                case "albumTabLevel": {
                        editorType = EditorType.TabAlbum;
                        break;
                    }
                case "genreTabLevel": {
                        editorType = EditorType.TabGenre;
                        break;
                    }
                // Both button-location keys use the same editor kind and title; the key still
                // selects which preference value is read and written.
                case "buttonLocation": // fall through
                case "buttonLocationLand": {
                        editorType = EditorType.TabButton;
                        TitleTextView.Text = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtButton);
                        checkable = false;
                        AddEmptyData = true;
                        break;
                    }
            }
            // ListView クリック時のイベント
            TabListView.ItemClick += TabListView_ItemClick;
            TabListView.Sortable = true;
            // The listener gets this fragment so it can reorder FList directly.
            TabListView.setDragListener(new VE_DragListener(TabListView, this));
            // The adapter receives FList itself, not a copy, so the items added below and later
            // moves show on the next refresh.
            TabListView.Adapter = new VPTabListViewAdapter(this.Context, FList, checkable, AddEmptyData, editorType);

            string v = ((ViewpagerEditor)Preference).PreferenceValue;
            if (editorType == EditorType.TabOrder) {
                // Every element must parse as an int; an empty value splits into one empty string,
                // which int.Parse rejects with a FormatException.
                string[] av = v.Split(',');
                for (int i = 0; i < av.Count(); i++) {
                    ClassVPSetting item = new ClassVPSetting();
                    item.Type = int.Parse(av[i]);
                    // Codes are mapped to localized names through Global.PageType; a code that
                    // matches none leaves Name null.
                    switch (item.Type) {
                        case Global.PageType.ARTIST_CATEGORY:
                            item.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtArtist);
                            break;
                        case Global.PageType.ALBUM_CATEGORY:
                            item.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtAlbum);
                            break;
                        case Global.PageType.GENRE_CATEGORY:
                            item.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtGenre);
                            break;
                        case Global.PageType.DIRECTORY:
                            item.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtDirectory);
                            break;
                        case Global.PageType.PLAY:
                            item.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtPlaylist);
                            break;
                    }
                    // The same object goes into both lists.
                    FList.Add(item);
                    FListBak.Add(item);
                }
            } else if (editorType == EditorType.TabButton) {
                string[] av = v.Split(',');
                for (int i = 0; i < av.Count(); i++) {
                    ClassVPSetting item = new ClassVPSetting();
                    item.Type = int.Parse(av[i]);

                    // The name is looked up with the code as an index into the string array, so
                    // every code must be below the array's length; IconID comes from the same
                    // code.
                    var ButtonDescArr = Android.App.Application.Context.Resources.GetStringArray(
                            Resource.Array.ButtonTypeValueDirection);
                    item.Name = ButtonDescArr[item.Type];
                    item.IconID = GetImageButtonIdFromIndex(item.Type);
                    FList.Add(item);
                    FListBak.Add(item);
                }
            } else {
                // Level editors hold exactly two items: the two categories other than the one the
                // key names, with codes 0 for artist, 1 for album and 2 for genre as set below.
                // OnDialogClosed reads FList[0] and FList[1] and depends on this.
                ClassVPSetting item1 = new ClassVPSetting();
                ClassVPSetting item2 = new ClassVPSetting();
                switch (editorType) {
                    case EditorType.TabAlbum: {
                            // An empty value means neither level is on, and a fixed default order
                            // is shown.
                            if (v == "") {
                                item1.Checked = false;
                                item2.Checked = false;
                                item1.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtGenre);
                                item1.Type = 2;
                                item2.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtArtist);
                                item2.Type = 0;
                            } else {
                                // A non-empty value checks the first item and checks the second
                                // only when there are two entries; the first entry alone decides
                                // the order. Example: "0" shows Artist checked, then Genre
                                // unchecked; "2,0" shows Genre, then Artist, both checked.
                                string[] av = v.Split(',');
                                item1.Checked = true;
                                if (av.Count() == 1) {
                                    item2.Checked = false;
                                } else {
                                    item2.Checked = true;
                                }
                                if (int.Parse(av[0]) == 2) {
                                    item1.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtGenre);
                                    item1.Type = 2;
                                    item2.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtArtist);
                                    item2.Type = 0;
                                } else {
                                    item1.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtArtist);
                                    item1.Type = 0;
                                    item2.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtGenre);
                                    item2.Type = 2;
                                }
                            }
                            break;
                        }
                    case EditorType.TabArtist: {
                            if (v == "") {
                                item1.Checked = false;
                                item2.Checked = false;
                                item1.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtAlbum);
                                item1.Type = 1;
                                item2.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtGenre);
                                item2.Type = 2;
                            } else {
                                // Same rule with album (1) and genre (2): "2" puts Genre first,
                                // checked, and Album second, unchecked.
                                string[] av = v.Split(',');
                                item1.Checked = true;
                                if (av.Count() == 1) {
                                    item2.Checked = false;
                                } else {
                                    item2.Checked = true;
                                }
                                if (int.Parse(av[0]) == 1) {
                                    item1.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtAlbum);
                                    item1.Type = 1;
                                    item2.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtGenre);
                                    item2.Type = 2;
                                } else {
                                    item1.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtGenre);
                                    item1.Type = 2;
                                    item2.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtAlbum);
                                    item2.Type = 1;
                                }
                            }
                            break;
                        }
                    case EditorType.TabGenre: {
                            if (v == "") {
                                item1.Checked = false;
                                item2.Checked = false;
                                item1.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtArtist);
                                item1.Type = 0;
                                item2.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtAlbum);
                                item2.Type = 1;
                            } else {
                                // Same rule with artist (0) and album (1): any first code other
                                // than 0 puts Album first.
                                string[] av = v.Split(',');
                                item1.Checked = true;
                                if (av.Count() == 1) {
                                    item2.Checked = false;
                                } else {
                                    item2.Checked = true;
                                }
                                if (int.Parse(av[0]) == 0) {
                                    item1.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtArtist);
                                    item1.Type = 0;
                                    item2.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtAlbum);
                                    item2.Type = 1;
                                } else {
                                    item1.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtAlbum);
                                    item1.Type = 1;
                                    item2.Name = Android.App.Application.Context.GetString(Resource.String.ViewpagerTeaxtArtist);
                                    item2.Type = 0;
                                }
                            }
                            break;
                        }
                }
                FList.Add(item1);
                FListBak.Add(item1);
                FList.Add(item2);
                FListBak.Add(item2);
            }
            base.OnBindDialogView(view);
        }

        /// <summary>
        /// Toggles Checked on the clicked item and refreshes the list. It runs for every editor
        /// kind, but only the two-item level editors read Checked when the dialog closes.
        /// </summary>
        private void TabListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e) {
            if (FList[e.Position].Checked) {
                FList[e.Position].Checked = false;
            } else {
                FList[e.Position].Checked = true;
            }
            ((VPTabListViewAdapter)TabListView.Adapter).NotifyDataSetChanged();
        }

        /// <summary>
        /// On OK, FList becomes the new value and FListBak takes FList's order; on cancel, FList is
        /// refilled from FListBak. FList is cleared and refilled, not replaced, because the adapter
        /// holds that same list object.
        /// </summary>
        public override void OnDialogClosed(bool positiveResult) {
            if (positiveResult) {
                string val = "";
                // Ordered editors save every item's code in list order and ignore Checked.
                // Example: items with codes 4, 0 and 2 in that order give "4,0,2".
                if (editorType == EditorType.TabOrder ||
                                editorType == EditorType.TabButton ||
                                editorType == EditorType.TabNofifButton) {
                    for (int i = 0; i < FList.Count; i++) {
                        var item = FList[i];
                        if (i == 0) {
                            val = "" + item.Type;
                        } else {
                            val = val + "," + item.Type;
                        }
                    }
                } else {
                    // Level editors save only checked items, first item then second. Example:
                    // first unchecked and second checked with code 2 gives "2", which the next
                    // bind shows as the first, checked item; none checked gives "", the unchecked
                    // default.
                    var item = FList[0];
                    if (item.Checked) {
                        val = "" + item.Type;
                    }
                    item = FList[1];
                    if (item.Checked) {
                        if (val == "") {
                            val = "" + item.Type;
                        } else {
                            val = val + "," + item.Type;
                        }
                    }
                }
                // The value is stored only if the preference's change listener accepts it; the
                // snapshot below is refreshed either way.
                if (Preference.CallChangeListener(new Java.Lang.String(val))) {
                    ((ViewpagerEditor)Preference).PreferenceValue = val;
                }
                FListBak.Clear();
                for (int i = 0; i < FList.Count; i++) {
                    FListBak.Add(FList[i]);
                }
            } else {
                FList.Clear();
                for (int i = 0; i < FListBak.Count; i++) {
                    FList.Add(FListBak[i]);
                }
            }
        }

        /// <summary>
        /// Maps the button code that also indexes the ButtonTypeValueDirection names to a mipmap
        /// drawable id; codes outside 0 to 24 give -1.
        /// </summary>
        private int GetImageButtonIdFromIndex(int index) {
            switch (index) {
                case 0:
                    return Resource.Mipmap.icons8_previous_white;
                case 1:
                    return Resource.Mipmap.icons8_skip_button_white;
                case 2:
                    return Resource.Mipmap.icons8_pause_button_white;
                case 3:
                    return Resource.Mipmap.icons8_fast_forward_white;
                case 4:
                    return Resource.Mipmap.icons8_stop_white;
                case 5:
                    return Resource.Mipmap.icons8_info_white;
                case 6:
                    return Resource.Mipmap.icons8_scan_white;
                case 7:
                    return Resource.Mipmap.icons8_menu_white;
                case 8:
                    return Resource.Mipmap.icons8_rewind_white;
                case 9:
                    return Resource.Mipmap.icons8_list_white;
                case 10:
                    return Resource.Mipmap.icons8_noteventrail2_yellow_eye_centered;
                case 11:
                    return Resource.Mipmap.icons8_expand_white;
                case 12:
                    return Resource.Mipmap.icons8_rptrail1_grey;
                case 13:
                    return Resource.Mipmap.icons8_download_white;
                case 14:
                    return Resource.Mipmap.icons8_regular_playback_white;
                case 15:
                    return Resource.Mipmap.icons8_repeat_white;
                case 16:
                    return Resource.Mipmap.icons8_rptrail1;
                case 17:
                    return Resource.Mipmap.icons8_eq_white;
                case 18:
                    return Resource.Mipmap.icons8_noteventrail1_green_eye_centered;
                case 19:
                    return Resource.Mipmap.icons8_ppt_white;
                case 20:
                    return Resource.Mipmap.icons8_loop_white;
                case 21:
                    return Resource.Mipmap.icons8_grid_layout_white;
                case 22:
                    return Resource.Mipmap.icons8_rich_text_white;
                case 23:
                    return Resource.Mipmap.notification_icon_kuchipaku;
                case 24:
                    return Resource.Mipmap.icons8_renew_white;
                default:
                    return -1;
            }
        }
        /// <summary>
        /// Releases the Java peers of the title, the adapter and the list view. The
        /// null-conditional calls cover a dialog whose view was never bound, and the nulled fields
        /// are assigned again by the next bind.
        /// </summary>
        public override void OnDetach() {
            base.OnDetach();
            TitleTextView?.Dispose();
            TitleTextView = null;
            TabListView?.Adapter?.Dispose();
            TabListView?.Dispose();
            TabListView = null;
        }
    }
}

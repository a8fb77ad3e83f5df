/*
 * Shows a grid of preset colors in a dialog, reports the tapped color to the host activity through
 * IOnColorSamplePickedListener, and closes. OnCreateDialog turns the packed color table into
 * opaque Color values and stores them in items. It gives the same list to
 * ColorSamplePickerListViewAdapter, so a grid position indexes both. OnDestroy unhooks the click
 * handler and disposes the adapter and grid.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Content;
using static Android.Views.View;
using Android.Graphics;

namespace LMZa
{
    public class ColorSamplePicker : Android.Support.V4.App.DialogFragment
    {
        private GridView FGridView;

        /// <summary>
        /// Preset colors packed as 0xAARRGGBB with an alpha byte of 0; OnCreateDialog forces alpha
        /// to 255, so every cell is shown opaque. Cells follow this order, and equal values such as
        /// Cyan and Aqua appear as two separate cells.
        /// </summary>
        int[] colors = new int[]{
                        0x00000000, //透明
                        0x00696969, //DimGray
                        0x00808080, //Gray
                        0x00A9A9A9, //DarkGray
                        0x00C0C0C0, //Silver
                        0x00D3D3D3, //LightGray
                        0x00DCDCDC, //Gainsboro
                        0x00F5F5F5, //WhiteSmoke
                        0x00FFFFFF, //White
                        0x00FFFAFA, //Snow
                        0x00F8F8FF, //GhostWhite
                        0x00FFFAF0, //FloralWhite
                        0x00FAF0E6, //Linen
                        0x00FAEBD7, //AntiqueWhite
                        0x00FFEFD5, //PapayaWhip
                        0x00FFEBCD, //BlanchedAlmond
                        0x00FFE4C4, //Bisque
                        0x00FFE4B5, //Moccasin
                        0x00FFDEAD, //NavajoWhite
                        0x00FFDAB9, //PeachPuff
                        0x00FFE4E1, //MistyRose
                        0x00FFF0F5, //LavenderBlush
                        0x00FFF5EE, //SeaShell
                        0x00FDF5E6, //OldLace
                        0x00FFFFF0, //Ivory
                        0x00F0FFF0, //HoneyDew
                        0x00F5FFFA, //MintCream
                        0x00F0FFFF, //Azure
                        0x00F0F8FF, //AliceBlue
                        0x00E6E6FA, //Lavender
                        0x00B0C4DE, //LightSteelBlue
                        0x00778899, //LightSlateGray
                        0x00708090, //SlateGray
                        0x004682B4, //SteelBlue
                        0x004169E1, //RoyalBlue
                        0x00191970, //MidnightBlue
                        0x00000080, //Navy
                        0x0000008B, //DarkBlue
                        0x000000CD, //MediumBlue
                        0x000000FF, //Blue
                        0x001E90FF, //DodgerBlue
                        0x006495ED, //CornflowerBlue
                        0x0000BFFF, //DeepSkyBlue
                        0x0087CEFA, //LightSkyBlue
                        0x0087CEEB, //SkyBlue
                        0x00ADD8E6, //LightBlue
                        0x00B0E0E6, //PowderBlue
                        0x00AFEEEE, //PaleTurquoise
                        0x00E0FFFF, //LightCyan
                        0x0000FFFF, //Cyan
                        0x0000FFFF, //Aqua
                        0x0040E0D0, //Turquoise
                        0x0048D1CC, //MediumTurquoise
                        0x0000CED1, //DarkTurquoise
                        0x0020B2AA, //LightSeaGreen
                        0x005F9EA0, //CadetBlue
                        0x00008B8B, //DarkCyan
                        0x00008080, //Teal
                        0x002F4F4F, //DarkSlateGray
                        0x00006400, //DarkGreen
                        0x00008000, //Green
                        0x00228B22, //ForestGreen
                        0x002E8B57, //SeaGreen
                        0x003CB371, //MediumSeaGreen
                        0x0066CDAA, //MediumAquamarine
                        0x008FBC8F, //DarkSeaGreen
                        0x007FFFD4, //Aquamarine
                        0x0098FB98, //PaleGreen
                        0x0090EE90, //LightGreen
                        0x0000FF7F, //SpringGreen
                        0x0000FA9A, //MediumSpringGreen
                        0x007CFC00, //LawnGreen
                        0x007FFF00, //Chartreuse
                        0x00ADFF2F, //GreenYellow
                        0x0000FF00, //Lime
                        0x0032CD32, //LimeGreen
                        0x009ACD32, //YellowGreen
                        0x00556B2F, //DarkOliveGreen
                        0x006B8E23, //OliveDrab
                        0x00808000, //Olive
                        0x00BDB76B, //DarkKhaki
                        0x00EEE8AA, //PaleGoldenRod
                        0x00FFF8DC, //Cornsilk
                        0x00F5F5DC, //Beige
                        0x00FFFFE0, //LightYellow
                        0x00FAFAD2, //LightGoldenRodYellow
                        0x00FFFACD, //LemonChiffon
                        0x00F5DEB3, //Wheat
                        0x00DEB887, //BurlyWood
                        0x00D2B48C, //Tan
                        0x00F0E68C, //Khaki
                        0x00FFFF00, //Yellow
                        0x00FFD700, //Gold
                        0x00FFA500, //Orange
                        0x00F4A460, //SandyBrown
                        0x00FF8C00, //DarkOrange
                        0x00DAA520, //GoldenRod
                        0x00CD853F, //Peru
                        0x00B8860B, //DarkGoldenRod
                        0x00D2691E, //Chocolate
                        0x00A0522D, //Sienna
                        0x008B4513, //SaddleBrown
                        0x00800000, //Maroon
                        0x008B0000, //DarkRed
                        0x00A52A2A, //Brown
                        0x00B22222, //FireBrick
                        0x00CD5C5C, //IndianRed
                        0x00BC8F8F, //RosyBrown
                        0x00E9967A, //DarkSalmon
                        0x00F08080, //LightCoral
                        0x00FA8072, //Salmon
                        0x00FFA07A, //LightSalmon
                        0x00FF7F50, //Coral
                        0x00FF6347, //Tomato
                        0x00FF4500, //OrangeRed
                        0x00FF0000, //Red
                        0x00DC143C, //Crimson
                        0x00C71585, //MediumVioletRed
                        0x00FF1493, //DeepPink
                        0x00FF69B4, //HotPink
                        0x00DB7093, //PaleVioletRed
                        0x00FFC0CB, //Pink
                        0x00FFB6C1, //LightPink
                        0x00D8BFD8, //Thistle
                        0x00FF00FF, //Magenta
                        0x00FF00FF, //Fuchsia
                        0x00EE82EE, //Violet
                        0x00DDA0DD, //Plum
                        0x00DA70D6, //Orchid
                        0x00BA55D3, //MediumOrchid
                        0x009932CC, //DarkOrchid
                        0x009400D3, //DarkViolet
                        0x008B008B, //DarkMagenta
                        0x00800080, //Purple
                        0x004B0082, //Indigo
                        0x00483D8B, //DarkSlateBlue
                        0x008A2BE2, //BlueViolet
                        0x009370DB, //MediumPurple
                        0x006A5ACD, //SlateBlue
                        0x007B68EE, //MediumSlateBlue
                };


        /// <summary>
        /// Colors in grid order; the adapter holds this same list, and the click handler indexes it
        /// by position.
        /// </summary>
        private List<Android.Graphics.Color> items;

        /// <summary>
        /// Null when the host is not a ColorEditorActivity; a tap then only closes the dialog.
        /// </summary>
        private IOnColorSamplePickedListener ColorSamplePickedListener;
        public interface IOnColorSamplePickedListener
        {
            void OnColorSamplePicked(Android.Graphics.Color color);
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            ColorSamplePickedListener = Activity as ColorEditorActivity;
        }


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {


            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {


            // The builder and the inflated view wrapper are disposed as their using blocks end,
            // after Create has produced the dialog that is returned.
            using (AlertDialog.Builder builder = new AlertDialog.Builder(Activity, Resource.Style.Theme_Dialog_Translucent))
            {



                using (var view = (Application.Context.GetSystemService(
                    Context.LayoutInflaterService) as LayoutInflater).Inflate(Resource.Layout.StartUpColorSamplePicker, null))
                {
                    builder.SetView(view);

                    var dialog = builder.Create();
                    // Places the dialog at the top of the screen.
                    dialog.Window.Attributes.Gravity = GravityFlags.Top;

                    items = new List<Android.Graphics.Color>();

                    for (int i = 0; i < colors.Length; i++)
                    {

                        // Example: 0x00FF0000 (Red) gives A=0, R=255, G=0, B=0, and setting A to
                        // 255 makes it opaque red.
                        Android.Graphics.Color _Color = new Android.Graphics.Color(colors[i]);
                        _Color.A = 255;
                        items.Add(_Color);
                    }

                    FGridView = view.FindViewById<Android.Widget.GridView>(Resource.Id.StartUpColorSamplePickerGridView1);
                    // The adapter gets the same list the click handler reads, so a position maps
                    // to the same color in both.
                    FGridView.Adapter = new ColorSamplePickerListViewAdapter(items);
                    FGridView.ItemClick += FGridView_ItemClick;

                    return dialog;

                }

            }


        }

        private void FGridView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            // Reports the color at the tapped position, then closes the dialog.
            ColorSamplePickedListener?.OnColorSamplePicked(items[e.Position]);
            Dismiss();


        }

        /// <summary>
        /// Runs base teardown first, then drops the listener, unhooks the handler and disposes the
        /// adapter and grid wrappers. FGridView is used without a null check here, so
        /// OnCreateDialog must have set it.
        /// </summary>
        public override void OnDestroy()
        {

            base.OnDestroy();
            ColorSamplePickedListener = null;

            FGridView.ItemClick -= FGridView_ItemClick;
            FGridView.Adapter.Dispose();
            FGridView.Dispose();
            FGridView = null;

        }


    }
}

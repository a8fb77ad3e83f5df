/*
 * Holds one editable list entry: display name, integer code, check state and icon id.
 */
namespace LMZa {
    public class ClassVPSetting {
        public string Name;
        public int Type;
        public bool Checked;
        public int IconID;
    }
}

/*
 * Data holder for one panel display pattern, identified by PatternID, which PanelSettingManage
 * reads and writes as one 15-field CSV line.
 */
namespace LMZa
{
    public class PanelSetting
    {
        /// <summary>このデータのId
        /// </summary>
        public int PatternID;
        public bool TextDropshadow;
        public bool SpeanaTransparent;
        public int PeakHold;
        public int SpeanaType;
        public int SpeanaBarNumber;
        public int SpeanaPeakHoldSpeed;
        public int SpeanaPeakHoldTime;
        public int SpeanaBarWidth;
        public int SpeanaDownSpeed;
        /// <summary>
        /// The five fields ending in Land form a second set of the five fields above.
        /// </summary>
        public int SpeanaBarNumberLand;
        public int SpeanaPeakHoldSpeedLand;
        public int SpeanaPeakHoldTimeLand;
        public int SpeanaBarWidthLand;
        public int SpeanaDownSpeedLand;
    }
}

/*
 * Names the player's buttons with explicit integer values. Values 0 through 24 run without gaps,
 * while BtnExtra and BtnDummy sit apart at 98 and 99, so code that casts integers to this type or
 * loops over a numeric range must allow for that gap.
 */
namespace LMZa
{
    public enum ButtonType
    {
        BtnHistory          = 0,
        BtnRW               = 1,
        BtnPlayPause        = 2,
        BtnFF               = 3,
        BtnBack             = 4,
        BtnNext             = 5,
        BtnRandom           = 6,
        BtnRestore          = 7,
        BtnSpeana           = 8,
        BtnControl          = 9,
        BtnDigest           = 10,
        BtnSearch           = 11,
        BtnSleep            = 12,
        BtnAlarm            = 13,
        BtnHold             = 14,
        BtnEQ               = 15,
        BtnSetting          = 16,
        BtnExit             = 17,
        BtnReload           = 18,
        BtnTracking         = 19,
        BtnPlaylist         = 20,
        BtnEditor           = 21,
        BtnArtWork          = 22,
        BtnMDX              = 23,
        BtnLyrics           = 24,
        BtnExtra            = 98,
        BtnDummy            = 99
    }
}

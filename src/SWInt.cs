/*
 * Collects Win32 constants for driving windows directly: animation flags for showing and hiding
 * windows, standard message numbers, and a block of application-defined messages numbered up from
 * WM_USER.
 */
using PelnoVo;

namespace PelnoVo
{
    /// <summary>
    /// Each flag is a single bit, so the flags combine with OR; for example, AW_SLIDE |
    /// AW_HOR_POSITIVE is 0x00040001. The enum has no Flags attribute, so ToString prints such a
    /// combination as a plain number.
    /// </summary>
    public enum AW_FLAG : int
    {
        AW_HOR_POSITIVE = 0x00000001,
        AW_HOR_NEGATIVE = 0x00000002,
        AW_VER_POSITIVE = 0x00000004,
        AW_VER_NEGATIVE = 0x00000008,
        AW_CENTER = 0x00000010,
        AW_HIDE = 0x00010000,
        AW_ACTIVATE = 0x00020000,
        AW_SLIDE = 0x00040000,
        AW_BLEND = 0x00080000,
    };

    public struct WINPROC
    {
        public const int WM_USER = 0x0400;
        /// <summary>
        /// WM_USER_MAX is 1024 + 99 = 1123, so every PB_CUSTOM value below, the largest being 1112,
        /// lies inside WM_USER..WM_USER_MAX.
        /// </summary>
        public const int WM_USER_MAX = WM_USER + 99;
        public const int WM_NOTIFY = 0x004E;
        /// <summary>
        /// These are uint while the message numbers above are int, so storing one in an int, or
        /// passing it where an int is expected, needs an explicit cast.
        /// </summary>
        public const uint WM_SETTEXT = 0x000C;
        public const uint WM_GETTEXT = 0x000D;
        public const uint EM_SETSEL = 0x00B1;
        public const uint WM_GETTEXTLENGTH = 0x000E;
        /// <summary>
        /// SMTO_ABORTIFHUNG is an option flag for SendMessageTimeout, not a message number.
        /// </summary>
        public const uint SMTO_ABORTIFHUNG = 0x0002;
        public const int BM_CLICK = 0x00F5;

        /// <summary>
        /// Each PB_CUSTOMn equals WM_USER + (n - 1), so PB_CUSTOM60 is 1024 + 59 = 1083.
        /// </summary>
        public const int PB_CUSTOM1 = WM_USER;  //1024
        public const int PB_CUSTOM2 = WM_USER + 1;  //1025
        public const int PB_CUSTOM3 = WM_USER + 2;  //1026
        public const int PB_CUSTOM4 = WM_USER + 3;  //1027
        public const int PB_CUSTOM5 = WM_USER + 4;  //1028
        public const int PB_CUSTOM6 = WM_USER + 5;  //1029
        public const int PB_CUSTOM7 = WM_USER + 6;  //1030
        public const int PB_CUSTOM8 = WM_USER + 7;  //1031
        public const int PB_CUSTOM9 = WM_USER + 8;  //1032
        public const int PB_CUSTOM10 = WM_USER + 9;  //1033
        public const int PB_CUSTOM11 = WM_USER + 10; //1034
        public const int PB_CUSTOM12 = WM_USER + 11; //1035
        public const int PB_CUSTOM13 = WM_USER + 12; //1036
        public const int PB_CUSTOM14 = WM_USER + 13; //1037
        public const int PB_CUSTOM15 = WM_USER + 14; //1038
        public const int PB_CUSTOM16 = WM_USER + 15; //1039
        /// <summary>
        /// The numbering jumps from PB_CUSTOM16 (1039) to PB_CUSTOM60 (1083), so the numbers
        /// between them carry no name in this struct.
        /// </summary>
        public const int PB_CUSTOM60 = WM_USER + 59; //1083
        public const int PB_CUSTOM61 = WM_USER + 60; //1084
        public const int PB_CUSTOM62 = WM_USER + 61; //1085
        public const int PB_CUSTOM63 = WM_USER + 62; //1086
        public const int PB_CUSTOM64 = WM_USER + 63; //1087
        public const int PB_CUSTOM65 = WM_USER + 64; //1088
        public const int PB_CUSTOM66 = WM_USER + 65; //1089
        public const int PB_CUSTOM67 = WM_USER + 66; //1090
        public const int PB_CUSTOM68 = WM_USER + 67; //1091
        public const int PB_CUSTOM69 = WM_USER + 68; //1092
        public const int PB_CUSTOM70 = WM_USER + 69; //1093
        public const int PB_CUSTOM71 = WM_USER + 70; //1094
        public const int PB_CUSTOM72 = WM_USER + 71; //1095
        public const int PB_CUSTOM73 = WM_USER + 72; //1096
        public const int PB_CUSTOM74 = WM_USER + 73; //1097
        public const int PB_CUSTOM75 = WM_USER + 74; //1098
        public const int PB_CUSTOM76 = WM_USER + 75; //1099
        public const int PB_CUSTOM77 = WM_USER + 76; //1100
        public const int PB_CUSTOM78 = WM_USER + 77; //1101
        public const int PB_CUSTOM79 = WM_USER + 78; //1102
        public const int PB_CUSTOM80 = WM_USER + 79; //1103
        public const int PB_CUSTOM81 = WM_USER + 80; //1104
        public const int PB_CUSTOM82 = WM_USER + 81; //1105
        public const int PB_CUSTOM83 = WM_USER + 82; //1106
        public const int PB_CUSTOM84 = WM_USER + 83; //1107
        public const int PB_CUSTOM85 = WM_USER + 84; //1108
        public const int PB_CUSTOM86 = WM_USER + 85; //1109
        public const int PB_CUSTOM87 = WM_USER + 86; //1110
        public const int PB_CUSTOM88 = WM_USER + 87; //1111
        public const int PB_CUSTOM89 = WM_USER + 88; //1112
    }
}

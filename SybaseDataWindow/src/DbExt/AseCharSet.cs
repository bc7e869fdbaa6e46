/*
 * Holds a fixed table of 53 character sets as three parallel arrays, where one index selects a
 * set's name, its numeric ID and its value in utf8Bytes. The static constructor builds all three
 * arrays once, before the class is first used, so callers reading charsetID or utf8Bytes see a
 * filled table. Only the two short arrays are public; the names array is private to the class.
 */
namespace Sybase.DataWindow.DbExt
{
    class AseCharSet
    {       
		/// <summary>
		/// Numeric ID for each character set. No two entries share an ID, so an ID found here maps
		/// back to exactly one index.
		/// </summary>
		public static readonly short[] charsetID;
		/// <summary>
		/// Holds a per-set value from 1 to 3, as filled below. For example, index 52 (UTF8) holds 1
		/// and index 0 (BIG5) holds 2.
		/// </summary>
		public static readonly short[] utf8Bytes;
        private static readonly string[] names;
        /// <summary>
        /// Length of all three arrays. It must be at least one past the highest index assigned
        /// below (52), or the static constructor throws and the type cannot be initialized. Adding
        /// an entry means raising this number.
        /// </summary>
        private static readonly short size = 53;

        /// <summary>
        /// Runs once per application domain, after the static field initializers, so size is
        /// already 53 when this body runs.
        /// </summary>
        static AseCharSet()
        {
			// All three arrays get the same length, so any index valid in one is valid in the
			// others.
			charsetID = new short[size];
			utf8Bytes = new short[size];
            names = new string[size];
            // Each line fills one index across the three arrays. Keep the three assignments on a
            // line at the same index so that no row mixes data from two character sets.
            names[0] = "BIG5";	charsetID[0] = 161; utf8Bytes[0] = 2;
            names[1] = "BIG5HK";	charsetID[1] = 168; utf8Bytes[1] = 2;
            names[2] = "CP437";	charsetID[2] = 3; utf8Bytes[2] = 3;
            names[3] = "CP850";	charsetID[3] = 2; utf8Bytes[3] = 3;
            names[4] = "CP852";	charsetID[4] = 21; utf8Bytes[4] = 3;
            names[5] = "CP855";	charsetID[5] = 51; utf8Bytes[5] = 3;
            names[6] = "CP857"; charsetID[6] = 93; utf8Bytes[6] = 3;
            names[7] = "CP858";	charsetID[7] = 197; utf8Bytes[7] = 3;
            names[8] = "CP860";	charsetID[8] = 9; utf8Bytes[8] = 3;
            names[9] = "CP864";	charsetID[9] = 66; utf8Bytes[9] = 3;
            names[10] = "CP866";  charsetID[10] = 52; utf8Bytes[10] = 3;
            names[11] = "CP869";  charsetID[11] = 72; utf8Bytes[11] = 3;
            names[12] = "CP874";  charsetID[12] = 101; utf8Bytes[12] = 3;
            names[13] = "CP932";  charsetID[13] = 144; utf8Bytes[13] = 3;
            names[14] = "CP936";  charsetID[14] = 171; utf8Bytes[14] = 2;
            names[15] = "CP950";  charsetID[15] = 165; utf8Bytes[15] = 2;
            names[16] = "CP1250"; charsetID[16] = 22; utf8Bytes[16] = 3;
            names[17] = "CP1251"; charsetID[17] = 53; utf8Bytes[17] = 3;
            names[18] = "CP1252"; charsetID[18] = 13; utf8Bytes[18] = 3;
            names[19] = "CP1253"; charsetID[19] = 73; utf8Bytes[19] = 3;
            names[20] = "CP1254"; charsetID[20] = 92; utf8Bytes[20] = 3;
            names[21] = "CP1255"; charsetID[21] = 81; utf8Bytes[21] = 3;
            names[22] = "CP1256"; charsetID[22] = 62; utf8Bytes[22] = 3;
            names[23] = "CP1257"; charsetID[23] = 30; utf8Bytes[23] = 3;
            names[24] = "CP1258"; charsetID[24] = 120; utf8Bytes[24] = 3;
            names[25] = "DECKANJI";	charsetID[25] = 142; utf8Bytes[25] = 2;
            names[26] = "EUCCNS";	charsetID[26] = 160; utf8Bytes[26] = 2;
            names[27] = "EUCGB";	charsetID[27] = 170; utf8Bytes[27] = 2;
            names[28] = "EUCJIS";	charsetID[28] = 140; utf8Bytes[28] = 2;
            names[29] = "EUCKSC";	charsetID[29] = 150; utf8Bytes[29] = 2;
            names[30] = "GB18030"; charsetID[30] = 173; utf8Bytes[30] = 2;
            names[31] = "GREEK8";	charsetID[31] = 71; utf8Bytes[31] = 2;
            names[32] = "ISO15";	charsetID[32] = 14; utf8Bytes[32] = 3;
            names[33] = "ISO88592";  charsetID[33] = 20; utf8Bytes[33] = 2;
            names[34] = "ISO88595";  charsetID[34] = 50; utf8Bytes[34] = 3;
            names[35] = "ISO88596";  charsetID[35] = 60; utf8Bytes[35] = 2;
            names[36] = "ISO88597";  charsetID[36] = 70; utf8Bytes[36] = 3;
            names[37] = "ISO88598";  charsetID[37] = 80; utf8Bytes[37] = 3;
            names[38] = "ISO88599";  charsetID[38] = 90; utf8Bytes[38] = 2;
            names[39] = "ISO_1";	charsetID[39] = 1; utf8Bytes[39] = 2;
            names[40] = "KOI8";	charsetID[40] = 55; utf8Bytes[40] = 3;
            names[41] = "MAC";	charsetID[41] = 5; utf8Bytes[41] = 3;
            names[42] = "MAC_CYR"; charsetID[42] = 56; utf8Bytes[42] = 3;
            names[43] = "MAC_EE";	charsetID[43] = 23; utf8Bytes[43] = 3;
            names[44] = "MAC_EURO";	charsetID[44] = 198; utf8Bytes[44] = 3;
            names[45] = "MACGRK2"; charsetID[45] = 74; utf8Bytes[45] = 3;
            names[46] = "MACTURK"; charsetID[46] = 94; utf8Bytes[46] = 3;
            names[47] = "ROMAN8";  charsetID[47] = 4; utf8Bytes[47] = 3;
            names[48] = "ROMAN9";  charsetID[48] = 218; utf8Bytes[48] = 3;
            names[49] = "SJIS";	charsetID[49] = 141; utf8Bytes[49] = 3;
            names[50] = "TIS620";   charsetID[50] = 100; utf8Bytes[50] = 3;
            names[51] = "TURKISH8"; charsetID[51] = 91; utf8Bytes[51] = 3;
            names[52] = "UTF8";	charsetID[52] = 190; utf8Bytes[52] = 1;
        }
    }
}

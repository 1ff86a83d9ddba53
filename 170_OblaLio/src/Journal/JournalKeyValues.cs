namespace OblaLio.Journal
{
    /// <summary>
    /// The action values a journal line names after its CLICK key (a window, tree or panel action), each written as its
    /// own name; the journal runner replays a line by the same names.
    /// </summary>
    public static class JournalKeyValues
    {
        public const string AC = "AC";
        public const string CA = "CA";
        public const string DC = "DC";
        public const string ISMM = "ISMM";
        public const string MD = "MD";
        public const string MDC = "MDC";
        public const string MER = "MER";
        public const string MLV = "MLV";
        public const string MM = "MM";
        public const string MTC = "MTC";
        public const string MU = "MU";
        public const string OD = "OD";
        public const string OS = "OS";
        public const string OW = "OW";
        public const string SBB = "SBB";
        public const string SBL = "SBL";
        public const string SBR = "SBR";
        public const string SBT = "SBT";
        public const string SHP = "SHP";
        public const string SIC = "SIC";
        public const string STT = "STT";
        public const string TA = "TA";
        public const string TAS = "TAS";
        public const string TC = "TC";
        public const string TD = "TD";
        public const string TDD = "TDD";
        public const string TDO = "TDO";
        public const string TFC = "TFC";
        public const string TFE = "TFE";
        public const string TGS = "TGS";
        public const string TL = "TL";
        public const string TM = "TM";
        public const string TRC = "TRC";
        public const string TRN = "TRN";
        public const string TVS = "TVS";
    }
}

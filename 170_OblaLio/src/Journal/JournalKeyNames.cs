namespace OblaLio.Journal
{
    /// <summary>
    /// The keys of a journal line's "KEY=value" pairs (the step, the window or control acted on, its data and the
    /// units settings), each written as its own name; the journal runner reads a line back by the same names.
    /// </summary>
    public static class JournalKeyNames
    {
        public const string CVR = "CVR";
        public const string DC = "DC";
        public const string DT = "DT";
        public const string DWGExport = "DWGExport";
        public const string DWGImport = "DWGImport";
        public const string EIT = "EIT";
        public const string HR = "HR";
        public const string JAE = "JAE";
        public const string KC = "KC";
        public const string MC = "MC";
        public const string MI = "MI";
        public const string PS = "PS";
        public const string RI = "RI";
        public const string RS = "RS";
        public const string S = "S";
        public const string SAI = "SAI";
        public const string SCA = "SCA";
        public const string SCR = "SCR";
        public const string SCTR = "SCTR";
        public const string SCV = "SCV";
        public const string SCVP = "SCVP";
        public const string SE = "SE";
        public const string SEP = "SEP";
        public const string SEPP = "SEPP";
        public const string SEPT = "SEPT";
        public const string SF = "SF";
        public const string SFG = "SFG";
        public const string SFP = "SFP";
        public const string SFPR = "SFPR";
        public const string SFR = "SFR";
        public const string SGD = "SGD";
        public const string SGP = "SGP";
        public const string SMP = "SMP";
        public const string SOTG = "SOTG";
        public const string SSB = "SSB";
        public const string ShowStoredSelection = "ShowStoredSelection";
        public const string TQ = "TQ";
        public const string UAP = "UAP";
        public const string UAS = "UAS";
        public const string UAT = "UAT";
        public const string UAZ = "UAZ";
        public const string UAlternate = "UAlternate";
        public const string UAlternateSecondary = "UAlternateSecondary";
        public const string UApplyToCurrentObject = "UApplyToCurrentObject";
        public const string UApplyToFutureDocuments = "UApplyToFutureDocuments";
        public const string UDD = "UDD";
        public const string UDP = "UDP";
        public const string UDensityDerived = "UDensityDerived";
        public const string UDensityLength = "UDensityLength";
        public const string UDensityMass = "UDensityMass";
        public const string UED = "UED";
        public const string UEndAlternate = "UEndAlternate";
        public const string UEndAlternateSecondary = "UEndAlternateSecondary";
        public const string UEndSecondary = "UEndSecondary";
        public const string UFS = "UFS";
        public const string UHasOverrideUnits = "UHasOverrideUnits";
        public const string ULD = "ULD";
        public const string ULS = "ULS";
        public const string ULT = "ULT";
        public const string UMassType = "UMassType";
        public const string UNL = "UNL";
        public const string USB = "USB";
        public const string USD = "USD";
        public const string USM = "USM";
        public const string USS = "USS";
        public const string USecondary = "USecondary";
        public const string UTT = "UTT";
        public const string UTZ = "UTZ";
        public const string UnitsMinorTickInterval = "UnitsMinorTickInterval";
        public const string UnitsMinorsInMajor = "UnitsMinorsInMajor";
        public const string WC = "WC";
        public const string ZF = "ZF";
    }
}

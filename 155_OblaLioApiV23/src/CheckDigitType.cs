namespace OblaLio.Api.V23
{
    /// <summary>
    /// Check-digit methods of a barcode; the members of OblaLio.Annotations.CheckDigitMethod, in
    /// its order, which CheckDigitMethodHelper maps them to by name (its UPU alias of
    /// SwedishPostal has no member of its own here).
    /// </summary>
    public enum CheckDigitType
    {
        None,
        Standard,
        Mod10,
        Mod43,
        Mod47_2,
        DPLeit,
        DPIdent,
        Code11_1,
        Code11_2,
        USPSPostnet,
        MSI_1,
        MSI_2,
        Plessey,
        EAN8,
        EAN13,
        UPCA,
        UPCE,
        EAN128,
        Code128,
        RM4SCC,
        PZN,
        Mod11W7,
        EAN14,
        Mod10Kor,
        Mod10Pla,
        Mod10ItlPst25,
        Mod36,
        Mod16,
        Mod10Luhn,
        VIN,
        Mod10LuhnRev,
        Mod23PPSN,
        Mod10IMPackage,
        Mod11W10,
        SwedishPostal,
        Mod11W9,
        Mod37WP2
    }
}

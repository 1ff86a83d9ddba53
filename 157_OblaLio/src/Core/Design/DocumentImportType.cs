namespace OblaLio.Core.Design
{
    public enum DocumentImportType
    {
        /// <summary>
        /// Every value except HeavyWeight makes NeedToCreateExternalPart return true.
        /// </summary>
        FeatherWeight = 0,
        ImportAsLightWeight = 1,
        ConvertToLightWeight = 2,
        ImportAsHeavyScdocAndConvertToLightWeight = 3,
        HeavyWeight = 4,

        // The stages the import command records while it translates (new numbers after HeavyWeight).
        BruteForce = 5,
        Display = 6,
        ExternalCachedGroup = 7,
        ExternalCachedPart = 8,
        ExternalRuntimeGroup = 9,
        ExternalRuntimePart = 10,
        FullWithPmi = 11,
        Internal = 12,
        LightOnly = 13,
        PmiOnly = 14,
        SmallAssembly = 15,
        StructuralFemBodyLightweightMode = 16,

        // The import command's spellings of the members above (as its DecideDocumentImportType
        // reads the lightweight settings): a normal import is the heavyweight one, and so is a
        // plain import with no lightweight step.
        ImportNormal = HeavyWeight,
        Import = HeavyWeight,
        None = HeavyWeight,
        ImportLightWeight = ImportAsLightWeight,
        ImportDefLightWeight = ConvertToLightWeight,
        LightWeightShowByDefault = ImportAsHeavyScdocAndConvertToLightWeight,
        ImportFeatherWeight = FeatherWeight,
    }
}

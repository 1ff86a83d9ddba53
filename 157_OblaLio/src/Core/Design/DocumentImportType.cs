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
    }
}

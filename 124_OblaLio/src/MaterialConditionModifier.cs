/*
 * Material condition modifiers of a tolerance: three distinct values, RFS, LMC and MMC, and many
 * aliases of each; RFS is zero, so a default or None value means regardless of feature size.
 */
namespace OblaLio
{
    public enum MaterialConditionModifier
    {
        RFS,
        LMC,
        MMC,
        /// <summary>No modifier shown: regardless of feature size applies (the zero default).</summary>
        None = RFS,
        /// <summary>
        /// Aliases share their target's number, so Enum.ToString may return any name that has that
        /// value.
        /// </summary>
        RegardlessOfFeatureSize = RFS,
        RegardlessOfSize = RFS,
        RegardlessOfMaterialBoundary = RFS,
        Least = LMC,
        LeastMaterial = LMC,
        LeastMaterialCondition = LMC,
        LeastMaterialBoundary = LMC,
        Maximum = MMC,
        MaximumMaterial = MMC,
        MaximumMaterialCondition = MMC,
        MaximumMaterialBoundary = MMC
    }
}

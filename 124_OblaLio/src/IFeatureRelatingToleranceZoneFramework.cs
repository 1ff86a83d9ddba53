/*
 * Read-only pairing of a tolerance value with an int count of repeated datum references.
 */
namespace OblaLio{
    public partial interface IFeatureRelatingToleranceZoneFramework {
        
        IToleranceValue ToleranceValue { get; }
        
        int RepeatedDatumReferences { get; }
    }
}

namespace Melmedex.Toolkit.Wpf.Guides.Placement
{
    /// <summary>
    /// The weightings a placement field combines.
    /// </summary>
    [System.Flags]
    public enum WeightedFieldCalculationTypes
    {
        ObstructionAvoidance = 1,
        PreferredAngle = 2,
        TargetProximity = 4
    }
}

namespace OblaLio
{
    public enum ToleranceValueElementType
    {
        /// <summary>
        /// Only the first member has an explicit value, 0; the rest follow by order.
        /// </summary>
        ToleranceValue = 0,
        ToleranceValue2,

        UnitValue,
        UnequallyDisposedProfileValue,
        MaterialConditionModifier,
        FreeStateSymbol,
        TangentPlaneSymbol,
        StatisticalToleranceSymbol,
        ProjectedToleranceZone,
        MedianFeatureSymbol,
        ProjectedToleranceZoneSymbol = ProjectedToleranceZone
    }
}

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
        // A positional modifier of the frame and a tolerance value tied to the datum system: their own
        // kinds after MedianFeatureSymbol.
        PositionalModifierType,
        DatumBasedToleranceValue,
        ProjectedToleranceZoneSymbol = ProjectedToleranceZone,
        // The tolerance-zone display's spellings of the kinds above.
        ToleranceValueType = ToleranceValue,
        Modifier = MaterialConditionModifier,
        FreeStateType = FreeStateSymbol,
        TangentPlaneType = TangentPlaneSymbol,
        StatisticalToleranceType = StatisticalToleranceSymbol
    }
}

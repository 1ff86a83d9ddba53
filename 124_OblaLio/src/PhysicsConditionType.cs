namespace OblaLio
{
    /// <summary>
    /// Values are implicit, so reordering would change the stored numbers. Unknown is zero.
    /// </summary>
    public enum PhysicsConditionType
    {
        Unknown,
        Gravity,
        Support,
        Force,
        AddedMass,
        Pressure,
        Moment,
        Bearing,
        Displacement,
        BoltPreload,
        AutoContact,
        Joint,
        Contact,
        Flow,
        Inlet,
        Outlet,
        Heat,
        Temperature,
        Convection,
        Insulated,
        Wall,
        CalculatedResult,
        FidelityAdjustment,
        DefaultWall,
        DefaultInterface,
        PhysicsRegion,
        RegionInterface,
        Symmetry,
        Optimization,
        OptimizationConstraint,
        OptimizationProtectDepth,
        Porous,
        Acceleration,
        Velocity,
        OptimizationPullDir,
        OptimizationTableDir,
        OptimizationOverhang,
        Spring,
        Bolt,
        CircuitPort,
        /// <summary>
        /// ModePort is last, so new kinds go after it.
        /// </summary>
        ModePort,
        SectionPlane,
        Manual = Contact,
        /// <summary>
        /// Spellings of the two contact kinds: the automatic one and the one set by hand.
        /// </summary>
        AutomaticContact = AutoContact,
        /// <summary>
        /// 087's pick code's spelling of the two-anchor kind that is drawn and picked as the segment
        /// between its two ends (hsDiam wide): the spring.
        /// </summary>
        EmBc = Spring
    }
}

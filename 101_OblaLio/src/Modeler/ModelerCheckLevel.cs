namespace OblaLio
{
    /// <summary>
    /// How thoroughly a body is checked. The number in a name is the kernel check level it
    /// stands for; a higher level runs more checks.
    /// </summary>
    public enum ModelerCheckLevel
    {
        Silent_0 = 0,
        Sanity_5 = 5,
        Validate_30 = 30,
        Intermediate_50 = 50,
        CompleteCheck_70 = 70,
        TopologyOnly_Evil,
        None = Silent_0,
        Basic = Sanity_5,
        Full = CompleteCheck_70,
        All = CompleteCheck_70,
        Exhaustive = CompleteCheck_70,
        Strongest = CompleteCheck_70,
        BodyCheck_TopologyOnly = TopologyOnly_Evil,
        // No level chosen: the -1 that callers start from before picking a level.
        Undefined = -1,
        NotSet = Undefined,
        // The callers' other names of the kernel levels, by the bands they map them to.
        ModelerFast = Silent_0,
        CheckMinimal = Silent_0,
        Quick = Sanity_5,
        QuickUvs = Sanity_5,
        CheckSanity = Sanity_5,
        CheckMinimalNonCollective = Sanity_5,
        ModelerHealthyLeniant = Sanity_5,
        MinimumAutochecks = Sanity_5,
        Normal = Validate_30,
        Standard = Validate_30,
        CheckReasonable = Validate_30,
        ModelerStrict = Validate_30,
        CheckTopology = Validate_30,
        SimpleManifold = Validate_30,
        NonManifold = Validate_30,
        Body = Validate_30,
        QueryIsHealthyOptions = Validate_30,
        Uvs = Validate_30,
        Gridded = Validate_30,
        UnitTest = Validate_30,
        Self = Validate_30,
        Moderate = Intermediate_50,
        CheckNormal = Intermediate_50,
        ModelerDefault = Intermediate_50,
        CheckExhaustive = CompleteCheck_70,
        ModelerNutsBolts = CompleteCheck_70,
        CheckTopologyAndGeometry70 = CompleteCheck_70,
        Geometry = CompleteCheck_70,
        Structure = CompleteCheck_70,
        High = CompleteCheck_70,
        Detailed = CompleteCheck_70,
        ThorPlus = CompleteCheck_70,
        MaximumValidation = CompleteCheck_70,
        _70Valid = CompleteCheck_70
    }
}

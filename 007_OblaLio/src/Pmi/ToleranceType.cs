namespace OblaLio.Pmi
{
    /// <summary>
    /// The geometric characteristic of an imported feature control frame. None (Undefined,
    /// NoGeometryToleranceType) is a frame that carries no geometric tolerance.
    /// </summary>
    public enum ToleranceType
    {
        None,
        Undefined = None,
        NoGeometryToleranceType = None,
        UnknownToleranceType,
        Straightness,
        Flatness,
        Circularity,
        RoundnessCircularityTolerance = Circularity,
        Cylindricity,
        ProfileOfALine,
        ProfileOfAnyLine = ProfileOfALine,
        ProfileOfASurface,
        ProfileOfAnySurface = ProfileOfASurface,
        Angularity,
        GeometricToleranceAngularity = Angularity,
        Perpendicularity,
        Parallelism,
        Position,
        Postition = Position,
        CompositePosition,
        Concentricity,
        Coaxiality = Concentricity,
        CoaxialityConcentricity = Concentricity,
        Symmetry,
        CircularRunout,
        RunOut = CircularRunout,
        GeometricToleranceCircularRunout = CircularRunout,
        TotalRunout,
        TotalRunOut = TotalRunout,
        LineProfile,
        SurfaceProfile,
        Linear,
        Angular,
        Plane,
        Contour = ProfileOfALine,
        Surface = ProfileOfASurface,
    }
}

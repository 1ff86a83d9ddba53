namespace OblaLio.Commands
{
    /// <summary>
    /// The kind of pattern a pattern command makes or modifies: along a direction (one or two
    /// ways), round an axis, or filling a face's region. Rectangular is the replay's name of
    /// Linear and Fill/Filled of Grid; the feature-driven kinds and EditCircular are the modify
    /// kinds (CircularModify is 4, as the circular modify script sets it by number).
    /// </summary>
    public enum PatternType
    {
        Linear = 0,
        Circular = 1,
        Grid = 2,
        LinearModify = 3,
        CircularModify = 4,
        GridModify = 5,

        Rectangular = Linear,
        Fill = Grid,
        Filled = Grid,
        FeatureDrivenLinear = LinearModify,
        FeatureDrivenCircular = CircularModify,
        FeatureDrivenGrid = GridModify,
        EditCircular = CircularModify,
    }
}

namespace OblaLio
{
    /// <summary>
    /// There are no explicit values, so None is 0 and Oblique is 4, following the listed order.
    /// </summary>
    public enum LeaderTerminatorShape
    {
        None,

        Smart,

        Arrow,

        Circle,

        Oblique,

        Default,

        DatumTarget,

        Arrowhead = Arrow,

        ArrowheadSmart = Smart,

        Obliquetick = Oblique,

        Slash = Oblique,

        Point = Circle
    }
}

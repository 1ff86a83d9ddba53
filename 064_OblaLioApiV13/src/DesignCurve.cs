namespace OblaLio.Api.V13
{
    /// <summary>
    /// A design curve of a part, datum plane or drawing sheet (IDesignCurve.Master).
    /// </summary>
    public class DesignCurve : WireCurve
    {
        internal DesignCurve(OblaLio.Sketch.ISketchCurve subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The public line style of the program's line style: a system style by its kind; any
        /// other style reads as Solid.
        /// </summary>
        internal static LineStyle GetExternalLineStyle(OblaLio.ILineStyle style)
        {
            var id = style.StyleId as OblaLio.SystemLineStyleId;
            if (id == null)
                return LineStyle.Solid;
            switch (id.Type)
            {
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Solid: return LineStyle.Solid;
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Hidden: return LineStyle.Hidden;
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Dashed: return LineStyle.Dashed;
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Dotted: return LineStyle.Dotted;
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Chained: return LineStyle.Chained;
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Phantom: return LineStyle.Phantom;
                default:
                    System.Diagnostics.Debug.Assert(false);
                    return LineStyle.Solid;
            }
        }

        /// <summary>
        /// The program's default line style of the system kind the public style names.
        /// </summary>
        internal static OblaLio.ILineStyle GetInternalLineStyle(LineStyle style)
        {
            switch (style)
            {
                case LineStyle.Solid: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Solid);
                case LineStyle.Hidden: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Hidden);
                case LineStyle.Dashed: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Dashed);
                case LineStyle.Dotted: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Dotted);
                case LineStyle.Chained: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Chained);
                case LineStyle.Phantom: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Phantom);
                default:
                    System.Diagnostics.Debug.Assert(false);
                    return null;
            }
        }
    }
}

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Occurrence-side wrapper of a cylindrical bend (a bend junction of a sheet-metal part); V13's
    /// cylindrical bend adds nothing to the sheet-metal feature, so neither does its occurrence.
    /// </summary>
    internal class CylindricalBendGeneral : SheetMetalFeatureGeneral
    {
        internal CylindricalBendGeneral(OblaLio.SheetMetal.ISheetMetalBaseOcc subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Not registered itself: SheetMetalFeatureGeneral's creator hands bend junctions to it.
        /// </summary>
        new internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CylindricalBendGeneral((OblaLio.SheetMetal.ISheetMetalBaseOcc)subject);
            }
        }
    }
}

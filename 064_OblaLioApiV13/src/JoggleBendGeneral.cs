namespace OblaLio.Api.V13
{
    /// <summary>
    /// Occurrence-side wrapper of a joggle of a sheet-metal part; V13's joggle adds nothing to the
    /// sheet-metal feature, so neither does its occurrence.
    /// </summary>
    internal class JoggleBendGeneral : SheetMetalFeatureGeneral
    {
        internal JoggleBendGeneral(OblaLio.SheetMetal.ISheetMetalBaseOcc subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Not registered itself: SheetMetalFeatureGeneral's creator hands joggles to it.
        /// </summary>
        new internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new JoggleBendGeneral((OblaLio.SheetMetal.ISheetMetalBaseOcc)subject);
            }
        }
    }
}

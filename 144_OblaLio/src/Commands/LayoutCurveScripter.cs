namespace OblaLio.Commands
{
    /// <summary>
    /// The record of switching whether sketching makes layout curves, so that the script sets the
    /// same switch (SketchHelper.LayoutCurves) when it is replayed.
    /// </summary>
    public class LayoutCurveScripter : ScripterBase
    {
        public LayoutCurveScripter(bool doLayout)
        {
            DoLayout = doLayout;
            Name = "Layout Curves";
        }

        /// <summary>Whether layout curves are made from now on.</summary>
        public bool DoLayout { get; private set; }
    }
}

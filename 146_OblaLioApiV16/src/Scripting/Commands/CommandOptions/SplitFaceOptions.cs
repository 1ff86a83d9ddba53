namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// This class defines SplitFace Options.
    /// </summary>
    public class SplitFaceOptions : CommandOptionsBase
    {
        /// <summary>
        /// MakeCurves defaults to false. SheetMetalRipMode stays false and TargetPart stays null
        /// until assigned.
        /// </summary>
        public SplitFaceOptions()
        {
            MakeCurves = false;
        }

        /// <summary>
        /// Split face part.
        /// </summary>
        public IPart TargetPart { get; set; }

        /// <summary>
        /// Makes curves.
        /// </summary>
        public bool MakeCurves { get; set; }

        /// <summary>
        /// Sheet metal rip mode.
        /// </summary>
        public bool SheetMetalRipMode { get; set; }
    }
}

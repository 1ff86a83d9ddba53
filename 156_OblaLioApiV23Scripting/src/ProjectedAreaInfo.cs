namespace OblaLio.Api.V23.Scripting
{
    /// <summary>
    /// Class containing the results of the <see cref="MeasureProjectedAreaCommandCapsule.MeasureProjectedArea"/> method.
    /// It contains the measured area value and the margin of error.
    /// </summary>
    public class ProjectedAreaInfo
    {
        /// <summary>
        /// The value of projected area.
        /// </summary>
        public readonly double? Value;

        /// <summary>
        /// The margin of error.
        /// </summary>
        public readonly double? Error;

        /// <summary>
        /// Either value may be null; nothing here checks that the error matches the value.
        /// </summary>
        public ProjectedAreaInfo(double? value, double? error)
        {
            this.Value = value;
            this.Error = error;
        }

    }
}

namespace OblaLio.Api.V18.Scripting.Commands.CommandData
{
    /// <summary>
    /// A container for the data of a circular pattern
    /// </summary>
    public class CircularPatternModificationData : CommandDataBase
    {

        /// <summary>
        /// The count of circular instances
        /// </summary>
        public int CircularCount { get; set; }

        /// <summary>
        /// The angle between each circular instance, in radians
        /// </summary>
        public double StepAngle { get; set; }

        /// <summary>
        /// The count of linear instances
        /// </summary>
        public int LinearCount { get; set; }
        /// <summary>
        /// The pitch between each linear instance
        /// </summary>
        public double StepLinear { get; set; }
    }
}

using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Container for options for constructing a workpiece
    /// </summary>
    public class WorkpieceOptions
    {
        /// <summary>
        /// Type of workpiece (enum)
        /// </summary>
        public WorkpieceType WorkpieceType { get; set; }

        /// <summary>
        /// Some proportion of space you want applied to the borders of the workpiece
        /// </summary>
        public double CushionProportion { get; set; }

        /// <summary>
        /// Allows for explicit assignment of a Cushion
        /// </summary>
        /// <remarks>Recommended not to change this.</remarks>
        public IWorkpieceCushion WorkpieceCushion { get; set; }

        /// <summary>
        /// In which frame do you want this workpiece?
        /// </summary>
        public Frame Frame { get; set; }

        /// <summary>
        /// Constructor for WorkPieceOptions
        /// </summary>
        public WorkpieceOptions()
        {
            // Defaults to a box workpiece with a cushion proportion of 0.25.
            this.WorkpieceType = WorkpieceType.Box;
            // The cushion stays null and the frame stays unset unless the caller assigns them.
            this.CushionProportion = 0.25;
        }
    }
}

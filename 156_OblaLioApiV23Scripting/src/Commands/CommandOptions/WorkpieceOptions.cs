/*
 * Workpiece settings: shape type, cushion proportion, an optional explicit cushion and a frame.
 * The constructor picks a Box workpiece and a 0.25 proportion. WorkpieceCushion stays null until
 * assigned and can hold any IWorkpieceCushion, such as the box, cylinder and sphere types here.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class WorkpieceOptions
    {
        public WorkpieceOptions()
        {
            WorkpieceType = WorkpieceType.Box;
            CushionProportion = 0.25;
        }

        [LocalizedParameter("WorkpieceType", "ScriptWorkpieceType")]
        public WorkpieceType WorkpieceType { get; set; }

        /// <summary>
        /// This is tagged as a percentage value, while its default of 0.25 is written as a
        /// fraction.
        /// </summary>
        [ValueParameter("CushionProportion", ScriptValueType.Percentage, double.MinValue, double.MaxValue, true, "ScriptCushionProportion")]
        public double CushionProportion { get; set; }

        [LocalizedParameter("WorkpieceCushion", "ScriptWorkpieceCushion")]
        public IWorkpieceCushion WorkpieceCushion { get; set; }

        [LocalizedParameter("Frame", "ScriptFrame")]
        public Frame Frame { get; set; }
    }
}

/*
 * Holds mutable state for one dimension interaction: two projected pick points, two further points
 * and two resolution instructions, each in a first and a second slot, with no logic linking them.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public class DimensionUIContext
    {
        /// <summary>
        /// Every field keeps its type's default value until set, and nothing here forces the first
        /// and second slots to be filled together.
        /// </summary>
        private Point3D firstTicTacToePoint;
        private Point3D secondTicTacToePoint;
        private Point3D firstProjectedPickPoint;
        private Point3D secondProjectedPickPoint;
        private ResolutionInstruction firstResInstruction;
        private ResolutionInstruction secondResInstruction;

        /// <summary>
        /// Each property reads and writes its backing field directly, without checks or change
        /// notification.
        /// </summary>
        public Point3D FirstProjectedPickPoint
        {
            get => firstProjectedPickPoint;
            set => firstProjectedPickPoint = value;
        }
        public Point3D SecondProjectedPickPoint
        {
            get => secondProjectedPickPoint;
            set => secondProjectedPickPoint = value;
        }
        public Point3D FirstTicTacToePoint
        {
            get => firstTicTacToePoint;
            set => firstTicTacToePoint = value;
        }
        public Point3D SecondTicTacToePoint
        {
            get => secondTicTacToePoint;
            set => secondTicTacToePoint = value;
        }
        public ResolutionInstruction FirstResInstruction
        {
            get => firstResInstruction;
            set => firstResInstruction = value;
        }
        public ResolutionInstruction SecondResInstruction
        {
            get => secondResInstruction;
            set => secondResInstruction = value;
        }
    }
}

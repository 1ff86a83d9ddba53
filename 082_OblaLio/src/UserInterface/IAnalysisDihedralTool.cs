using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An interface that allows the BendComputationalInterface to get the dihedral from a command.
    /// </summary>
    public interface IAnalysisDihedralTool
    {
        /// <summary>
        /// Get the min and max dihedral angles for the bend components
        /// </summary>
        /// <param name="min">min dihedral angles in degrees</param>
        /// <param name="max">max dihedral angles in degrees</param>
        bool TryGetMinMaxDihedral(IGraphics graphics, out Double min, out Double max);
    }
}

/*
 * Read-only dihedral edge options: an IsDefault flag with a color, a double scale and an integer
 * density.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Drawing;

namespace OblaLio.UserInterface
{
    public interface IAnalysisDihedralOptions
    {
        bool IsDefaultEdgeDihedralColor { get; }
        Color EdgeDihedralColor { get; }
        double EdgeDihedralScale { get; }
        int EdgeDihedralDensity { get; }
    }
}

// Stand-in for the electronics layout database library's ISolderBallPropertyReadOnly: what the solder ball property
// of a component answers.
using Melmedex.Prireza.Edb.Definition;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public interface ISolderBallPropertyReadOnly
    {
        bool IsNull();

        SolderballShape GetShape();

        Value GetHeightValue();

        double GetHeight();

        bool UsesSolderball();

        bool GetDiameter(out double diameter, out double midDiameter);

        bool GetDiameterValue(out Value diameter, out Value midDiameter);

        string GetMaterialName();
    }
}

// Stand-in for the electronics layout database library's IStackupLayerReadOnly: what a stackup layer answers.
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell
{
    public interface IStackupLayerReadOnly : ILayerReadOnly
    {
        double GetThickness();

        Value GetThicknessValue();

        double GetLowerElevation();

        double GetUpperElevation();

        string GetMaterial(bool evaluated);

        string GetFillMaterial(bool evaluated);
    }
}

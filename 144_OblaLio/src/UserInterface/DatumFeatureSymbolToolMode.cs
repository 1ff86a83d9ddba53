/*
 * Two modes. CreateNewDatumFeatureAndSymbol is value 0 and so is the default.
 */
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Inference;

namespace OblaLio.UserInterface
{
    public enum DatumFeatureSymbolToolMode
    {
        CreateNewDatumFeatureAndSymbol,
        CreateNewDatumFeatureSymbolOnly
    }
}

using OblaLio.Annotations;
using OblaLio.Api.V222;
using OblaLio.Api.V222.Annotations;
using OblaLio.Api.V222.Drawing;
using OblaLio.Api.V222.Geometry;
using OblaLio.Cad;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Inference;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Whether the tool creates a new datum feature along with its symbol, or only the symbol.
    /// </summary>
    public enum DatumFeatureSymbolToolMode
    {
        CreateNewDatumFeatureAndSymbol,
        CreateNewDatumFeatureSymbolOnly
    }
}

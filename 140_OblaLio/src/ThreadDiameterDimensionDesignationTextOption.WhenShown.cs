/*
 * Chooses when designation text is shown, from Never (0) through PerThreadTableIfUnitsMatch (4).
 */
using OblaLio.Xml.Serialization;
using OblaLio.Xml;

namespace OblaLio
{

    public enum ThreadDiameterDimensionDesignationTextOption
    {
        Never,
        Always,
        PerThreadTable,
        IfUnitsMatch,
        PerThreadTableIfUnitsMatch,

    }
}

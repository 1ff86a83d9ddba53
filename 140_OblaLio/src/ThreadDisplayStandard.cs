using OblaLio.Xml.Serialization;
using OblaLio.Xml;

namespace OblaLio
{

    /// <summary>
    /// IsoConventional is 0 and is therefore the default standard.
    /// </summary>
    public enum ThreadDisplayStandard
    {
        IsoConventional,
        AsmeSimplified,
        JisConventional,
        CbConventional
    }
}

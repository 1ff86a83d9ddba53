using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// None is last at 4, not 0, so an unset value renders Plus.
    /// </summary>
    public enum VirtualSharpRenderingType
    { 
        Plus,
        Star,
        Witness,
        Dot,
        None
    };
}

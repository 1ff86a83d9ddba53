/*
 * Chooses a default or custom color scheme; Default is 0, the enum's default value.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    public enum ShareTopoColorScheme
    {
        Default,
        Custom
    }
}

/*
 * Four composite-feature types. None is value 0 and the default.
 */
using OblaLio.Drawing;
using OblaLio.Inference;

namespace OblaLio.UserInterface
{
    public enum CompositeFeatureType
    {
        None,
        AllAround,
        AllOver,
        Between,
    }
}

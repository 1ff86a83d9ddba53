/*
 * Seven modes, Select through Replace, valued 0 to 6. Select is the default.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Ribbon;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public enum EditBlendMode
    {
        Select,
        Move,
        Section,
        Bend,
        AddPlane,
        RemovePlane,
        Replace
    }
}

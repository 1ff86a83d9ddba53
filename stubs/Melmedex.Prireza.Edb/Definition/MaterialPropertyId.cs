// Stand-in for the electronics layout database library's MaterialPropertyId: the material properties the callers read and set.
namespace Melmedex.Prireza.Edb.Definition
{
    public enum MaterialPropertyId
    {
        Permittivity,
        Permeability,
        Conductivity,
        DielectricLossTangent,
        MagneticLossTangent,
    }
}

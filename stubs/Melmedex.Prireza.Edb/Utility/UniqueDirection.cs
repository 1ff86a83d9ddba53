// Stand-in for the electronics layout database library's UniqueDirection: in which direction the mappings of a layer
// map are one to one.
namespace Melmedex.Prireza.Edb.Utility
{
    public enum UniqueDirection
    {
        ForwardUnique,
    }
}

// Stand-in for the electronics layout database library's SolderballShape: the shapes of solder balls (None is another spelling of NoSolderball).
namespace Melmedex.Prireza.Edb.Definition
{
    public enum SolderballShape
    {
        NoSolderball,
        Cylinder,
        Spheroid,
        None = NoSolderball,
    }
}

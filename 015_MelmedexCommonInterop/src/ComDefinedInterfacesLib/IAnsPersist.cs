namespace Melmedex.Common.Interop.ComDefinedInterfacesLib
{
    public interface IAnsPersist
    {
    }
}

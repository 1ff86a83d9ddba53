namespace Melmedex.Common.Interop.DSCALCore
{
    public interface IDSCALObject
    {
    }
}

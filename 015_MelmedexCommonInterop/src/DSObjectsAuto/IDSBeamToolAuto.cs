namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public interface IDSBeamToolAuto
    {
    }
}

namespace Melmedex.Common.Interop.CAERepObjects
{
    public interface ICAENormalVelocityConstraint
    {
    }
}

/*
 * Modeler that converts a solid body into a hybrid body and takes a tracker for the call.
 */
namespace OblaLio.Modeler
{
    public interface IHybridModeler : IModelerBase
    {
        IHybridBody ConvertToHybrid(ISolidBody body, ITracker tracker);
    }
}

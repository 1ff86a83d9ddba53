/*
 * Topology label tied to a body by index; subclasses must recreate themselves for another index.
 */
using OblaLio.Api.V18.Geometry;

namespace SyreNor.Processing;

public abstract class RelabelBeamBody : TopologyLabel
{
    public int BodyIndex;

    public abstract RelabelBeamBody NewBodyCopy(int newBody);

    protected RelabelBeamBody(int bodyIndex)
    {
        BodyIndex = bodyIndex;
    }
}

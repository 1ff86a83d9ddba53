/*
 * Describes a topology entity of a body: its owning body, key, deleted state, and extreme points
 * for a given frame.
 */
using System;

using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface ITopology : IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IDebugToString
    {
        ITopologyExtreme GetExtreme(IFrame frame);
        IBody Body { get; }
        bool IsDeleted { get; }
        Key<ITopology> Key { get; }

        [Obsolete("Not implemented.")]
        IModel Model { get; }
    }
}

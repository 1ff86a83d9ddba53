/*
 * Declares a delegate type that takes a topology object and a data value and returns a bool.
 */
using OblaLio.Modeler;
using OblaLio.Geometry;
using System.Runtime.ConstrainedExecution;

namespace OblaLio.AcisFoundation
{
    public delegate bool GeometryProcess<TTopology, TData>(TTopology topy, TData data);
}

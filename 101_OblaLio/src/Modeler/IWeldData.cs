/*
 * Holds the topology entities a weld is built on.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public interface IWeldData
    {
        IList<ITopology> BaseEntities { get; }
    }
}

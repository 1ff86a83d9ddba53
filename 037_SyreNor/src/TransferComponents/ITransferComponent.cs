/*
 * Contract for a node in a tree of transfer components, linked upward through ParentComponent and
 * downward through ChildComponents, with each node tied to a document object.
 */
using OblaLio.Api.V23;
using System.Collections.Generic;

namespace SyreNor.TransferComponents
{
    public interface ITransferComponent
    {
        ITransferComponent ParentComponent { get; set; }

        List<ITransferComponent> ChildComponents { get; }

        string Name { get; set; }

        uint ProgressMetric { get; set; }

        IDocObject DocObject { get; set; }

        uint Depth { get; }

        bool UseInheritedNaming { get; set; }
    }
}

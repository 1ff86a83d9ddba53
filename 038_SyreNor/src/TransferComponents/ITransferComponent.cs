/*
 * Describes a node in a tree of transfer components, each linked to its parent and children and
 * carrying a name, a document object and a progress value.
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

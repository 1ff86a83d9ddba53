/*
 * Extends IScriptSelectionBase with a read-only Items collection of document objects, the only
 * member added here.
 */
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Internal;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Api.V19.Unsupported.Internal;
using OblaLio.Api.V19.Unsupported.Live;
using System.Collections.Generic;

namespace OblaLio.Api.V19.Unsupported
{
    public interface IScriptSelection : IScriptSelectionBase
    {
        ICollection<IDocObject> Items { get; }
    }
}

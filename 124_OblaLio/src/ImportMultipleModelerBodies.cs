/*
 * Delegate that reads a collection of solid bodies for a document from one stream, given a modeler
 * and version.
 */
using OblaLio.Modeler;
using System.Collections.Generic;
using System.IO;

namespace OblaLio
{
    public delegate ICollection<ISolidBody> ImportMultipleModelerBodies(IDocument doc, ModelerImplementation modeler, string modelerVersion, Stream stream, bool smallUnits);
}

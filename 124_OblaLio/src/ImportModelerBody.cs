/*
 * Delegate that reads one solid body for a document from a stream, given a modeler and version.
 */
using OblaLio.Modeler;
using System.IO;

namespace OblaLio
{
    public delegate ISolidBody ImportModelerBody(IDocument doc, ModelerImplementation modeler, string modelerVersion, Stream stream, bool smallUnits);
}

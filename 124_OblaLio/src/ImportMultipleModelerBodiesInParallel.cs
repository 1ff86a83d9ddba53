/*
 * Delegate that imports bodies from a list of files in an input folder, returning a dictionary
 * from string keys to lists of bodies.
 */
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio
{
    public delegate IDictionary<string, IList<ISolidBody>> ImportMultipleModelerBodiesInParallel(IDocument doc, ModelerImplementation modeler, string modelerVersion, string inputFolder, IList<string> inputFiles, bool smallUnits);
}

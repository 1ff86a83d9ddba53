// Stand-in: the DWG translator reads and writes DWG/DXF files through the DWG toolkit (OpenDWG or
// RealDWG), which is not here. This stand-in keeps the translator's members the program calls: an
// import adds nothing, a layout discovery finds no layout, an export fails (returns false).
namespace OblaLio.Translator
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.TranslatorUtilities;

    /// <summary>
    /// Imports DWG/DXF files into a sketch and exports designs to DWG/DXF.
    /// </summary>
    public class OpenDwgTranslator : IDisposable
    {
        readonly ModelerImplementation modeler;
        readonly string translatorDirectory;

        public OpenDwgTranslator(ModelerImplementation modeler, string translatorDirectory)
        {
            this.modeler = modeler;
            this.translatorDirectory = translatorDirectory;
        }

        /// <summary>
        /// Reads the layout of a DWG/DXF file into the sketch. The DWG toolkit is not here: nothing
        /// is read.
        /// </summary>
        public void ImportDwg(string filename, string layoutName, OblaLio.Sketch.ISketch sketch, ILayer layer,
            IPlanarEvaluation annotationPlane, DwgImplementation implementation, bool isInserting, IList<TranUtil.DataArray> data)
        {
        }

        /// <summary>
        /// Adds the names of the file's layouts to layoutNames. The DWG toolkit is not here: none is
        /// added.
        /// </summary>
        public void DiscoverDWGLayouts(string filename, OblaLio.Sketch.ISketch sketch, ILayer layer,
            IPlanarEvaluation annotationPlane, DwgImplementation implementation, IList<string> layoutNames)
        {
        }

        /// <summary>
        /// Writes the active design to a DWG/DXF file. The DWG toolkit is not here: nothing is
        /// written and the export fails.
        /// </summary>
        public bool ExportDwg(string filename, bool binary, string exportVersion, bool blackAndWhite,
            bool associative, bool scaleOutput, double scale,
            IList<Pair<Point3D, string>> sheetMetalMarkers, IList<TranUtil.DatumTargetDWG> datumTargets)
        {
            return false;
        }

        public void Dispose()
        {
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Debug = System.Diagnostics.Debug;
using OblaLio;
using OblaLio.Modeler;
using OblaLio.Pmi;
using OblaLio.Geometry;
using OblaLio.TranslatorUtilities;

// The JT translator's writer, in the JT translator's namespace: the global Writer is 116's PDF writer.
namespace JTOpen;

/// <summary>
/// Class contains base implementation of the worker to write file that
/// will perform conversion from one of the modeler internal representation to
/// one of the format of Parasolid or JT<p/>
/// </summary>
partial class Writer : ModelerEngine
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="conversionMethod">Conversion method choice (preserving or discarding original topology)</param>
    /// <param name="baseFolder">Base folder of the translation</param>
    /// <param name="srcUnits">Source units</param>
    /// <param name="destUnits">Destination units</param>
    /// <param name="heartbeatSec">Heartbeat interval of the translation monitor</param>
    /// <param name="cancelEventName">Name of the event that cancels the translation</param>
    public unsafe Writer(
        JtBrepConversionMethod conversionMethod,
        string baseFolder,
        string srcUnits,
        string destUnits,
        bool bRunningFromJournal,
        int heartbeatSec,
        string cancelEventName,
        bool improveDataOnExport,
        double? tessDeviation,
        double? tessAngle,
        string jtkConfigFile,
        ModelView[] views,
        string version,
        bool facets)
        : base(
        conversionMethod,
        baseFolder,
        bRunningFromJournal)
    {
        // Stays false until every startup step has run, so the finally block can tell a partial
        // construction from a full one and release the base resources only in the first case.
        bool bSuccess = false;
        bool bModelerStarted = false;
        try
        {
            m_bodyList = null;
            m_allSolidBodies = null;
            m_improveDataOnExport = improveDataOnExport;
            m_tessDeviation = tessDeviation;
            m_tessAngle = tessAngle;
            m_jtkConfigFile = jtkConfigFile;
            m_version = version;
            m_facets = facets;
            // The default is meters with a factor of 1. An empty, null or unrecognized destUnits
            // string leaves the output in meters unscaled.
            m_scaleofXform = 1;
            m_destUnits = JtkUnits.JtkMETERS;
            m_views = views;
            if (!string.IsNullOrEmpty(destUnits))
            {
                // Matching is exact and case-sensitive, so "mm" or "Mm" falls through to the
                // meters default.
                if (destUnits == "MM")
                {
                    // The factor multiplies coordinates that are taken to be in meters, so a 0.25
                    // m edge is written as 250 in millimeters.
                    m_scaleofXform = 1000;
                    m_destUnits = JtkUnits.JtkMILLIMETERS;
                }
                else if (destUnits == "CM")
                {
                    m_scaleofXform = 100;
                    m_destUnits = JtkUnits.JtkCENTIMETERS;
                }
                else if (destUnits == "M")
                {
                    m_scaleofXform = 1;
                    m_destUnits = JtkUnits.JtkMETERS;
                }
                else if (destUnits == "INCHES")
                {
                    // This is 1 / 0.0254, the number of inches in a meter. A 0.0254 m length
                    // becomes 1.0 inch.
                    m_scaleofXform = 39.37007874015748;
                    m_destUnits = JtkUnits.JtkINCHES;
                }
                else if (destUnits == "FEET")
                {
                    // This is 1 / 0.3048, the number of feet in a meter. A 0.3048 m length becomes
                    // 1.0 foot.
                    m_scaleofXform = 3.280839895013124;
                    m_destUnits = JtkUnits.JtkFEET;
                }

            }

            // The monitor is created before the modeler and the toolkit start, so the finally
            // block below can dispose it even if one of those later calls throws.
            m_translationMonitor = new TranslationMonitor(Process.GetCurrentProcess(),
                heartbeatSec, cancelEventName);
            StartModeler();
            bModelerStarted = true;
            StartJTOpenToolkit();
            Log(">> JT Writer started");

            bSuccess = true;
        }
        finally
        {
            // A failed construction stops the modeler if it started and releases the monitor,
            // then the base part.
            if (!bSuccess)
            {
                // class's constructor should clean up in case of failure
                try
                {
                    if (bModelerStarted)
                        StopModeler();
                    if (m_translationMonitor != null)
                        ((IDisposable)m_translationMonitor).Dispose();
                }
                finally { base.Dispose(true); }
            }
        }
    }
    /// <summary>
    /// Destructor
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
        // On the finalizer path (disposing false) the writer-specific teardown is skipped, and
        // only the base class is released.
        if (disposing)
        {
            try
            {
                // Runs before base.Dispose, so the modeler is stopped and the monitor released
                // while the base resources still exist. The finally block makes sure the base is
                // released even if this call throws.
                DestroyWriter();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        else
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Stops the modeler and releases the translation monitor.
    /// </summary>
    private void DestroyWriter()
    {
        ModelerEngine.Log(">> JT Writer finished");

        StopModeler();

        // The null check covers a constructor that threw before the monitor was assigned.
        if (m_translationMonitor != null)
        {
            ((IDisposable)m_translationMonitor).Dispose();
        }
    }
    /// <summary>
    /// This method identifies the first unit that a body came from
    /// </summary>
    public int FindPartId(List<TranUtil.DataArray> data, int currentCount)
    {
        // currentCount must be a valid index into data, or the indexer throws.
        string inputFile = data[currentCount].TranslatedFile;

        // Only entries before currentCount are searched. The entry at currentCount is never
        // compared with itself, so a file seen for the first time gives -1.
        for (int i = 0; i < currentCount; ++i)
        {
            /// preceding data cursors belongs to assemblies
            /// and we need the part cursor
            if (data[i].TranslatedFile == inputFile)
            {
                /// Found data cursor that has the same inputFile
                return i;
            }
        }

        // -1 means no earlier entry shares this entry's TranslatedFile, which includes the case
        // where currentCount is 0.
        return -1;
    }
    /// <summary>
    /// Test is the data element is in the assembly
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public bool IsRootAssembly(List<TranUtil.DataArray> data)
    {
        // A single entry counts as a lone part, not a root assembly. An empty list reaches data[0]
        // and throws.
        if (data.Count == 1)
        {
            return false;
        }
        for (var ii = 1; ii < data.Count; ii++)
        {
            // Every later entry must sit strictly deeper than the first one. Any sibling or
            // shallower entry means the first entry is not the sole root.
            if (data[ii].Depth <= data[0].Depth)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Creates the part for writing out to the file
    /// </summary>
    /// <param name="inputFile"></param>
    public unsafe JtkPart* CreatePart(string inputFile)
    {
        ModelerEngine.Log(String.Concat(">> Start creating part: ", inputFile));
        JtkPart* partPtr = CreateJktPartFromXT(inputFile,
                                            NativeModule.GetNameFromPath(inputFile));

        // An extra reference is taken before the pointer is returned, so the caller owns one
        // reference and must release it.
        NativeModule.AddRef((JtkRefCounted*)partPtr);
        ModelerEngine.Log(">> Done creating part.");
        return partPtr;
    }

    /// <summary>
    /// Imports the body data from the file.
    /// </summary>
    /// <param name="inputFile">Input file to import body from.</param>
    /// <returns>Array (list) of bodies.</returns>
    public IList<ISolidBody> Load(string inputFile)
    {
        ModelerEngine.Log(">> Loading: " + inputFile);
        IList<ISolidBody> allGeometries;
        // Wire bodies and points are requested so that the wire geometry is available in the load
        // result as well as the solids.
        var loadPartOptions = new LoadPartOptions
        {
            LoadWireBodies = true,
            LoadPoints = true
        };
        // Body cleaning is turned off only when the user did not ask for data improvement.
        // Otherwise CleanBody keeps whatever LoadPartOptions sets by default.
        if (m_improveDataOnExport == false)
        {
            loadPartOptions.CleanBody = false;
        }
        // Keeps the bodies from being converted to sheets during the load.
        loadPartOptions.ConvertToSheet = false;
        GeometryContainer newpart;
        bool bSuccessfulLoad = m_model.LoadPart(inputFile, true, loadPartOptions, out newpart, null);
        if (bSuccessfulLoad)
        {
            // Wire bodies are appended to the very list the container returns for Bodies, so the
            // returned list holds solids first and then wires.
            allGeometries = newpart.Bodies;

            foreach (ISolidBody wireBody in newpart.WireBodies)
            {
                allGeometries.Add(wireBody);
            }
            ModelerEngine.Log(">> Loaded " + allGeometries.Count + " bodies.");
        }
        else
        {
            ModelerEngine.Log(">> Load failed.");
            // A failed load gives an empty list rather than null, so callers can iterate the
            // result without a check.
            allGeometries = new List<ISolidBody>();
        }

        return allGeometries;
    }

    /// <summary>
    /// Getter for the progress reporter that we are using for progress reporting.
    /// </summary>
    /// <returns></returns>
    public ITranslationProgressReporter ProgressReporter()
    {
        return m_translationMonitor;
    }

    /// <summary>
    /// Converts version string to the options of the JT exporter.
    /// </summary>
    /// <param name="version"></param>
    /// <returns></returns>
    public JtkCADExporter.Options ConvertVersion(string version)
    {
        // The assertion holds in debug builds only. In release builds a null or empty version
        // matches no branch and returns the default options.
        Debug.Assert(!string.IsNullOrEmpty(version));
        // A name that matches no JTVersionEnum member keeps the default exporter options.
        JtkCADExporter.Options options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_DEFAULT;
        // Names are compared against the enum member names, ignoring case and using the invariant
        // culture, so "v9_0" matches V9_0 on any locale.
        if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V8_0_DEPRECATED), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            // The deprecated 8.x names cannot be written and map to the same option as V9_0, with
            // a warning in the trace.
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_9_HW;
            Trace.WriteLine("WARNING: Cannot save JT 8.0 version file (deprecated version). Saving as JT 9.0 file.");
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V8_1_DEPRECATED), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_9_HW;
            Trace.WriteLine("WARNING: Cannot save JT 8.1 version file (deprecated version). Saving as JT 9.0 file.");
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V8_2_DEPRECATED), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_9_HW;
            Trace.WriteLine("WARNING: Cannot save JT 8.2 version file (deprecated version). Saving as JT 9.0 file.");
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V9_0), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_9_HW;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V9_1), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            // From here on the public version number and the exporter option suffix are offset:
            // 9.1 maps to 9_5, 9.2 to 9_6, and so on up to 9.5, which maps to 9_9.
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_9_5;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V9_2), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_9_6;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V9_3), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_9_7;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V9_4), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_9_8;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V9_5), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_9_9;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V10_0), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            // The 10.x versions map one-to-one onto the options with the same number.
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_10_0;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V10_1), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_10_1;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V10_2), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_10_2;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V10_3), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_10_3;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V10_4), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_10_4;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V10_5), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_10_5;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V10_6), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_10_6;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V10_7), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_10_7;
        }
        else if (string.Compare(version, System.Enum.GetName(typeof(JTVersionEnum), JTVersionEnum.V10_8), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
        {
            options = JtkCADExporter.Options.JTK_CAD_EXPORTER_OPT_VERSION_10_8;
        }
        return options;
    }

    /// <summary>
    /// Converts a OblaLio.Geometry.Point3D to a JtkPoint.
    /// </summary>
    /// <param name="point">The OblaLio.Geometry.Point3D to convert.</param>
    /// <param name="scaleFactor">The scale of the resulting JtkPoint.</param>
    /// <returns></returns>
    public unsafe JtkPoint* ConvertPoint(OblaLio.Geometry.Point3D point, double scaleFactor)
    {
        // Every coordinate is scaled by the same factor. With 1000, a point at (0.1, 0, 0.02)
        // becomes (100, 0, 20).
        return NativeModule.NewPoint(point.X * scaleFactor, point.Y * scaleFactor, point.Z * scaleFactor);
    }

    /// <summary>
    /// Converts a OblaLio.Geometry.Line to a JtkLineCurve.
    /// </summary>
    /// <param name="trCurve">The curve to convert.</param>
    /// <param name="scaleFactor">The scale of the resulting JtkLineCurve.</param>
    /// <returns></returns>
    public unsafe JtkLineCurve* ConvertLineCurve(OblaLio.Geometry.ITrimmedCurve trCurve, double scaleFactor)
    {
        var curve = trCurve.Curve as OblaLio.Geometry.ILine;
        // Returns null for anything that is not a straight line, and the caller must handle that.
        // Arcs and other curves are not converted here.
        if (curve == null)
            return null;

        // The trimmed end points are used, not the unbounded line, so the JT segment covers only
        // the trimmed range.
        var startPoint = ConvertPoint(trCurve.StartPoint, scaleFactor);
        var endPoint = ConvertPoint(trCurve.EndPoint, scaleFactor);
        return NativeModule.NewLineCurve(startPoint, endPoint);
    }

    public unsafe void ExportPMI(string inputFile, JtkUnitHierarchy* owner)
    {
        PmiAnnotation pmiAnn;
        PmiReferenceGeometry pmiRefGeom = null;
        PmiExporter exporter = null;
        PmiReferenceAxis pmiRefAxis = null;
        PmiReferencePlane pmiRefPlane = null;
        PmiCoordinateSystem pmiCoordSys = null;
        try
        {
            // The exporter is loaded before the file is deleted. The deletion means the PMI XML
            // file is consumed only once, even if the export that follows fails.
            string pmiFilePath = PmiExporter.MakePmiXmlFileName(inputFile);
            exporter = PmiExporter.Load(pmiFilePath);

            if (File.Exists(pmiFilePath))
            {
                File.Delete(pmiFilePath);
            }

            if (exporter.Count > 0)
            {
                foreach (var prop in exporter.Annotations)
                {
                    pmiAnn = prop.Value;
                    // An annotation that is not valid is still written out, but as plain polyline
                    // geometry. It is then skipped, so it gets no typed export and no associative
                    // links.
                    if (pmiAnn.IsValid == false)
                    {
                        PmiDimensionHelper.ExportPolylinePMI(pmiAnn, owner);
                        continue;
                    }
                    switch (pmiAnn.Type)
                    {
                        ///
                        /// Datum Feature Symbol
                        ///
                        case AnnotationType.DatumFeatureSymbol:
                            PmiDimensionHelper.ExportDatumFeatureSymbol((PmiAnnotationDatumFeatureSymbol)pmiAnn, owner);
                            // Associative links are exported only for datum feature symbols, datum
                            // targets, notes, GDT symbols and datum features. The other annotation
                            // types are written without links.
                            PmiDimensionHelper.ExportAnnotationAssociativeLinks(owner, pmiAnn, exporter.Annotations);
                            break;

                        ///
                        /// Datum Target
                        ///
                        case AnnotationType.DatumTarget:
                            PmiDimensionHelper.ExportDatumTarget((PmiAnnotationDatumTarget)pmiAnn, owner);
                            PmiDimensionHelper.ExportAnnotationAssociativeLinks(owner, pmiAnn, exporter.Annotations);
                            break;

                        ///
                        /// Note
                        ///
                        case AnnotationType.Note:
                            PmiDimensionHelper.ExportNote((PmiAnnotationText)pmiAnn, owner);
                            PmiDimensionHelper.ExportAnnotationAssociativeLinks(owner, pmiAnn, exporter.Annotations);
                            break;

                        ///
                        /// Welding Symbol
                        ///
                        case AnnotationType.WeldingSymbol:
                            PmiDimensionHelper.ExportWeldingSymbol((PmiAnnotationWelding)pmiAnn, owner);
                            break;

                        ///
                        /// Roughness
                        ///
                        case AnnotationType.RoughnessSymbol:
                            PmiDimensionHelper.ExportRough((PmiAnnotationRough)pmiAnn, owner);
                            break;

                        ///
                        /// Tolerance
                        ///
                        case AnnotationType.GdtSymbol:
                            PmiDimensionHelper.ExportGDT((PmiAnnotationGDT)pmiAnn, owner);
                            PmiDimensionHelper.ExportAnnotationAssociativeLinks(owner, pmiAnn, exporter.Annotations);
                            break;

                        ///
                        /// Surface Contour
                        ///
                        case AnnotationType.LayeredPlate:
                            // Annotation types whose case only breaks, like this one and the
                            // default case, are dropped without any log entry.
                            break;

                        ///
                        /// Dimension
                        ///
                        case AnnotationType.Dimension:
                            PmiDimensionHelper.ExportDimension((PmiAnnotationDimension)pmiAnn, owner);
                            break;

                        ///
                        /// View
                        ///
                        case AnnotationType.View:
                            break;

                        ///
                        /// Hole Callout
                        ///
                        case AnnotationType.HoleCallout:
                            break;

                        ///
                        /// Chamfer Dimension
                        ///
                        case AnnotationType.ChamferDimension:
                            break;

                        ///
                        /// Fold Line
                        ///
                        case AnnotationType.Fold:
                            break;

                        ///
                        /// Boundary Condition
                        ///
                        case AnnotationType.BoundaryCondition:
                            break;

                        ///
                        /// Datum Target Point
                        ///
                        case AnnotationType.DatumTargetPoint:
                            PmiDimensionHelper.ExportDatumTargetPoint((PmiAnnotationDatumTargetPoint)pmiAnn, owner);
                            break;

                        ///
                        /// Datum Target Circle
                        ///
                        case AnnotationType.DatumTargetCircle:
                            PmiDimensionHelper.ExportDatumTargetCircle((PmiAnnotationDatumTargetCircle)pmiAnn, owner);
                            break;

                        ///
                        /// Datum Target Line
                        ///
                        case AnnotationType.DatumTargetLine:
                            PmiDimensionHelper.ExportDatumTargetLine((PmiAnnotationDatumTargetLine)pmiAnn, owner);
                            break;

                        ///
                        /// Free Leader
                        ///
                        case AnnotationType.FreeLeader:
                            PmiDimensionHelper.ExportFreeLeader((PmiAnnotationFreeLeader)pmiAnn, owner);
                            break;

                        ///
                        /// Datum Feature
                        ///
                        case AnnotationType.DatumFeature:
                            PmiDimensionHelper.ExportDatumFeature((PmiAnnotationDatumFeature)pmiAnn, owner);
                            PmiDimensionHelper.ExportAnnotationAssociativeLinks(owner, pmiAnn, exporter.Annotations);
                            break;

                        ///
                        /// Block Instance
                        ///
                        case AnnotationType.BlockInstance:
                            PmiDimensionHelper.ExportBlockInstance((PmiAnnotationBlockInstance)pmiAnn, owner);
                            break;

                        default:
                            break;
                    }
                }
            }

            ///
            /// export reference geometry
            ///
            if (exporter.ReferenceGeometryList.Count > 0)
            {
                // The checks are independent rather than else-if. An object that matched more than
                // one of these types would be exported once for each match.
                foreach (var pmiRefGeom2 in exporter.ReferenceGeometryList)
                {
                    pmiRefAxis = pmiRefGeom2 as PmiReferenceAxis;
                    if (pmiRefAxis != null)
                    {
                        PmiDimensionHelper.ExportRefAxis(pmiRefAxis, owner);
                    }

                    pmiCoordSys = pmiRefGeom2 as PmiCoordinateSystem;
                    if (pmiCoordSys != null)
                    {
                        PmiDimensionHelper.ExportCoordinateSystem(pmiCoordSys, owner);
                    }

                    pmiRefPlane = pmiRefGeom2 as PmiReferencePlane;
                    if (pmiRefPlane != null)
                    {
                        PmiDimensionHelper.ExportRefPlane(pmiRefPlane, owner);
                    }
                }
            }
            ///
            /// export Views (Views of PMI Annotations, not Creo views of models)
            /// 
            ///
            if (m_views != null)
            {
                // The array index is passed on, so each view is exported with its position in
                // m_views.
                for (var i = 0; i < m_views.Length; i++)
                {
                    PmiDimensionHelper.ExportView(i, m_views[i], owner);
                }
            }

            ///
            /// export Custom User Properties
            ///
            if (exporter.CustomUserProperties.Count > 0)
            {
                PmiDimensionHelper.ExportCustomUserProperties(owner, exporter.CustomUserProperties);
            }
        }
        catch (Exception innerEx)
        {
            // Any exception aborts the rest of the PMI export, but it is only logged and traced,
            // never rethrown. The geometry export therefore goes on without the remaining
            // annotations.
            Log("JT PMI Exporter: fail to export JT PMI annotations!");
            Trace.WriteLine(innerEx.Message);
        }
    }
    public void SetTempPath(string iPath)
    {
        _tempFilesFolder = iPath;
        // A trailing backslash is added so callers can append a file name directly. A null iPath
        // throws here.
        if (_tempFilesFolder.EndsWith("\\") == false)
        {
            _tempFilesFolder += "\\";
        }

    }

    protected string GetTempFilesFolderPath()
    {
        // The system temp path is used as a fallback and cached in the field. That path already
        // ends with a separator.
        if ((string.IsNullOrEmpty(_tempFilesFolder)))
        {
            _tempFilesFolder = System.IO.Path.GetTempPath();
        }
        string tempPath = _tempFilesFolder; ;
        return tempPath;
    }

protected string _tempFilesFolder;
/// <summary>
/// Pointer to the list of bodies.
/// </summary>
protected unsafe JtkUnitHierarchy** m_bodyList;

/// <summary>
/// Translation monitor object.
/// </summary>
protected TranslationMonitor m_translationMonitor;

/// <summary>
/// Scale factor for conversion
/// </summary>
protected double m_scaleofXform;

/// <summary>
/// The conversion factor to convert internal units to user selected destination units
/// </summary>
/// <remarks>
/// JT geometry and JT Part both have units attributes that specify
/// what the units are in the JT file. JT data will be written out in
/// the units specified by the options class.
/// </remarks>
protected JtkUnits m_destUnits;

/// <summary>
/// Option true to improve data during the export
/// </summary>
protected bool m_improveDataOnExport;

/// <summary>
/// Attribute determines if output consists only of facets and vertices
/// </summary>
protected bool m_facets;

/// <summary>
/// Optional value for the deviation to use when tessellating faces.
/// </summary>
protected double? m_tessDeviation;

/// <summary>
/// Optional value for the angle to use when tessellating faces.
/// </summary>
protected double? m_tessAngle;

/// <summary>
/// The path to the optional JT Toolkit configuration file.
/// </summary>
protected string m_jtkConfigFile;

/// <summary>
/// File format's version string.
/// </summary>
protected string m_version;

/// <summary>
/// The bodies we have loaded from disk. This is used to stop bodies from being garbage collected.
/// </summary>
protected IList<ISolidBody> m_allSolidBodies;

/// <summary>
/// The all custom views we need to export.
/// </summary>
protected ModelView[] m_views;

}

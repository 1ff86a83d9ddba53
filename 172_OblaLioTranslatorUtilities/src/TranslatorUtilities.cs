using System.Collections.Generic;
using System.Linq;
using OblaLio.Numeric;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.TranslatorUtilities
{
    /// <summary>
    /// PRC is the first member and so the default value. The two members match the PDF PRC and PDF
    /// U3D file filter texts.
    /// </summary>
    public enum PdfDataStorage
    {
        PRC,
        U3D,
        File
    }

    /// <summary>
    /// SpatialInterop is the first member and so the default value.
    /// </summary>
    public enum SwTranslatorType
    {
        SpatialInterop,
        HoopsAcis,
        HoopsPrc,
        // The import command's other choices: no translator, the translators of the V19 and V21
        // releases, and the beta of the new translator (new numbers after HoopsPrc).
        None,
        V19,
        V21,
        NewTranslatorBeta,
    }

    /// <summary>
    /// Represents an object used to export DWG / DXF files using the OblaLio master geomtery kernal.
    /// </summary>
    public interface IOpenDwgWriter
    {
        bool WriteIt(
            string fileName,
            bool binary,
            DwgImplementation dwgImplementationType,
            IUnits primaryUnits,
            IUnits alternateUnits,
            string version,
            bool saveAsBlackAndWhite,
            ICollection<KeyValuePair<ISketchCurveContainer, IEnumerable<ISketchCurve>>> sketchCurveContainers,
            bool associateDimsOnExport,
            bool enableScaleDWGOutput,
            double dwgoutputscale,
            IList<Pair<Point3D, string>> sheetMetalMarkers,
            IList<TranUtil.DatumTargetDWG> datumTargets,
            ModelerImplementation modeler,
            string translatorDirectory);
    }

    /// <summary>
    /// Represents an object used to import DWG / DXF files in the OblaLio master geomtery kernal.
    /// </summary>
    public interface IOpenDwgReader
    {
        // CPConversionProblem: If the drawing file is closed, then after import, inform the user with a message 
        // that the translation from lat/long to cartesian was not working out and that the file was stored with Bogus data. 
        // outsideModelRange: If the imported geometry is outside of defined model space, then inform the user if there is ofset information in the file 
        bool ReadIt(string fileName, ISketch sketch, ILayer layer, IPlanarEvaluation parent, DwgImplementation dwgImplementationType
            , bool isInserting, bool allowCPConversion, IList<TranUtil.DataArray> data
            , string layoutName, bool discoverLayouts, IList<string> layoutNames
            , out bool CPConversionProblem, out int outsideModelRange, out bool invalidFileVersion);
    }

    /// <summary>
    /// openDWG is the OblaLio master geometry kernal interface for OpenDWG.
    /// </summary>
    public interface IOpenDwg
    {
        IOpenDwgWriter GetWriter();

        IOpenDwgReader GetReader();
    }



    /// <summary>
    /// Represents an object that can describe a polyface mesh.
    /// </summary>
    public interface IPolyFaceMeshDescriptor
    {
        int GetNumFaces();
        int GetNumVertices();
        void GetFaceDef(int idx, out int id0, out int id1, out int id2, out int id3); // edges are -1 based
        void GetVertexDef(int idx, out double v0, out double v1, out double v2);
    }

    public enum ExeType
    {
        /// <summary>
        /// None is the first member, so default(ExeType) and an unset field read as None.
        /// </summary>
        None,
        SpatialIopV6,
        SpatialCatiaV5,
        OblaLio,
        MelmedexAnf,
        WelsaZa,
        FMConverter,
        MelmedexStride,
        // Translators no member above is: new numbers in the order the translators name them.
        ScTranslator,
        TransmitStride,
        Parasolid,
        Reader,
        DotNet,
        Inhouse,
        SolidWorksNET,
        DDNXE,
        Paramesh,
        /// <summary>The file's type is not to be imported (its import is switched off).</summary>
        NoImport,
        // Other spellings the translators use for the members above.
        Sc602Version = SpatialIopV6,
        Neutral = SpatialIopV6,
        Sc51Version = SpatialCatiaV5,
        Catia = SpatialCatiaV5,
        CATIA = SpatialCatiaV5,
        MelmedexPartManager = WelsaZa,
        FastMeshTranslator = FMConverter,
        Stride = MelmedexStride,
        Exchange = ScTranslator
    }

    /// <summary>
    /// Each code has an explicit value so its number stays fixed if members are added or reordered.
    /// Anything comparing raw exit values depends on these numbers, so give new codes new, unused
    /// values.
    /// </summary>
    public enum TranslatorExitCode
    {
        /// <summary>
        /// Zero means success, following the usual process exit convention. Every nonzero value is
        /// a failure kind.
        /// </summary>
        Success = 0,
        Failed = 1,
        FailedToStartTranslator = 2,
        Aborted = 3,
        NoLicense = 4,
        FileNotFound = 5,
        NoWritePermission = 6,
        RequestedRepresentationNotFound = 7,
        MissingPartInInputAssembly = 8,
        InvalidInputFile = 9,
        UnsupportedInputFileVersion = 10,
        FailedToLoadConfigurationFile = 11,
        InvalidParent = 12,
        UnexpectedError = 13,
        // Other spellings the translators and their callers use for the codes above.
    }

    /// <summary>
    /// Specifies what type of data is returned by the callback. The 
    /// callback is called once for each data type produced by the translator.
    /// </summary>
    public enum ExportDataType
    {
        /// <summary>
        /// Unspecified is the first member, so default(ExportDataType) and an unset field read as
        /// Unspecified rather than a real data kind.
        /// </summary>
        Unspecified,

        /// <summary>
        /// A 2D image saved to a file.
        /// </summary>
        Bitmap,

        /// <summary>
        /// 2D data saved to a file or returned as a stream.
        /// Common formats are dwg, dxf, iges.
        /// </summary>
        TwoD,

        /// <summary>
        /// 3D facet output at the maximum specified angle.
        /// Data is saved to a file or returned as a stream.
        /// Common formats are stl, obj, vrml, amf.
        /// </summary>
        Facets,

        /// <summary>
        /// 3D boundary data saved to a file or returned as a stream.
        /// Common formats are step, iges, x_t/x_b, jt, ipt.
        /// </summary>
        Brep,

        /// <summary>
        /// 3D boundary data written for the PMI it carries (PMI export picks its own PDF entry).
        /// </summary>
        ForPmi,

        // Other spellings export callers use for the members above.
        GeometryCAD = Brep,
        Geometry = Brep,
        GeometryFile = Brep,
        Body = Brep,
        PdfGeometry = Brep,
        Mesh = Facets,
        PdfFacets = Facets,
        DrawingFile = TwoD,
        PDF = TwoD,
        Default = Unspecified,
    }

}

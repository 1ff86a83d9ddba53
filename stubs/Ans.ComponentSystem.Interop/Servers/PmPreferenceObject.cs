// Stand-in for the simulation suite's import preferences (the class behind IPmPreferenceObject) of the part manager and
// of each of its assemblies; a native server of the suite, which is not here. It keeps each preference it is given.
// Members that no caller uses throw NotSupportedException (the interface makes the class declare them).
using System;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.WBPlugInPM;

namespace Ans.ComponentSystem.Servers
{
    internal class PmPreferenceObject : IPmPreferenceObject
    {
        public int ProcessSolids { get; set; }
        public int ProcessSurfaces { get; set; }
        public int ProcessLines { get; set; }
        public eMixedPartImportType MixedImportResolution { get; set; }
        public eImportParameterType ProcessParameterType { get; set; }
        public string ParameterKey { get; set; }
        public int ProcessAttributes { get; set; }
        public string AttributeKey { get; set; }
        public int ProcessNamedSelections { get; set; }
        public string NamedSelectionKey { get; set; }
        public int ProcessMaterialProperties { get; set; }
        public eEntityDim ProcessPartDimension { get; set; }
        public eAnalysisType AnalysisType { get; set; }
        public int CADAssociativity { get; set; }
        public int ProcessCoordinateSystems { get; set; }
        public string CoordinateSystemKey { get; set; }
        public int ProcessWorkPoints { get; set; }
        public int ReaderSaveFile { get; set; }
        public int ProcessInstances { get; set; }
        public int DoSmartUpdate { get; set; }
        public eComparePartsMethod ComparePartsOnUpdate { get; set; }
        public ePartComparisonTolerance ComparePartsTolerance { get; set; }
        public int EnclosureSymmetryProcessing { get; set; }
        public int DecomposeDisjointGeometry { get; set; }
        public ePlugInFacetQuality CADFacetQuality { get; set; }
        public double GeometryDeviation { get; set; }
        public double AngularDeviation { get; set; }
        public double MaxFacetSize { get; set; }
        public int AttachFlattenedAsm { get; set; }
        public int AdvancedGeometryProcessing { get; set; }
        public eTargetApp TargetApp { get; set; }
        public int UseFileCompression { get; set; }
        public int NonTopologySpotWelds { get; set; }
        public eAttachWeightClass AttachWeightClass { get; set; }
        public int ProcessNurbSurfacesUntrimmed { get; set; }
        public int ExplodeUnsharedComponents { get; set; }
        public string TempDirectory { get; set; }
        public int Clean { get; set; }
        public int Stitch { get; set; }
        public double StitchTolerance { get; set; }
        public eStitchPreference StitchType { get; set; }
        public int UseCADMassProperties { get; set; }
        public int ProcessGrantaMaterialProperties { get; set; }

        void IPmPreferenceObject.SetPreference(ePrefType ePrefVal, object vPrefVal) => throw new NotSupportedException();
        void IPmPreferenceObject.GetPreference(ePrefType ePrefVal, ref object pvPrefVal) => throw new NotSupportedException();
        void IPmPreferenceObject.Save(object piStream) => throw new NotSupportedException();
        void IPmPreferenceObject.Resume(object piStream) => throw new NotSupportedException();
        void IPmPreferenceObject.Copy(IPmPreferenceObject piOtherPO) => throw new NotSupportedException();
    }
}

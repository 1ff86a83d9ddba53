// Stand-in for the simulation engine's managed input manager (ApolloEngineManaged.InputManagerManaged, implemented by
// its ApolloGraphics, and DocumentChangeEventArgs), a native engine reached through a managed wrapper that no registry
// serves. No engine stands behind it: it holds one document and the settings it is given, discretizes nothing,
// estimates nothing, opens and saves no model or database, and has no results.
using System;
using System.Collections.Generic;
using System.Linq;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;

namespace ApolloEngineManaged
{
    public class DocumentChangeEventArgs : EventArgs
    {
        public DocumentChangeEventArgs(DocumentWrapper document)
        {
            Document = document;
        }

        public DocumentWrapper Document { get; private set; }
    }

    /// <summary>What the engine's input manager offers; the graphics (ApolloGraphics) is the one that implements it.</summary>
    public interface InputManagerManaged : IDisposable
    {
        event EventHandler DatabaseLoaded;
        event EventHandler<DocumentChangeEventArgs> DocumentChanging;
        event EventHandler<DocumentChangeEventArgs> DocumentChanged;
        DocumentWrapper CurrentDocument { get; }
        bool BetaOptionsEnabled { get; set; }
        float Fidelity { get; set; }
        Apollo.Engine.GridType Adaptivity { get; set; }
        double ResolutionMultiplier { get; set; }
        double MaximumResolutionMultiplier { get; }
        AssemblyManagerManaged AssemblyManager();
        bool DiscretizeGeometry();
        bool DiscretizeGeometry(float minX, float minY, float minZ, float maxX, float maxY, float maxZ);
        void ExportGridGeometryOBJ(string fileName);
        float[] ExtractGridGeometryAsFacets();
        float EstimateVoxelSize(float fidelity, float bboxDimX, float bboxDimY, float bboxDimZ, bool usePadding);
        float GetVoxelSize();
        double EstimateMaximumResolutionMultiplierFromOccupancy(double occupancy);
        double EstimateVolumetricOccupancy();
        double EstimateVolumetricOccupancy(float minX, float minY, float minZ, float maxX, float maxY, float maxZ, bool usePadding);
        IEnumerable<SolutionItemType> GetCreatableTypesForSolutionType(SolutionType solutionType);
        bool SaveSR(string fileName);
        void LoadDatabase(string filePath);
        void SaveDatabase(string filePath);
        void OpenModel(string path);
        void OpenOBJ(string path);
        void SaveOBJ(string fileName);
        void OpenSR(string path, bool append);
        void ResetCurrentDocument();
        void SetLocale(string locale);
        void SetTestingResolution(uint numberOfVoxels);
        void SetTestingResolution();
        IEnumerable<Material> GetMaterialsForPhysicsType(SolutionType solutionType);
        MaterialRepository MaterialLibrary { get; }
        TopologyOptimizerWrapper TopologyOptimizationPlugin { get; }
        void CopyMaterialLibrary(string filePath);
        MaterialRepository SetMaterialLibraryPath(string filePath);
        IEnumerable<ResultMetadataWrapper> GetAvailableResults();
        void ExportSurfaceResultsAsGltf(string filePath, ResultType resultType);
        void ExportDeformedSurfaceResultsAsGltf(string filePath, ResultType resultType, float deformationScale);
    }
}

namespace ApolloEngineManaged
{
    public partial class ApolloGraphics : InputManagerManaged
    {
        MaterialRepository materialLibrary = new MaterialRepository();
        AssemblyManagerManaged assemblyManager = new AssemblyManagerManaged();

        public ApolloGraphics()
        {
            CurrentDocument = new DocumentWrapper();
        }

        public event EventHandler DatabaseLoaded;
        public event EventHandler<DocumentChangeEventArgs> DocumentChanging;
        public event EventHandler<DocumentChangeEventArgs> DocumentChanged;

        public DocumentWrapper CurrentDocument { get; private set; }

        public TopologyOptimizerWrapper TopologyOptimizationPlugin { get; } = new TopologyOptimizerWrapper();

        public bool BetaOptionsEnabled { get; set; }
        public float Fidelity { get; set; }
        public Apollo.Engine.GridType Adaptivity { get; set; }
        public double ResolutionMultiplier { get; set; } = 1.0;

        /// <summary>No engine: nothing is discretized, so there is no bound to the multiplier either.</summary>
        public double MaximumResolutionMultiplier => 0;

        public AssemblyManagerManaged AssemblyManager() => assemblyManager;

        public bool DiscretizeGeometry() => false;

        public bool DiscretizeGeometry(float minX, float minY, float minZ, float maxX, float maxY, float maxZ) => false;

        public void ExportGridGeometryOBJ(string fileName)
        {
        }

        public float[] ExtractGridGeometryAsFacets() => new float[0];

        public float EstimateVoxelSize(float fidelity, float bboxDimX, float bboxDimY, float bboxDimZ, bool usePadding) => 0;

        public float GetVoxelSize() => 0;

        public double EstimateMaximumResolutionMultiplierFromOccupancy(double occupancy) => 0;

        public double EstimateVolumetricOccupancy() => 0;

        public double EstimateVolumetricOccupancy(float minX, float minY, float minZ, float maxX, float maxY, float maxZ, bool usePadding) => 0;

        public IEnumerable<SolutionItemType> GetCreatableTypesForSolutionType(SolutionType solutionType) => Enumerable.Empty<SolutionItemType>();

        public bool SaveSR(string fileName) => false;

        public void LoadDatabase(string filePath)
        {
        }

        public void SaveDatabase(string filePath)
        {
        }

        public void OpenModel(string path)
        {
        }

        public void OpenOBJ(string path)
        {
        }

        public void SaveOBJ(string fileName)
        {
        }

        public void OpenSR(string path, bool append)
        {
        }

        /// <summary>Replaces the current document by a new empty one, raising DocumentChanging and DocumentChanged.</summary>
        public void ResetCurrentDocument()
        {
            DocumentChanging?.Invoke(this, new DocumentChangeEventArgs(CurrentDocument));
            CurrentDocument = new DocumentWrapper();
            DocumentChanged?.Invoke(this, new DocumentChangeEventArgs(CurrentDocument));
        }

        public void SetLocale(string locale)
        {
        }

        public void SetTestingResolution(uint numberOfVoxels)
        {
        }

        public void SetTestingResolution()
        {
        }

        public IEnumerable<Material> GetMaterialsForPhysicsType(SolutionType solutionType) => materialLibrary.Materials;

        public MaterialRepository MaterialLibrary => materialLibrary;

        public void CopyMaterialLibrary(string filePath)
        {
        }

        public MaterialRepository SetMaterialLibraryPath(string filePath)
        {
            materialLibrary = new MaterialRepository();
            return materialLibrary;
        }

        /// <summary>No solve has run, so no result is available.</summary>
        public IEnumerable<ResultMetadataWrapper> GetAvailableResults() => Enumerable.Empty<ResultMetadataWrapper>();

        public void ExportSurfaceResultsAsGltf(string filePath, ResultType resultType)
        {
        }

        public void ExportDeformedSurfaceResultsAsGltf(string filePath, ResultType resultType, float deformationScale)
        {
        }

        public void Dispose()
        {
            CurrentDocument = null;
        }
    }
}

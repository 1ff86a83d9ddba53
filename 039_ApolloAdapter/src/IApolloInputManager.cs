using System;
using System.Collections.Generic;
using ApolloSolutionDefinitionManaged;

namespace ApolloAdapter
{
    /// <summary>
    /// Model, meshing and material side of the adapter; disposing it ends the session, and
    /// IsDisposed reports that state.
    /// </summary>
    public interface IApolloInputManager : IDisposable
    {
        #region Events

        event EventHandler DatabaseLoaded;
        
        /// <summary>
        /// DocumentChanging is raised before DocumentChanged, so handlers can read the old state
        /// first.
        /// </summary>
        event EventHandler<ApolloDocumentChangeEventArgs> DocumentChanging;
        
        event EventHandler<ApolloDocumentChangeEventArgs> DocumentChanged;

        event EventHandler<SolveExitedEventArgs> PropertySetFailed;
        
        event EventHandler FidelityChanging;

        event EventHandler FidelityChanged;
        
        event EventHandler ResolutionMultiplierChanged;
        
        event EventHandler GridTypeChanged;

        event EventHandler Disposing;

        #endregion
        
        #region Properties

        /// <summary>
        /// Declared as a method although it sits among the properties.
        /// </summary>
        IApolloAssemblyManager AssemblyManager();

        /// <summary>
        /// Gets or sets mesh generation approach, uniform or adaptive
        /// </summary>
        GridType Adaptivity { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether beta options are enabled
        /// </summary>
        bool BetaOptionsEnabled { get; set; }
        
        bool DiscretizeGeometry();

        /// <summary>
        /// This overload limits discretization to the given box, passed as its minimum corner
        /// followed by its maximum corner.
        /// </summary>
        bool DiscretizeGeometry(float minX, float minY, float minZ, float maxX, float maxY, float maxZ);

        /// <summary>
        /// Meshing fidelity
        /// </summary>
        float Fidelity { get; set; }

        /// <summary>
        /// Gets the solution item types that can be created for a solution type
        /// </summary>
        IEnumerable<SolutionItemType> GetCreatableTypesForSolutionType(SolutionType solutionType);

        void ExportGridGeometryOBJ(string fileName);

        /// <summary>
        /// Grabs the underlying 'raw' grid geometry and returns it as a float array of xyzxyzxyz etc.
        /// </summary>
        /// <returns>The float array of xyzxyzxyz coordinates.</returns>
        float[] ExtractGridGeometryAsFacets();

        /// <summary>
        /// Approximate voxel size in the grid.
        /// </summary>
        /// <returns>Float value of voxel size dimension</returns>
        float GetVoxelSize();
        /// <summary>
        /// Gets voxel size in grid
        /// </summary>
        float VoxelSize { get; }
        
        /// <summary>
        /// Returns the maximum resolution multiplier that will fit the volume defined by the model in 1M voxels, given the volumetric occupancy.
        /// </summary>
        double EstimateMaximumResolutionMultiplierFromOccupancy(double occupancy);
        
        /// <summary>
        /// Returns an estimate of the volumetric occupancy for the model.
        /// </summary>
        double EstimateVolumetricOccupancy();
        
        /// <summary>
        /// Returns a localized estimate of volumetric occupancy
        /// </summary>
        /// <param name="minX">Min X-value of bbox</param>
        /// <param name="minY">Min Y-value of bbox</param>
        /// <param name="minZ">Min Z-value of bbox</param>
        /// <param name="maxX">Max X-value of bbox</param>
        /// <param name="maxY">Max Y-value of bbox</param>
        /// <param name="maxZ">Max Z-value of bbox</param>
        /// <param name="usePadding">Use padding</param>
        double EstimateVolumetricOccupancy(
            float minX, float minY, float minZ, 
            float maxX, float maxY, float maxZ,
            bool usePadding);
        
        /// <summary>
        /// Estimates the voxel size for the given resolution and bounding box.
        /// </summary>
        /// <param name="fidelity">Mesh resolution estimate</param>
        /// <param name="bboxDimX">Dimension X of model bounding box</param>
        /// <param name="bboxDimY">Dimension Y of model bounding box</param>
        /// <param name="bboxDimZ">Dimension Z of model bounding box</param>
        /// <returns>Estimated voxel size</returns>
        float EstimateVoxelSize(float fidelity, float bboxDimX, float bboxDimY, float bboxDimZ);

        /// <summary>
        /// Save as an SR model file.
        /// </summary>
        /// <param name="fileName">name of the file to write.</param>
        /// <returns>True on success.  False on error.</returns>
        bool SaveSR(string fileName);

        /// <summary>
        /// Load a database.
        /// </summary>
        /// <param name="filePath">Path to the database file.</param>
        void LoadDatabase(string filePath);

        void OpenModel(string path);

        void OpenOBJ(string path);

        /// <summary>
        /// When append is true the file is added to the current model instead of replacing it.
        /// </summary>
        void OpenSR(string path, bool append);

        void ResetCurrentDocument();

        /// <summary>
        /// When true, ResolutionMultiplier holds a value chosen by the user rather than a computed
        /// default.
        /// </summary>
        bool IsCustomResolutionMultiplier { get; set; }
        
        /// <summary>
        /// Gets or sets voxelization resolution
        /// </summary>
        double ResolutionMultiplier { get; set; }
        
        /// <summary>
        /// Gets maximum resolution multiplier
        /// </summary>
        double MaximumResolutionMultiplier { get;}

        void SaveDatabase(string filePath);

        /// <summary>
        /// Saves the geometry as an OBJ file.
        /// </summary>
        /// <param name="fileName">Path and file name of file to write.</param>
        void SaveOBJ(string fileName);

        void SetLocale(string locale);

        /// <summary>
        /// Sets the gridding resolution to a fixed number of voxels -- works for either non-adaptive free-form meshing or box-based meshing.  Does nothing for CAD meshing.
        /// </summary>
        /// <param name="numberOfVoxels">The number of voxels desired.</param>
        void SetTestingResolution(uint numberOfVoxels);

        /// <summary>
        /// Sets the gridding resolution to resolution multiplier of 1.  Note: the fidelity depends on bounding box volume and is non-linear.
        /// </summary>
        void SetTestingResolution();
        
        IApolloDocument CurrentDocument {get;}

        /// <summary>
        /// Gets material names for the solution type
        /// </summary>
        IEnumerable<Material> GetMaterialsForPhysicsType(SolutionType solutionType);
        
        MaterialRepository MaterialLibrary {get;}
        
        void CopyMaterialLibrary(string filePath);

        /// <summary>
        /// Set the material library path, and then re-initialize the material library without changing
        /// the physics assignments for the existing models (some materials may be missing if they are not in the
        /// new library).
        /// </summary>
        MaterialRepository SetMaterialLibraryPath(string filePath);
        
        /// <summary>
        /// Export surface results as gltf file format.
        /// </summary>
        void ExportSurfaceResultsAsGltf(string filePath, ResultType resultType);
        
        /// <summary>
        /// Export deformed surface results as gltf file format.
        /// </summary>
        void ExportDeformedSurfaceResultsAsGltf(string filePath, ResultType resultType, float deformationScale = 1.0F);

        bool IsDisposed { get; }

        #endregion
    }
}

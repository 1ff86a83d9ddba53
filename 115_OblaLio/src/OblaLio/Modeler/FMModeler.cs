/*
 * Keeps one process-wide modeler that exists only while the native kernel is running. Start starts
 * the kernel with false and, on success, stores a new FMModeler in a static field that the Modeler
 * property returns; Stop clears that field before stopping the kernel. Each instance method
 * forwards its arguments, out parameters included, to a matching native routine and returns its
 * bool result. Modeler is null until Start succeeds and again after Stop, so callers must check
 * it; a second successful Start replaces the stored instance.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace OblaLio.Modeler
{
    internal class FMModeler : IFMModeler
    {
        //
        // Static Methods
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Start(ModelerStartArguments startArgs)
        {
            bool result;
            if (FMKernel.Kernel.Start(false))
            {
                FMModeler.m_modeler = new FMModeler();
                result = true;
            }
            else
            {
                // The static field is left as it was, so a failed start does not clear a modeler
                // kept from an earlier successful one.
                result = false;
            }
            return result;
        }

        public static void Stop()
        {
            // Clearing first means Modeler already returns null by the time the kernel is stopped,
            // whatever the kernel's stop call returns.
            FMModeler.m_modeler = null;
            FMKernel.Kernel.Stop();
        }

        public static IFMModeler Modeler
        {
            get
            {
                return FMModeler.m_modeler;
            }
        }

        //
        // Constructors
        //
        public FMModeler()
        {
        }

        //
        // Methods: each hands its arguments to the native kernel and returns its answer.
        //
        public bool LoadFmd(string filename, out int[] faceRanges, out float[] vertexPositions, IList<string> objectNames)
        {
            return global::Module1.FMLoadFmd(filename, out faceRanges, out vertexPositions, objectNames);
        }

        public bool LoadMsh(string filename, out int[] faceRanges, out float[] vertexPositions, IList<string> zoneNames)
        {
            return global::Module1.FMLoadMsh(filename, out faceRanges, out vertexPositions, zoneNames);
        }

        public bool SaveMsh(string filename, IFacetBody cm, string objectName, IList<string> faceZoneNames, IList<HashSet<int>> facetIndicesList, IList<string> edgeZoneNames, IList<HashSet<int>> edgeIndicesList)
        {
            return global::Module1.FMSaveMsh(filename, cm, objectName, faceZoneNames, facetIndicesList, edgeZoneNames, edgeIndicesList);
        }

        public bool ShrinkwrapInternal(IFacetBody cm, ICollection<int> selectedFacets, ICollection<int> selectedFeatureEdges, double min, double max, double secondarySelectionGapSize, bool useFeatureAngle, double featureAngle, double maxFeatureAngle, double curvatureAngle, List<int[]> zoneFacets, IProgressTrackerTask progressTracker, out float[] vertexPositions)
        {
            return global::Module1.FMShrinkwrap(cm, selectedFacets, selectedFeatureEdges, min, max, secondarySelectionGapSize, useFeatureAngle, featureAngle, maxFeatureAngle, curvatureAngle, zoneFacets, progressTracker, out vertexPositions);
        }

        /// <summary>
        /// boundaryRange is set by the native routine alone; this method neither reads nor checks
        /// it.
        /// </summary>
        public bool CreateTetMeshInternal(IFacetBody cm, double size, bool internalOnly, out float[] vertexPositions, out int boundaryRange)
        {
            return global::Module1.FMCreateTetMesh(cm, size, internalOnly, out vertexPositions, out boundaryRange);
        }

        public bool CreateLatticeTetLatticeInternal(IFacetBody cm, double size, bool internalOnly, out int boundaryRange, out float[] uniqueVertices, out int[] edgeIndices)
        {
            return global::Module1.FMCreateLatticeTetLattice(cm, size, internalOnly, out boundaryRange, out uniqueVertices, out edgeIndices);
        }

        //
        // Static Fields
        //
        private static IFMModeler m_modeler = null;
    }
}

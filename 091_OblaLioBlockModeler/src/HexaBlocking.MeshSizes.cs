/*
 * Turns mesh settings and mesh controls into per-entity size and mesh-type parameters for the
 * blocking, and converts edge seeding between a bias description and explicit node counts, end
 * spacings and ratios. UpdateSizesFromMeshSettings and UpdateSizesFromMeshControls both read
 * values through GetSizesFromMeshSettings, fill gaps from global values and hand the result to
 * SetMeshParams. The settings variant also folds each call's values into running extremes and
 * proximity flags held in the caller's ref arguments. ApplyMeshSizesLite is a lighter pass: it
 * resets the shared face and edge caches, refills them when there are several bodies, and applies
 * only body sizes and face-control element sizes. GetEdgeMeshParsFromBiasPars and
 * GetBiasParsFromEdgeMeshPars work in opposite directions over the same geometric series of
 * interval lengths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.ElroNia;
using OblaLio.Geometry;
using OblaLio.BlockModeler;
using OblaLio.Core;
using BriveVik.MeshModeler;

using OblaLio;
using OblaLio.Collections;

namespace OblaLio.BlockModeler
{
    public partial class HexaBlocking : IHexaBlocking
    {
        /// <summary>
        /// Applies one settings object to its sheet scope and then its solid scope, and folds its
        /// values into results passed by ref. largestMaxSize, largestGrowthRate and
        /// largestNumberOfCellsAcrossGap are only raised and smallestMinSize and
        /// smallestCurvatureNormalAngle only lowered, so their incoming values act as the starting
        /// bounds. useSizeFunctions, sizesChanged and meshTypesChanged are only ever set to true.
        /// scopedSheetBodies and scopedSolidBodies must be non-null collections because bodies are
        /// appended to them.
        /// </summary>
        private void UpdateSizesFromMeshSettings(
            IMelmedexMeshSettingsParameters meshSettings,
            bool isFaceSeetings,
            bool checkOnlyForEvalsWithUpdates,
            ICollection<IEvaluation> scopedSolidTopology,
            ICollection<IEvaluation> scopedSheetTopology,
            ICollection<IEvaluation> currentScopedSolidTopology,
            ICollection<IEvaluation> currentScopedSheetTopology,
            ICollection<IEvaluation> entitiesWithHardSizeControls,
            bool applyFreeMeshTypes,
            double globalMaxFaceSize,
            double globalSheetMaxSize,
            double globalGrowthRate,
            int globalFreeVolMeshType,
            int globalFreeFaceMeshType,
            ref ICollection<IEvaluation> scopedSolidBodies,
            ref ICollection<IEvaluation> scopedSheetBodies,
            ref int doEdgeProximity,
            ref int doFaceProximity,
            ref int reverseOrientation,
            ref double largestMaxSize,
            ref double smallestMinSize,
            ref double smallestCurvatureNormalAngle,
            ref uint largestNumberOfCellsAcrossGap,
            ref double largestGrowthRate,
            ref bool useSizeFunctions,
            ref bool sizesChanged,
            ref bool meshTypesChanged)
        {
            // Locals start at zero or -1 so anything GetSizesFromMeshSettings leaves unset reads
            // as not given; later tests treat 0 sizes and -1 mesh types as absent.
            double edgeMaxSize = 0;
            double maxSize = 0;
            double growthRate = 0;
            double minSize = 0;
            double curvatureNormalAngle = 0;
            uint numberOfCellsAcrossGap = 0;
            SizeFunctionType sizeFunctionType = SizeFunctionType.None;
            bool sizeFunctionCoarseNeeded = false;
            double sizeFunctionGrowthRate = 0;
            double sizeFunctionMaxSize = 0;
            ProximitySizeFunctionSourcesType proximitySizeFunctionSourcesType = ProximitySizeFunctionSourcesType.Both;
            ProximityDirectionType proximityDirection = ProximityDirectionType.Outwards;
            int volumetricMeshType = -1;
            int faceMeshType = -1;
            bool valuesFound = false;
            GetSizesFromMeshSettings(
                meshSettings,
                ref edgeMaxSize,
                ref maxSize,
                ref growthRate,
                ref minSize,
                ref curvatureNormalAngle,
                ref numberOfCellsAcrossGap,
                ref sizeFunctionType,
                ref sizeFunctionCoarseNeeded,
                ref sizeFunctionMaxSize,
                ref sizeFunctionGrowthRate,
                ref proximitySizeFunctionSourcesType,
                ref proximityDirection,
                ref volumetricMeshType,
                ref faceMeshType,
                ref valuesFound);

            // When nothing is found neither scope is touched, so the ref accumulators and body
            // lists keep the values from earlier calls.
            if (!valuesFound)
                return;

            if (sizeFunctionType == SizeFunctionType.Proximity
                || sizeFunctionType == SizeFunctionType.ProximityCurvature)
            {
                // The flags are ints: a source named by the settings is switched on with 1, while
                // the other is only lifted to at least 0, so a 1 set by an earlier settings object
                // is kept. E.g. a doFaceProximity of -1 becomes 0 with Edges, but 1 stays 1.
                switch (proximitySizeFunctionSourcesType)
                {
                    case ProximitySizeFunctionSourcesType.Both:
                        doEdgeProximity = 1;
                        doFaceProximity = 1;
                        break;
                    case ProximitySizeFunctionSourcesType.Edges:
                        doEdgeProximity = 1;
                        doFaceProximity = Math.Max(doFaceProximity, 0);
                        break;
                    case ProximitySizeFunctionSourcesType.Faces:
                        doEdgeProximity = Math.Max(doEdgeProximity, 0);
                        doFaceProximity = 1;
                        break;
                }
                // Outwards leaves reverseOrientation unchanged; Inwards raises it to at least 1
                // and Both sets 2, so a 2 from an earlier call survives a later Inwards.
                switch (proximityDirection)
                {
                    case ProximityDirectionType.Inwards:
                        reverseOrientation = Math.Max(reverseOrientation, 1);
                        break;
                    case ProximityDirectionType.Both:
                        reverseOrientation = 2;
                        break;
                }
            }

            bool isSizeFunctionNeededForMaxSize;
            ICollection<IEvaluation> scopedTopology = new List<IEvaluation>();

            if (scopedSheetTopology != null && scopedSheetTopology.Any())
            {
                // Both sheet sizes start from the size-function maximum; for face settings a zero
                // falls back to the ordinary maximum and the minimum is forced equal to the
                // maximum, giving a uniform size. E.g. sizeFunctionMaxSize 0 and maxSize 5 give 5
                // and 5.
                double maxSize2 = sizeFunctionMaxSize;
                double minSize2 = sizeFunctionMaxSize;

                if (isFaceSeetings)
                {
                    if (sizeFunctionMaxSize == 0)
                    {
                        maxSize2 = maxSize;
                    }
                    minSize2 = maxSize2;
                }

                // Only a positive growth rate can raise the running largest; zero means not given.
                if (growthRate > 0)
                {
                    if (growthRate > largestGrowthRate)
                        largestGrowthRate = growthRate;
                }

                isSizeFunctionNeededForMaxSize = false;
                // For non-face settings any size function counts; for face settings a function
                // counts only when a quantity it uses is positive, e.g. Curvature with minSize 0
                // and curvatureNormalAngle 0 is ignored.
                bool sizeFunctionNeeded = !isFaceSeetings ? sizeFunctionType != SizeFunctionType.None : 
                                                (sizeFunctionType == SizeFunctionType.Fixed && edgeMaxSize > 0) ||
                                                (sizeFunctionType == SizeFunctionType.Curvature && (minSize > 0 || curvatureNormalAngle > 0)) ||
                                                (sizeFunctionType == SizeFunctionType.Proximity && (minSize > 0 || numberOfCellsAcrossGap > 0)) ||
                                                (sizeFunctionType == SizeFunctionType.ProximityCurvature && (minSize > 0 || numberOfCellsAcrossGap > 0 || curvatureNormalAngle > 0));
                // Size functions are switched on only when sizeFunctionCoarseNeeded is also set,
                // and only non-Fixed types move the sheet onto the plain min and max sizes below.
                if (sizeFunctionCoarseNeeded && sizeFunctionNeeded)
                {
                    useSizeFunctions = true;
                    if (sizeFunctionType != SizeFunctionType.Fixed)
                    {
                        isSizeFunctionNeededForMaxSize = true;
                    }
                }

                // With a size function the sheet uses the plain min and max sizes, and its min
                // size, curvature angle and cells across gap tighten the running extremes, the
                // last two only for types that use them.
                if (isSizeFunctionNeededForMaxSize)
                {
                    maxSize2 = maxSize;
                    minSize2 = minSize;

                    if (minSize2 > 0 && minSize2 < smallestMinSize)
                    {
                        smallestMinSize = minSize2;
                    }

                    if (sizeFunctionType == SizeFunctionType.ProximityCurvature ||
                        sizeFunctionType == SizeFunctionType.Curvature)
                    {
                        if (curvatureNormalAngle > 0 && curvatureNormalAngle < smallestCurvatureNormalAngle)
                        {
                            smallestCurvatureNormalAngle = curvatureNormalAngle;
                        }
                    }
                    if (sizeFunctionType == SizeFunctionType.ProximityCurvature ||
                        sizeFunctionType == SizeFunctionType.Proximity)
                    {
                        if (numberOfCellsAcrossGap > 0 && numberOfCellsAcrossGap > largestNumberOfCellsAcrossGap)
                        {
                            largestNumberOfCellsAcrossGap = numberOfCellsAcrossGap;
                        }
                    }
                }
                else
                {
                    // Without a size function the sheet mesh is uniform, so its maximum is also
                    // the candidate for the smallest size.
                    if (maxSize2 > 0 && maxSize2 < smallestMinSize)
                    {
                        smallestMinSize = maxSize2;
                    }
                }

                // Runs after the branch above, so it sees maxSize2 as replaced in the
                // size-function case.
                if (maxSize2 > 0 && maxSize2 > largestMaxSize)
                {
                    largestMaxSize = maxSize2;
                }

                //get additional evals for entities with insufficient data (missing quantities), to apply global control quantities
                if (!checkOnlyForEvalsWithUpdates)
                    scopedTopology = scopedSheetTopology;
                // In update-only mode the current scope replaces the full one; if the current
                // scope is null the empty list stays and nothing is applied to sheets.
                if (checkOnlyForEvalsWithUpdates && currentScopedSheetTopology != null)
                    scopedTopology = currentScopedSheetTopology;

                if (scopedTopology.Any())
                {
                    // Nothing is applied unless at least one size, growth rate or face mesh type
                    // was given; global values are filled in only after this test passes.
                    if (maxSize2 > 0 || minSize2 > 0 || growthRate > 0 ||
                        faceMeshType > -1)
                    {
                        // Only the first entry is checked, so the scope is taken to be all bodies
                        // or all non-bodies. Globals fill gaps only for a full, not update-only,
                        // body scope; otherwise zero and -1 values are passed as they are.
                        bool isBody = scopedTopology.First() as INominalBody != null;
                        bool applyGlobalAlways = !checkOnlyForEvalsWithUpdates && isBody;
                        if (maxSize2 == 0 && applyGlobalAlways)
                        {
                            // With a size function the general face maximum is the fallback;
                            // otherwise the sheet maximum is preferred and the face maximum is
                            // used only when the sheet value is 0.
                            if (isSizeFunctionNeededForMaxSize)
                                maxSize2 = globalMaxFaceSize;
                            else
                            {
                                maxSize2 = globalSheetMaxSize;
                                if (maxSize2 == 0)
                                    maxSize2 = globalMaxFaceSize;
                            }
                        }
                        // growthRate and faceMeshType are method-wide locals, so a global or 1.23
                        // value filled in here is still held in them when the solid scope is
                        // processed below.
                        if (growthRate == 0 && applyGlobalAlways)
                        {
                            growthRate = globalGrowthRate;
                            if (growthRate == 0)
                                growthRate = 1.23; //default growth rate for surfaces
                        }
                        if (faceMeshType == -1 && applyGlobalAlways)
                        {
                            faceMeshType = globalFreeFaceMeshType;
                        }

                        // For sheets the size-function maximum passed on equals the final
                        // maxSize2.
                        double sizeFunctionMS = maxSize2;

                        // The three boolean arguments are true only for face settings in
                        // update-only mode; the face mesh type is withheld as -1 unless
                        // applyFreeMeshTypes is set, the volumetric type is always -1 and no bias
                        // is passed.
                        SetMeshParams(
                            scopedTopology,
                            maxSize2,
                            minSize2,
                            sizeFunctionMS,
                            growthRate,
                            isFaceSeetings && checkOnlyForEvalsWithUpdates,
                            isFaceSeetings && checkOnlyForEvalsWithUpdates,
                            isFaceSeetings && checkOnlyForEvalsWithUpdates,
                            0,
                            AnalysisMeshControlBiasType.None,
                            0,
                            -1,
                            applyFreeMeshTypes ? faceMeshType : -1,
                            entitiesWithHardSizeControls,
                            false);
                        // Tested after the global fill-in, so a scope that received only global
                        // values still counts as changed.
                        if (!sizesChanged)
                        {
                            if (maxSize2 > 0 || minSize2 > 0 || growthRate > 0)
                                sizesChanged = true;
                        }
                        if (!meshTypesChanged)
                        {
                            if (applyFreeMeshTypes)
                            {
                                if (faceMeshType > -1)
                                    meshTypesChanged = true;
                            }
                        }
                    }
                }

                // Bodies in the sheet scope are appended to the caller's list whether or not
                // parameters were applied above, and before the solid scope is checked.
                IEnumerator<IEvaluation> enumerator = scopedSheetTopology.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    IEvaluation eval = enumerator.Current;
                    INominalBody body = eval as INominalBody;
                    if (body != null)
                    {
                        scopedSheetBodies.Add(body);
                    }
                }
            }

            // With no solid scope the method ends here, after the sheet work; the edge size and
            // the solid pass then add nothing to the extremes.
            if (scopedSolidTopology == null || !scopedSolidTopology.Any()) return;

            // For solids the edge maximum, not maxSize, feeds largestMaxSize and, without a size
            // function, smallestMinSize.
            if (edgeMaxSize > 0 && edgeMaxSize > largestMaxSize)
            {
                largestMaxSize = edgeMaxSize;
            }

            // growthRate may already hold a value filled in by the sheet pass above.
            if (growthRate > 0)
            {
                if (growthRate > largestGrowthRate)
                    largestGrowthRate = growthRate;
            }

            isSizeFunctionNeededForMaxSize = false;
            // Unlike the sheet pass, any size function type switches size functions on here, with
            // no coarse flag or positive-quantity test.
            if (sizeFunctionType != SizeFunctionType.None)
            {
                useSizeFunctions = true;
                if (sizeFunctionType != SizeFunctionType.Fixed)
                {
                    isSizeFunctionNeededForMaxSize = true;
                }
            }

            if (isSizeFunctionNeededForMaxSize)
            {
                if (minSize > 0 && minSize < smallestMinSize)
                {
                    smallestMinSize = minSize;
                }

                if (sizeFunctionType == SizeFunctionType.ProximityCurvature ||
                    sizeFunctionType == SizeFunctionType.Curvature)
                {
                    if (curvatureNormalAngle > 0 && curvatureNormalAngle < smallestCurvatureNormalAngle)
                    {
                        smallestCurvatureNormalAngle = curvatureNormalAngle;
                    }
                }
                if (sizeFunctionType == SizeFunctionType.ProximityCurvature ||
                    sizeFunctionType == SizeFunctionType.Proximity)
                {
                    if (numberOfCellsAcrossGap > 0 && numberOfCellsAcrossGap > largestNumberOfCellsAcrossGap)
                    {
                        largestNumberOfCellsAcrossGap = numberOfCellsAcrossGap;
                    }
                }
            }
            else
            {
                // Uniform solid sizing uses the edge maximum as its smallest-size candidate. E.g.
                // edgeMaxSize 2 with smallestMinSize 5 lowers it to 2.
                if (edgeMaxSize > 0 && edgeMaxSize < smallestMinSize)
                {
                    smallestMinSize = edgeMaxSize;
                }
            }
            // Start from a fresh list so the sheet input collections assigned above are left
            // untouched for the caller.
            scopedTopology = new List<IEvaluation>();
            //get additional evals for entities with insufficient data (missing quantities), to apply global control quantities
            if (!checkOnlyForEvalsWithUpdates)
                scopedTopology = scopedSolidTopology;
            // Same scope choice as for sheets: the full scope, or the current scope in update-only
            // mode, otherwise the fresh empty list.
            if (checkOnlyForEvalsWithUpdates && currentScopedSolidTopology != null)
                scopedTopology = currentScopedSolidTopology;


            if (scopedTopology.Any())
            {
                //if 'faces', shouldnt change the element type
                if (maxSize > 0 || minSize > 0 || growthRate > 0 ||      
                    (!isFaceSeetings && volumetricMeshType > -1) || faceMeshType > -1)
                {
                    // As for sheets, globals fill gaps only for a full body scope; the growth
                    // fallback here is 1.42, and the volumetric type is filled only for non-face
                    // settings.
                    bool isBody = scopedTopology.First() as INominalBody != null;
                    bool applyGlobalAlways = !checkOnlyForEvalsWithUpdates && isBody;
                    if (maxSize == 0 && applyGlobalAlways)
                    {
                        maxSize = globalMaxFaceSize;
                    }
                    if (growthRate == 0 && applyGlobalAlways)
                    {
                        growthRate = globalGrowthRate;
                        if (growthRate == 0)
                            growthRate = 1.42;
                    }
                    if (!isFaceSeetings && volumetricMeshType == -1 && applyGlobalAlways)
                    {
                        volumetricMeshType = globalFreeVolMeshType;
                    }
                    if (faceMeshType == -1 && applyGlobalAlways)
                    {
                        faceMeshType = globalFreeFaceMeshType;
                    }

                    // Solids pass the same value as both the maximum size and the size-function
                    // maximum.
                    double maxSize2 = maxSize;

                    // All three flags depend only on face settings combined with update-only mode.
                    bool isFace = isFaceSeetings && checkOnlyForEvalsWithUpdates;
                    bool isFaceCachedScope = isFaceSeetings && checkOnlyForEvalsWithUpdates;
                    bool isCurvature = isFaceSeetings && checkOnlyForEvalsWithUpdates;

                    // Helix decomposition withholds both mesh types after any global fill-in, so
                    // SetMeshParams gets -1 for them and this scope cannot set meshTypesChanged.
                    if (meshSettings.BlockingDecomposition == BlockingDecompositionType.Helix)
                    {
                        faceMeshType = -1;
                        volumetricMeshType = -1;
                    }

                    SetMeshParams(
                        scopedTopology,
                        maxSize,
                        minSize,
                        maxSize2,
                        growthRate,
                        isFace,
                        isFaceCachedScope,
                        isCurvature,
                        0,
                        AnalysisMeshControlBiasType.None,
                        0,
                        !isFaceSeetings && applyFreeMeshTypes ? volumetricMeshType : -1,
                        applyFreeMeshTypes ? faceMeshType : -1,
                        entitiesWithHardSizeControls,
                        false);
                    // Same change tests as for sheets, with the volumetric type counted only for
                    // non-face settings.
                    if (!sizesChanged)
                    {
                        if (maxSize > 0 || minSize > 0 || growthRate > 0)
                            sizesChanged = true;
                    }
                    if (!meshTypesChanged)
                    {
                        if (applyFreeMeshTypes)
                        {
                            if ((!isFaceSeetings && volumetricMeshType > -1) || faceMeshType > -1)
                                meshTypesChanged = true;
                        }
                    }
                }
            }

            // Bodies in the solid scope are collected whether or not parameters were applied.
            IEnumerator<IEvaluation> enumeratorSolid = scopedSolidTopology.GetEnumerator();
            while (enumeratorSolid.MoveNext())
            {
                IEvaluation eval = enumeratorSolid.Current;
                INominalBody body = eval as INominalBody;
                if (body != null)
                {
                    scopedSolidBodies.Add(body);
                }
            }
        }
        /// <summary>
        /// Applies a single mesh control to a topology scope: values start from the passed globals,
        /// are replaced by what the settings provide, then go to SetMeshParams with the face and
        /// curvature flags off and no bias. Unlike UpdateSizesFromMeshSettings it keeps no running
        /// extremes and calls SetMeshParams without testing the scope for entries.
        /// </summary>
        private void UpdateSizesFromMeshControls(
            IMelmedexMeshSettingsParameters settings,
            bool isFaceSeetings,
            bool isSolid,
            ICollection<IEvaluation> topology,
            ICollection<IEvaluation> entitiesWithHardSizeControls,
            bool applyFreeMeshTypes,
            double globalMaxSize,
            double globalMinSize,
            double globalGrowthRate,
            int globalFreeVolMeshType,
            int globalFreeFaceMeshType,
            ref bool sizesChanged,
            ref bool meshTypesChanged)
        {
            // Globals are the starting point; null settings, or settings with no values, leave
            // them in force.
            double maxSize = globalMaxSize;
            double minSize = globalMinSize;
            double growthRate = globalGrowthRate;
            int volumetricMeshType = globalFreeVolMeshType;
            int faceMeshType = globalFreeFaceMeshType;

            if (settings != null)
            {
                {
                    double edgeMaxSize = 0;
                    double maxSize2 = 0;
                    double growthRate2 = 0;
                    double minSize2 = 0;
                    double curvatureNormalAngle = 0;
                    uint numberOfCellsAcrossGap = 0;
                    SizeFunctionType sizeFunctionType = SizeFunctionType.None;
                    bool sizeFunctionCoarseNeeded = false;
                    double sizeFunctionGrowthRate = 0;
                    double sizeFunctionMaxSize = 0;
                    ProximitySizeFunctionSourcesType proximitySizeFunctionSourcesType = ProximitySizeFunctionSourcesType.Both;
                    ProximityDirectionType proximityDirection = ProximityDirectionType.Outwards;
                    int volumetricMeshTypeSettings = -1;
                    int faceMeshTypeSettings = -1;
                    bool valuesFound = false;
                    GetSizesFromMeshSettings(
                        settings,
                        ref edgeMaxSize,
                        ref maxSize2,
                        ref growthRate2,
                        ref minSize2,
                        ref curvatureNormalAngle,
                        ref numberOfCellsAcrossGap,
                        ref sizeFunctionType,
                        ref sizeFunctionCoarseNeeded,
                        ref sizeFunctionMaxSize,
                        ref sizeFunctionGrowthRate,
                        ref proximitySizeFunctionSourcesType,
                        ref proximityDirection,
                        ref volumetricMeshTypeSettings,
                        ref faceMeshTypeSettings,
                        ref valuesFound);

                    if (valuesFound)
                    {
                        // Non-solid scope takes its sizes from the size-function fields. Min size
                        // comes from sizeFunctionGrowthRate, which receives the sheet minimum size.
                        maxSize = (isSolid ? maxSize2 : sizeFunctionMaxSize);
                        minSize = (isSolid ? minSize2 : sizeFunctionGrowthRate);
                        growthRate = growthRate2;
                        // Face settings never change the volumetric mesh type.
                        if (!isFaceSeetings)
                            if (volumetricMeshTypeSettings > -1)
                                volumetricMeshType = volumetricMeshTypeSettings;
                        if (faceMeshTypeSettings > -1)
                            faceMeshType = faceMeshTypeSettings;

                    }
                }
            }
            // The size-function maximum is the final maximum size.
            double sizeFunctionMS = maxSize;

            bool isFace = false;
            bool isFaceCachedScope = false;
            bool isCurvature = false;

            SetMeshParams(
                topology,
                maxSize,
                minSize,
                sizeFunctionMS,
                growthRate,
                isFace,
                isFaceCachedScope,
                isCurvature,
                0,
                AnalysisMeshControlBiasType.None,
                0,
                !isFaceSeetings && applyFreeMeshTypes ? volumetricMeshType : -1,
                applyFreeMeshTypes ? faceMeshType : -1,
                entitiesWithHardSizeControls,
                false);
            // The change flags are only set, never cleared, so the caller can accumulate them over
            // several controls.
            if (!sizesChanged)
            {
                if (maxSize > 0 || minSize > 0 || growthRate > 0)
                    sizesChanged = true;
            }
            if (!meshTypesChanged)
            {
                if (applyFreeMeshTypes)
                {
                    if ((!isFaceSeetings && volumetricMeshType > -1) || faceMeshType > -1)
                        meshTypesChanged = true;
                }
            }
        }

        /// <summary>
        /// Lighter size pass: resets the shared face and edge caches, refills the shared sets only
        /// when the blocking has more than one body, then applies each body's maximum and minimum
        /// size and each face control's element size to its in-scope faces. Growth rate, bias and
        /// mesh types are left out.
        /// </summary>
        public void ApplyMeshSizesLite()
        {
            // Returning here skips the clearing below, so the caches keep their earlier contents
            // when Bodies is empty.
            if (!Bodies.Any())
            {
                return;
            }
            // Shared-topology groups and face controls are both looked up among the children of
            // the blocking's parent.
            IPart debugGroup = ScmBlocking.Parent;
            // All six caches are emptied on each call that gets this far; with a single body the
            // shared face and edge collections stay empty.
            allSharedFaces.Clear();
            allSharedEdges.Clear();
            sharedFaceNameToMinMaxSize.Clear();
            sharedFaceNameToMinMinSize.Clear();
            sharedEdgeNameToMinMaxSize.Clear();
            sharedEdgeNameToMinMinSize.Clear();
            if (ScmBlocking.Bodies.Count > 1)
            {
                // Faces of each shared face group are flattened into one collection; the edge
                // groups below are handled the same way.
                IEnumerator<ISharedTopologyFaceGroup> facesEnumerator = debugGroup.GetChildren<ISharedTopologyFaceGroup>().GetEnumerator();
                while (facesEnumerator.MoveNext())
                {
                    ISharedTopologyFaceGroup faceGroup = facesEnumerator.Current;
                    IEnumerator<INominalFace> facesEnume = faceGroup.Faces.GetEnumerator();
                    while (facesEnume.MoveNext())
                    {
                        INominalFace face = facesEnume.Current;
                        allSharedFaces.Add(face);
                    }
                }
                IEnumerator<ISharedTopologyEdgeGroup> edgesEnumerator = debugGroup.GetChildren<ISharedTopologyEdgeGroup>().GetEnumerator();
                while (edgesEnumerator.MoveNext())
                {
                    ISharedTopologyEdgeGroup edgeGroup = edgesEnumerator.Current;
                    IEnumerator<INominalEdge> edgesEnume = edgeGroup.Edges.GetEnumerator();
                    while (edgesEnume.MoveNext())
                    {
                        INominalEdge edge = edgesEnume.Current;
                        allSharedEdges.Add(edge);
                    }
                }
            }

            IEnumerator<INominalBody> bodies = ScmBlocking.Bodies.Cast<INominalBody>().GetEnumerator();
            while (bodies.MoveNext())
            {
                INominalBody body = bodies.Current;
                // Bodies without body settings are skipped; a null MaximumSize or MinimumSize
                // becomes 0.
                IAnalysisMeshBodySettings instance2 = AnalysisMeshBodySettings.GetSettings(body);
                if (instance2 != null)
                {
                    double maxSize = ((IMelmedexMeshSettingsParameters)instance2).MaximumSize ?? 0;
                    double minSize = ((IMelmedexMeshSettingsParameters)instance2).MinimumSize ?? 0;
                    // Only max and min sizes are given; the size-function maximum and growth rate
                    // are 0, mesh types -1 and no hard-size list is passed.
                    SetMeshParams(new INominalBody[] { body },
                        maxSize,
                        minSize,
                        0,
                        0,
                        false,
                        false,
                        false,
                        0,
                        AnalysisMeshControlBiasType.None,
                        0,
                        -1,
                        -1,
                        null,
                        false);
                }
            }

            IEnumerator<IAnalysisMeshFaceControl> facesFS = debugGroup.GetChildren<IAnalysisMeshFaceControl>().GetEnumerator();
            while (facesFS.MoveNext())
            {
                IAnalysisMeshFaceControl faceControl = facesFS.Current;
                // A fresh list per control keeps faces from carrying over between controls.
                ICollection<IEvaluation> scopedFaces = new List<IEvaluation>();

                if (faceControl != null)
                {
                    IEnumerator<INominalFace> faces = faceControl.Faces.GetEnumerator();
                    while (faces.MoveNext())
                    {
                        INominalFace face = faces.Current;
                        INominalBody body = face.Parent;
                        if (body != null)
                        {
                            // Faces with no parent body, or whose body is not in this blocking,
                            // are left out; a control with no remaining faces is skipped.
                            if (ScmBlocking.Bodies.Contains(body))
                            {
                                scopedFaces.Add(face);
                            }
                        }
                    }

                    if (scopedFaces.Count > 0)
                    {
                        // The element size is passed as both maximum and minimum, fixing the face
                        // size; a null size becomes 0.
                        double elementSize = faceControl.ElementSize ?? 0;
                        SetMeshParams(scopedFaces,
                            elementSize,
                            elementSize,
                            0,
                            0,
                            false,
                            false,
                            false,
                            0,
                            AnalysisMeshControlBiasType.None,
                            0,
                            -1,
                            -1,
                            null,
                            false);
                    }
                }
            }
        }

        /// <summary>
        /// Turns an edge control, a size or division count plus an optional bias, into seeding for
        /// one edge: the node count nnodes, first and last interval sizes sp1 and sp2, ratios r1
        /// and r2 applied from each end, and the largest interval lmax. Intervals form a geometric
        /// series, so the first interval follows from the length, ratio and count.
        /// </summary>
        private void GetEdgeMeshParsFromBiasPars(AnalysisEdgeControlSizeMode sizeMode,
            int numDivisions,
            double elementSize,
            AnalysisMeshControlBiasType biasType,
            BiasOptions biasOption,
            double biasFactor,
            double biasGrowthRate,
            double edgeLength,
            ref int nnodes,
            ref double sp1,
            ref double sp2,
            ref double r1,
            ref double r2,
            ref double lmax)
        {
            // These defaults are returned when the control gives no size or no divisions: no
            // nodes, zero spacings and ratios of 2.
            nnodes = 0;
            sp1 = 0;
            sp2 = 0;
            r1 = 2;
            r2 = 2;
            lmax = 0;

            if ((sizeMode == AnalysisEdgeControlSizeMode.SizeControl && elementSize == 0) || (sizeMode == AnalysisEdgeControlSizeMode.NumberOfDivisions && numDivisions == 0)) return;
            if (sizeMode == AnalysisEdgeControlSizeMode.SizeControl)
                numDivisions = (int)Math.Floor(edgeLength / elementSize + 0.999);
            // No bias, or a factor or growth rate within float.Epsilon of 1, gives uniform
            // seeding.
            if (biasType == AnalysisMeshControlBiasType.None ||
                (biasOption == BiasOptions.Factor && Math.Abs(biasFactor - 1) < float.Epsilon) ||
                (biasOption == BiasOptions.GrowthRate && Math.Abs(biasGrowthRate - 1) < float.Epsilon))
            {
                r1 = r2 = 1;
                if (sizeMode == AnalysisEdgeControlSizeMode.NumberOfDivisions)
                {
                    // E.g. length 10 in 4 divisions gives spacing 2.5 and 5 nodes.
                    lmax = sp1 = sp2 = edgeLength / numDivisions;
                    nnodes = numDivisions + 1;
                }
                else
                {
                    // E.g. length 10 with size 3 gives Ceiling(3.33) + 1 = 5 nodes at spacing 3.
                    lmax = sp1 = sp2 = elementSize;
                    nnodes = (int)Math.Ceiling(edgeLength / elementSize) + 1;
                }
                return;
            }

            // Dual bias treats the edge as two mirrored halves and computes one half; biasIntoEnd
            // is true for every type except DualBiasOutOfEnds.
            bool dualBias = (biasType == AnalysisMeshControlBiasType.DualBiasInto || biasType == AnalysisMeshControlBiasType.DualBiasOutOfEnds);
            bool biasIntoEnd = biasType != AnalysisMeshControlBiasType.DualBiasOutOfEnds;
            double length = edgeLength;
            int actualNumDivisions = numDivisions;
            int evenOddCorrection = 0; // 0 - no odd/even correction

            if (dualBias)
            {
                // An odd total leaves a middle interval shared by both halves, marked by
                // evenOddCorrection. E.g. 5 divisions give 2 per half, correction 1 and half the
                // length.
                if (numDivisions % 2 == 1) evenOddCorrection = 1;
                actualNumDivisions = numDivisions / 2;
                length *= 0.5;
            }
            // Fewer than one division per half, e.g. zero divisions or a dual bias with 1
            // division, means the count has to be derived from elementSize and the bias.
            if (actualNumDivisions < 1) //size-based
            {
                if (length == 0 || elementSize == 0)
                    return;

                if (length <= elementSize)
                {
                    actualNumDivisions = 1;
                }
                else
                {
                    // With no growth rate given, one is derived from the factor and the ratio of
                    // length to element size. E.g. into-end, factor 2, length/size 4: d = (8 −
                    // 1)/(2·3) ≈ 1.167. For DualBiasOutOfEnds the derived value is inverted.
                    if (biasGrowthRate == 0)
                    {
                        double d;
                        if (biasIntoEnd)
                        {
                            double rsizes = length / elementSize;
                            d = (biasFactor * rsizes - 1.0) / (biasFactor * (rsizes - 1.0)); // growth-rate if bias option was factor
                        }
                        else
                            d = (length - elementSize) / (length - elementSize / biasFactor);
                        biasGrowthRate = biasIntoEnd ? d : 1.0 / d;
                    }

                    double growthRate1 = 1.0 / biasGrowthRate;

                    // Solves the geometric sum for the count: n = ceil(log(L/e·(g − 1) + 1)/log g)
                    // with g = 1/biasGrowthRate. E.g. biasGrowthRate 0.5 and L/e 7: g is 2 and log
                    // 8/log 2 gives 3 intervals (e + 2e + 4e = 7e).
                    actualNumDivisions = (int)Math.Ceiling(Math.Log(length / elementSize * (growthRate1 - 1) + 1) / Math.Log(growthRate1));
                }
                // The count is doubled back for dual bias and the odd correction dropped, since
                // the derived total is then even.
                numDivisions = dualBias ? 2 * actualNumDivisions : actualNumDivisions;
                evenOddCorrection = 0;
            }

            // nnodes uses the full count, including any middle interval.
            nnodes = numDivisions + 1;

            // A single interval per half cannot show a bias, so the spacing is the whole edge, or
            // half of it for dual bias, and both ratios are 1.
            if (actualNumDivisions < 2)
            {
                r1 = r2 = 1;
                lmax = sp1 = sp2 = dualBias ? 0.5 * edgeLength : edgeLength;
                return;
            }

            // Calculate bias factor r (growth ratio).
            //
            //r  - bias ratio applied from the node at f1 outward
            //f1 - first interval size
            //n  - number of intervals
            //
            // NOTE:  It is possible for the input total length (edgeLength), first layer thickness (sp1),
            // and last layer thickness (sp2), as well as the number of element layers, to create a mathematical
            // statement that has no valid solution.  In these cases, the equation for calculating the growth ratio 
            // will either diverge or yield only non-valid solutions.   The input data will be useless for mesh seeding.  
            // This is typically seen only when division layery are set to a low value and the sum of sp1 and sp2 is 
            // very high relative to the hardpointlength.

            double r;
            // From a factor, the ratio spreads it across the steps between first and last
            // interval. E.g. factor 8 over 4 intervals gives r = 8^(1/3) = 2, so the last interval
            // is 8 times the first. Out-of-ends bias inverts the ratio.
            if (biasOption == BiasOptions.GrowthRate)
                r = biasGrowthRate;
            else
                r = Math.Pow(biasFactor, 1.0 / (actualNumDivisions - 1 + evenOddCorrection));
            if (biasType == AnalysisMeshControlBiasType.DualBiasOutOfEnds)
                r = 1.0 / r;

            //
            //    I    I
            //    f1   f2
            //                                           r^n - 1
            //  Tlen = f1 + f1*r + f1*r^2 + ... + f1*r = ------- f1
            //                                            r - 1
            //
            // Derivation: 
            // (r-1)Tlen = r^n f1 - f1 = (r^n - 1) f1. 
            //

            double r3 = Math.Pow(r, actualNumDivisions);
            // For an odd dual count, half of the shared middle interval, r^n times f1, is added to
            // this half's sum.
            double r4 = evenOddCorrection == 1 ? 0.5 * r3 : 0;
            // E.g. length 15, r 2 and 4 intervals: r^4 is 16, the sum (16 − 1)/(2 − 1) is 15, so
            // f1 is 1 and the intervals are 1, 2, 4 and 8.
            double f1 = length / ((r3 - 1) / (r - 1) + r4);
            if (biasType != AnalysisMeshControlBiasType.None)
            {
                if (length == 0)
                    return;

                // Into-end bias grows toward the far end, so the largest interval is the last: in
                // the example above lmax = 1·2^3 = 8. Out-of-ends bias, with its inverted ratio,
                // has its largest interval first.
                if (biasIntoEnd)
                    lmax = f1 * Math.Pow(r, actualNumDivisions - 1 + evenOddCorrection);
                else
                    lmax = f1;
            }
            else
            {
                lmax = elementSize;
            }

            // Single bias fills one end only, SingleBiasInto the start (sp1, r1) and
            // SingleBiasOutOfEnd the end (sp2, r2), while the other keeps spacing 0 and ratio 2
            // from the defaults; dual bias fills both.
            switch (biasType)
            {
                default:
                    break;
                case AnalysisMeshControlBiasType.DualBiasInto:
                case AnalysisMeshControlBiasType.DualBiasOutOfEnds:
                    sp1 = sp2 = f1;
                    r1 = r2 = r;
                    break;
                case AnalysisMeshControlBiasType.SingleBiasOutOfEnd:
                    sp2 = f1;
                    r2 = r;
                    break;
                case AnalysisMeshControlBiasType.SingleBiasInto:
                    sp1 = f1;
                    r1 = r;
                    break;
            }
        }

        /// <summary>
        /// Converts seeding values (division count, end spacings, end ratios and largest spacing)
        /// back into a bias option with factor and growth rate. biasType comes in as the seeding's
        /// type and may be reset to None when the values show no usable bias.
        /// </summary>
        private void GetBiasParsFromEdgeMeshPars(int numDivisions,
            double sp1,
            double sp2,
            double r1,
            double r2,
            double spMax,
            double edgeLength,
            ref AnalysisMeshControlBiasType biasType,
            ref BiasOptions biasOption,
            ref double biasFactor,
            ref double biasGrowthRate)
        {
            // The defaults describe no bias: factor and growth rate 1 with the Factor option.
            biasFactor = 1;
            biasGrowthRate = 1;
            biasOption = BiasOptions.Factor;


            bool dualBias = (biasType == AnalysisMeshControlBiasType.DualBiasInto || biasType == AnalysisMeshControlBiasType.DualBiasOutOfEnds);
            int actualNumDivisions = numDivisions;
            int evenOddCorrection = 0; // 0 - no odd/even correction

            // Same halving and odd correction as the forward conversion, so the exponents match
            // between the two.
            if (dualBias)
            {
                if (numDivisions % 2 == 1) evenOddCorrection = 1;
                actualNumDivisions = numDivisions / 2;
            }

            //detect size-based initial values, which can still produce non bias options.
            if (spMax <= 0 ||
                (dualBias && (sp1 <= 0 || sp2 <= 0)) ||
                (biasType == AnalysisMeshControlBiasType.SingleBiasInto && sp1 <= 0) ||
                (biasType == AnalysisMeshControlBiasType.SingleBiasOutOfEnd && sp2 <= 0))
            {
                // Missing spacings mean the seeding was size-based, so the growth-rate option is
                // used; if the ratios at the biased ends are also missing, no bias remains.
                biasOption = BiasOptions.GrowthRate;

                if ((dualBias && (r1 <= 0 || r2 <= 0)) ||
                (biasType == AnalysisMeshControlBiasType.SingleBiasInto && r1 <= 0) ||
                (biasType == AnalysisMeshControlBiasType.SingleBiasOutOfEnd && r2 <= 0))
                {
                    biasType = AnalysisMeshControlBiasType.None;
                }
            }

            if (biasType != AnalysisMeshControlBiasType.None)
            {
                if (biasOption == BiasOptions.Factor)
                {
                    // The factor is the largest spacing over the end spacing, averaged over both
                    // ends for dual bias and inverted for out-of-ends. E.g. spMax 8, sp1 1 and 4
                    // intervals: factor 8 and growth rate 8^(1/3) = 2, matching the forward
                    // example.
                    if (dualBias)
                    {
                        double avgsp = 0.5 * (sp1 + sp2);
                        if (biasType == AnalysisMeshControlBiasType.DualBiasInto)
                            biasFactor = spMax / avgsp;
                        else
                            biasFactor = avgsp / spMax;
                    }
                    else if (biasType == AnalysisMeshControlBiasType.SingleBiasInto)
                        biasFactor = spMax / sp1;
                    else if (biasType == AnalysisMeshControlBiasType.SingleBiasOutOfEnd)
                        biasFactor = spMax / sp2;

                    biasGrowthRate = Math.Pow(biasFactor, 1.0 / (actualNumDivisions - 1 + evenOddCorrection));

                    // A factor within 0.00001 of 1 is treated as no bias and reset to the
                    // defaults.
                    if (Math.Abs(biasFactor - 1) < 0.00001) //some practical small value
                    {
                        biasType = AnalysisMeshControlBiasType.None;
                        biasFactor = 1;
                        biasGrowthRate = 1;
                    }
                }
                else
                {
                    // In growth-rate mode the rate comes from the end ratios, averaged for dual
                    // bias and inverted for out-of-ends, and the factor is the rate raised to the
                    // number of steps. E.g. rate 2 over 4 intervals gives a factor of 2^3 = 8.
                    if (dualBias)
                    {
                        double avgr = 0.5 * (r1 + r2);
                        if (biasType == AnalysisMeshControlBiasType.DualBiasInto)
                            biasGrowthRate = avgr;
                        else
                            biasGrowthRate = 1.0 / avgr;
                    }
                    else if (biasType == AnalysisMeshControlBiasType.SingleBiasInto)
                        biasGrowthRate = r1;
                    else if (biasType == AnalysisMeshControlBiasType.SingleBiasOutOfEnd)
                        biasGrowthRate = r2;

                    biasFactor = Math.Pow(biasGrowthRate, actualNumDivisions - 1 + evenOddCorrection); //resulting factor                    
                }
            }
        }
    }
}

/*
 * Pushes mesh sizing from analysis settings and controls into the hexa blocking mesher and reports
 * what kind of update resulted. ApplyMeshSettings first reads the part-level defaults. It then
 * works through body settings, defaults for blocking bodies and meshes not covered by body
 * settings, face settings, updated body controls, face controls and edge controls, handing each
 * group to SetMeshParams, UpdateSizesFromMeshSettings or UpdateSizesFromMeshControls. Along the
 * way it folds every size into running global maximum, minimum, normal-angle, gap-cell and
 * growth-rate values. Those values build one set_global_params command, and only after that is
 * sent is the size-function command issued. Instance state is cleared at the start, the recorded
 * update sets are read throughout, and they are cleared at the end after an incremental run.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using DM = OblaLio.Modeler;
using System.Runtime.Versioning;
using BriveVik;
using BriveVik.MeshModeler;
using OblaLio.Collections;

namespace OblaLio.BlockModeler
{
   public partial class HexaBlocking : IHexaBlocking
   {
      /// <summary>
      /// Applies the mesh settings.
      /// </summary>
      /// <param name="computeSFBGridTime">The compute SFB grid time.</param>
      /// <param name="applyGlobalMeshSettings">if set to <c>true</c> [apply global mesh settings].</param>
      /// <param name="applyAllMeshControls">if set to <c>true</c> [apply all mesh controls].</param>
      /// <param name="applyFreeMeshTypes">if set to <c>true</c> [apply free mesh types].</param>
      /// <param name="error">The error.</param>
      /// <param name="rootPart">The root part.</param>
      /// <param name="blockingParts">The blocking parts.</param>
      /// <returns></returns>
      public UpdateMeshSettings ApplyMeshSettings(ref string computeSFBGridTime, bool applyGlobalMeshSettings, bool applyAllMeshControls, bool applyFreeMeshTypes, ref int error, IPart rootPart = null, ICollection<IPart> blockingParts = null)
      {
         // Clear the returned time string.
         computeSFBGridTime = System.String.Empty;

         // Clear the returned error.
         error = 0;

        // Validate for a parent.
        IPart parent = this.ScmBlocking.Parent;
        // Without a parent part there is nothing to search for settings or controls, so the out
        // values stay cleared and nothing is applied.
        if (parent == null)
            return UpdateMeshSettings.None;

        // Get flag for any mesh setting updates.
        bool anyUpdatedMeshSettings = (applyAllMeshControls == false) && (applyGlobalMeshSettings == false) && this.HasEvalsWithMeshSizeUpdates();

        // Return without updates if neither global or all controls should be applied and there are no updated mesh settings.
        if ((applyGlobalMeshSettings == false) && (applyAllMeshControls == false) && (anyUpdatedMeshSettings == false))
        {
            // Reached only when both apply flags are false and HasEvalsWithMeshSizeUpdates reports
            // no recorded updates.
            return UpdateMeshSettings.None;
        }

        // Use the adaptive size field unless it is disabled.
        bool useAdaptiveSizeField = false;
        // The adaptive size field stays off unless LegacyBehavior.IsCurrent returns true for the
        // given argument; only then does the incubator option decide, with BlockingNoASF set
        // turning it off.
        if (LegacyBehavior.IsCurrent(1.312))
        {
            useAdaptiveSizeField = !IncubatorOptions.BlockingNoASF;
        }

        // Initialize the update flags.
        bool updateGlobalMeshSettings = false;
        // In this method these flags are only ever switched from false to true; together with
        // updateAllMeshControls they decide the returned UpdateMeshSettings value and whether the
        // size-function command is sent at the end.
        bool updateFreeMeshTypes = false;
        bool sizeFunctionUsed = false;

        // The shared face lists to contain the new faces after a mesh settings update.
        allSharedFaces.Clear();
        allSharedEdges.Clear();
        // The four size maps are cleared together with the shared lists, so no value from a
        // previous call carries over; this method itself does not write them after clearing.
        sharedFaceNameToMinMaxSize.Clear();
        sharedFaceNameToMinMinSize.Clear();
        sharedEdgeNameToMinMaxSize.Clear();
        sharedEdgeNameToMinMinSize.Clear();

        // Mesh size fields.
        double maxSize = 0;
        // Part-level defaults: sizes stay 0 and mesh types stay -1 when no part mesh settings are
        // found, and the many "> 0" and "> -1" checks below treat those values as not set.
        double volumeSize = 0;
        double minSize = 0;
        double surfaceSize = 0;
        double defeatureSize = 0;
        double growthRate = 0;
        int volumeMeshType = -1;
        int surfaceMeshType = -1;

        // Mesh size function fields.
        bool sizeFunctionEnabled = false;
        // A sizeFunctionType of 0 is treated below as no size function, so sizeFunctionUsed is
        // only switched on for a non-zero type.
        SizeFunctionType sizeFunctionType = 0;
        ProximitySizeFunctionSourcesType proximitySizeFunctionSources = 0;
        ProximityDirectionType proximityDirection = 0;
        double curvatureNormalAngle = 0;
        uint numberOfCellsAcrossGap = 0;
        // Filled from the part mesh settings; only when it comes back true are blocking bodies and
        // meshes without body settings given the part defaults.
        bool applyGlobalDefaults = false;

        // Get the part mesh settings from the parent or one of its parts.
        var icemSettings = parent.GetChildren<IAnalysisMeshPartSettings>();
        // Settings directly on the parent take precedence; otherwise the first part under the
        // parent that has any, in WalkParts order, supplies them.
        if (icemSettings.IsEmpty())
        {
            foreach (var part in parent.WalkParts)
            {
                icemSettings = part.GetChildren<IAnalysisMeshPartSettings>();
                if (icemSettings.Any())
                    break;
            }
        }

        // The parts searched for face and edge settings and controls.
        ICollection<IPart> partsToSearch = new List<IPart> { parent };
        // Face settings and face and edge controls are later looked up on these parts; the parent
        // always comes first, and the optional blocking parts are added only when some are given.
        if (blockingParts != null && blockingParts.Any())
            partsToSearch.AddUnique(blockingParts);

        // Only the first settings object found is used; any others on the same part are ignored.
        IMelmedexMeshSettingsParameters icemSetting = icemSettings.Any() ? icemSettings.First() : null;

        // rootPart is only a fallback, consulted when neither the parent nor any part under it has
        // part mesh settings.
        if (icemSetting == null && rootPart != null)
        {
            icemSettings = rootPart.GetChildren<IAnalysisMeshPartSettings>();
            icemSetting = icemSettings.Any() ? icemSettings.First() : null;
        }

        // With no settings found every default keeps its 0 or -1 value, and the later global
        // command falls back to those.
        if (icemSetting != null)
        {
            this.GetSizesFromMeshSettings(icemSetting,
                                          ref volumeSize,
                                          ref maxSize,
                                          ref growthRate,
                                          ref minSize,
                                          ref curvatureNormalAngle,
                                          ref numberOfCellsAcrossGap,
                                          ref sizeFunctionType,
                                          ref sizeFunctionEnabled,
                                          ref surfaceSize,
                                          ref defeatureSize,
                                          ref proximitySizeFunctionSources,
                                          ref proximityDirection,
                                          ref volumeMeshType,
                                          ref surfaceMeshType,
                                          ref applyGlobalDefaults);
        }

        // The new global sizes collected from all settings and controls.
        double newGlobalMaxSize = 0;
        // The minimum trackers start at double.MaxValue so the first positive candidate always
        // wins, and a value still at MaxValue at the end means no candidate was seen; the maximum
        // trackers start at 0 and only ever take larger positive values.
        double newGlobalMinSize = double.MaxValue;
        double newGlobalCurvatureNormalAngle = double.MaxValue;
        uint newGlobalCellsAcrossGap = 0;
        double newGlobalGrowthRate = 0;

        // The proximity options for the size field.
        int edgeProximity = -1;
        // A value of -1 means undecided; these are passed by reference to
        // UpdateSizesFromMeshSettings, and any still at -1 near the end are derived from the part
        // proximity sources and direction.
        int faceProximity = -1;
        int proximitySides = -1;

        // Declare the list of all Evaluations with Mesh Size Function sets.
        ICollection<IEvaluation> closedEvalsWithSettings = new List<IEvaluation>();
        // The closed and open lists are filled through UpdateSizesFromMeshSettings and later
        // decide which blocking bodies count as uncovered; evalsWithHardControls gathers faces and
        // edges under Hard controls and is handed to the non-Hard SetMeshParams calls and to the
        // update helpers.
        ICollection<IEvaluation> openEvalsWithSettings = new List<IEvaluation>();
        ICollection<IEvaluation> evalsWithHardControls = new List<IEvaluation>();

        // anyUpdatedMeshSettings is only true when both apply flags are false, so the method runs
        // either in full mode or in incremental mode, never both; the Hard-control list is built
        // in either mode but stays empty when only global settings are applied.
        if (applyAllMeshControls || anyUpdatedMeshSettings)
        {
            #region Precompute all the faces/edges which are face/edge controls
            // Walk through and create a list of controls to use.
            var hardFaceControls = new List<IAnalysisMeshFaceControl>();
            // Controls directly on the parent go in first; each part reached by WalkParts then
            // adds its own controls through AddUnique.
            foreach (var faceControl in parent.GetChildren<IAnalysisMeshFaceControl>())
            {
                hardFaceControls.Add(faceControl);
            }

            foreach (var part in parent.WalkParts)
            {
                var partFaceControls = part.GetChildren<IAnalysisMeshFaceControl>();
                if (!partFaceControls.IsEmpty())
                {
                    foreach (var faceControl in partFaceControls)
                        hardFaceControls.AddUnique(faceControl);
                }
            }

            // Fill list from actual faces of face sizing controls.
            foreach (var control in hardFaceControls)
            {
                // Only Hard controls are recorded; null entries and other behaviours are skipped.
                if ((control == null) || (control.Behavior != AnalysisSizeControlBehavior.Hard))
                    continue;

                foreach (INominalFace face in control.Faces)
                {
                    var body = face.Parent;
                    var master = body.GetMaster();

                    // A face counts when its body is a blocking body or when the body is an
                    // occurrence whose master is a blocking body; the face itself is added, not
                    // the master's face.
                    if ((ScmBlocking.Bodies.Contains(body)) || ((master != null) && ScmBlocking.Bodies.Contains(master)))
                    {
                        evalsWithHardControls.Add(face);
                    }
                }
            }

            var hardEdgeControls = new List<IAnalysisMeshEdgeControl>();
            foreach (var edgeControl in parent.GetChildren<IAnalysisMeshEdgeControl>())
            {
                hardEdgeControls.Add(edgeControl);
            }

            foreach (var part in parent.WalkParts)
            {
                var partEdgeControls = part.GetChildren<IAnalysisMeshEdgeControl>();
                if (!partEdgeControls.IsEmpty())
                {
                    foreach (var edgeControl in partEdgeControls)
                        hardEdgeControls.AddUnique(edgeControl);
                }
            }

            // Fill list from actual edges of edge sizing controls.
            foreach (var control in hardEdgeControls)
            {
                // Edge controls follow the same rule as face controls: null and non-Hard entries
                // are skipped, and an edge counts when its body or that body's master is a
                // blocking body.
                if ((control == null) || (control.Behavior != AnalysisSizeControlBehavior.Hard))
                    continue;

                foreach (INominalEdge edge in control.Edges)
                {
                    var body = edge.Parent;
                    var master = body.GetMaster();

                    if ((ScmBlocking.Bodies.Contains(body)) || ((master != null) && ScmBlocking.Bodies.Contains(master)))
                    {
                        evalsWithHardControls.Add(edge);
                    }
                }
            }
            #endregion
        }

        // Collect all body settings.
        var allBodySettings = new List<IAnalysisMeshBodySettings>();
        // Body settings are gathered the same way as controls, parent first and then every part
        // under it.
        foreach (var bodySetting in parent.GetChildren<IAnalysisMeshBodySettings>())
        {
            allBodySettings.Add(bodySetting);
        }

        foreach (var part in parent.WalkParts)
        {
            var partBodySettings = part.GetChildren<IAnalysisMeshBodySettings>();
            if (!partBodySettings.IsEmpty())
            {
                foreach (var bodySetting in partBodySettings)
                    allBodySettings.AddUnique(bodySetting);
            }
        }

        // Collect the shared topology when several body settings and bodies exist.
        if (allBodySettings.Count > 1)
        {
            // Shared topology groups are only gathered when more than one body settings object and
            // more than one blocking body exist; otherwise the shared lists stay empty from the
            // clear at the start.
            if (ScmBlocking.Bodies.Count > 1)
            {
                foreach (var groupFaces in parent.GetChildren<ISharedTopologyFaceGroup>())
                {
                    foreach (var faceName in groupFaces.Faces)
                        allSharedFaces.Add(faceName);
                }

                foreach (var groupEdges in parent.GetChildren<ISharedTopologyEdgeGroup>())
                {
                    foreach (var edgeName in groupEdges.Edges)
                        allSharedEdges.Add(edgeName);
                }
            }
        }

        // Each body settings object splits its bodies into closed and open blocking bodies, plus,
        // in incremental mode, the subsets recorded as updated, and passes them to
        // UpdateSizesFromMeshSettings, which folds its sizes into the running globals through the
        // ref arguments.
        foreach (var bodySetting in allBodySettings)
        {
            if (bodySetting == null)
                continue;

            var closedBodies = new List<IEvaluation>();
            var openBodies = new List<IEvaluation>();
            var updatedClosedBodies = new List<IEvaluation>();
            var updatedOpenBodies = new List<IEvaluation>();

            foreach (var body in bodySetting.Bodies)
            {
                // A body is skipped when GetSettings reports a different settings object for it,
                // so a body listed under several settings is handled only once, by the one
                // returned.
                if (body == null || AnalysisMeshBodySettings.GetSettings(body) != bodySetting)
                    continue;

                // If not in the blocking, then body may be an occurrence of a blocking master.
                INominalBody blockingBody = null;
                INominalBody master = body.GetMaster();

                // An occurrence that is not itself a blocking body is replaced by its master, so
                // these lists hold blocking bodies only; anything else is skipped.
                if (ScmBlocking.Bodies.Contains(body))
                {
                    blockingBody = body;
                }
                else if (ScmBlocking.Bodies.Contains(master))
                {
                    blockingBody = master;
                }
                else
                {
                    continue;
                }

                // Closed or open is read from the master's definition body; the two kinds are kept
                // apart because the helper and the default pass below size them differently.
                if (((DM.IBodyWithFacesInternal)master.Definition.RawFormTemplate.Body).IsClosedBody)
                {
                    closedBodies.Add(blockingBody);
                    // A body enters the updated lists only in incremental mode and only when it is
                    // in bodiesWithUpdatedMeshSettings; in full mode the updated lists stay empty.
                    if (anyUpdatedMeshSettings && bodiesWithUpdatedMeshSettings.Contains(blockingBody))
                    {
                        updatedClosedBodies.Add(blockingBody);
                    }
                }
                else
                {
                    openBodies.Add(blockingBody);
                    if (anyUpdatedMeshSettings && bodiesWithUpdatedMeshSettings.Contains(blockingBody))
                    {
                        updatedOpenBodies.Add(blockingBody);
                    }
                }
            }

            // The false marks these as body settings rather than face settings; maxSize,
            // surfaceSize, growthRate and the part mesh types are passed as defaults.
            this.UpdateSizesFromMeshSettings(bodySetting, false, anyUpdatedMeshSettings,
                                             closedBodies, openBodies, updatedClosedBodies, updatedOpenBodies,
                                             evalsWithHardControls, applyFreeMeshTypes,
                                             maxSize, surfaceSize, growthRate, volumeMeshType, surfaceMeshType,
                                             ref closedEvalsWithSettings, ref openEvalsWithSettings,
                                             ref edgeProximity, ref faceProximity, ref proximitySides,
                                             ref newGlobalMaxSize, ref newGlobalMinSize, ref newGlobalCurvatureNormalAngle,
                                             ref newGlobalCellsAcrossGap, ref newGlobalGrowthRate,
                                             ref sizeFunctionUsed, ref updateGlobalMeshSettings, ref updateFreeMeshTypes);
        }

        // Apply the global settings to all bodies and meshes not having Body Settings.
        var emptyClosedBodies = new List<IEvaluation>();
        var emptyOpenBodies = new List<IEvaluation>();
        var blockingMeshes = new List<IEvaluation>();

        // Blocking bodies not already placed in the closed or open lists by the body-settings pass
        // count as uncovered; every blocking mesh is always included.
        if (applyGlobalDefaults)
        {
            foreach (var blockingBody in ScmBlocking.Bodies)
            {
                // The closed or open test here always goes through the master's definition, even
                // for a body that is itself a blocking body.
                bool isClosedBody = ((DM.IBodyWithFacesInternal)blockingBody.GetMaster().Definition.RawFormTemplate.Body).IsClosedBody;
                if (isClosedBody && !closedEvalsWithSettings.Contains(blockingBody))
                {
                    emptyClosedBodies.Add(blockingBody);
                }
                else if (!isClosedBody && !openEvalsWithSettings.Contains(blockingBody))
                {
                    emptyOpenBodies.Add(blockingBody);
                }
            }

            foreach (var blockingMesh in ScmBlocking.Meshes)
                blockingMeshes.Add(blockingMesh);

            // Uncovered open bodies start from the part surface size for both max and min. Unlike
            // the mesh and closed-body blocks below, this block also requires sizeFunctionEnabled
            // before a size function counts.
            if (emptyOpenBodies.Any())
            {
                double sizeMax = surfaceSize;
                double sizeMin = surfaceSize;

                if (growthRate > 0 && growthRate > newGlobalGrowthRate)
                    newGlobalGrowthRate = growthRate;

                // Initialize use direct controls.
                bool useDirectControls = false;
                if (sizeFunctionEnabled && (sizeFunctionType != 0))
                {
                    sizeFunctionUsed = true;
                    if (sizeFunctionType != SizeFunctionType.CurvatureNormalAngle)
                        useDirectControls = true;
                }

                // Example: surfaceSize 5, maxSize 8, minSize 1 and a Proximity function give
                // sizeMax 8 and sizeMin 1, the global minimum drops to 1 if lower, and the normal
                // angle and gap count are folded in; with no size function sizeMax and sizeMin
                // stay 5, and 5 is the candidate minimum.
                if (useDirectControls)
                {
                    sizeMax = maxSize;
                    sizeMin = minSize;

                    if (sizeMin > 0 && sizeMin < newGlobalMinSize)
                        newGlobalMinSize = sizeMin;

                    // Only curvature-based and proximity functions contribute a normal angle,
                    // keeping the smallest; only layer-based and proximity functions contribute a
                    // gap cell count, keeping the largest.
                    if (sizeFunctionType == SizeFunctionType.GrowthRateAndCurvature || sizeFunctionType == SizeFunctionType.Proximity)
                    {
                        if (curvatureNormalAngle > 0 && curvatureNormalAngle < newGlobalCurvatureNormalAngle)
                            newGlobalCurvatureNormalAngle = curvatureNormalAngle;
                    }

                    if ((sizeFunctionType == SizeFunctionType.GrowthRateAndLayers || sizeFunctionType == SizeFunctionType.Proximity) && (numberOfCellsAcrossGap > 0 && numberOfCellsAcrossGap > newGlobalCellsAcrossGap))
                    {
                        newGlobalCellsAcrossGap = numberOfCellsAcrossGap;
                    }
                }
                else if (sizeMax > 0 && sizeMax < newGlobalMinSize)
                {
                    newGlobalMinSize = sizeMax;
                }

                // The global maximum keeps the largest positive size seen across every pass.
                if (sizeMax > 0 && sizeMax > newGlobalMaxSize)
                    newGlobalMaxSize = sizeMax;

                // Global ranges are tracked in every mode, but mesh parameters on uncovered items
                // are written only when global settings are applied.
                if (applyGlobalMeshSettings)
                {
                    if (sizeMax > 0 || sizeMin > 0 || surfaceMeshType > -1)
                    {
                        double refSize = sizeMax;
                        bool indepGrowthRates = false;
                        bool attachFaces = false;
                        bool disableAdaptiveMesh = false;

                        // The reference size equals the max size; the volume mesh type is always
                        // -1 for open bodies, and the surface type is passed only when
                        // applyFreeMeshTypes is set.
                        SetMeshParams(emptyOpenBodies, sizeMax, sizeMin, refSize, growthRate,
                                      indepGrowthRates, attachFaces, disableAdaptiveMesh, 0,
                                      AnalysisMeshControlBiasType.Geometric, 0, -1,
                                      applyFreeMeshTypes ? surfaceMeshType : -1,
                                      evalsWithHardControls, false);

                        // A mesh type alone marks a type update but not a size update.
                        if (!updateGlobalMeshSettings)
                        {
                            if (sizeMax > 0 || sizeMin > 0)
                                updateGlobalMeshSettings = true;
                        }

                        if (!updateFreeMeshTypes && applyFreeMeshTypes && surfaceMeshType > -1)
                            updateFreeMeshTypes = true;
                    }
                }
            }

            // Blocking meshes start from the part volume size, and volumeSize is folded into the
            // global maximum before any size function is considered.
            if (blockingMeshes.Any())
            {
                double sizeMax = volumeSize;
                double sizeMin = volumeSize;

                if (volumeSize > 0 && volumeSize > newGlobalMaxSize)
                    newGlobalMaxSize = volumeSize;

                if (growthRate > 0 && growthRate > newGlobalGrowthRate)
                    newGlobalGrowthRate = growthRate;

                // Initialize use direct controls.
                bool useDirectControls = false;
                // This check does not look at sizeFunctionEnabled, so a non-zero sizeFunctionType
                // alone switches on sizeFunctionUsed here.
                if (sizeFunctionType != 0)
                {
                    sizeFunctionUsed = true;
                    if (sizeFunctionType != SizeFunctionType.CurvatureNormalAngle)
                        useDirectControls = true;
                }

                if (useDirectControls)
                {
                    sizeMax = maxSize;
                    sizeMin = minSize;

                    if (sizeMin > 0 && sizeMin < newGlobalMinSize)
                        newGlobalMinSize = sizeMin;

                    if (sizeFunctionType == SizeFunctionType.GrowthRateAndCurvature || sizeFunctionType == SizeFunctionType.Proximity)
                    {
                        if (curvatureNormalAngle > 0 && curvatureNormalAngle < newGlobalCurvatureNormalAngle)
                            newGlobalCurvatureNormalAngle = curvatureNormalAngle;
                    }

                    if ((sizeFunctionType == SizeFunctionType.GrowthRateAndLayers || sizeFunctionType == SizeFunctionType.Proximity) && (numberOfCellsAcrossGap > 0 && numberOfCellsAcrossGap > newGlobalCellsAcrossGap))
                    {
                        newGlobalCellsAcrossGap = numberOfCellsAcrossGap;
                    }
                }
                else if (sizeMax > 0 && sizeMax < newGlobalMinSize)
                {
                    newGlobalMinSize = sizeMax;
                }

                if (sizeMax > 0 && sizeMax > newGlobalMaxSize)
                    newGlobalMaxSize = sizeMax;

                if (applyGlobalMeshSettings)
                {
                    // Meshes take both part mesh types, each only when applyFreeMeshTypes is set,
                    // and either mesh type alone is enough to write parameters.
                    if (sizeMax > 0 || sizeMin > 0 || volumeMeshType > -1 || surfaceMeshType > -1)
                    {
                        double refSize = sizeMax;
                        bool indepGrowthRates = false;
                        bool attachFaces = false;
                        bool disableAdaptiveMesh = false;

                        SetMeshParams(blockingMeshes, sizeMax, sizeMin, refSize, growthRate,
                                      indepGrowthRates, attachFaces, disableAdaptiveMesh, 0,
                                      AnalysisMeshControlBiasType.Geometric, 0,
                                      (applyFreeMeshTypes ? volumeMeshType : -1),
                                      (applyFreeMeshTypes ? surfaceMeshType : -1),
                                      evalsWithHardControls, false);

                        if (!updateGlobalMeshSettings)
                        {
                            if (sizeMax > 0 || sizeMin > 0)
                                updateGlobalMeshSettings = true;
                        }

                        if (!updateFreeMeshTypes)
                        {
                            if (applyFreeMeshTypes)
                            {
                                if (volumeMeshType > -1 || surfaceMeshType > -1)
                                    updateFreeMeshTypes = true;
                            }
                        }
                    }
                }
            }

            // Closed bodies use no sizeMax or sizeMin locals: volumeSize feeds the global maximum
            // and, without direct controls, the candidate minimum, while SetMeshParams below
            // receives maxSize and minSize directly.
            if (emptyClosedBodies.Any())
            {
                if (volumeSize > 0 && volumeSize > newGlobalMaxSize)
                    newGlobalMaxSize = volumeSize;

                if (growthRate > 0 && growthRate > newGlobalGrowthRate)
                    newGlobalGrowthRate = growthRate;

                // Initialize use direct controls.
                bool useDirectControls = false;
                if (sizeFunctionType != 0)
                {
                    sizeFunctionUsed = true;
                    if (sizeFunctionType != SizeFunctionType.CurvatureNormalAngle)
                        useDirectControls = true;
                }

                // Example: volumeSize 4, minSize 0.5 and a GrowthRateAndLayers function with 3
                // cells across gaps give a candidate minimum of 0.5 and raise the gap count to at
                // least 3; with no size function 4 becomes the candidate minimum.
                if (useDirectControls)
                {
                    if (minSize > 0 && minSize < newGlobalMinSize)
                        newGlobalMinSize = minSize;

                    if (sizeFunctionType == SizeFunctionType.GrowthRateAndCurvature || sizeFunctionType == SizeFunctionType.Proximity)
                    {
                        if (curvatureNormalAngle > 0 && curvatureNormalAngle < newGlobalCurvatureNormalAngle)
                            newGlobalCurvatureNormalAngle = curvatureNormalAngle;
                    }

                    if ((sizeFunctionType == SizeFunctionType.GrowthRateAndLayers || sizeFunctionType == SizeFunctionType.Proximity) && (numberOfCellsAcrossGap > 0 && numberOfCellsAcrossGap > newGlobalCellsAcrossGap))
                    {
                        newGlobalCellsAcrossGap = numberOfCellsAcrossGap;
                    }
                }
                else if (volumeSize > 0 && volumeSize < newGlobalMinSize)
                {
                    newGlobalMinSize = volumeSize;
                }

                if (applyGlobalMeshSettings)
                {
                    if (maxSize > 0 || minSize > 0 || volumeMeshType > -1 || surfaceMeshType > -1)
                    {
                        double refSize = maxSize;
                        bool indepGrowthRates = false;
                        bool attachFaces = false;
                        bool disableAdaptiveMesh = false;

                        // The reference size is the part max size, so closed bodies are sized from
                        // maxSize and minSize whether or not a size function is set.
                        SetMeshParams(emptyClosedBodies, maxSize, minSize, refSize, growthRate,
                                      indepGrowthRates, attachFaces, disableAdaptiveMesh, 0,
                                      AnalysisMeshControlBiasType.Geometric, 0,
                                      (applyFreeMeshTypes ? volumeMeshType : -1),
                                      (applyFreeMeshTypes ? surfaceMeshType : -1),
                                      evalsWithHardControls, false);

                        if (!updateGlobalMeshSettings)
                        {
                            if (maxSize > 0 || minSize > 0)
                                updateGlobalMeshSettings = true;
                        }

                        if (!updateFreeMeshTypes)
                        {
                            if (applyFreeMeshTypes)
                            {
                                if (volumeMeshType > -1 || surfaceMeshType > -1)
                                    updateFreeMeshTypes = true;
                            }
                        }
                    }
                }
            }
        }

        // Set only in incremental mode, when a Hard face or edge control raises the global
        // maximum; it forces the global parameters to be sent below even though
        // applyGlobalMeshSettings is then false.
        bool updateAllMeshControls = false;

        // Apply the face settings.
        if (applyAllMeshControls || anyUpdatedMeshSettings)
        {
            // Face settings are searched on the parent and the blocking parts only, not on every
            // part under the parent.
            var allFaceSettings = new List<IAnalysisMeshFaceSettings>();
            foreach (var part in partsToSearch)
            {
                allFaceSettings.AddUnique(part.GetChildren<IAnalysisMeshFaceSettings>());
            }

            foreach (var faceSettings in allFaceSettings)
            {
                var closedBodyFaces = new List<IEvaluation>();
                var openBodyFaces = new List<IEvaluation>();
                var updatedClosedBodyFaces = new List<IEvaluation>();
                var updatedOpenBodyFaces = new List<IEvaluation>();

                if (faceSettings != null)
                {
                    // Unlike the body pass, a face only counts when its own body is a blocking
                    // body; faces on occurrences are not mapped to their master.
                    foreach (var blockFace in faceSettings.Faces)
                    {
                        var blockBody = blockFace.Parent;
                        if ((blockBody != null) && ScmBlocking.Bodies.Contains(blockBody))
                        {
                            if (((DM.IBodyWithFacesInternal)blockBody.GetMaster().Definition.RawFormTemplate.Body).IsClosedBody)
                            {
                                closedBodyFaces.Add(blockFace);
                                // Faces are sorted by whether their body's master is closed, and
                                // in incremental mode also into the updated lists when recorded in
                                // facesWithUpdatedMeshSettings.
                                if (anyUpdatedMeshSettings && facesWithUpdatedMeshSettings.Contains(blockFace))
                                {
                                    updatedClosedBodyFaces.Add(blockFace);
                                }
                            }
                            else
                            {
                                openBodyFaces.Add(blockFace);
                                if (anyUpdatedMeshSettings && facesWithUpdatedMeshSettings.Contains(blockFace))
                                {
                                    updatedOpenBodyFaces.Add(blockFace);
                                }
                            }
                        }
                    }
                }

                // Called even when faceSettings is null, with empty lists; the true marks these as
                // face settings.
                UpdateSizesFromMeshSettings(faceSettings, true, anyUpdatedMeshSettings,
                                            closedBodyFaces, openBodyFaces,
                                            updatedClosedBodyFaces, updatedOpenBodyFaces,
                                            evalsWithHardControls, applyFreeMeshTypes,
                                            maxSize, surfaceSize, growthRate, volumeMeshType, surfaceMeshType,
                                            ref closedEvalsWithSettings, ref openEvalsWithSettings,
                                            ref edgeProximity, ref faceProximity, ref proximitySides,
                                            ref newGlobalMaxSize, ref newGlobalMinSize, ref newGlobalCurvatureNormalAngle,
                                            ref newGlobalCellsAcrossGap, ref newGlobalGrowthRate,
                                            ref sizeFunctionUsed, ref updateGlobalMeshSettings, ref updateFreeMeshTypes);
            }
        }

        // Apply the updated body controls.
        foreach (var body in bodiesWithUpdatedMeshControl)
        {
            // Each body recorded with an updated mesh control, in either mode, is resolved to its
            // master, and only bodies whose master is a blocking body are applied again one at a
            // time; the part volume size, min size and growth rate serve as defaults.
            var blockingBody = body.GetMaster();
            if (blockingBody == null || ScmBlocking.Bodies.Contains(blockingBody) == false)
                continue;

            // Body is closed or open
            bool closedBody = ((DM.IBodyWithFacesInternal)blockingBody.Definition.RawFormTemplate.Body).IsClosedBody;

            // GetSettings is asked for the occurrence itself, not its master.
            var bodySetting = AnalysisMeshBodySettings.GetSettings(body);

            this.UpdateSizesFromMeshControls(bodySetting, false, closedBody,
                                             new INominalBody[] { body }, evalsWithHardControls, applyFreeMeshTypes,
                                             volumeSize, minSize, growthRate, volumeMeshType, surfaceMeshType,
                                             ref updateGlobalMeshSettings, ref updateFreeMeshTypes);
        }

        // Apply the face controls.
        var allFaceControls = new List<IAnalysisMeshFaceControl>();
        // Face controls are searched on the parent and the blocking parts, as face settings were.
        foreach (var part in partsToSearch)
        {
            allFaceControls.AddUnique(part.GetChildren<IAnalysisMeshFaceControl>());
        }

        // Every face control is examined in both modes: in full mode all its blocking faces are
        // sized, and in incremental mode only faces whose control changed or that lie on a body
        // whose control changed.
        foreach (var faceControl in allFaceControls)
        {
            var controlFaces = new List<IEvaluation>();
            var updatedControlFaces = new List<IEvaluation>();

            if (faceControl != null)
            {
                foreach (var blockFace in faceControl.Faces)
                {
                    var blockBody = blockFace.Parent;
                    if ((blockBody != null) && ScmBlocking.Bodies.Contains(blockBody))
                    {
                        controlFaces.Add(blockFace);

                        // A face enters the updated list when it is in facesWithUpdatedMeshControl
                        // or belongs to a body in bodiesWithUpdatedMeshControl; the inner loop
                        // adds it once for each matching body.
                        if (anyUpdatedMeshSettings)
                        {
                            if (facesWithUpdatedMeshControl.Contains(blockFace))
                            {
                                updatedControlFaces.Add(blockFace);
                            }
                            else
                            {
                                foreach (var body in bodiesWithUpdatedMeshControl)
                                {
                                    if (body.Faces.Contains(blockFace))
                                        updatedControlFaces.Add(blockFace);
                                }
                            }
                        }
                    }
                }
            }

            if (controlFaces.Any())
            {
                // A control without an element size yields 0, which changes neither global
                // extreme.
                double maxSizeFaceControl = faceControl.ElementSize.GetValueOrDefault();
                var ctrlBehavior = faceControl.Behavior;

                // Update ranges.
                if (maxSizeFaceControl > 0 && maxSizeFaceControl > newGlobalMaxSize)
                {
                    // Only a Hard control that raises the global maximum during an incremental
                    // update forces the global parameters to be sent again.
                    newGlobalMaxSize = maxSizeFaceControl;
                    if (ctrlBehavior == AnalysisSizeControlBehavior.Hard && anyUpdatedMeshSettings)
                        updateAllMeshControls = true;
                }

                // The same element size also competes for the global minimum, so one control of
                // size 2 among larger settings lowers newGlobalMinSize to 2.
                if (maxSizeFaceControl > 0 && maxSizeFaceControl < newGlobalMinSize)
                    newGlobalMinSize = maxSizeFaceControl;

                // Incremental mode writes parameters only on updated faces, but every control face
                // still moved the global ranges above.
                var collectionMeshSort = anyUpdatedMeshSettings ? updatedControlFaces : controlFaces;
                if (collectionMeshSort.Any())
                {
                    double incomingVolSize = 0;
                    // Only Hard controls pass their element size as the volume size; other
                    // controls pass 0.
                    if (ctrlBehavior == AnalysisSizeControlBehavior.Hard)
                        incomingVolSize = maxSizeFaceControl;

                    double controlGrowthRate = faceControl.GrowthRate.GetValueOrDefault();

                    PhysicsType boundaryTypePhysics = 0;
                    // The physics of the last body in BodiesToBlock whose settings carry a physics
                    // value is kept; it stays 0 when none has one.
                    if (this.BodiesToBlock.Count > 0)
                    {
                        foreach (var blockBody in this.BodiesToBlock)
                        {
                            var bodySettings = AnalysisMeshBodySettings.GetSettings(blockBody);
                            if (bodySettings != null)
                            {
                                if (bodySettings.Physics.HasValue == true)
                                    boundaryTypePhysics = bodySettings.Physics.Value;
                            }
                        }
                    }

                    // Example: element size 3, the bias-edge-sizes option on, physics other than
                    // CFD and no growth height on the control give a growth height of 3; a control
                    // growth height of 0.5 is used as is, and a set value of 0 counts as given.
                    double boundaryLayerFlagSize = ((UserSettings.Default.AmiMeshSettings.BiasEdgeSizesFlag) && (boundaryTypePhysics != PhysicsType.CFD)) ? maxSizeFaceControl : 0.0;

                    double growthHeight = (faceControl.GrowthHeight.HasValue && faceControl.GrowthHeight.Value >= 0) ? faceControl.GrowthHeight.Value : boundaryLayerFlagSize;

                    // Hard controls pass no Hard-control collection, while other controls pass
                    // evalsWithHardControls.
                    ICollection<IEvaluation> closestControlEdges = (ctrlBehavior == AnalysisSizeControlBehavior.Hard) ? null : evalsWithHardControls;

                    // The sixth argument is true for Hard controls, attachFaces is always true
                    // here, the adaptive mesh is disabled unless global settings are being
                    // applied, and the last argument tells whether the control set its own growth
                    // height.
                    SetMeshParams(collectionMeshSort, maxSizeFaceControl, incomingVolSize, growthHeight,
                                  controlGrowthRate, (ctrlBehavior == AnalysisSizeControlBehavior.Hard), true, !applyGlobalMeshSettings, 0,
                                  AnalysisMeshControlBiasType.Geometric, 0, -1, -1, closestControlEdges, faceControl.GrowthHeight.HasValue);

                    if (!updateGlobalMeshSettings)
                    {
                        if (maxSizeFaceControl > 0 || incomingVolSize > 0 || controlGrowthRate > 0.0)
                            updateGlobalMeshSettings = true;
                    }
                }
            }
        }

        // Face Control: find updated faces without a direct face control, so that the adaptive mesh sizing field can take them into account.
        foreach (var face in facesWithUpdatedMeshControl)
        {
            // Faces with their own face control were handled above; the rest are sized again
            // through their face style control's face settings or through their body's settings.
            if (AnalysisMeshFaceControl.GetControl(face) != null) // Face Mesh Control
                continue;
            var faceBody = face.Parent;
            if (faceBody == null)
                continue;
            // Only faces whose body's master is a blocking body are handled.
            var blockBody = faceBody.GetMaster();
            if ((blockBody == null) || (ScmBlocking.Bodies.Contains(blockBody) == false))
                continue;

            bool isVolumeMesh = ((DM.IBodyWithFacesInternal)blockBody.Definition.RawFormTemplate.Body).IsClosedBody;
            if (AnalysisMeshFaceStyleControl.GetControl(face) != null) // Face Mesh Style Control
            {
                var faceSettings = AnalysisMeshFaceSettings.GetSettings(face);
                // The true marks face settings in this branch; the body branch below passes false
                // with the body's settings.
                UpdateSizesFromMeshControls(faceSettings, true, isVolumeMesh, new INominalFace[] { face },
                    evalsWithHardControls, applyFreeMeshTypes, volumeSize, minSize, growthRate,
                    volumeMeshType, surfaceMeshType, ref updateGlobalMeshSettings,
                    ref updateFreeMeshTypes);
            }
            else // body mesh control
            {
                var bodySetting = AnalysisMeshBodySettings.GetSettings(faceBody);
                UpdateSizesFromMeshControls(bodySetting, false, isVolumeMesh, new INominalFace[] { face }, evalsWithHardControls,
                    applyFreeMeshTypes, volumeSize, minSize, growthRate, volumeMeshType, surfaceMeshType,
                    ref updateGlobalMeshSettings, ref updateFreeMeshTypes);
            }
        }

        // Apply the edge controls.
        var allEdgeControls = new List<IAnalysisMeshEdgeControl>();
        // Edge controls are searched on the parent and the blocking parts, as face controls were.
        foreach (var part in partsToSearch)
        {
            allEdgeControls.AddUnique(part.GetChildren<IAnalysisMeshEdgeControl>());
        }

        foreach (var edgeControl in allEdgeControls)
        {
            var controlEdges = new List<IEvaluation>();
            var updatedControlEdges = new List<IEvaluation>();

            if (edgeControl != null)
            {
                foreach (var edge in edgeControl.Edges)
                {
                    var edgeBody = edge.Parent;
                    if (edgeBody != null)
                    {
                        var blockBody = edgeBody.GetMaster();
                        // An edge is accepted when the master of its body is a blocking body, so
                        // occurrence edges count here, unlike faces in the face-control pass.
                        if (blockBody != null && ScmBlocking.Bodies.Contains(blockBody))
                        {
                            controlEdges.Add(edge);
                            if (anyUpdatedMeshSettings && edgesWithUpdatedMeshControl.Contains(edge))
                            {
                                updatedControlEdges.Add(edge);
                            }
                        }
                    }
                }
            }

            if (controlEdges.Any())
            {
                // edgeGrowthRate stays 0.0 throughout this method, so edge controls always pass a
                // growth rate of 0; biasFactor is taken only when positive.
                double edgeGrowthRate = 0.0;
                double biasFactor = 0.0;
                var ctrlBehavior = edgeControl.Behavior;
                var biasType = edgeControl.BiasType;

                if (edgeControl.BiasFactor.HasValue && edgeControl.BiasFactor.Value > 0)
                    biasFactor = edgeControl.BiasFactor.Value;

                var collectionMeshSort = anyUpdatedMeshSettings ? updatedControlEdges : controlEdges;

                // The element-size branch and the edge-division branch below are independent, and
                // one control can feed both.
                if (edgeControl.ElementSize.HasValue && edgeControl.ElementSize.Value > 0)
                {
                    double maxSizeEdge = edgeControl.ElementSize.Value;

                    if (maxSizeEdge > 0 && maxSizeEdge > newGlobalMaxSize)
                    {
                        newGlobalMaxSize = maxSizeEdge;
                        if (ctrlBehavior == AnalysisSizeControlBehavior.Hard && anyUpdatedMeshSettings)
                            updateAllMeshControls = true;
                    }

                    if (maxSizeEdge > 0 && maxSizeEdge < newGlobalMinSize)
                        newGlobalMinSize = maxSizeEdge;

                    if (collectionMeshSort.Any())
                    {
                        var incomingVolSize = 0.0;

                        if (ctrlBehavior == AnalysisSizeControlBehavior.Hard)
                            incomingVolSize = maxSizeEdge;

                        var incomingEdgeSize = maxSizeEdge;

                        ICollection<IEvaluation> closestControlEdges = (ctrlBehavior == AnalysisSizeControlBehavior.Hard) ? null : evalsWithHardControls;

                        // The edge size equals the element size, attachFaces is true and the
                        // division count is 0 in this call.
                        SetMeshParams(collectionMeshSort, maxSizeEdge, incomingVolSize, incomingEdgeSize,
                                      edgeGrowthRate, (ctrlBehavior == AnalysisSizeControlBehavior.Hard),
                                      true, !applyGlobalMeshSettings, 0, biasType,
                                      biasFactor, -1, -1, closestControlEdges, false);

                        if (!updateGlobalMeshSettings)
                        {
                            if (maxSizeEdge > 0 || incomingVolSize > 0 || edgeGrowthRate > 0.0)
                                updateGlobalMeshSettings = true;
                        }
                    }
                }

                // Check EdgeDivision
                if (edgeControl.EdgeDivision.HasValue && edgeControl.EdgeDivision.Value > 0)
                {
                    // Each edge gets its own size from its length and the division count. Example:
                    // an edge of length 10 with 4 divisions gives 2.5, which competes for both
                    // global extremes. Edges shorter than Double.Epsilon, and edges of non-Hard
                    // controls that already carry a Hard control, are skipped.
                    foreach (var controlEval in controlEdges)
                    {
                        if (ctrlBehavior != AnalysisSizeControlBehavior.Hard && evalsWithHardControls.Contains(controlEval))
                        {
                            continue;
                        }

                        var nominalEdge = controlEval as INominalEdge;
                        if (nominalEdge != null)
                        {
                            double edgeLen = nominalEdge.ModelerEdge.Length;
                            if (edgeLen > Double.Epsilon)
                            {
                                double divisionSize = edgeLen / edgeControl.EdgeDivision.Value;
                                if (divisionSize > 0 && divisionSize > newGlobalMaxSize)
                                {
                                    newGlobalMaxSize = divisionSize;
                                    // Here the forced global update also requires that the edge
                                    // itself is in the updated list.
                                    if (ctrlBehavior == AnalysisSizeControlBehavior.Hard && anyUpdatedMeshSettings &&
                                        updatedControlEdges.Contains(controlEval))
                                        updateAllMeshControls = true;
                                }

                                if (divisionSize > 0 && divisionSize < newGlobalMinSize)
                                    newGlobalMinSize = divisionSize;

                                // Only edges in collectionMeshSort get mesh parameters, so
                                // incremental mode writes only updated edges, while every edge
                                // still adjusts the global extremes.
                                if (collectionMeshSort.Contains(controlEval))
                                {
                                    double hardSize = 0.0;
                                    // The hard size is the division size only for Geometric bias
                                    // under a Hard control, otherwise 0; the division count is
                                    // passed along with no Hard-control collection.
                                    if (biasType == AnalysisMeshControlBiasType.Geometric && ctrlBehavior == AnalysisSizeControlBehavior.Hard)
                                        hardSize = divisionSize;

                                    SetMeshParams(new INominalEdge[] { nominalEdge }, divisionSize,
                                        hardSize, divisionSize, edgeGrowthRate,
                                        (ctrlBehavior == AnalysisSizeControlBehavior.Hard),
                                        true, !applyGlobalMeshSettings, edgeControl.EdgeDivision.Value,
                                        biasType, biasFactor, -1, -1, null, false);

                                    if (!updateGlobalMeshSettings && divisionSize > 0)
                                        updateGlobalMeshSettings = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        // Apply unlimited sizes to updated edges without a direct edge control.
        foreach (var edge in edgesWithUpdatedMeshControl)
        {
            // Edges recorded as changed that no longer have an edge control, and whose own body is
            // a blocking body, get BlockingGlobals.PJ_UNLIMITED for all three sizes, with no
            // growth rate and no hard behaviour.
            if (AnalysisMeshEdgeControl.GetControl(edge) != null) // Edge Mesh Control
                continue;
            var edgeBody = edge.Parent;
            if (edgeBody != null && ScmBlocking.Bodies.Contains(edgeBody))
            {
                double unlimitedSize = BlockingGlobals.PJ_UNLIMITED;

                SetMeshParams(new INominalEdge[] { edge }, unlimitedSize, unlimitedSize, unlimitedSize,
                              0.0, false, false, !applyGlobalMeshSettings, 0,
                              AnalysisMeshControlBiasType.Geometric, 0.0, -1, -1,
                              evalsWithHardControls, false);

                // This signals to apply to the HexaMesher later.
                if (!updateGlobalMeshSettings)
                    updateGlobalMeshSettings = true;
            }
        }

        // Update the global parameters of the mesher.
        if (applyGlobalMeshSettings || updateAllMeshControls)
        {
            // The mesher takes its global parameters as one text command built from the running
            // values.
            string blockingParams = "set_global_params";

            // A zero maximum or growth rate means nothing contributed one, so the part volume size
            // and growth rate are used instead.
            if (newGlobalMaxSize == 0)
            {
                newGlobalMaxSize = volumeSize;
            }

            if (newGlobalGrowthRate == 0)
            {
                newGlobalGrowthRate = growthRate;
            }

            // Invariant culture keeps a point as the decimal separator whatever the user's locale.
            CultureInfo c = CultureInfo.InvariantCulture;

            // Without a size function, minsize, ref and ngap are sent as 0.0 whatever was
            // collected.
            if (sizeFunctionUsed)
            {
                // A minimum still at MaxValue means no candidate was found, so the part min size
                // is used.
                if (newGlobalMinSize == double.MaxValue)
                    newGlobalMinSize = minSize;

                double refinementSize = 0.0;
                // refinementSize is 2π divided by the smallest normal angle. Example: an angle of
                // 0.5 gives about 12.566; an angle left at MaxValue or not positive gives 0.
                if (newGlobalCurvatureNormalAngle > 0 && newGlobalCurvatureNormalAngle < Double.MaxValue)
                    refinementSize = (2 * Math.PI) / newGlobalCurvatureNormalAngle;

                // Example: maxsize 10, minsize 0.5, ratio 1.2, refinement 0 and 3 gap cells
                // produce "set_global_params maxsize 10 minsize 0.5 ratio 1.2 ref 0 ngap 3".
                double cellsAcrossGap = newGlobalCellsAcrossGap;

                blockingParams = blockingParams + " maxsize " + newGlobalMaxSize.ToString(c) + " minsize " + newGlobalMinSize.ToString(c) + " ratio " + newGlobalGrowthRate.ToString(c) + " ref " + refinementSize.ToString(c) + " ngap " + cellsAcrossGap.ToString(c);

                // DoProximityRefinement is only reassigned when a size function was used, and then
                // it is true only for a positive gap cell count.
                DoProximityRefinement = 0 < newGlobalCellsAcrossGap;
            }
            else
            {
                blockingParams = blockingParams + " maxsize " + newGlobalMaxSize.ToString(c) + " minsize 0.0 ratio " + newGlobalGrowthRate.ToString(c) + " ref 0.0 ngap 0.0";
            }

            int paramsError = 0;
            // Sending the global parameters always marks a global update, so the size-function
            // step below runs after them.
            icemHexaBlocking.ProcessHexaCommand(blockingParams, ref paramsError);
            updateGlobalMeshSettings = true;
        }

        // Only create the tglib ASF after all the params are set.
        if (updateGlobalMeshSettings)
        {
            // Size functions are created from the model, with callbacks, only when the adaptive
            // size field is allowed and a size function was used; curvature is requested only when
            // a real normal angle was collected.
            if (useAdaptiveSizeField && sizeFunctionUsed)
            {
                const string functionStr = "create_tglib_size_functions -from_proj_model -remove_existing -create_callbacks";
                string commandStr = functionStr;
                if (newGlobalCurvatureNormalAngle > 0 && newGlobalCurvatureNormalAngle < Double.MaxValue)
                    commandStr += " -compute_curvature";

                // Proximity flags both still at -1 are derived from the part sources: faces and
                // edges turn both on, edges-only sets edges to 1 and faces to Math.Max(-1, 0) = 0,
                // and faces-only mirrors that; any other source leaves both at -1, which disables
                // both below.
                if (this.DoProximityRefinement)
                {
                    if (edgeProximity == -1 && faceProximity == -1)
                    {
                        switch (proximitySizeFunctionSources)
                        {
                            case ProximitySizeFunctionSourcesType.FacesAndEdges:
                                edgeProximity = 1;
                                faceProximity = 1;
                                break;
                            case ProximitySizeFunctionSourcesType.OnlyEdges:
                                edgeProximity = 1;
                                faceProximity = Math.Max(faceProximity, 0);
                                break;
                            case ProximitySizeFunctionSourcesType.OnlyFaces:
                                edgeProximity = Math.Max(edgeProximity, 0);
                                faceProximity = 1;
                                break;
                        }
                    }

                    // OpenSide gives Math.Max(-1, 1) = 1 and BothSides gives 2; any other
                    // direction leaves -1, which adds no orientation option.
                    if (proximitySides == -1)
                    {
                        switch (proximityDirection)
                        {
                            case ProximityDirectionType.OpenSide:
                                proximitySides = Math.Max(proximitySides, 1);
                                break;
                            case ProximityDirectionType.BothSides:
                                proximitySides = 2;
                                break;
                        }
                    }

                    // Any value other than 1, including an undecided -1, disables the matching
                    // proximity source.
                    if (edgeProximity != 1)
                        commandStr += " -no_edge_proximity";

                    if (faceProximity != 1)
                        commandStr += " -no_face_proximity";

                    if (proximitySides == 1)
                        commandStr += " -reverse_orientation";
                    else if (proximitySides == 2)
                        commandStr += " -all_two_sided";
                }

                // The verbose option is added only when the default modeler implements the debug
                // interface.
                if (DM.DefaultModeler.Modeler is DM.IModelerDebug)
                    commandStr += " -verbose";
                int asfError = 0;
                // Only this command is timed. On success the difference of the two SecondsTick
                // readings is formatted to three decimals, so 1.23456 gives "1.235 s."; on failure
                // the time string reads FAILED!, error becomes 1 and UseCurvatureASF is cleared.
                double startTime = SwissClock.SecondsTick;
                icemHexaBlocking.ProcessHexaCommand(commandStr, ref asfError);
                if (asfError == 0)
                {
                    computeSFBGridTime = string.Format("{0:0.000}", SwissClock.SecondsTick - startTime) + " s.";
                    UseCurvatureASF = true;
                }
                else
                {
                    computeSFBGridTime = "FAILED!";
                    error = 1;
                    UseCurvatureASF = false;
                }
            }
            else
            {
                // Without a used size function the size functions are still recreated, but without
                // the model and callback-driven options used above; UseCurvatureASF ends false on
                // this path.
                if (useAdaptiveSizeField)
                {
                    const string functionStr = "create_tglib_size_functions -remove_existing -create_callbacks";
                    int asfError = 0;
                    icemHexaBlocking.ProcessHexaCommand(functionStr, ref asfError);
                }

                UseCurvatureASF = false;
            }
        }

        // Final out
        if (anyUpdatedMeshSettings)
        {
            // Update records are cleared only after an incremental run, so a full run leaves them
            // in place.
            this.ClearMeshSettingsUpdates();
            this.ClearMeshControlUpdates();
        }

        // No flags give None, updateGlobalMeshSettings alone gives Sizes, free types alone give
        // Types, free types with either size flag give SizesAndTypes, and updateAllMeshControls
        // without free types gives Sizes. Because sending the global parameters sets
        // updateGlobalMeshSettings, updateAllMeshControls never reaches here without it.
        return (updateGlobalMeshSettings || updateAllMeshControls || updateFreeMeshTypes) ? (updateAllMeshControls || updateFreeMeshTypes ? ((updateGlobalMeshSettings || updateAllMeshControls) ? ((updateFreeMeshTypes == true) ? UpdateMeshSettings.SizesAndTypes : UpdateMeshSettings.Sizes) : UpdateMeshSettings.Types) : UpdateMeshSettings.Sizes) : UpdateMeshSettings.None;
    }
}
}

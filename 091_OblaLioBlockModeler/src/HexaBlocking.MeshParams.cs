using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.IcemGateway;
using BriveVik.MeshModeler;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.BlockModeler
{
    /// <summary>
	/// HexaBlocking class that holds orginal block data, instances of the ICEM interface objects, and shared entity data
	/// </summary>
	public partial class HexaBlocking:IHexaBlocking
	{
        /// <summary>
        /// Catches various errors in the processing of HexaBlocking commands in executing the archive.
        /// </summary>
        /// <param name="entities">entities related to the archive command</param>
        /// <param name="maxSize">Maximum size value to be archived</param>
        /// <param name="minSize">Minimum size value to be archived</param>
        /// <param name="height">Boundary layer thickness (height) value to be archived</param>
        /// <param name="ratio">Boundary layer thickness ratio value to be archived</param>
        /// <param name="isHardSize">Flag denoting whether maximum size is "hard" or "soft"</param>
        /// <param name="setBunching">Flag denoting whether bunching command should be "set" or "remove"</param>
        /// <param name="adjustGlobalSizes">Flag denoting whether global size values should be adjusted</param>
        /// <param name="numDivisions">Number of divisions to be archived</param>
        /// <param name="biasType">Chosen bias type to be archived (blank if none chosen)</param>
        /// <param name="biasFactor">Chosen bias factor to be archived (zero if none chosen)</param>
        /// <param name="freeVolumeMeshType">Chosen free volume mesh type to be archived (-1 if none chosen)</param>
        /// <param name="freeFaceMeshType">Chosen free face mesh type to be archived (-1 if none chosen)</param>
        /// <param name="excludedEntities">entities to be excluded from the archive command</param>
        /// <returns>true if no errors, false otherwise</returns>
        public bool SetMeshParams(ICollection<IEvaluation> entities, double maxSize, double minSize, double height,
                                              double ratio, bool isHardSize = false, bool setBunching = false, bool adjustGlobalSizes = false, int numDivisions = 0,
                                              AnalysisMeshControlBiasType biasType = AnalysisMeshControlBiasType.UseDefault, double biasFactor = 0, int freeVolumeMeshType = -1, int freeFaceMeshType = -1,
                                              ICollection<IEvaluation> excludedEntities = null, bool fromFaceControl = false)
        {
            // An empty or null entity collection returns false without sending anything to the
            // mesher.
            if (entities == null || entities.Count == 0)
                return false;

            string edgeNames = string.Empty;
            string faceNames = string.Empty;
            string bodyNames = string.Empty;
            string sharedFaceNames = string.Empty;
            string excludedFaceNames = string.Empty;
            string notExcludedSharedFaceNames = string.Empty;
            string sharedEdgeNames = string.Empty;
            string excludedEdgeNames = string.Empty;
            string notExcludedSharedEdgeNames = string.Empty;

            // A value of zero or below means the size, height, ratio or division count is unset.
            // At least one sizing value or one free mesh type must be set, or the call returns
            // false.
            bool setNaturalAndpreferntialtSizes = ((maxSize > 0) || (minSize > 0) || (height > 0) || (ratio > 0) || (numDivisions > 0));
            bool setFreeMeshTypes = ((freeVolumeMeshType > -1) || (freeFaceMeshType > -1));

            if (!setNaturalAndpreferntialtSizes && !setFreeMeshTypes)
                return false;

            bool bRet = true;

            // Excluded entities are skipped here, and their child faces and edges are skipped
            // again below, so an exclusion holds at every level.
            foreach (IEvaluation eval in entities)
            {
                // Topology Entity Determination
                if ((excludedEntities != null) && (excludedEntities.Contains(eval)))
                    continue;

                INominalEdge edge = eval as INominalEdge;
                if (edge != null)
                {
                    string edgeName;
                    if (docProjTopoMap.GetProjForDoc(edge, out edgeName) && (edgeName != null))
                        edgeNames += " " + edgeName;
                }

                INominalFace face = eval as INominalFace;
                if (face != null)
                {
                    string faceName;
                    if (docProjTopoMap.GetProjForDoc(face, out faceName) && (faceName != null))
                    {
                        faceNames += " " + faceName;

                        IAnalysisMeshBoundaryLayersControl facesMeshSettings = AnalysisMeshBoundaryLayersControl.GetControl(face);
                        if (facesMeshSettings != null)
                        {
                            // One face with a boundary layer control zeroes height and ratio for
                            // the rest of the call, not only for that face. Every later surface
                            // and curve command then omits height and ratio.
                            height = 0;
                            ratio = 0;
                        }
                    }
                }

                INominalBody body = eval as INominalBody;
                if (body != null)
                {
                    // We iterate over a body's faces and edges to set the size control on all shared topology (for icem)
                    if (setNaturalAndpreferntialtSizes)
                    {
                        // Size controls on a body go onto its faces and edges rather than the
                        // body, so shared topology is sized per face and per edge.
                        foreach (INominalFace childFace in body.GetChildren<INominalFace>())
                        {
                            if ((excludedEntities != null) && (excludedEntities.Contains(childFace)))
                                continue;

                            string childFaceName;
                            if (docProjTopoMap.GetProjForDoc(childFace, out childFaceName) && (childFaceName != null))
                            {
                                bool bAddToSharedFace = false;
                                bool bAddToExcludedFace = false;
                                // Shared-face bookkeeping runs only when shared faces exist.
                                // Otherwise both flags stay false and the face goes to the
                                // excluded list, which the first pass sizes with the full request.
                                if (!CollectionHelper.IsEmpty(allSharedFaces))
                                {
                                    if (maxSize > 0)
                                    {
                                        double dSoFarMaxSize = 0;
                                        // The map is keyed by the projected face name and holds
                                        // the smallest maximum size seen so far. It outlives this
                                        // call, so a later call on another body compares against
                                        // it. Example: body A sets 2 and records 2. Body B then
                                        // asks for 3. Since 2 <= 3, the flag is set and the face
                                        // keeps 2.
                                        if (sharedFaceNameToMinMaxSize.TryGetValue(childFaceName, out dSoFarMaxSize))
                                        {
                                            // When a smaller size arrives, only the map is lowered
                                            // and the flag stays false, so the face lands in the
                                            // excluded list. The first pass then sends the new,
                                            // smaller size. Example: 3 recorded, 2 requested, map
                                            // becomes 2, and the face is sized to 2.
                                            if (dSoFarMaxSize <= maxSize)
                                                bAddToSharedFace = true; // Already processed this shared face from a different body and assigned a smaller or equal maxsize
                                            else
                                                sharedFaceNameToMinMaxSize[childFaceName] = maxSize; // Another shared face/edge size needs to be updated a bigger maxSize value
                                        }
                                        else
                                        {
                                            // Haven't seen this shared face yet, so ensure all maxsize values are set when processing the face (must via iterating surfaces on one body or edges on one body)
                                            if (allSharedFaces.Contains(childFace))
                                                sharedFaceNameToMinMaxSize[childFaceName] = maxSize;
                                        }
                                    }
                                    else
                                        bAddToSharedFace = true;

                                    if (minSize > 0)
                                    {
                                        double dSoFarMinSize = 0;
                                        // This mirrors the maximum-size logic, but keeps the
                                        // smallest minimum size per shared face name.
                                        if (sharedFaceNameToMinMinSize.TryGetValue(childFaceName, out dSoFarMinSize))
                                        {
                                            if (dSoFarMinSize <= minSize)
                                                bAddToExcludedFace = true; // Already processed this shared face from a different body and assigned a smaller or equal minsize
                                            else
                                                sharedFaceNameToMinMinSize[childFaceName] = minSize; // Another shared face/edge size needs to be updated a bigger minSize value
                                        }
                                        else
                                        {
                                            // Haven't seen this shared face yet, so ensure all minsize values are set when processing the face (must via iterating surfaces on one body or edges on one body)
                                            if (allSharedFaces.Contains(childFace))
                                                sharedFaceNameToMinMinSize[childFaceName] = minSize;
                                        }
                                    }
                                    else
                                        bAddToExcludedFace = true;
                                }

                                // When both flags are set, both the maximum and minimum are
                                // already covered by an equal or smaller value, or were not
                                // requested. The face is then left out of every command. Example:
                                // recorded maximum 2, request maximum 3 with no minimum, so no
                                // command is sent for this face.
                                if (!(bAddToSharedFace && bAddToExcludedFace))
                                {
                                    // Shared face requested or not, is to be included so add it here to ensure it gets proper size set
                                    if ((maxSize > 0) && bAddToSharedFace && !bAddToExcludedFace)
                                        sharedFaceNames += " " + childFaceName; // We have a shared surface to set a max size on
                                    else if ((minSize > 0) && bAddToExcludedFace && !bAddToSharedFace)
                                        notExcludedSharedFaceNames += " " + childFaceName; // We have a non-shared surface to set a min size on
                                    else
                                        excludedFaceNames += " " + childFaceName; // Only if we do not have shared surface but parameters are not set in either section.
                                }
                            }
                        }
                        // Legacy not changing Blocking Lite behavior
                        if (!BlockingLite())
                        {
                            foreach (INominalEdge childEdge in body.GetChildren<INominalEdge>())
                            {
                                if ((excludedEntities != null) && (excludedEntities.Contains(childEdge)))
                                    continue;

                                string childEdgeName;
                                if (docProjTopoMap.GetProjForDoc(childEdge, out childEdgeName) && (childEdgeName != null))
                                {
                                    bool bAddToSharedEdge = false;
                                    bool bAddToExcludedEdge = false;
                                    if (!CollectionHelper.IsEmpty(allSharedEdges))
                                    {
                                        if (maxSize > 0)
                                        {
                                            double dSoFarMaxSize = 0;
                                            // Edges follow the same smallest-wins rule as faces,
                                            // with their own maps keyed by projected edge name.
                                            if (sharedEdgeNameToMinMaxSize.TryGetValue(childEdgeName, out dSoFarMaxSize))
                                            {
                                                if (dSoFarMaxSize <= maxSize)
                                                    bAddToSharedEdge = true; // Already processed this shared edge from a different body and assigned a smaller or equal maxsize
                                                else
                                                    sharedEdgeNameToMinMaxSize[childEdgeName] = maxSize; // Another shared edge size needs to be updated a bigger maxSize value
                                            }
                                            else
                                            {
                                                // Haven't seen this shared edge yet, so ensure all maxsize values are set when processing the edge (must via iterating surfaces on one body or edges on one body)
                                                if (allSharedEdges.Contains(childEdge))
                                                    sharedEdgeNameToMinMaxSize[childEdgeName] = maxSize;
                                            }
                                        }
                                        else
                                            bAddToSharedEdge = true;

                                        if (minSize > 0)
                                        {
                                            double dSoFarMinSize = 0;
                                            if (sharedEdgeNameToMinMinSize.TryGetValue(childEdgeName, out dSoFarMinSize))
                                            {
                                                if (dSoFarMinSize <= minSize)
                                                    bAddToExcludedEdge = true; // Already processed this shared edge from a different body and assigned a smaller or equal minsize
                                                else
                                                    sharedEdgeNameToMinMinSize[childEdgeName] = minSize; // Another shared edge size needs to be updated a bigger minSize value
                                            }
                                            else
                                            {
                                                // Haven't seen this shared edge yet, so ensure all minsize values are set when processing the edge (must via iterating surfaces on one body or edges on one body)
                                                if (allSharedEdges.Contains(childEdge))
                                                    sharedEdgeNameToMinMinSize[childEdgeName] = minSize;
                                            }
                                        }
                                        else
                                            bAddToExcludedEdge = true;
                                    }

                                    // An edge with both flags set is already covered by equal or
                                    // smaller sizes and is not sent again.
                                    if (!(bAddToSharedEdge && bAddToExcludedEdge))
                                    {
                                        // Shared edge requested or not, is to be included so add it here to ensure it gets proper size set
                                        if ((maxSize > 0) && bAddToSharedEdge && !bAddToExcludedEdge)
                                            sharedEdgeNames += " " + childEdgeName; // We have a shared edge to set a max size on
                                        else if ((minSize > 0) && bAddToExcludedEdge && !bAddToSharedEdge)
                                            notExcludedSharedEdgeNames += " " + childEdgeName; // We have a non-shared edge to set a min size on
                                        else
                                            excludedEdgeNames += " " + childEdgeName; // Only if we do not have shared edge but parameters are not set in either section.
                                    }
                                }
                            }
                        }
                    }

                    // Body names are collected only for free mesh type commands. Body sizes reach
                    // the mesher only through their faces and edges.
                    if (setFreeMeshTypes)
                    {
                        string bodyName;
                        if (docProjTopoMap.GetProjForDoc(body, out bodyName) && (bodyName != null))
                            bodyNames += " " + bodyName;
                    }
                }

                IMesh mesh = eval as IMesh;
                if (mesh != null)
                {
                    string meshName;
                    if (docProjTopoMap.GetProjForDoc(mesh, out meshName) && (meshName != null))
                        faceNames += " " + meshName;
                }
            }

            // The invariant culture keeps a dot as the decimal separator in the command text
            // whatever the user's locale.
            CultureInfo culture = CultureInfo.InvariantCulture;
            // The first pass sends the full request to faces and edges picked directly and to
            // children not caught by shared bookkeeping. The later passes replace these strings.
            string posControlCommandTopo = excludedFaceNames + " " + faceNames;
            string negControlCommandTopo = excludedEdgeNames + " " + edgeNames;
            if (setNaturalAndpreferntialtSizes)
            {
                // There are three passes: full sizes, then shared entities whose minimum is
                // dropped, then shared entities whose maximum and height are dropped. Ratio,
                // hardness, bunching and bias stay the same in every pass.
                for (int i = 0; i < 3; i++)
                {
                    double localMaxSize = maxSize;
                    double localMinSize = minSize;
                    double localHeight = height;
                    switch (i)
                    {
                        case 1: // Shared faces and edges that take the maximum size
                            posControlCommandTopo = sharedFaceNames;
                            negControlCommandTopo = sharedEdgeNames;
                            localMinSize = 0;
                            break;
                        case 2: // Shared faces and edges that take the minimum size
                            posControlCommandTopo = notExcludedSharedFaceNames;
                            negControlCommandTopo = notExcludedSharedEdgeNames;
                            localMaxSize = 0;
                            localHeight = 0;
                            break;
                        default: // Natural, non-shared faces and edges and everything else for the default case
                            break;
                    }

                    // Each name is added with a leading space, so two empty lists joined by a
                    // space give " ". That is treated as empty.
                    if ((posControlCommandTopo != string.Empty) && (posControlCommandTopo != " "))
                    {
                        string commandLine = "set_surface_params";

                        if (localMaxSize > 0)
                            commandLine += " maxlen " + localMaxSize.ToString(culture);
                        if (localMinSize > 0)
                            commandLine += " minlen " + localMinSize.ToString(culture);
                        if (localHeight > 0)
                            commandLine += " height " + localHeight.ToString(culture);
                        // Ratio is not reset per pass, so it is sent in every pass unless a face
                        // boundary layer control zeroed it earlier.
                        if (ratio > 0)
                            commandLine += " ratio " + ratio.ToString(culture);
                        if (isHardSize)
                            commandLine += " hard ";
                        if (setBunching)
                            commandLine += " set_bunching";
                        else
                            commandLine += " remove_bunching";
                        if (adjustGlobalSizes)
                            commandLine += " adjust_globals";
                        if (fromFaceControl)
                            commandLine += " face_ctrl";
                        // Names are appended last, and each carries its own leading space, so the
                        // parameter keywords and the names stay separated.
                        commandLine += posControlCommandTopo;
                        int errorVal = 0;
                        // A failure in one command does not stop the rest. It only makes the
                        // overall result false.
                        icemHexaBlocking.ProcessHexaCommand(commandLine, ref errorVal);
                        if (errorVal != 0)
                            bRet = false;
                    }

                    if ((negControlCommandTopo != string.Empty) && (negControlCommandTopo != " "))
                    {
                        // "-1" means no law keyword is written. Any bias type not listed below
                        // keeps "-1".
                        string preferentialScheme = "-1";
                        switch (biasType)
                        {
                            case AnalysisMeshControlBiasType.UseDefault:
                                preferentialScheme = "1";
                                break;
                            case AnalysisMeshControlBiasType.BiasFromOrigin10Division:
                                preferentialScheme = "0";
                                break;
                            case AnalysisMeshControlBiasType.BiasFromOrigin5Division:
                                preferentialScheme = "18";
                                break;
                            case AnalysisMeshControlBiasType.BiasToOrigin:
                                preferentialScheme = "5";
                                break;
                            case AnalysisMeshControlBiasType.BiasToOrigin5Division:
                                preferentialScheme = "4";
                                break;
                        }

                        string commandLine = "set_curve_params";
                        if (localMaxSize > 0)
                            commandLine += " maxlen " + localMaxSize.ToString(culture);
                        if (localMinSize > 0)
                            commandLine += " minlen " + localMinSize.ToString(culture);
                        if (localHeight > 0)
                            commandLine += " height " + localHeight.ToString(culture);
                        if (ratio > 0)
                            commandLine += " ratio " + ratio.ToString(culture);
                        if (isHardSize)
                            commandLine += " hard ";
                        // Law, bias and division count are written only when bunching is set.
                        // Removing bunching sends only the sizes.
                        if (setBunching == true)
                        {
                            commandLine += " set_bunching";
                            if (preferentialScheme != "-1")
                                commandLine += " law " + preferentialScheme;
                            // A bias factor below 1, including the default 0, is left out of the
                            // command.
                            if (biasFactor >= 1)
                                commandLine += " bias " + biasFactor.ToString(culture);
                            // With the default of 0 divisions this condition still holds, so
                            // "num_divs 0" is written whenever bunching is set.
                            if (numDivisions >= 0)
                                commandLine += " num_divs " + numDivisions;
                        }
                        else
                            commandLine += " remove_bunching";
                        if (adjustGlobalSizes)
                            commandLine += " adjust_globals";
                        commandLine += negControlCommandTopo;
                        int errorVal = 0;
                        icemHexaBlocking.ProcessHexaCommand(commandLine, ref errorVal);
                        if (errorVal != 0)
                            bRet = false;
                    }
                }
            }

            // Handle all Mesh Types Commands together
            if ((freeFaceMeshType > -1) && (faceNames != string.Empty) && (BlockingDimension >= 2))
            {
                // Surface mesh types need a blocking dimension of at least 2. They apply only to
                // directly picked faces and meshes, not to faces of picked bodies.
                string meshTypesCommandLine = "set_mesh_types surfaces";
                meshTypesCommandLine += " free_face_mesh_type " + freeFaceMeshType.ToString(culture);
                meshTypesCommandLine += faceNames;
                int errorVal = 0;
                icemHexaBlocking.ProcessHexaCommand(meshTypesCommandLine, ref errorVal);
                if (errorVal != 0)
                    bRet = false;
            }

            // Body mesh types are sent only in 3D blocking. Each type is written only if it was
            // set.
            if (setFreeMeshTypes && (bodyNames != string.Empty) && (BlockingDimension == 3))
            {
                string meshTypesCommandLine = "set_mesh_types bodies";
                if (freeVolumeMeshType > -1)
                    meshTypesCommandLine += " free_mesh_type " + freeVolumeMeshType.ToString(culture);
                if (freeFaceMeshType > -1)
                    meshTypesCommandLine += " free_face_mesh_type " + freeFaceMeshType.ToString(culture);
                meshTypesCommandLine += bodyNames;
                int errorVal = 0;
                icemHexaBlocking.ProcessHexaCommand(meshTypesCommandLine, ref errorVal);
                if (errorVal != 0)
                    bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Reads one mesh settings object into sizes, size-function options and free mesh type
        /// codes. Unset nullable values become 0, and an unset mesh type stays -1.
        /// </summary>
        protected void GetSizesFromMeshSettings(IMelmedexMeshSettingsParameters meshSettings, ref double maxSize, ref double maxFaceSize, ref double growthRate, ref double minSize,
                                                ref double curvatureNormalAngle, ref uint numberOfCellsAcrossGap, ref SizeFunctionType sFType, ref bool useSizeFunctionsForSheets,
                                                ref double sheetMaxSize, ref double sheetMinSize, ref ProximitySizeFunctionSourcesType proximityType,
                                                ref ProximityDirectionType proximityDirectionType, ref int freeVolMeshType, ref int freeFaceMeshType, ref bool isInitialized)
        {
            // Every output is reset before the null check, so a null settings object still leaves
            // callers with defaults and isInitialized false.
            maxSize = 0;
            maxFaceSize = 0;
            growthRate = 0;
            minSize = 0;
            curvatureNormalAngle = 0;
            numberOfCellsAcrossGap = 0;
            sFType = SizeFunctionType.Off;
            proximityType = ProximitySizeFunctionSourcesType.FacesAndEdges;
            proximityDirectionType = ProximityDirectionType.BothFaceSides;
            useSizeFunctionsForSheets = true;
            sheetMaxSize = 0;
            sheetMinSize = 0;
            freeVolMeshType = -1;
            freeFaceMeshType = -1;

            isInitialized = false;

            if (meshSettings == null)
                return;

            bool useSizeFunctions = false;
            // Size functions are honoured only when legacy behavior at 1.312 is current and the
            // BlockingNoASF incubator option is off. Otherwise sFType stays Off.
            if (OblaLio.LegacyBehavior.IsCurrent(1.312))
                useSizeFunctions = !OblaLio.IncubatorOptions.BlockingNoASF;

            if (useSizeFunctions)
            {
                if (meshSettings.UseFixedSizeFunctionForSheets.HasValue)
                {
                    if (meshSettings.UseFixedSizeFunctionForSheets.Value)
                        useSizeFunctionsForSheets = false;
                }

                if (meshSettings.SizeFunction.HasValue)
                {
                    if (meshSettings.SizeFunction.Value != SizeFunctionType.Off)
                    {
                        sFType = meshSettings.SizeFunction.Value;
                        // OnlyUseMaximumFaceSize is treated as no size function.
                        if (sFType == SizeFunctionType.OnlyUseMaximumFaceSize)
                            sFType = SizeFunctionType.Off;
                        if ((sFType == SizeFunctionType.Proximity) || (sFType == SizeFunctionType.CurvatureAndProximity))
                        {
                            if (meshSettings.ProximitySizeFunctionSources.HasValue)
                                proximityType = meshSettings.ProximitySizeFunctionSources.Value;
                            if (meshSettings.ProximityDirection.HasValue)
                                proximityDirectionType = meshSettings.ProximityDirection.Value;
                        }
                    }
                }
            }

            maxSize = meshSettings.MaximumSize.HasValue ? meshSettings.MaximumSize.Value : 0;

            // Under legacy behavior 1.312 the face maximum copies the body maximum, and the
            // separate face maximum setting is ignored.
            if (OblaLio.LegacyBehavior.IsCurrent(1.312))
                maxFaceSize = maxSize;
            else
                maxFaceSize = meshSettings.MaximumFaceSize.HasValue ? meshSettings.MaximumFaceSize.Value : 0;

            sheetMaxSize = maxSize;

            growthRate = meshSettings.GrowthRate.HasValue ? meshSettings.GrowthRate.Value : 0;

            if (useSizeFunctionsForSheets || (sFType != SizeFunctionType.Off))
            {
                if (useSizeFunctionsForSheets)
                    sheetMinSize = meshSettings.MinimumSize.HasValue ? meshSettings.MinimumSize.Value : 0;
                else
                    sheetMinSize = sheetMaxSize;

                // PJ_UNLIMITED marks a minimum that was not supplied, so Math.Min picks the
                // smaller of the supplied positive minimums. Example: curvature 0.5 and proximity
                // 0.2 give 0.2. When neither is supplied, the result falls back to 0.
                double curvatureMinSize = BlockingGlobals.PJ_UNLIMITED;
                double proximityMinSize = BlockingGlobals.PJ_UNLIMITED;
                if ((sFType == SizeFunctionType.Curvature) || (sFType == SizeFunctionType.CurvatureAndProximity))
                {
                    if (meshSettings.MinimumSize.HasValue)
                    {
                        if (meshSettings.MinimumSize.Value > 0)
                            curvatureMinSize = meshSettings.MinimumSize.Value;
                    }
                }
                if ((sFType == SizeFunctionType.Proximity) || (sFType == SizeFunctionType.CurvatureAndProximity))
                {
                    if (meshSettings.ProximityMinimumSize.HasValue)
                    {
                        if (meshSettings.ProximityMinimumSize.Value > 0)
                            proximityMinSize = meshSettings.ProximityMinimumSize.Value;
                    }
                }

                minSize = Math.Min(curvatureMinSize, proximityMinSize);
                // If neither minimum was supplied, the sentinel is turned into 0 so it is never
                // sent as a size.
                if (minSize == BlockingGlobals.PJ_UNLIMITED)
                    minSize = 0;

                if (sFType == SizeFunctionType.CurvatureAndProximity)
                {
                    curvatureNormalAngle = meshSettings.CurvatureNormalAngle.HasValue ? meshSettings.CurvatureNormalAngle.Value : 0;
                    numberOfCellsAcrossGap = meshSettings.NumberOfCellsAcrossGap.HasValue ? (uint)meshSettings.NumberOfCellsAcrossGap.Value : 0;
                }
                else if (sFType == SizeFunctionType.Curvature)
                {
                    curvatureNormalAngle = meshSettings.CurvatureNormalAngle.HasValue ? meshSettings.CurvatureNormalAngle.Value : 0;
                }
                else if (sFType == SizeFunctionType.Proximity)
                {
                    numberOfCellsAcrossGap = meshSettings.NumberOfCellsAcrossGap.HasValue ? (uint)meshSettings.NumberOfCellsAcrossGap.Value : 0;
                }
                else if (sFType == SizeFunctionType.OnlyUseMaximumFaceSize)
                {
                    minSize = maxFaceSize;
                }
            }

            // Multizone decomposition leaves both free mesh types at -1, so no mesh type command
            // is issued for it.
            bool multiZone = (meshSettings.BlockingDecomposition.HasValue && meshSettings.BlockingDecomposition.Value == BlockingDecompositionType.Multizone);
            if (!multiZone)
            {
                if (meshSettings.SolidElementShape.HasValue)
                {
                    switch (meshSettings.SolidElementShape.Value)
                    {
                        case ElementShapeType.Hex:
                            // These codes are the mesher's free mesh type values. Shapes not
                            // listed leave the volume type at -1.
                            freeVolMeshType = 9;
                            break;
                        case ElementShapeType.Tetra:
                            freeVolMeshType = 1;
                            break;
                    }
                }
            }

            if (!multiZone)
            {
                if (meshSettings.ElementShape.HasValue)
                {
                    switch (meshSettings.ElementShape.Value)
                    {
                        case ElementShapeType.Quad:
                            freeFaceMeshType = 0;
                            break;
                        case ElementShapeType.QuadPreferred:
                            freeFaceMeshType = 2;
                            break;
                        case ElementShapeType.QuadForce:
                            freeFaceMeshType = 7;
                            break;
                        case ElementShapeType.QuadTriForce:
                            freeFaceMeshType = 8;
                            break;
                        case ElementShapeType.TriForce:
                            freeFaceMeshType = 6;
                            break;
                        // Any face element shape not listed maps to the fallback code.
                        default:
                            freeFaceMeshType = 3;
                            break;
                    }
                }
            }

            // isInitialized becomes true only if some value differs from its reset default, so
            // settings with nothing set send no commands.
            if ((maxSize > 0) || (maxFaceSize > 0) || (minSize > 0) || (growthRate > 0) || (curvatureNormalAngle > 0) ||
                (numberOfCellsAcrossGap > 0) || (sheetMaxSize > 0) || (sheetMinSize > 0) ||
                (freeVolMeshType > -1) || (freeFaceMeshType > -1))
            {
                isInitialized = true;
            }
        }

        /// <summary>
        /// Applies the mesh settings of free volume and free face mesh types from the part mesh settings to the archived blocking bodies and parts
        /// </summary>
        /// <returns>true if successful, false otherwise</returns>
        public bool ApplyFreeMeshTypes()
        {
            // Free mesh types need surfaces, so 1D blocking does nothing and returns false.
            if (BlockingDimension < 2)
                return false;

            var blockingMeshSettingsPart = ScmBlocking.Parent;
            if (blockingMeshSettingsPart == null)
                return false;

            ICollection<IAnalysisMeshBodySettings> allBodySets = new List<IAnalysisMeshBodySettings>();
            // Body settings come from the parent part and from every part under it. AddUnique
            // keeps a settings object from being processed twice.
            foreach (IAnalysisMeshBodySettings bodySet in blockingMeshSettingsPart.GetChildren<IAnalysisMeshBodySettings>())
                allBodySets.Add(bodySet);
            foreach (IPart part in blockingMeshSettingsPart.WalkParts)
            {
                var nextLevelBodySet = part.GetChildren<IAnalysisMeshBodySettings>();
                if (!CollectionHelper.IsEmpty(nextLevelBodySet))
                    foreach (IAnalysisMeshBodySettings bodySet in nextLevelBodySet)
                        CollectionHelper.AddUnique(allBodySets, bodySet);
            }

            foreach (IAnalysisMeshBodySettings bodySet in allBodySets)
            {
                if (bodySet != null)
                {
                    ICollection<IEvaluation> currentSolidTopology = new List<IEvaluation>();
                    ICollection<IEvaluation> currentSheetTopology = new List<IEvaluation>();
                    ICollection<IEvaluation> currentSurfTopology = new List<IEvaluation>();

                    // If running blocking from ICEM for the first time, the archived blocks will have all default free mesh settings.
                    // However, if user has the 'desired' setting defined in Simulation's mesh settings part associated with the Blocking,
                    // they are read in, and if the setting is non default, are used instead, and are written out to the ICEM session.
                    // If undo/redo commands are issued which require blocking rebuilds, the previously set free mesh settings are also written out.

                    // Process assigned bodies
                    foreach (INominalBody nomBody in bodySet.Bodies)
                    {
                        // A body is handled only if it belongs to this blocking and this settings
                        // set is its own. A body listed under another set is left to that set.
                        if ((nomBody != null) && ((ScmBlocking.Bodies.Contains(nomBody)))
                                               && (AnalysisMeshBodySettings.GetSettings(nomBody) == bodySet))
                        {
                            foreach (INominalFace nomFace in nomBody.Faces)
                            {
                                // Only faces without their own face settings inherit the body's
                                // face mesh type. Faces with settings are handled in the face pass
                                // below.
                                if ((nomFace != null) && (AnalysisMeshFaceSettings.GetSettings(nomFace) == null))
                                    CollectionHelper.AddUnique(currentSurfTopology, nomFace);
                            }

                            // We test for the body type to apply free mesh types so body settings can be overriden by face settings
                            if (((IBodyWithFacesInternal)(Occurrence.GetMaster<INominalBody>(nomBody)).Definition.RawFormTemplate.Body).IsClosedBody) // Solid/3d (sweep etc.)
                                currentSolidTopology.Add(nomBody);
                            else
                                currentSheetTopology.Add(nomBody);

                            if (currentSolidTopology.Any() || currentSheetTopology.Any())
                            {
                                SetFreeMeshTypes(bodySet, currentSolidTopology, currentSheetTopology);
                                if (currentSurfTopology.Any())
                                    SetFreeMeshTypes(bodySet, null, currentSurfTopology);
                            }
                        }
                    }
                }
            }

            // Same approach used for face settings
            ICollection<IAnalysisMeshFaceSettings> allFaceSets = new List<IAnalysisMeshFaceSettings>();
            foreach (IAnalysisMeshFaceSettings faceSet in blockingMeshSettingsPart.GetChildren<IAnalysisMeshFaceSettings>())
                allFaceSets.Add(faceSet);
            foreach (IPart part in blockingMeshSettingsPart.WalkParts)
            {
                var nextLevelFaceSet = part.GetChildren<IAnalysisMeshFaceSettings>();
                if (!CollectionHelper.IsEmpty(nextLevelFaceSet))
                    foreach (IAnalysisMeshFaceSettings faceSet in nextLevelFaceSet)
                        CollectionHelper.AddUnique(allFaceSets, faceSet);
            }

            foreach (IAnalysisMeshFaceSettings faceSet in allFaceSets)
            {
                if (faceSet != null)
                {
                    ICollection<IEvaluation> currentSurfTopology = new List<IEvaluation>();

                    // If running blocking from ICEM for the first time, the archived blocks will have all default free mesh settings.
                    // However, if user has the 'desired' setting defined in Simulation's mesh settings part associated with the Blocking,
                    // they are read in, and if the setting is non default, are used instead, and are written out to the ICEM session.
                    // If undo/redo commands are issued which require blocking rebuilds, the previously set free mesh settings are also written out.

                    // Process assigned faces
                    foreach (INominalFace nomFace in faceSet.Faces)
                    {
                        INominalBody nomBody = nomFace.Parent;
                        if (nomBody != null)
                        {
                            INominalBody masterBody = Occurrence.GetMaster<INominalBody>(nomBody);
                            // A face counts when its body, or that body's master, belongs to this
                            // blocking, so faces reached through occurrences are included.
                            if ((ScmBlocking.Bodies.Contains(nomBody)) || (ScmBlocking.Bodies.Contains(masterBody)))
                                currentSurfTopology.Add(nomFace);
                        }
                    }
                    if (currentSurfTopology.Any())
                        SetFreeMeshTypes(faceSet, null, currentSurfTopology);
                }
            }

            return true;
        }

        private void SetFreeMeshTypes(IMelmedexMeshSettingsParameters meshSettings, ICollection<IEvaluation> currentSolidTopology, ICollection<IEvaluation> currentSheetTopology)
        {
            double maxSize = 0;
            double maxFaceSize = 0;
            double growthRate = 0;
            double minSize = 0;
            double curvatureNormalAngle = 0;
            uint numberOfCellsAcrossGap = 0;
            SizeFunctionType sFType = SizeFunctionType.Off;
            bool useSizeFunctionsForSheets = false;
            double sheetMaxSize = 0;
            double sheetMinSize = 0;
            ProximitySizeFunctionSourcesType proximityType = ProximitySizeFunctionSourcesType.FacesAndEdges;
            ProximityDirectionType proximityDirectionType = ProximityDirectionType.BothFaceSides;
            int freeVolMeshType = -1;
            int freeFaceMeshType = -1;
            bool isInitialized = false;

            GetSizesFromMeshSettings(meshSettings, ref maxSize, ref maxFaceSize, ref growthRate, ref minSize, 
                                     ref curvatureNormalAngle, ref numberOfCellsAcrossGap, ref sFType, ref useSizeFunctionsForSheets,
                                     ref sheetMaxSize, ref sheetMinSize, ref proximityType, ref proximityDirectionType, ref freeVolMeshType, ref freeFaceMeshType, ref isInitialized);
            // Settings with no values set send nothing, which keeps the archived default mesh
            // types.
            if (!isInitialized)
                return;

            if ((currentSheetTopology != null) && currentSheetTopology.Any())
            {
                // Sizes are passed as zero so that only mesh types are sent. Sheets get only the
                // face type, with the volume type at -1.
                SetMeshParams(currentSheetTopology, 0, 0, 0, 0, false, false, false, 0, AnalysisMeshControlBiasType.UseDefault, 0, -1, freeFaceMeshType, null, false);
            }
            if ((currentSolidTopology != null) && currentSolidTopology.Any())
            {
                // Solids get both the volume and the face mesh type.
                SetMeshParams(currentSolidTopology, 0, 0, 0, 0, false, false, false, 0, AnalysisMeshControlBiasType.UseDefault, 0, freeVolMeshType, freeFaceMeshType, null, false);
            }
        }
    }
}

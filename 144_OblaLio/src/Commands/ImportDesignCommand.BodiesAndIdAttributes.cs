/*
 * Turns translated modeler bodies into nominal design bodies and decorates them.
 * CreateNominalBodies walks one data entry's bodies and either creates a nominal body for each or
 * reuses one from a matched entry. It can split bodies into their own parts and components, and
 * sets each body's type, ids, layer, color, lattice data and name. After the loop it builds CATIA
 * V5 named selections, lightweight graphics and materials. The remaining helpers copy id
 * attributes, build part, body and edge names from file attributes, and hide bodies and components
 * the source file marked invisible.
 */
namespace OblaLio.Commands
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Journal;
    using OblaLio.Modeler;
    using System.Drawing;
    using System.Linq;
    using OblaLio.TranslatorUtilities;
    using OblaLio.Tools;
    using OblaLio.Pmi;
    using OblaLio.UserInterface;
    using OblaLio.Commands;
    using OblaLio.Collections;
    using static OblaLio.TranslatorUtilities.TranUtil;

    /// <summary>
    /// ImportDesignCommand takes the raw nominal data from ProcessFile and creates the SC designdoc
    /// </summary>
    public partial class ImportDesignCommand : Disposable, ICommand
    {
        /// <summary>
        /// Makes the nominal body of an imported modeler body in the part, with its faces and
        /// edges. On a re-import (persistence data held) the body, its faces and its edges take
        /// the object ids they had after the earlier import, where the translator names them.
        /// </summary>
        private INominalBody CreateDefinitionsForBodyAndChildren(IPart part, ISolidBody body)
        {
            // The map is non-null only when earlier persistence data is held. Its three lookups
            // are passed as method groups, so the id lookups happen inside NominalBody.Create
            // rather than here.
            if (melmedexIdToObjectId != null)
                return NominalBody.Create(part, body, melmedexIdToObjectId.GetBodyObjectId, melmedexIdToObjectId.GetFaceObjectId, melmedexIdToObjectId.GetEdgeObjectId);
            return NominalBody.Create(part, body);
        }

        /// <summary>
        /// For data entry i, a matchId of -1 creates new nominal bodies and records them in
        /// data[i].NomBodies and solidToNominal. Any other matchId reuses
        /// data[matchId].NomBodies[j] by position, so that entry must hold at least bodies.Count
        /// bodies in the same order. Layer, color, AutoCAD overrides, lattice data and naming are
        /// applied to created and reused bodies alike.
        /// </summary>
        public void CreateNominalBodies(IPart part, string visibleName, bool strictImport, int matchId, IList<DataArray> data, int i, SuffixAndType entry,
                                        bool useRootPresForColors, IPresentation rootPres, string layerName, IList<RhinoLayer> rhinoLayers,
                                        IDictionary<RhinoMaterial, IList<IMaterial>> rhinoMatToExistMat, IDictionary<ISolidBody, INominalBody> solidToNominal,
                                        IList<ISolidBody> bodies, IDictionary<ISolidBody, ILayer> autoCADBodyLayers,
                                        IDictionary<ISolidBody, Color> autoCADbodyColors, bool parallelImport)
        {
            // Both counters are passed by ref to SetNomBodyName for every body, so numbering
            // carries across the loop: solid, surface, solid get ids 1, 1 and 2 outside legacy
            // mode.
            int surfaceCount = 0;
            int bodyCount = 0;
            IList<INominalBody> contextBodies = new List<INominalBody>();
            // In a non-strict import where the helper allows it, each body is moved into a part
            // and component of its own.
            bool forceAssembly = !strictImport && ImportDesignHelper.CanForceAssembly(data, entry.Type, bodies);

            // Both caches live for the whole loop, so SetNomBodyLayer can share one layer between
            // bodies instead of creating it again.
            Dictionary<IEvalContext, ILayer> layers = new Dictionary<IEvalContext, ILayer>();
            MultiValueDictionary<string, ILayer> layerCache = new MultiValueDictionary<string, ILayer>();

            for (var j = 0; j < bodies.Count; j++)
            {
                INominalBody nomBody;
                IComponent component = null;
                IPart thisPart = part;
                ISolidBody body = bodies[j];

                // Create components and new parts for bodies
                if (forceAssembly)
                {
                    // For ACIS with body-to-component conversion off, this returns the parent part
                    // and component stays null, so the body lands in the original part.
                    thisPart = CreateNewPartAndComponentForBody(part, body, entry.Type, visibleName, j, out component);
                }

                // Create (or retrieve) the nominal body
                if (matchId == -1)
                {
                    nomBody = CreateDefinitionsForBodyAndChildren(thisPart, bodies[j]);
                    // Auto-detect and convert stitched surface bodies into midsurface bodies
                    INominalMidsurfaceBody midsurfaceBody;
                    // The short-circuit runs the thickness conversion only for entries the helper
                    // accepts; on success the midsurface body replaces the plain one.
                    if (ImportDesignHelper.CanConvertSurfaceBodiesToMidsurfaceBodies(entry) && TryProcessThicknessAttribute(bodies[j], nomBody, out midsurfaceBody))
                        nomBody = midsurfaceBody;
                    ((IDesignBody)nomBody).Type = DesignBodyType.OpenSurface;
                    if (((IBodyWithFacesInternal)bodies[j]).IsClosedBody)
                    {
                        ((IDesignBody)nomBody).Type = DesignBodyType.Solid;
                    }

                    data[i].NomBodies.Add(nomBody);
                    // With a component, the map gets the nominal body as seen through the
                    // component's source occurrence, so later lookups find the instance in the
                    // assembly rather than the master in the new part.
                    solidToNominal[bodies[j]] = component != null ? Occurrence.GetEquivalentOccurrence<INominalBody>(component.SourceOccurrence, nomBody) : nomBody;


                    // Custom id text attributes are copied only for ACIS and DXF files, but remote
                    // ids are handled for every type.
                    bool customId = entry.Type == FileTypes.ACIS || entry.Type == FileTypes.DXF;
                    AssignIdAttributes(nomBody, customId);
                }
                else
                {
                    // Reused bodies keep their earlier ids, type and occurrence mapping; only the
                    // steps below are run again on them.
                    nomBody = data[matchId].NomBodies[j];
                }

                // Create or set the nominal body layer
                SetNomBodyLayer(layers, layerCache, nomBody, entry.Type, layerName);

                // Set the nominal body colors
                TranUtil.SetNomBodyColorAndFillStyle(useRootPresForColors ? rootPres : null,
                    nomBody, entry.Type == FileTypes.Parasolid ? data[i].DiffuseColor : Color.Empty, entry.Type);

                // Set the AutoCAD body layer
                if (autoCADBodyLayers.ContainsKey(body))
                {
                    var layer = autoCADBodyLayers[body];
                    if (layer is not null)
                        AppearanceHelper.SetLayer(nomBody, layer);
                }

                // Set the AutoCAD colors
                if (autoCADbodyColors.ContainsKey(body))
                {
                    // Applied after the general color step, so the AutoCAD color wins.
                    Color color = autoCADbodyColors[body];
                    AppearanceHelper.SetColor(nomBody, color);
                }
                // Set Lattice density attributes on the body
                if (data[i].PartGeometryContainer.LatticeDensityMap.ContainsKey(body))
                {
                    // Lattice density data is keyed by the modeler body, not by the nominal body.
                    LatticeDensityData densityData = data[i].PartGeometryContainer.LatticeDensityMap[body];
                    LatticeBodyAspect.Create((IEvaluation)nomBody, densityData);
                }

                // If we are doing an assembly name the body after the part number. AKA
                // offset the surface and body count for each added part. This ensures
                // that the parts are numbered loosley sequentially instead of each one
                // starting at 1 for their surface body and 1 for the solid body
                SetNomBodyName(forceAssembly, nomBody, entry.Type, j, ref bodyCount, ref surfaceCount);

                // Collects every body of this call for the group and material steps after the
                // loop.
                contextBodies.Add(nomBody);

                // Only newly created bodies get incomplete display here; their lightweight
                // graphics are built once for the whole part after the loop.
                if (matchId == -1 && parallelImport)
                {
                    GraphicsSceneContext.ParallelImportGraphics.ConvertBodyDisplayToIncomplete(nomBody);
                }
            }

            // Named selections are made only for CATIA V5 files with geometric-set mapping on.
            if (entry.Type == FileTypes.CATIAV5 && UserSettings.Default.FileSettings.Catia.MapCATIAGeometricSetsToOblaLioGroups)
            {
                IStoredSelectionTable table = StoredSelectionHelper.DemandStoredSelectionTable(part);

                // One group name can collect many bodies and faces, and a body can sit in one
                // group while its faces sit in others.
                MultiValueDictionary<string, IEvaluation> surfaceGroups = new MultiValueDictionary<string, IEvaluation>();

                foreach (INominalBody nominalBody in contextBodies)
                {
                    // Unless only publications are mapped, items are grouped by their
                    // part-stripped name: a body whose name survives is grouped whole if it has
                    // faces, otherwise each of its faces is grouped by its own name.
                    if (!UserSettings.Default.FileSettings.Catia.MapPublicationsOnlyToOblaLioGroups)
                    {
                        string partName = RemovePartName(nominalBody.Form.Body.GetAttribute(AttributeType.Name), entry.Type);
                        if (!string.IsNullOrEmpty(partName))
                        {
                            if (nominalBody.Faces.Count > 0)
                                surfaceGroups.Add(partName, nominalBody);
                        }
                        else
                        {
                            foreach (INominalFace nominalFace in nominalBody.Faces)
                            {
                                string facePartName = RemovePartName(nominalFace.ModelerFace.GetAttribute(AttributeType.Name), entry.Type);
                                if (!string.IsNullOrEmpty(facePartName))
                                    surfaceGroups.Add(facePartName, nominalFace);
                            }
                        }
                    }
                    
                    // The geometric-set attribute uses the same body-then-faces fallback, keyed by
                    // the helper's last node alias of the set name.
                    string geoSetName = nominalBody.Form.Body.GetAttribute(AttributeType.CATIAV5GEOSET);

                    if (!string.IsNullOrEmpty(geoSetName))
                    {
                        surfaceGroups.Add(ImportDesignHelper.GetLastNodeAlias(geoSetName), nominalBody);
                    }
                    else
                    {
                        foreach (INominalFace nominalFace in nominalBody.Faces)
                        {
                            string faceGeoSetName = nominalFace.ModelerFace.GetAttribute(AttributeType.CATIAV5GEOSET);

                            if (!string.IsNullOrEmpty(faceGeoSetName))
                                surfaceGroups.Add(ImportDesignHelper.GetLastNodeAlias(faceGeoSetName), nominalFace);
                        }
                    }
                }

                foreach (KeyValuePair<string, ICollection<IEvaluation>> surfaceGroup in surfaceGroups)
                {
                    string surfaceGroupName = surfaceGroup.Key;
                    ICollection<IEvaluation> surfaces = surfaceGroup.Value;

                    if (surfaces.Count > 0)
                    {
                        // A unique default group name is computed first and kept only when the
                        // group key is empty; either way " Surfaces" is appended, so a name N
                        // becomes "N Surfaces".
                        string name = CaptionHelper.GetUniqueName(table.GetChildren<INamedSelection>(), ObjectNameFactory.Instance.GetName(ObjectNameType.Groups));
                        if (!string.IsNullOrEmpty(surfaceGroupName))
                        {
                            name = ImportDesignHelper.GetLastNodeName(surfaceGroupName);
                        }
                        string surfacesGroupName = (string.Format("{0} Surfaces", name));
                        NamedSelection.Create(table, surfaces, surfacesGroupName);
                    }
                }
            }

            if (matchId == -1 && parallelImport)
            {
                // Runs once after all bodies have been marked incomplete in the loop.
                ImportLightWeightHelper.BuildLightweightGraphics(part);
            }

            // Rhino bodies take layers and materials from the Rhino tables; every other type takes
            // its material from the entry.
            if (entry.Type == FileTypes.Rhino)
            {
                SetNomBodyLayersFromRhinoLayers(part.Context, contextBodies, rhinoLayers);
                SetNomBodyMaterialFromRhinoMaterial(part.Context, contextBodies, rhinoMatToExistMat);
            }
            else
                SetNomBodyMaterialFromMaterial(part.Context, contextBodies, entry);
        }

        /// <summary>
        /// Null or empty names give an empty string. AutoCAD names are cut to their last node,
        /// CATIA V5 names go through the helper's path form, and other types are returned
        /// unchanged.
        /// </summary>
        internal static string RemovePartName(string name, FileTypes fileType)
        {
            if (string.IsNullOrEmpty(name))
                return string.Empty;
            if (fileType == FileTypes.AutoCAD)
                return ImportDesignHelper.GetLastNodeName(name);
            if (fileType == FileTypes.CATIAV5)
                return ImportDesignHelper.GetCatiaV5NameWithPath(name);
            return name;
        }

        /// <summary>
        /// With customId, each Id attribute found on the body, its faces and its edges is copied
        /// into a custom text attribute on the matching nominal object, and the modeler Id is then
        /// set to null. Any object with a RemoteId or ACTUALANSYSID gets only its RemoteId set to
        /// null.
        /// </summary>
        public void AssignIdAttributes(INominalBody nomBody, bool customId)
        {
            ISolidBody solidBody = nomBody.Form.Body;

            if (customId)
            {
                if (CreateCustomIdAttribute(nomBody, nomBody.Form.Body))
                {
                    solidBody.SetAttribute(AttributeType.Id, null);
                }
            }

            string attribute;
            if (GetMelmedexPIdAttribute(solidBody, out attribute))
            {
                solidBody.SetAttribute(AttributeType.RemoteId, null);
            }

            // Face and edge changes are gathered with null values and written in one call per
            // attribute type instead of one call per face or edge.
            Dictionary<IFace, string> customIdfaceIdAttributeDict = new Dictionary<IFace, string>();
            Dictionary<IFace, string> remoteIdfaceIdAttributeDict = new Dictionary<IFace, string>();

            foreach (INominalFace nomFace in nomBody.Faces)
            {
                IFace modelerFace = nomFace.ModelerFace;

                if (customId)
                {
                    if (CreateCustomIdAttribute(nomFace, modelerFace))
                    {
                        customIdfaceIdAttributeDict[modelerFace] = null;
                    }
                }

                string faceRemoteId;
                if (GetMelmedexPIdAttribute(modelerFace, out faceRemoteId))
                {
                    remoteIdfaceIdAttributeDict[modelerFace] = null;
                }
            }

            // The batch call is skipped when no face qualified.
            if (customIdfaceIdAttributeDict.Count > 0)
            {
                solidBody.SetFaceAttributes(AttributeType.Id, customIdfaceIdAttributeDict);
            }

            if (remoteIdfaceIdAttributeDict.Count > 0)
            {
                solidBody.SetFaceAttributes(AttributeType.RemoteId, remoteIdfaceIdAttributeDict);
            }

            Dictionary<IEdge, string> customIdEdgeIdAttributeDict = new Dictionary<IEdge, string>();
            Dictionary<IEdge, string> remoteIdEdgeIdAttributeDict = new Dictionary<IEdge, string>();

            foreach (INominalEdge nomEdge in nomBody.Edges)
            {
                IEdge modelerEdge = nomEdge.ModelerEdge;

                if (customId)
                {
                    if (CreateCustomIdAttribute(nomEdge, modelerEdge))
                    {
                        customIdEdgeIdAttributeDict[modelerEdge] = null;
                    }
                }

                string edgeRemoteId;
                if (GetMelmedexPIdAttribute(modelerEdge, out edgeRemoteId))
                {
                    remoteIdEdgeIdAttributeDict[modelerEdge] = null;
                }
            }

            // Same batching for edges as for faces above.
            if (customIdEdgeIdAttributeDict.Count > 0)
            {
                solidBody.SetEdgeAttributes(AttributeType.Id, customIdEdgeIdAttributeDict);
            }

            if (remoteIdEdgeIdAttributeDict.Count > 0)
            {
                solidBody.SetEdgeAttributes(AttributeType.RemoteId, remoteIdEdgeIdAttributeDict);
            }
        }

        /// <summary>
        /// The new part is created under the parent part's parent, and the component placing it
        /// sits in the parent part. For ACIS with splitting on, a body named "Bracket.1" with
        /// delimiter "." gives part "Bracket". Unnamed ACIS bodies and every other file type use
        /// the visible name plus the one-based index, so "Gear" at index 0 gives "Gear1", and an
        /// empty visible name gives "Component1".
        /// </summary>
        static IPart CreateNewPartAndComponentForBody(IPart parentPart, ISolidBody body, FileTypes fileType, string visibleName, int bodyNum, out IComponent component)
        {
            component = null;

            if (fileType == FileTypes.ACIS)
            {
                if (UserSettings.Default.FileSettings.Acis.ImportConvertBodiesToComponents)
                {
                    string name = body.GetAttribute(AttributeType.Name);
                    string partName;
                    if (!string.IsNullOrEmpty(name))
                    {
                        if (UserSettings.Default.FileSettings.Acis.ImportSplitBodyName
                            && !string.IsNullOrEmpty(UserSettings.Default.FileSettings.Acis.ImportSplitBodyNameDelimiters)
                            && name.Contains(UserSettings.Default.FileSettings.Acis.ImportSplitBodyNameDelimiters))
                        {
                            // The delimiter is known to occur here, so LastIndexOf is not negative
                            // and the part name is the text before its last occurrence.
                            int length = name.LastIndexOf(UserSettings.Default.FileSettings.Acis.ImportSplitBodyNameDelimiters);
                            partName = name.Substring(0, length);
                        }
                        else
                        {
                            partName = name;
                        }
                    }
                    else if (string.IsNullOrEmpty(visibleName))
                    {
                        partName = String.Format("Component{0}", bodyNum + 1);
                    }
                    else
                    {
                        partName = String.Format("{0}{1}", visibleName, bodyNum + 1);
                    }

                    IPart newPart = Part.Create(parentPart.Parent, partName);
                    component = Component.Create(parentPart, newPart);
                    return newPart;
                }
            }
            else
            {
                string partName;
                if (string.IsNullOrEmpty(visibleName))
                {
                    partName = String.Format("Component{0}", bodyNum + 1);
                }
                else
                {
                    partName = String.Format("{0}{1}", visibleName, bodyNum + 1);
                }
                IPart newPart = Part.Create(parentPart.Parent, partName);
                component = Component.Create(parentPart, newPart);
                return newPart;
            }
            // Reached only for ACIS with body-to-component conversion off; component is still
            // null.
            return parentPart; // Acis might stay in the same part
        }

        static void SetNomBodyName(bool forceAssembly, INominalBody nomBody, FileTypes fileType, int bodyNum, ref int bodyCount, ref int surfaceCount)
        {
            string itemName;
            // IGES starts from the one-based body index and other types from the next solid count.
            // Outside legacy mode the branch below replaces this value for every type.
            int itemId = fileType == FileTypes.IGES ? bodyNum + 1 : bodyCount + 1;

            // determine default body name
            if (LegacyBehavior.IsLegacy(1.132))
            {
                itemName = nomBody.Type == DesignBodyType.Solid ? Properties.Resources.BodyName : "Open Form{0}";
            }
            else
            {
                if (nomBody.Type == DesignBodyType.Solid)
                {
                    // Solids and open forms are counted apart, so the first surface after two
                    // solids is still numbered 1.
                    itemId = ++bodyCount;
                    itemName = Properties.Resources.BodyName;
                }
                else
                {
                    itemId = ++surfaceCount;
                    itemName = Properties.Resources.OpenFormName;
                }
            }

            // name from file?
            string bodyName = string.Empty;
            // File names are read only when forced into an assembly, for Rhino, when sanitizeName
            // holds, or when object names are imported.
            bool sanitizeName = License.Instance.IsMelmedex && !ApplicationHelper.Instance.IsDisco;
            if (forceAssembly || fileType == FileTypes.Rhino || sanitizeName || UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames)
            {
                string modelerBodyName = nomBody.Form.Body.GetAttribute(AttributeType.Name);
                // Names failing the Unicode check are ignored, and the body falls back to the
                // default numbered name.
                if (!string.IsNullOrEmpty(modelerBodyName) && ImportDesignHelper.IsValidUnicodeString(modelerBodyName))
                {
                    if (fileType == FileTypes.ACIS
                        && UserSettings.Default.FileSettings.Acis.ImportConvertBodiesToComponents
                        && UserSettings.Default.FileSettings.Acis.ImportSplitBodyName)
                    {
                        if (!string.IsNullOrEmpty(UserSettings.Default.FileSettings.Acis.ImportSplitBodyNameDelimiters)
                            && modelerBodyName.Contains(UserSettings.Default.FileSettings.Acis.ImportSplitBodyNameDelimiters))
                        {

                            int length = modelerBodyName.LastIndexOf(UserSettings.Default.FileSettings.Acis.ImportSplitBodyNameDelimiters);
                            // The body keeps the text after the last delimiter, the counterpart of
                            // the part name built in CreateNewPartAndComponentForBody: "Bracket.1"
                            // with "." gives "1".
                            bodyName = modelerBodyName.Substring(length + 1);
                        }

                        else
                        {
                            bodyName = modelerBodyName;
                        }
                    }
                    else if (fileType == FileTypes.CATIAV5)
                    {
                        bodyName = ImportDesignHelper.GetCatiaV5NameWithPath(modelerBodyName);
                    }
                    else
                    {
                        bodyName = modelerBodyName;
                    }
                }
            }

            // set the name
            if (string.IsNullOrEmpty(bodyName))
            {
                // itemName is a format string filled with itemId, for example an open form
                // template with id 2.
                bodyName = string.Format(itemName, itemId);
                CaptionHelper.SetName(nomBody, bodyName, true, true);
            }
            else
            {
                // body names imported from file should be unique if the name counter needs to be advanced
                // (they could come from assigned component names with many bodies)
                CaptionHelper.SetName(nomBody, bodyName, false, true);
            }
        }

        /// <summary>
        /// Bodies in the data lists are hidden when the CADVISIBILITY of their master's modeler
        /// body is "0". A second walk over all bodies in the root part hides other occurrences of
        /// those masters. Every body and mesh under a component whose master is in
        /// invisibleComponents is then hidden.
        /// </summary>
        private void SetOccurrenceVisibility(IList<DataArray> data, Set<IComponent> invisibleComponents)
        {
            // With no data, nothing is hidden, not even the listed invisible components.
            if (data.Count == 0)
                return;

            Dictionary<INominalBody, bool> bodyVisibility = new Dictionary<INominalBody, bool>();
            foreach (DataArray dataArray in data)
            {
                if (dataArray.NomBodies == null)
                    continue;

                foreach (INominalBody nomBody in dataArray.NomBodies)
                {
                    if (!bodyVisibility.ContainsKey(nomBody))
                    {
                        // Visibility is read from the master's modeler body, so every occurrence
                        // of one master gets the same answer.
                        INominalBody master = Occurrence.GetMaster(nomBody);
                        bool visible = IsBodyVisible(master.Form.Body);
                        bodyVisibility.Add(master, visible);
                        if (!visible)
                            AppearanceHelper.SetVisible(nomBody, false);
                    }
                }
            }

            // Reaches occurrences that are not in any data list, for example instances of the same
            // part under other components.
            foreach (INominalBody nomBody in design.RootPart.WalkAllBodies)
            {
                INominalBody master = Occurrence.GetMaster(nomBody);
                bool visible;
                if (bodyVisibility.TryGetValue(master, out visible) && !visible)
                    AppearanceHelper.SetVisible(nomBody, false);
            }

            foreach (IComponent component in design.RootPart.WalkChildren<IComponent>())
            {
                if (invisibleComponents.Contains(Occurrence.GetMaster(component)))
                {
                    IPartOcc instance = component.SourceOccurrence;

                    // Components without a source occurrence are skipped.
                    if (instance is not null)
                    {
                        foreach (INominalBody body in instance.WalkAllBodies)
                        {
                            AppearanceHelper.SetVisible(body, false);
                        }

                        foreach (IMesh part in instance.GetChildren<IMesh>())
                        {
                            AppearanceHelper.SetVisible(part, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the exact value "0" hides; a missing attribute or any other value counts as
        /// visible.
        /// </summary>
        static bool IsBodyVisible(ISolidBody body)
        {
            string visibility = body.GetAttribute(AttributeType.CADVISIBILITY);
            if (!string.IsNullOrEmpty(visibility) && visibility == "0")
                return false;
            return true;
        }

        static bool IsEdgeVisible(IEdge edge)
        {
            string visibility = edge.GetAttribute(AttributeType.CADVISIBILITY);
            if (!string.IsNullOrEmpty(visibility) && visibility == "0")
                return false;
            return true;
        }

        /// <summary>
        /// RemoteId is tried first, then ACTUALANSYSID. On false, the out value is the last
        /// attribute read, which is null or empty.
        /// </summary>
        static bool GetMelmedexPIdAttribute(IHasAttributes topy, out string melmedexIdStr)
        {
            melmedexIdStr = topy.GetAttribute(AttributeType.RemoteId);

            if (string.IsNullOrEmpty(melmedexIdStr))
            {
                melmedexIdStr = topy.GetAttribute(AttributeType.ACTUALANSYSID);
                if (string.IsNullOrEmpty(melmedexIdStr))
                {
                    return false;
                }
            }
            return true;
        }

        static bool CreateCustomIdAttribute(IEvaluation ent, IHasAttributes topy)
        {
            // Only a null Id is rejected, so an empty Id string is still copied into a custom
            // attribute.
            string att = topy.GetAttribute(AttributeType.Id);
            if (att == null)
                return false;
            CustomTextAttribute.Create(ent, ReservedAttributeName.Id, att);
            return true;
        }

        // Either body or if not edge or if edge is blank
        string GetEdgeName(string bodyAttribute, string edgeAttribute, FileTypes fileType)
        {
                if (bodyAttribute == null)
                    bodyAttribute = string.Empty;
                if (edgeAttribute == null)
                    edgeAttribute = string.Empty;

                // Both names are reduced to their last node before they are compared.
                string cadObjectName = ImportDesignHelper.GetLastNodeName(edgeAttribute);
                string cadObjectParent = ImportDesignHelper.GetLastNodeName(bodyAttribute);

                string pmiPrefix = string.Empty;
                // A PMI prefix is cut off through the first suffix character. If the suffix is
                // absent, IndexOf gives -1, so the prefix stays empty and the name is kept whole.
                if (cadObjectName.StartsWith(PmiImporter.PmiAttributeValuePrefix()))
                {
                    int index = cadObjectName.IndexOf(PmiImporter.PmiAttributeValueSuffix());
                    pmiPrefix = cadObjectName.Substring(0, index + 1);
                    cadObjectName = cadObjectName.Substring(index + 1);
                }

                // With object-name import off, only the PMI prefix is returned, which may be
                // empty.
                if (!UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames)
                    return pmiPrefix;

                // An edge whose last node matches the body's last node takes the body's name, so
                // two empty attributes give an empty result after the prefix.
                if (cadObjectParent == cadObjectName)
                    return pmiPrefix + RemovePartName(bodyAttribute, fileType);

                // Otherwise the edge's last node is appended to the full body attribute with "|"
                // before the file-type stripping, so body B and edge E are passed as "B|E".
                return pmiPrefix + RemovePartName(bodyAttribute + "|" + cadObjectName, fileType);
            }

    }
}

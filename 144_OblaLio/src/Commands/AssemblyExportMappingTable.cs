using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// A class holding useful data structures/lookup tables for the portion of the code in AssemblyExportCommand
    /// that constructs the geometry component and prepares names for exporting. This class also includes a method
    /// to build and preprocess the assembly structure on which the exporting is performed for certain translators.
    /// </summary>
    internal partial class AssemblyExportMappingTable
    {
        private readonly IPart rootPart;
        private readonly Association<IPart, string> partNames;
        private readonly Set<string> leftHandComponentNames;
        private readonly Association<IPart, IPart> geometryPartToAssemblyPartTable;
        private readonly Set<IInstance> geometryPartInstances;
        private readonly bool exportSubassemblyBodiesSeparately;
        // Wire body made on the master for each sketch curve, so later occurrences of the same
        // master can copy their occurrence visibility onto it.
        private static readonly Dictionary<ISketchCurve, INominalBody> sketchCurveWireBodies = new Dictionary<ISketchCurve, INominalBody>();

        /// <summary>
        /// An empty table over the assembly under rootPart; exportSubassemblyBodiesSeparately moves
        /// the bodies of sub-assemblies into geometry sub-components when it is preprocessed.
        /// </summary>
        private AssemblyExportMappingTable(IPart rootPart, bool exportSubassemblyBodiesSeparately)
        {
            this.rootPart = rootPart;
            this.exportSubassemblyBodiesSeparately = exportSubassemblyBodiesSeparately;
            this.partNames = new Association<IPart, string>();
            this.leftHandComponentNames = new Set<string>();
            this.geometryPartToAssemblyPartTable = new Association<IPart, IPart>();
            this.geometryPartInstances = new Set<IInstance>();
        }

        /// <summary>
        /// Creates and preprocesses an AssemblyExportMappingTable for the given file type. The preprocessing step
        /// creates geometry wire bodies and moves sub-assembly bodies into their own subassemblies if the
        /// corresponding settings have been set for the chosen file type.
        /// </summary>
        /// <param name="rootPart"></param>
        /// <param name="type"></param>
        public static AssemblyExportMappingTable CreateAndPreprocessAssemblyStructure(IPart rootPart, FileTypes type)
        {
            IPart rootPart_ = rootPart;
            // Each CAT type, 3D XML and AP214 assembly keep bodies on their owning part; every
            // other type gets separate geometry sub-components.
            bool exportSubassemblyBodiesSeparately = type != FileTypes.CATFileType && type != FileTypes.CATPartFileType
                && type != FileTypes.CATProductFileType && type != FileTypes.ThreeDXMLFileType && type != FileTypes.AP214ASMFileType;
            AssemblyExportMappingTable table = new AssemblyExportMappingTable(rootPart_, exportSubassemblyBodiesSeparately);
            // Preprocessing changes the live assembly, so the table must be built before anything
            // is exported from it.
            table.PreprocessAssembly(type);

            return table;
        }


        /// <summary>
        /// Wire bodies come first, so that the bodies made from sketch curves are also moved into
        /// the geometry sub-component in the next step.
        /// </summary>
        private void PreprocessAssembly(FileTypes fileType)
        {
            // Shared across all parts so that a master reached through several occurrences gets
            // its wire bodies only once.
            Set<IPart> wireBodiesProcessed = new Set<IPart>();
            sketchCurveWireBodies.Clear();

            // process curves for the root part
            CreateWireBodies(fileType, this.rootPart, wireBodiesProcessed);

            // process children curves
            foreach (IPart partInAssembly in this.rootPart.WalkParts)
            {
                CreateWireBodies(fileType, partInAssembly, wireBodiesProcessed);
            }
            sketchCurveWireBodies.Clear();

            // Note: when exporting plain geometry the original assembly might not have been modified
            // at all, in which case we can skip all further assembly structural modifications.
            if (this.ExportSubassemblyBodiesSeparately)
            {
                // The way components are writtent out for JT assuming multiple components with
                // the same definition is actually undefined, not per the spec. Therefore, we need
                // to construct a new structure below all the components that have sub-components.
                Set<IPart> partMasters = new Set<IPart>(); // duplicates occur, must filter.
                foreach (IPart master in this.rootPart.WalkPartMasters)
                {
                    // Only masters other than the root with both bodies and components are split;
                    // parts with only bodies are left as they are.
                    if ((master != this.rootPart) && !partMasters.Contains(master) &&
                        (master.Bodies.Count > 0) && (master.Components.Count > 0))
                    {
                        partMasters.Add(master);
                    }
                }

                foreach (IPart partMaster in partMasters)
                {
                    // create the geometric structure on the fly:
                    var newComponentActualName = FormatGeometryComponentName(this.GetName(partMaster));
                    // The new part is created under the same parent as the master and named from
                    // its export name plus the geometry postfix.
                    var geometryPartMaster = Part.Create(partMaster.Parent, newComponentActualName);
                    if (geometryPartMaster != null)
                    {
                        var geometryInstance = Component.Create(partMaster, geometryPartMaster);

                        // forcing the subassemlby to be the first component of its parent
                        List<IComponent> newComp = new List<IComponent>(partMaster.Components);
                        // IndexOf is only -1 if the new component is not among the master's
                        // components; then the order is left unchanged.
                        int indx = newComp.IndexOf(geometryInstance);
                        if (indx >= 0)
                        {
                            newComp.RemoveAt(indx);
                            newComp.Insert(0, geometryInstance);
                            partMaster.ReorderChildren(newComp);
                        }

                        // IsVisible uses these two collections to map paths through the added
                        // geometry parts back to the original assembly.
                        this.geometryPartToAssemblyPartTable.Add(geometryPartMaster, partMaster);
                        this.geometryPartInstances.Add(geometryInstance);

                        // avoid collection modificaiton exceptions by using a copy
                        foreach (var component in CollectionHelper.Copy(partMaster.Bodies))
                        {
                            // remove temporarily lock to be able to re-parent
                            var modificationLockType = component.ModificationLock;
                            // The finally block restores the original lock even if re-parenting
                            // throws.
                            try
                            {
                                component.ModificationLock = ModificationLockType.Allow;
                                component.Parent = geometryPartMaster;
                            }
                            finally
                            {
                                component.ModificationLock = modificationLockType;
                            }
                        }
                    }
                }
            }
        }

        private static void CreateWireBodies(FileTypes fileType, IPart partToExport, ICollection<IPart> wireBodiesProcessed)
        {
            // Kept before the switch to the master, since occurrence visibility below must be set
            // on this occurrence.
            IPartOcc partOcc = partToExport as IPartOcc;
            partToExport = Occurrence.GetMaster(partToExport);

            if (wireBodiesProcessed.Contains(partToExport))
            {
                if (partOcc != null)
                {
                    foreach (ISketchCurveContainer container in partToExport.GetChildren<ISketchCurveContainer>())
                    {
                        foreach (ISketchCurve sketchCurve in container.SketchCurves)
                        {
                            INominalBody createdBody;
                            if (sketchCurveWireBodies.TryGetValue(sketchCurve, out createdBody))
                            {
                                bool? curveOccVisible = AppearanceHelper.GetVisibleOverride(Occurrence.GetEquivalentOccurrence(partOcc, sketchCurve));
                                AppearanceHelper.SetVisible(Occurrence.GetEquivalentOccurrence(partOcc, createdBody), curveOccVisible);
                            }
                        }
                    }
                }
                return;
            }

            // check for sketch curves and create wire bodies.
            foreach (ISketchCurveContainer container in partToExport.GetChildren<ISketchCurveContainer>())
            {
                if (container.HasAnySketchCurves)
                {
                    // create worldspace geometries (as local geometries need to
                    // obey the local<->global transform when exported.)
                    foreach (ISketchCurve sketchCurve in container.SketchCurves)
                    {
                        // Construction curves are helper geometry and are never exported.
                        if (!sketchCurve.IsConstruction)
                        {
                            // The sketch curve created by some AIMS algorithms is degenerate(has zero length).
                            // It is better that we skip those.If the user deleted it in the application, it
                            // will only be visible in the BOM tree and the component wouldn't be created.
                            if (sketchCurve.TrimmedCurve.GetGeometry<IPointCurve>() != null ||
                                 !TrimmedCurve.IsTiny(sketchCurve.TrimmedCurve, Accuracy.LengthAccuracy))
                            {
                                ISolidBody wireBody = null; // The modeler object for the resulting wire body
                                wireBody = DefaultModeler.Modeler.CreateModel().CreateCurve(sketchCurve.TrimmedCurve);
                                {
                                    if (wireBody != null)
                                    {
                                        // The wire body goes onto the master, so every occurrence
                                        // of that master shows it.
                                        INominalBody nominalBody = NominalBody.Create(partToExport, wireBody);
                                        sketchCurveWireBodies[sketchCurve] = nominalBody;

                                        // copy explicit color overrides, if any.
                                        {
                                            Color? color = AppearanceHelper.GetColorOverride(sketchCurve, null);
                                            if (color != null)
                                            {
                                                AppearanceHelper.SetColor(nominalBody, color);
                                            }
                                        }

                                        {
                                            // copy name along, if any
                                            string name;
                                            CaptionHelper.TryGetName(sketchCurve, out name);
                                            if (!string.IsNullOrEmpty(name))
                                            {
                                                CaptionHelper.SetName(nominalBody, name, false, true);

                                                if (!nominalBody.Edges.IsEmpty())
                                                {
                                                    INominalEdge firstEdge = nominalBody.Edges.GetFirstMember();
                                                    // The name goes on the first edge too, because the
                                                    // wire body has no other place for an edge-level
                                                    // name.
                                                    firstEdge.ModelerEdge.SetAttribute(AttributeType.Name, name);
                                                    if (Core.Design.ExportHelper.CanExportIdentifiers(fileType))
                                                    {
                                                        string id = Core.Design.ExportHelper.GetCustomAttribute(sketchCurve, ReservedAttributeName.Id);
                                                        if (id != null)
                                                            firstEdge.ModelerEdge.SetAttribute(AttributeType.Id, id);
                                                    }
                                                }
                                            }
                                        }

                                        // Set wire body attribute for LMs.
                                        if (fileType == FileTypes.CATFileType || fileType == FileTypes.CATPartFileType || fileType == FileTypes.CATProductFileType)
                                            nominalBody.Definition.RawFormTemplate.Body.SetAttribute(AttributeType.LMAttribute, (sketchCurve.Moniker as BasicMoniker).Id.ToString());

                                        // copy the layer, too
                                        {
                                            ILayer layer = AppearanceHelper.GetLayer(sketchCurve);
                                            if (layer != null)
                                            {
                                                AppearanceHelper.SetLayer(nominalBody, layer);
                                            }
                                         }
                                        {
                                            // and visibility.
                                            bool? isVisible = AppearanceHelper.GetVisibleOverride(sketchCurve);
                                            // A null override is passed on too, so the body has
                                            // the same inherited visibility as the curve.
                                            AppearanceHelper.SetVisible(nominalBody, isVisible);

                                            if (partOcc != null)
                                            {
                                                // VMG 1155 - it was setVisible on equivalent sketch curve, changed it to equivalent nominal body.
                                                // Need to set it after nominal body is set visible, hence this code it's here!
                                                bool? bodyOccVisible = AppearanceHelper.GetVisibleOverride(Occurrence.GetEquivalentOccurrence(partOcc, sketchCurve));
                                                AppearanceHelper.SetVisible(Occurrence.GetEquivalentOccurrence(partOcc, nominalBody), bodyOccVisible);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // check for datum planes
            foreach (IDatum datum in partToExport.Datums)
            {
                // A datum with no sketch containers yields no body and keeps no default name.
                IList<ISketchCurveContainer> containers = datum.GetChildren<ISketchCurveContainer>();
                if (containers.Count != 0)
                {
                    string name;
                    CaptionHelper.TryGetName(datum, out name);
                    if (string.IsNullOrEmpty(name))
                    {
                        name = "Plane";
                    }

                    ISketchCurve shellCurve = null;
                    ICollection<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>();
                    IDictionary<ITrimmedCurve, ISketchCurve> curveMapping = new Dictionary<ITrimmedCurve, ISketchCurve>();
                    foreach (ISketchCurveContainer container in containers)
                    {
                        foreach (var sketchCurve in container.SketchCurves)
                        {
                            // Skip hidden curves if the user settings specify not to export hidden curves
                            if (!UserSettings.Default.FileSettings.ComponentSettings.AllowHiddenExport)
                            {
                                bool? isSketchCurveVisible = AppearanceHelper.GetVisibleOverride(sketchCurve);
                                if (isSketchCurveVisible != null && !isSketchCurveVisible.Value)
                                {
                                    continue;
                                }
                            }

                            trimmedCurves.Add(sketchCurve.TrimmedCurve);
                            // Dictionary.Add throws if the same trimmed curve shows up twice among
                            // the datum's curves.
                            curveMapping.Add(sketchCurve.TrimmedCurve, sketchCurve);
                            if (shellCurve == null)
                            {
                                // The first exported curve supplies the color for all the wire
                                // bodies made for this datum.
                                shellCurve = sketchCurve;
                            }
                        }
                    }

                    if (!trimmedCurves.IsEmpty())
                    {
                        // inverse mapping for all sketch curves
                        IList<ISolidBody> wireBodies = new List<ISolidBody>();
                        IDictionary<IEdge, ITrimmedCurve> edgeMapping = new Dictionary<IEdge, ITrimmedCurve>();
                        {
                            CopyTracker tracker = new CopyTracker(TrackerOptions.Edges);
                            ISolidBody wireBody = DefaultModeler.Modeler.CreateModel()
                                                          .CreateSketch(trimmedCurves, Accuracy.LengthAccuracy,
                                                                        true, tracker);
                            if (wireBody != null)
                            {
                                wireBodies.Add(wireBody);
                                foreach (IEdge edge in wireBody.Edges)
                                {
                                    IEdge curveEdge = null;
                                    if (tracker.TryGetOldEdge(edge, out curveEdge))
                                    {
                                        edgeMapping.Add(edge, (ITrimmedCurve)curveEdge);
                                    }
                                }
                            }
                            else
                            {
                                // if the create fails, create wireframes individually
                                foreach (ITrimmedCurve curve in trimmedCurves)
                                {
                                    ISolidBody wireFrameBody = DefaultModeler.Modeler.CreateModel().CreateCurve(curve);
                                    if (wireFrameBody != null)
                                    {
                                        ICollection<IEdge> curves = wireFrameBody.Edges;
                                        if (!curves.IsEmpty())
                                        {
                                            wireBodies.Add(wireFrameBody);
                                            IEdge firstEdge = curves.GetFirstMember();
                                            edgeMapping.Add(firstEdge, curve);
                                        }
                                    }
                                }
                            }

                            // create named bodies, add attributes and transforms
                            foreach (ISolidBody namedWireBody in wireBodies)
                            {
                                Color? color = AppearanceHelper.GetColorOverride(shellCurve);
                                if (color == null)
                                {
                                    color = datum.Layer.Color;
                                }

                                // Keeps only the RGB bits: for example ARGB 0xFF336699 becomes
                                // 0x336699.
                                namedWireBody.RGB = color.Value.ToArgb() & 0xFFFFFF;

                                INominalBody nominalBody = NominalBody.Create(partToExport, namedWireBody);
                                CaptionHelper.SetName(nominalBody, name, false, true);

                                ILayer layer = AppearanceHelper.GetLayer(datum);
                                if (layer != null)
                                {
                                    AppearanceHelper.SetLayer(nominalBody, layer);
                                }

                                {
                                    bool? isVisible = AppearanceHelper.GetVisibleOverride(datum);
                                    AppearanceHelper.SetVisible(nominalBody, isVisible);
                                }

                                // Set edge attributes
                                foreach (INominalEdge edge in nominalBody.Edges)
                                {
                                    ITrimmedCurve trimmedCurve = null;
                                    if (edgeMapping.TryGetValue(edge.ModelerEdge, out trimmedCurve))
                                    {
                                        ISketchCurve sketchCurve = curveMapping[trimmedCurve];
                                        string curveName;
                                        CaptionHelper.TryGetName(sketchCurve, out curveName);
                                        if (!string.IsNullOrEmpty(curveName))
                                        {
                                            edge.ModelerEdge.SetAttribute(AttributeType.Name, curveName);
                                        }

                                        bool? isCurveVisible = AppearanceHelper.GetVisibleOverride(sketchCurve);
                                        // A curve with no visibility override counts as visible
                                        // and gets the value "1".
                                        isCurveVisible = isCurveVisible == null ? true : isCurveVisible;
                                        edge.ModelerEdge.SetAttribute(AttributeType.V222_WireVisibility,
                                            (isCurveVisible == true ? "1" : "0"));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Marked only at the end, so a part whose processing throws is not recorded as done.
            wireBodiesProcessed.Add(partToExport);
        }

        private bool ExportSubassemblyBodiesSeparately
        {
            get { return this.exportSubassemblyBodiesSeparately; }
        }


        // Suffix for geometry component name
        public static string FormatGeometryComponentName(string originalName)
        {
            // Resources.GeometryPostfix is a format string that takes the original name as
            // argument 0.
            return String.Format(Resources.GeometryPostfix, originalName);
        }

        /// <summary>
        /// Get the original exported name of this part.
        /// This will not auto generate a unique name if this conflicts
        /// with anything else.
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        // ReSharper disable once UnusedMember.Global -- Consumed by add-ins.
        public string GetOriginalName(IPart part)
        {
            string name = GetCaptionOrDocumentName(part);

            // Note: Unfortunately existing code removes any invald file name character.
            // We're copying this code so that the names match. (This is required because the names
            // are stored in the assembly and the mapping table, but also passed in as separate exchange files.)
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c.ToString(), string.Empty);
            }

            // Note: The final trim is what matches the code used by Microsoft.
            name = name.Trim('\'');

            return name;
        }

        /// <summary>
        /// Returns the same cached name for a part on every call; the first call makes the name
        /// unique against all part names and left-hand names.
        /// </summary>
        public string GetName(IPart part)
        {
            // Note: Unfortunately the translation is lossy and naming relies on recording in the exchange files a mapping
            // between the modeler naming and the "exported" naming. We keep doing this, in order to follow the current flow.
            // However, in theory we should be able to do away with this name mapping and directly use the part caption or
            // file name, if we remove the part name here.
            string name;
            if (!this.partNames.TryGetValue(part, out name))
            {
                name = GetCaptionOrDocumentName(part);

                // Note: Unfortunately existing code removes any invalid file name character.
                // We're copying this code so that the names match. (Thus the use of GetInvalidFileNameChars.)
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    name = name.Replace(c.ToString(), string.Empty);
                }

                // Remove the quotes
                name = name.Trim('\'');

                // Make sure it's unique
                if (this.partNames.ContainsValue(name) || this.leftHandComponentNames.Contains(name))
                {
                    // Part names and left-hand names share one namespace, so a name taken in
                    // either set is never handed out again.
                    name = Names.GetUniqueName(Walk.Over(this.partNames.Values, this.leftHandComponentNames), name);
                }
                this.partNames.Add(part, name);
            }

            return name;
        }

        private static string GetCaptionOrDocumentName(IPart part)
        {
            return Part.GetPartName(part);
        }

        /// <summary>
        /// Reserves the name, so a later GetName or GetNewLeftHandComponentName call never returns
        /// the same string.
        /// </summary>
        public string GetNewLeftHandComponentName(string name)
        {
            // (This method is used by the CATIA exchanger, the CATIA component name must be the same as the body name,
            // due to restrictions on the CATIA API (the name of a body can not be set).)
            if (this.partNames.ContainsValue(name) || this.leftHandComponentNames.Contains(name))
            {
                name = Names.GetUniqueName(Walk.Over(this.partNames.Values, this.leftHandComponentNames), name);
            }
            this.leftHandComponentNames.Add(name);

            return name;
        }

        /// <summary>
        /// Returns false for a null body or mesh; otherwise visibility is resolved on an occurrence
        /// path in the original assembly.
        /// </summary>
        public bool IsVisible(IList<IInstance> pathToRoot, IHasVisibility nomBodyOrMesh)
        {
            if (nomBodyOrMesh == null)
            {
                return false;
            }

            // Assume nomBody or Mesh --
            // Use export occurrence if we're not in a modified assembly or the part
            // is a child of the original assembly.

            // just check if it is one of the child parts, i.e. directly in the
            // original assembly --> use original path.
            IPart partToCheck = nomBodyOrMesh.GetParent<IPart>();


            IHasVisibility nomBodyOrMesh_ = nomBodyOrMesh; // original body or mesh


            // if not in the original assembly --> we need to use the geometry structure.
            IHasVisibility bodyOccurrenceVisible; // the visibility to retrieve
            // Bodies of parts that were not added by preprocessing are resolved on the given path
            // as it is.
            if (!this.geometryPartToAssemblyPartTable.ContainsKey(partToCheck))
            {
                // Note: the path needs to end at the part though, as the visibility is
                // a part level property.
                bodyOccurrenceVisible = Occurrence.GetEquivalentOccurrence(pathToRoot, nomBodyOrMesh_);
            }
            else
            {
                // remove any instances referring to geometry parts and
                // try to map back, i.e. in a temporary copy.
                List<IInstance> pathToIgnoringGeometryInstances =
                    new List<IInstance>(pathToRoot);
                // Walks backwards so that RemoveAt does not shift the indices still to be checked.
                for (int i = pathToIgnoringGeometryInstances.Count - 1; i >= 0; i--)
                {
                    if (this.geometryPartInstances.Contains(pathToIgnoringGeometryInstances[i]))
                    {
                        pathToIgnoringGeometryInstances.RemoveAt(i);
                    }
                }

                // find equivalent in the assembly.
                bodyOccurrenceVisible =
                    Occurrence.GetEquivalentOccurrence(pathToIgnoringGeometryInstances, nomBodyOrMesh_);
            }

            return AppearanceHelper.IsVisible(bodyOccurrenceVisible);
        }
    }
}

/*
 * Prepares an assembly for export and then answers naming and visibility questions about it during
 * the export. The static factory builds the table and runs PreprocessAssembly once. That step
 * first turns the sketch curves of the root and of every part below it into wire bodies. Then,
 * unless the file type exports subassembly bodies together, it moves the bodies of each mixed
 * subassembly into a new geometry part, instanced as that subassembly's first component. GetName
 * and GetNewLeftHandComponentName share two name pools so that the names they hand out do not
 * clash. IsVisible uses the recorded geometry parts and instances to resolve occurrences against
 * the assembly as it was before the extra components were added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Core.Design
{
    /// <summary>
    /// Holds the per-export state: the cached part names, extra component names, and the geometry
    /// parts and instances that preprocessing adds. It is built only through
    /// CreateAndPreprocessAssemblyStructure, so the assembly is always preprocessed before any
    /// lookup runs.
    /// </summary>
    internal class AssemblyExportMappingTable
    {
        /// <summary>
        /// Assembly root. Every walk in preprocessing starts here, and it is never itself given a
        /// geometry part.
        /// </summary>
        private readonly IPart rootPart;
        /// <summary>
        /// Fixed at construction from the file type. It decides whether mixed subassemblies are
        /// split into a component plus a geometry part.
        /// </summary>
        private readonly bool exportSubassemblyBodiesSeparately;

        /// <summary>
        /// Creates an Assembly Export Mapping Table, based on an Assembly's Root IPart
        /// and its structure - subassemblies, parts and geometry.
        /// Subassemblies that hold both bodies and components get a new Part
        /// to which their bodies are moved, unless the file type exports them together.
        /// </summary>
        /// <param name="rootPart">Root part of the assembly being exported</param>
        /// <param name="type">File type being exported.</param>
        public static AssemblyExportMappingTable CreateAndPreprocessAssemblyStructure(IPart rootPart, FileTypes type)
        {
            // The flag is true for every file type except the five listed. For example, IGES gives
            // false, so subassembly bodies stay where they are. STEP, which is not in the list,
            // gives true, so they are moved out.
            AssemblyExportMappingTable table = new AssemblyExportMappingTable(
                                                    rootPart,
                                                    type != FileTypes.OblaLio &&
                                                    type != FileTypes.PROE &&
                                                    type != FileTypes.SolidWorks &&
                                                    type != FileTypes.UG &&
                                                    type != FileTypes.IGES);
            // Preprocessing runs before the table is returned, so callers never see the table
            // without it.
            table.PreprocessAssembly(type);
            return table;
        }

        /// <summary>
        /// Cache of the unique name handed out for each part. Its values are one of the two pools
        /// that new names are checked against.
        /// </summary>
        private readonly Association<IPart, string> partNames = new Association<IPart, string>(
            null, StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Names handed out by GetNewLeftHandComponentName. They are checked together with the part
        /// names so the two kinds of name do not collide.
        /// </summary>
        private readonly Set<string> leftHandComponentNames = new Set<string>();
        /// <summary>
        /// Maps each generated geometry part back to the subassembly whose bodies it received.
        /// IsVisible uses it to detect bodies that were moved.
        /// </summary>
        private readonly Association<IPart, IPart> geometryPartToAssemblyPartTable = new Association<IPart, IPart>();
        /// <summary>
        /// The component instances created for the geometry parts. IsVisible removes them from
        /// instance paths.
        /// </summary>
        private readonly Set<IInstance> geometryPartInstances = new Set<IInstance>();

        private AssemblyExportMappingTable(IPart rootPart, bool exportSubassemblyBodiesSeparately)
        {
            this.rootPart = rootPart;
            this.exportSubassemblyBodiesSeparately = exportSubassemblyBodiesSeparately;
        }

        /// <summary>
        /// Preprocess the assembly: wire bodies are created for the sketch curves of
        /// the root part and of every part below it.
        /// When subassembly bodies are exported separately, every part master other than
        /// the root that holds both bodies and components gets a new geometry part,
        /// instanced as its first component, and its bodies are moved to that new part.
        /// </summary>
        private void PreprocessAssembly(FileTypes fileType)
        {
            // Shared by all CreateWireBodies calls, so a part master reached through several
            // occurrences gets wire bodies only once.
            Set<IPart> wireBodiesProcessed = new Set<IPart>();
            // Export the root part's wirebodies. 
            CreateWireBodies(fileType, this.rootPart, wireBodiesProcessed);

            // Export all wire body geometry.
            foreach (IPart part in this.rootPart.WalkParts)
            {
                // WalkParts may yield occurrences. CreateWireBodies resolves each one to its
                // master and skips masters already in wireBodiesProcessed.
                CreateWireBodies(fileType, part, wireBodiesProcessed);
            }

            // Only when this flag is set are geometry parts created and entries added to
            // geometryPartToAssemblyPartTable and geometryPartInstances. Otherwise IsVisible
            // always takes its standard branch.
            if (this.ExportSubassemblyBodiesSeparately)
            {
                // Despite its name, this set collects the masters still to be split. The split
                // happens in the next loop, after the walk has finished, so the walk does not see
                // the parts and components it adds.
                Set<IPart> partsAlreadyProcessed = new Set<IPart>();

                // Collect all subassemblies that have both bodies and components, so as to create
                // a component to store their geometry shortly.
                foreach (IPart masterPart in this.rootPart.WalkPartMasters)
                {
                    // The root is excluded, so its own bodies are always exported in place even
                    // when it also has components.
                    if (masterPart == this.rootPart)
                    {
                        continue;
                    }

                    // A master qualifies only when it has at least one body and at least one
                    // component. A pure part or a pure assembly is left alone. The Contains test
                    // keeps each master once if the walk yields it again.
                    if (!partsAlreadyProcessed.Contains(masterPart) &&
                        masterPart.Bodies.Count > 0 && 
                        masterPart.Components.Count > 0) 
                    {
                        partsAlreadyProcessed.Add(masterPart);
                    }
                }

                // Each collected master gets exactly one new geometry part, named from its unique
                // name.
                foreach (IPart partToComponentify in partsAlreadyProcessed)
                {
                    // GetName is called here, so the subassembly's unique name is reserved in
                    // partNames before any later naming during export.
                    string name = FormatGeometryComponentName(GetName(partToComponentify));
                    /// We create a new part under the parent of our subassembly or part
                    IPart childOfSubassembly = Part.Create(partToComponentify.Parent, name, (PartType.Definition));
                    // When Part.Create returns null, this subassembly is left unchanged: it gets
                    // no component, no table entries, and its bodies are not moved.
                    if (childOfSubassembly != null)
                    {
                        // Instances the new geometry part as a component of the subassembly.
                        IComponent newComponent = Component.Create(partToComponentify, childOfSubassembly);
                        // A working copy of the component order in which the new component is
                        // moved to the front.
                        List<IComponent> reorderedChildComponents = new List<IComponent>(partToComponentify.Components);
                        // When the new component is not found in the list (index -1), the children
                        // keep their order, but the part is still recorded and receives the
                        // bodies.
                        int index = reorderedChildComponents.IndexOf(newComponent);
                        if(index >= 0)
                        {
                            // Remove then insert at 0. For example, children [A, B, G] become [G,
                            // A, B], so the geometry component comes first.
                            reorderedChildComponents.RemoveAt(index);
                            reorderedChildComponents.Insert(0, newComponent);
                            partToComponentify.ReorderChildren(reorderedChildComponents);
                        }
                        // Recorded so IsVisible can recognise bodies whose parent is now this
                        // geometry part.
                        geometryPartToAssemblyPartTable.Add(childOfSubassembly, partToComponentify);
                        // Recorded so IsVisible can strip this instance from paths.
                        geometryPartInstances.Add(newComponent);

                        /// Move all the subassembly's bodies to the new part. 
                        foreach (INominalBody nomBody in CollectionHelper.Copy(partToComponentify.Bodies))
                        {
                            // Bodies are created with modification lock, must change it in order to change parent part
                            ModificationLockType oldLock = nomBody.ModificationLock;
                            // The loop walks a copy of Bodies, so it does not depend on any change
                            // that reparenting makes to the live collection. The finally block
                            // restores each body's original lock even when setting Parent throws.
                            try
                            {
                                // The lock is cleared only for the moment the parent is changed.
                                nomBody.ModificationLock = ModificationLockType.None;
                                nomBody.Parent = childOfSubassembly;
                            }
                            finally
                            {
                                nomBody.ModificationLock = oldLock;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds nominal wire bodies to the part's master: one per non-construction sketch curve,
        /// and one or more per datum that holds sketch curves. Each copies the source's name,
        /// colour, layer and visibility. The master is added to wireBodiesProcessed only at the
        /// end, after both loops have run.
        /// </summary>
        private static void CreateWireBodies(FileTypes fileType, IPart partToExport, ICollection<IPart> wireBodiesProcessed)
        {
            // Captured before partToExport is replaced by its master. Only this occurrence gets
            // the per-occurrence visibility step below.
            IPartOcc occ = partToExport as IPartOcc;

            // All new bodies are created on the master, not on the occurrence.
            partToExport = Occurrence.GetMaster(partToExport);

            // A master that is already done returns at once, so no body is created twice.
            if (wireBodiesProcessed.Contains(partToExport))
            {
                return;
            }

            // First pass: sketch curves held directly by the part.
            foreach (ISketchCurveContainer sketchCurveContainer in partToExport.GetChildren<ISketchCurveContainer>())
            {
                if (sketchCurveContainer.HasAnySketchCurves)
                {
                    foreach (ISketchCurve sketchCurve in sketchCurveContainer.SketchCurves)
                    {
                        // Construction curves never become bodies.
                        if (!sketchCurve.IsConstruction)
                        {
                            // A point curve is always kept. Any other curve is kept only when it
                            // is not tiny at LengthAccuracy, so a non-point curve shorter than
                            // that tolerance is dropped.
                            if (sketchCurve.TrimmedCurve.GetGeometry<IPointCurve>() != null || !TrimmedCurve.IsTiny(sketchCurve.TrimmedCurve, Accuracy.LengthAccuracy))
                            {
                                // Builds a wire body from the trimmed curve. A null result skips
                                // this curve.
                                var sketchCurveEmpty = DefaultModeler.Modeler.CreateModel().CreateCurve(sketchCurve.TrimmedCurve);
                                if (sketchCurveEmpty != null)
                                {
                                    INominalBody newBody = NominalBody.Create(partToExport, sketchCurveEmpty);
                                    // A colour is copied only when the curve has an explicit
                                    // override. Otherwise the new body keeps its default colour.
                                    Color? oldColor = AppearanceHelper.GetColorOverride(sketchCurve);
                                    if (oldColor != null)
                                    {
                                        AppearanceHelper.SetColor(newBody, oldColor);
                                    }

                                    string sketchCurveName;
                                    // The return value is ignored. The name is used only when it
                                    // comes back non-empty.
                                    CaptionHelper.TryGetName(sketchCurve, out sketchCurveName);
                                    if (!string.IsNullOrEmpty(sketchCurveName))
                                    {
                                        CaptionHelper.SetName(newBody, sketchCurveName, false, true); // Just want the attribute, not the caption.
                                        // The name is also written as PersistentName on the body's
                                        // first edge, but only when the body has edges.
                                        if (!CollectionHelper.IsEmpty(newBody.Edges))
                                        {
                                            INominalEdge newEdge = CollectionHelper.GetFirstMember(newBody.Edges);
                                            newEdge.ModelerEdge.SetAttribute(AttributeType.PersistentName, sketchCurveName);

                                            // The curve's Id is attached only for file types that
                                            // can export identifiers, and only when the curve has
                                            // that attribute.
                                            if (ExportHelper.CanExportIdentifiers(fileType))
                                            {
                                                string sketchCurveId = ExportHelper.GetCustomAttribute(sketchCurve, ReservedAttributeName.Id);
                                                if (sketchCurveId != null)
                                                {
                                                    newEdge.ModelerEdge.SetAttribute(AttributeType.Persistent, sketchCurveId);
                                                }
                                            }
                                        }
                                    }

                                    // For these three types only, the raw body is tagged with the
                                    // curve moniker's Id as a MelmedexCurve attribute.
                                    if (fileType == FileTypes.PROE ||
                                        fileType == FileTypes.SolidWorks ||
                                        fileType == FileTypes.UG)
                                    {
                                        newBody.Definition.RawFormTemplate.Body.SetAttribute(AttributeType.MelmedexCurve, (sketchCurve.Moniker as BasicMoniker).Id.ToString());
                                    }
                                
                                    // The layer is copied only when the curve has one.
                                    ILayer layerOfSketchCurve = AppearanceHelper.GetLayer(sketchCurve);
                                    if (layerOfSketchCurve != null)
                                    {
                                        AppearanceHelper.SetLayer(newBody, layerOfSketchCurve);
                                    }

                                    bool? sketchCurveVisibilty = AppearanceHelper.GetVisibleOverride(sketchCurve);
                                    // The nullable override is passed as is, so a curve with no
                                    // override passes null rather than a fixed visibility.
                                    AppearanceHelper.SetVisible(newBody, sketchCurveVisibilty);

                                    // When the part came in as an occurrence, the occurrence's own
                                    // visibility override is also copied. It goes onto the
                                    // matching occurrence of the new body.
                                    if (occ != null)
                                    {
                                        /// work off the occurrence sketch curves chain so as to reflect the visibility override of the individual occurrence.
                                        bool? instSketchCurveVisibilty = AppearanceHelper.GetVisibleOverride(Occurrence.GetEquivalentOccurrence(occ, sketchCurve));
                                        AppearanceHelper.SetVisible(Occurrence.GetEquivalentOccurrence(occ, newBody), instSketchCurveVisibilty);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Second pass: each datum that holds sketch curves becomes one or more wire bodies.
            foreach (IDatum datum in partToExport.Datums)
            {
                if (datum.GetChildren<ISketchCurveContainer>().Count != 0)
                {
                    string datumName;
                    CaptionHelper.TryGetName(datum, out datumName);
                    if (string.IsNullOrEmpty(datumName))
                    {
                        // A datum with no name is named "Plane".
                        datumName = "Plane";
                    }

                    // Only the first collected curve's colour override is used, and it is applied
                    // to every body made from this datum.
                    ISketchCurve firstSketchCurveForColor = null;
                    ICollection<ITrimmedCurve> curvesOnDatum = new List<ITrimmedCurve>();
                    // Links each trimmed curve back to its sketch curve so per-edge names and
                    // visibility can be copied later. Dictionary.Add throws if the same trimmed
                    // curve is added twice.
                    IDictionary<ITrimmedCurve, ISketchCurve> trimmedCurveToSketchCurve = new Dictionary<ITrimmedCurve, ISketchCurve>();
                    foreach (var container in datum.GetChildren<ISketchCurveContainer>())
                    {
                        foreach (ISketchCurve sketchCurve in container.SketchCurves)
                        {
                            // Unless hidden export is allowed, a curve whose override is
                            // explicitly false is left out. A curve with no override (null) is
                            // still exported.
                            if (!UserSettings.Default.FileSettings.ComponentSettings.AllowHiddenExport)
                                {
                                    bool? sketchPathVisibility = AppearanceHelper.GetVisibleOverride(sketchCurve);
                                    if (sketchPathVisibility != null && sketchPathVisibility.Value == false)
                                    {
                                        //not exporting sketch curves hidden by the user
                                        continue;
                                    }
                                }

                            curvesOnDatum.Add(sketchCurve.TrimmedCurve);
                            trimmedCurveToSketchCurve.Add(sketchCurve.TrimmedCurve, sketchCurve);//index the sketch curves so we can copy visual overrides for them
                            if (firstSketchCurveForColor == null)
                            {
                                firstSketchCurveForColor = sketchCurve;
                            }
                        }
                    }
                    // A datum whose curves were all filtered out produces no body.
                    if (!CollectionHelper.IsEmpty(curvesOnDatum))
                    {
                        IList<ISolidBody> datumCurves = new List<ISolidBody>();

                        IDictionary<IEdge, ITrimmedCurve> edgesToCurves = new Dictionary<IEdge, ITrimmedCurve>();
                        // The tracker records which source curve each new sketch edge came from.
                        CopyTracker tracker = new CopyTracker(TrackerOptions.BodyAndEdgeParentage);
                        // First tries to join all of the datum's curves into one sketch body.
                        ISolidBody sketchBody = DefaultModeler.Modeler.CreateModel().CreateSketch(curvesOnDatum, Accuracy.LengthAccuracy, true, tracker);
                        if (sketchBody != null)
                        {
                            datumCurves.Add(sketchBody);
                            foreach (IEdge edge in sketchBody.Edges)
                            {
                                IEdge newEdge = null;
                                // The value that TryGetOldEdge returns in newEdge is the source
                                // edge. It is cast back to the trimmed curve it came from and
                                // keyed by the new edge.
                                if (tracker.TryGetOldEdge(edge, out newEdge))
                                {
                                    edgesToCurves.Add(edge, (ITrimmedCurve)newEdge);
                                }
                            }
                        }
                        else
                        {
                            // Fallback when no sketch body is made: one wire body per curve, each
                            // mapped through its first edge. Curves that give no body or no edges
                            // are skipped.
                            foreach (ITrimmedCurve curve in curvesOnDatum)
                            {
                                ISolidBody curveEmpty = DefaultModeler.Modeler.CreateModel().CreateCurve(curve);
                                if (curveEmpty != null)
                                {
                                    ICollection<IEdge> edgeOfBody = curveEmpty.Edges;
                                    if (!CollectionHelper.IsEmpty(edgeOfBody))
                                    {
                                        datumCurves.Add(curveEmpty);
                                        IEdge firstEdgeOfBody = CollectionHelper.GetFirstMember(edgeOfBody);
                                        edgesToCurves.Add(firstEdgeOfBody, curve);
                                    }
                                }
                            }
                        }
                        
                        foreach (ISolidBody datumCurve in datumCurves)
                        {
                            // The colour comes from the first curve's override or, when there is
                            // none, from the datum's layer colour.
                            Color? color = AppearanceHelper.GetColorOverride(firstSketchCurveForColor);
                            if (color == null)
                            {
                                color = datum.Layer.Color;
                            }

                            // The mask drops the alpha byte. For example, ARGB 0xFF336699 becomes
                            // 0x00336699.
                            datumCurve.RGB = color.Value.ToArgb() & 0x00FFFFFF;

                            INominalBody newBody = NominalBody.Create(partToExport, datumCurve);
                            // Every body from this datum carries the datum's name, not the curve
                            // names. Curve names go onto the edges below.
                            CaptionHelper.SetName(newBody, datumName, false, true); // Just want the attribute, not the caption.

                            ILayer layerOfNewDatum = AppearanceHelper.GetLayer(datum);
                            if (layerOfNewDatum != null)
                            {
                                AppearanceHelper.SetLayer(newBody, layerOfNewDatum);
                            }

                            bool? datumVisibilty = AppearanceHelper.GetVisibleOverride(datum);
                            AppearanceHelper.SetVisible(newBody, datumVisibilty);

                            // Only edges found in edgesToCurves get the source curve's name and
                            // hidden-edge attribute. Other edges are left as they are.
                            foreach (INominalEdge newEdge in newBody.Edges)
                            {
                                /// map from the sketch curve to the wire body straight
                                ITrimmedCurve curve = null;
                                if (edgesToCurves.TryGetValue(newEdge.ModelerEdge, out curve))
                                {
                                    ISketchCurve sketchCurveMatchingCurveOnThisEdge = trimmedCurveToSketchCurve[curve];

                                    string sketchCurveName;
                                    CaptionHelper.TryGetName(sketchCurveMatchingCurveOnThisEdge, out sketchCurveName);
                                    if (!string.IsNullOrEmpty(sketchCurveName))
                                    {
                                        newEdge.ModelerEdge.SetAttribute(AttributeType.PersistentName, sketchCurveName);
                                    }

                                    bool? sketchCurveVisibilty = AppearanceHelper.GetVisibleOverride(sketchCurveMatchingCurveOnThisEdge);
                                    if (sketchCurveVisibilty == null)
                                    {
                                        // A curve with no override counts as visible.
                                        sketchCurveVisibilty = true;//default visibility
                                    }
                                    // HiddenEdge is written as "1" when the curve is visible or
                                    // has no override, and as "0" when it is explicitly hidden.
                                    newEdge.ModelerEdge.SetAttribute(AttributeType.HiddenEdge, sketchCurveVisibilty == true ? "1" : "0");
                                }
                            }
                        }
                    }
                }
            }
            // Marks the master as done only after both passes have run.
            wireBodiesProcessed.Add(partToExport);
        }


        private bool ExportSubassemblyBodiesSeparately
        {
            get
            {
                return this.exportSubassemblyBodiesSeparately;
            }
        }
        /// <summary>
        /// Puts the part name into the GeometryPostfix resource format. This is the name the
        /// generated geometry part gets.
        /// </summary>
        public static string FormatGeometryComponentName(string originalName)
        {
            return string.Format(Properties.Resources.GeometryPostfix, originalName);
        }

        /// <summary>
        /// Cleans the name the same way GetName does, but does not cache it or make it unique. On
        /// Windows, "'Arm:2'" loses the colon and then its outer quotes, giving "Arm2".
        /// </summary>
        public string GetOriginalName(IPart part)
        {
            string partName = GetCaptionOrDocumentName(part);

            foreach (char c in Path.GetInvalidFileNameChars())
            {
                partName = partName.Replace(new string(c, 1), string.Empty);
            }

            // Quotes are trimmed only after invalid characters are removed, so quotes exposed by
            // that removal are trimmed as well.
            partName = partName.Trim('\'');

            return partName;
        }

        /// <summary>
        /// Since two different parts may have the same name, therefore we have to rename
        /// some of them to be unique.
        /// 
        /// Removes the illegal filesystem characters from the name and, if the name
        /// aleady has been provided, renames it to be unique as necessary.
        /// </summary>
        public string GetName(IPart part)
        {
            // The first call for a part fixes its name. Every later call returns the cached value,
            // even if the part has been renamed since.
            string hashedName;
            if (!this.partNames.TryGetValue(part, out hashedName))
            {
                hashedName = GetCaptionOrDocumentName(part);
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    hashedName = hashedName.Replace(new string(c, 1), "");
                }

                hashedName = hashedName.Trim('\'');

                // A clash is looked for in both pools: names already given to parts and names
                // handed out for left-hand components.
                if (this.partNames.ContainsValue(hashedName) ||
                    this.leftHandComponentNames.Contains(hashedName))
                {
                    // Asks Names.GetUniqueName for a variant checked against every name already in
                    // use.
                    hashedName = Names.GetUniqueName(Walk.Over(this.partNames.Values, this.leftHandComponentNames),
                        hashedName);
                }

                // Cached even when unchanged, so later clashes are detected against it.
                this.partNames.Add(part, hashedName);
            }

            return hashedName;
        }

        private static string GetCaptionOrDocumentName(IPart part)
        {
            return Part.GetPartName(part, true);
        }

        /// <summary>
        /// Special UniqueNames API used for cases where component names are derived from
        /// multiple body names
        /// </summary>
        public string GetNewLeftHandComponentName(string name)
        {
            // Checked against the same two pools as GetName.
            if (this.partNames.ContainsValue(name) ||
                this.leftHandComponentNames.Contains(name))
            {
                // Only a renamed result is recorded in leftHandComponentNames. A name that was
                // free is returned without being recorded.
                name = Names.GetUniqueName(Walk.Over(this.partNames.Values, this.leftHandComponentNames), name);
                this.leftHandComponentNames.Add(name);
            }

            return name;
        }
        /// <summary>
        /// Resolves the occurrence of a body or mesh along pathToRoot and reports whether that
        /// occurrence is visible. A null item is always reported as not visible.
        /// </summary>
        public bool IsVisible(IList<IInstance> pathToRoot, IHasVisibility nomBodyOrMesh)
        {
            if (nomBodyOrMesh == null)
            {
                return false;
            }

            IHasVisibility occurrence;
            // The direct parent part tells whether the item was moved into a generated geometry
            // part.
            IPart parentPart = ((IEvaluation)nomBodyOrMesh).GetParent<IPart>();
            if (!this.geometryPartToAssemblyPartTable.ContainsKey(parentPart))
            {
                /// standard case..just send out ancestors, including the proper part occurrence
                /// i.e. if root --> subassembly --> part --> nomBody, put everything but nom body's visibility and root's visibility
                /// into the path -- do not include the nominal body because that is implied in the function itself.

                occurrence = Occurrence.GetEquivalentOccurrence<IHasVisibility, IInstance>(pathToRoot, nomBodyOrMesh);
            }
            else
            {
                ////i.e. root --> subassembly --> part --> nomBody, put everything but 
                ////the (generated part,generated component) pair, nom body's visibility and root's visibility
                ////into the path --  do not include the nominal body because that is implied in the function itself.

                List<IInstance> clone = new List<IInstance>(pathToRoot);
                // Works on a copy, so the caller's path is not changed. Walking backwards keeps
                // the indices not yet visited valid after each RemoveAt.
                for (int i = clone.Count - 1; i >= 0; i--)
                {
                    // Removes the generated component instances, so the occurrence is resolved
                    // without the components that preprocessing added.
                    if (this.geometryPartInstances.Contains(clone[i]))
                    {
                        clone.RemoveAt(i);
                    }
                }

                occurrence = Occurrence.GetEquivalentOccurrence<IHasVisibility, IInstance>(clone, nomBodyOrMesh);
            }

            return AppearanceHelper.IsVisible(occurrence);
        }
    }
}

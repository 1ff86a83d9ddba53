/*
 * Creates nominal bodies from modeler bodies, copies them with their dependent data, and edits
 * their faces and edges while keeping nominal faces and edges labeled onto modeler geometry. The
 * Create overloads build the definition in the master part, and CreateComplete adds presentation
 * through CreatePresentation or a BodyAppearanceHelper. Copy records original-to-copy pairs in a
 * shared ICopyMappingTable. CopyNominalBodySiblings and CopyRelated then use those pairs to copy
 * patterns, colours, datum data, captions, attributes and threads, so each step relies on the
 * pairs added before it. Most display properties pass through to the definition, with small caches
 * for layer, material and bounding box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public partial class NominalBody : Evaluation, ICopyToNewParent<IPart>, INominalBody, INominalBodyMaster
    {
        /// <summary>
        /// Child cache read by GetChildren, through which Faces, Edges and the face and edge counts
        /// checked in Copy are obtained.
        /// </summary>
        private CachedChildren cachedChildren = new CachedChildren(true);
        /// <summary>
        /// Definition update state at which lastBoundingBox was computed; GetBoundingBox recomputes
        /// the cached box only when the definition's UpdateState differs from this value.
        /// </summary>
        private ObjectId lastBoundingBoxUpdateState = ObjectId.Empty;
        /// <summary>
        /// Bounding box of the raw form body at the identity transform, reused by GetBoundingBox
        /// for any transform that is an axial permutation of identity.
        /// </summary>
        private Box lastBoundingBox = Box.Empty;
        /// <summary>
        /// Last layer returned by Layer; each read passes it through LayerHelper.GetUpdatedLayer,
        /// so it is refreshed rather than returned as stored.
        /// </summary>
        private ILayer cachedLayer;
        /// <summary>
        /// Backing value for OverrideMaterial, refreshed on each read by
        /// BodyMaterial.GetSuitableMaterial and replaced on each write by
        /// BodyMaterial.AssignMaterial.
        /// </summary>
        private IMaterial material;
        /// <summary>
        /// Shared by all bodies and assigned only through SetBodyFacetingProxy.
        /// </summary>
        internal static IBodyFacetingProxy bodyFacetingProxy;

        /// <summary>
        /// ThreadStatic gives each thread its own flag; a field initializer would run on one thread
        /// only, so the CopyBodyGraphicsImmediately getter creates the flag lazily instead.
        /// </summary>
        [ThreadStatic]
        private static Flag copyBodyGraphicsImmediately;

        /// <summary>
        /// Supplies the optional value returned by GetDiscoDensity for a body; a null result means
        /// there is no value for that body.
        /// </summary>
        public interface IDiscoGetter
        {
            double? GetDiscoDensity(INominalBody nomBody);
        }

        /// <summary>
        /// Copies a body into toPart and applies trans to the copy. A caller-supplied mapTable
        /// keeps every original-to-copy pair after return. When none is given, a private table is
        /// created and cleared at the end, so only the returned body is handed back. The returned
        /// body is the entry that Copy stored for nomBody.
        /// </summary>
        public static INominalBody CopyTransformNominalBody(INominalBody nomBody, Matrix trans, IPart toPart, bool sameName = false, bool skipMirrorRelationships = false, ICopyMappingTable mapTable = null)
        {
            bool bOwnMapTable = mapTable == null;
            if (mapTable == null)
                mapTable = new CopyMappingTable();

            // The cast needs the concrete NominalBody class; any other INominalBody implementation
            // throws InvalidCastException here.
            NominalBody nomBodyImp = (NominalBody)nomBody;
            nomBodyImp.Copy(toPart, sameName, mapTable);
            INominalBody copyNomBody = (INominalBody)mapTable[nomBody];
            // With skipMirrorRelationships, each mirror relationship copied with the body is
            // removed from the table and its copy is deleted. Otherwise the copied relationships
            // get the same transform as the body, so they stay aligned with it.
            if (skipMirrorRelationships)
            {
                // Removals go through a DictionaryModifier so that the table is not changed
                // directly while it is being enumerated.
                using (DictionaryModifier<IEvaluation, IEvaluation> modifier = DictionaryHelper.GetModifier(mapTable))
                {
                    foreach (KeyValuePair<IEvaluation, IEvaluation> pair in mapTable)
                    {
                        if (pair.Key is IMirrorRelationship)
                        {
                            modifier.Remove(pair.Key);
                            pair.Value.Delete();
                        }
                    }
                }
            }
            else
            {
                // Only the copies, the table's values, are transformed, and only for a
                // non-identity matrix; the body's own Transform performs its own identity check.
                if (!trans.IsIdentity)
                {
                    foreach (IMirrorRelationship miror in mapTable.Values.OfType<IMirrorRelationship>())
                        miror.Transform(trans);
                }
            }
            // The body is transformed after the mirror relationships have been dealt with, using
            // the same matrix.
            if (copyNomBody != null)
                copyNomBody.Transform(trans);

            // Only a table created in this method is cleared; a caller's table is left with all
            // pairs for later use.
            if (bOwnMapTable)
                mapTable.Clear();
            return copyNomBody;
        }

        public IMaterial OverrideMaterial
        {
            // Reading stores the refreshed material back into the field, so the getter can change
            // cached state. A material named BodyMaterial.UnknownMaterialName is reported as null,
            // which means there is no override.
            get
            {
                material = BodyMaterial.GetSuitableMaterial(material, this);
                if (material.Name == BodyMaterial.UnknownMaterialName)
                    return null;
                return material;
            }
            set { material = BodyMaterial.AssignMaterial(value, this); }
        }
        public IMaterial EffectiveMaterial
        {
            // Falls back to the parent part's effective material whenever the body has no override
            // of its own.
            get { return OverrideMaterial ?? Parent.EffectiveMaterial; }
        }
        public bool IsLayerReadOnly
        {
            get { return false; }
        }
        public ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // A layer that is already assigned and equal to value is left alone. While the
                // definition has no layer id the assignment always runs, even for the same layer,
                // so that an id gets stored.
                if (!Definition.LayerId.IsEmpty && Layer == value)
                    return;
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }
        /// <summary>
        /// Bodies always report as unlocked, with no line style and no line weight of their own;
        /// these setters ignore the value given.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get { return false; }
            set { }
        }
        ILineStyle IHasLayer.LineStyle
        {
            get { return null; }
            set { }
        }
        LineWeight IHasLayer.LineWeight
        {
            get { return LineWeight.None; }
            set { }
        }
        Color? IHasMasterColor.MasterOverrideColor
        {
            // A surface colour attached to the body takes precedence over the colour stored on the
            // definition.
            get
            {
                IColor surfaceColor;
                if (SurfaceColor.TryGetSurfaceColor(this, out surfaceColor))
                    return surfaceColor.Color;
                return Definition.MasterOverrideColor;
            }
            // Before the new colour is stored on the definition, any colour material the parent
            // part holds for this body is removed.
            set
            {
                Parent.RemoveColorMaterial(this);
                Definition.MasterOverrideColor = value;
            }
        }
        FillStyle? IHasFillStyle.OverrideFillStyle
        {
            get { return Definition.OverrideFillStyle; }
            set { Definition.OverrideFillStyle = value; }
        }

        /// <summary>
        /// CopyRelated treats the value 0 as no edge colour and then does not copy it to a new
        /// body.
        /// </summary>
        public int EdgeColor
        {
            get { return Definition.EdgeColor; }
            set { Definition.EdgeColor = value; }
        }
        public RenderingStyle RenderingStyle
        {
            get { return Definition.RenderingStyle; }
            set { Definition.RenderingStyle = value; }
        }
        public FinishStyle FinishStyle
        {
            get { return Definition.FinishStyle; }
            set { Definition.FinishStyle = value; }
        }
        /// <summary>
        /// Finds the nominal body that owns a modeler body through the cross-reference table and
        /// evaluates its definition in the document's context from DocManager. Returns null when no
        /// definition owns the modeler body or when the evaluation is not an INominalBody.
        /// </summary>
        public static INominalBody GetNominalBody(ISolidBody modelerBody)
        {
            INominalBodyDef nominalBodyDef = GetExistingNominalBodyDefFromModelerBody(modelerBody);

            if (nominalBodyDef == null)
            {
                return null;
            }

            IDocument document = nominalBodyDef.Document;
            IEvalContext emptyEvalContext = DocManager.Instance.GetContext(document);

            INominalBody nomBody = nominalBodyDef.GetEvaluation(emptyEvalContext) as INominalBody;

            return nomBody;
        }
        /// <summary>
        /// All Create overloads share one pattern: the definition is created under the master of
        /// parent and evaluated in the master's context. If parent is the master, that evaluation
        /// is returned; otherwise the result of Occurrence.GetEquivalentOccurrence for the master
        /// part and the new body. This overload labels all geometry and takes callbacks that choose
        /// the object ids.
        /// </summary>
        public static INominalBody Create(IPart parent, ISolidBody bodyInMasterSpace, GetBodyObjectId bodyObjectIdQuery, GetFaceObjectId faceObjectIdQuery, GetEdgeObjectId edgeObjectIdQuery)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("body", bodyInMasterSpace);
            IPart masterPart = Occurrence.GetMaster<IPart>(parent);
            INominalBody nomBody = NominalBodyDef.Create(masterPart.Definition, bodyInMasterSpace, LabelOptions.LabelAll, bodyObjectIdQuery, faceObjectIdQuery, edgeObjectIdQuery).GetEvaluation(masterPart.Context);
            if (masterPart == parent)
                return nomBody;

            return Occurrence.GetEquivalentOccurrence<INominalBody>(masterPart, nomBody);
        }
        /// <summary>
        /// Same as the overload above, but the caller chooses through options which geometry gets
        /// labeled.
        /// </summary>
        public static INominalBody Create(IPart parent, ISolidBody bodyInMasterSpace, LabelOptions options, GetBodyObjectId bodyObjectIdQuery, GetFaceObjectId faceObjectIdQuery, GetEdgeObjectId edgeObjectIdQuery)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("body", bodyInMasterSpace);
            IPart masterPart = Occurrence.GetMaster<IPart>(parent);
            INominalBody nomBody = NominalBodyDef.Create(masterPart.Definition, bodyInMasterSpace, options, bodyObjectIdQuery, faceObjectIdQuery, edgeObjectIdQuery).GetEvaluation(masterPart.Context);
            if (masterPart == parent)
                return nomBody;

            return Occurrence.GetEquivalentOccurrence<INominalBody>(masterPart, nomBody);
        }
        public static INominalBody Create(IPart parent, ISolidBody bodyInMasterSpace)
        {
            return Create(parent, bodyInMasterSpace, LabelOptions.LabelAll);
        }
        /// <summary>
        /// Parent and body are checked for null before the master part is resolved; the definition
        /// then picks the object ids itself.
        /// </summary>
        public static INominalBody Create(IPart parent, ISolidBody bodyInMasterSpace, LabelOptions options)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("body", bodyInMasterSpace);
            IPart masterPart = Occurrence.GetMaster<IPart>(parent);
            INominalBody nomBody = NominalBodyDef.Create(masterPart.Definition, bodyInMasterSpace, options).GetEvaluation(masterPart.Context);
            if (masterPart == parent)
                return nomBody;

            return Occurrence.GetEquivalentOccurrence<INominalBody>(masterPart, nomBody);
        }
        /// <summary>
        /// Creates the body in the same part as bodyForPartAndPresentation, then copies that body's
        /// appearance onto it through BodyAppearanceHelper.
        /// </summary>
        public static INominalBody CreateComplete(INominalBody bodyForPartAndPresentation, ISolidBody bodyInMasterSpace)
        {
            INominalBody nomBody = Create(bodyForPartAndPresentation.Parent, bodyInMasterSpace);
            InheritPresentation(bodyForPartAndPresentation, nomBody);
            return nomBody;
        }
        /// <summary>
        /// A new body in the part with the default name, layer, colour, visibility and fill style of its body type.
        /// </summary>
        public static INominalBody CreateComplete(IPart parent, ISolidBody bodyInMasterSpace)
        {
            return CreateComplete(parent, bodyInMasterSpace, null, null, null, null, null);
        }
        /// <summary>
        /// The helper is applied right after creation, without CreatePresentation's defaults being
        /// set first, so appearanceHelper must not be null.
        /// </summary>
        public static INominalBody CreateComplete(IPart parent, ISolidBody bodyInMasterSpace, BodyAppearanceHelper appearanceHelper)
        {
            INominalBody nomBody = Create(parent, bodyInMasterSpace);
            appearanceHelper.Apply(nomBody);
            return nomBody;
        }
        public static INominalBody CreateComplete(IPart parent, ISolidBody bodyInMasterSpace, INominalBody bodyForPresentation)
        {
            return CreateComplete(parent, bodyInMasterSpace, new BodyAppearanceHelper(bodyForPresentation));
        }
        /// <summary>
        /// Each null argument falls back to the defaults chosen in CreatePresentation, with the
        /// body type taken from GetDefaultBodyType for the new body.
        /// </summary>
        public static INominalBody CreateComplete(IPart parent, ISolidBody bodyInMasterSpace, string name, ILayer layer, Color? color, bool? visible, FillStyle? fillStyle)
        {
            INominalBody nomBody = Create(parent, bodyInMasterSpace, LabelOptions.LabelAll);
            CreatePresentation(nomBody, GetDefaultBodyType(nomBody), name, layer, color, visible, fillStyle);
            return nomBody;
        }
        /// <summary>
        /// The remaining overloads fill in null for whatever they omit: visibility, fill style,
        /// layer or colour.
        /// </summary>
        public static INominalBody CreateComplete(IPart parent, ISolidBody bodyInMasterSpace, string name, ILayer layer, Color? color)
        {
            return CreateComplete(parent, bodyInMasterSpace, name, layer, color, null, null);
        }
        public static INominalBody CreateComplete(IPart parent, ISolidBody bodyInMasterSpace, string name)
        {
            return CreateComplete(parent, bodyInMasterSpace, name, null, null, null, null);
        }
        public static INominalBody CreateComplete(IPart parent, ISolidBody bodyInMasterSpace, string name, ILayer layer, Color? color, FillStyle? fillStyle)
        {
            return CreateComplete(parent, bodyInMasterSpace, name, layer, color, null, fillStyle);
        }
        /// <summary>
        /// Uses the given body type instead of the one GetDefaultBodyType would choose; the body
        /// always receives the default name for that type.
        /// </summary>
        public static INominalBody CreateComplete(IPart parent, ISolidBody bodyInMasterSpace, DesignBodyType bodyType, ILayer layer = null, Color? color = null)
        {
            INominalBody nomBody = Create(parent, bodyInMasterSpace, LabelOptions.LabelAll);
            CreatePresentation(nomBody, bodyType, null, layer, color, null, null);
            return nomBody;
        }

        public static Flag CopyBodyGraphicsImmediately
        {
            // Created on first use on each thread, starting as false, because the field is
            // ThreadStatic.
            get
            {
                if (copyBodyGraphicsImmediately == null)
                    copyBodyGraphicsImmediately = new Flag(false);
                return copyBodyGraphicsImmediately;
            }
        }

        /// <summary>
        /// Static, so handlers here receive every copy made by Copy, raised with the original body
        /// as sender.
        /// </summary>
        public static event EventHandler<NominalBodyCopiedEventArgs> NominalBodyCopied;

        /// <summary>
        /// Copy raises this as its last step, after the mapping table holds the pairs for the body,
        /// its siblings and its related data.
        /// </summary>
        public static void OnNominalBodyCopied(INominalBody nomBody, INominalBody copyBody, IDictionary<IEvaluation, IEvaluation> mapTable)
        {
            NominalBodyCopied?.Invoke(nomBody, new NominalBodyCopiedEventArgs(nomBody, copyBody, mapTable));
        }

        /// <summary>
        /// Disposes unused nominal body modeler bodies that do not belognto any nominal bodies.
        /// </summary>
        public static void DisposeUnusedModelerBodies(IEnumerable<ISolidBody> modelerBodies)
        {
            // A null collection is ignored, and null or deleted entries are skipped. Only modeler
            // bodies that no nominal body definition owns are disposed, so bodies still in use are
            // left alone.
            if (modelerBodies == null)
                return;

            foreach (ISolidBody modelerBody in modelerBodies)
            {
                if (modelerBody != null && !modelerBody.IsDeleted)
                {
                    if (GetExistingNominalBodyDefFromModelerBody(modelerBody) == null)
                        modelerBody.Dispose();
                }
            }
        }

        protected static void PreCreateNominalBody(IPart parent, ISolidBody body)
        {
            // Forwards only the modeler body to NominalBodyDef.PreCreateNominalBody.
            NominalBodyDef.PreCreateNominalBody(body);
        }
        private static INominalBodyDef GetExistingNominalBodyDefFromModelerBody(ISolidBody body)
        {
            return NominalBodyToBodyCrossReferenceTable.Instance.GetExistingNominalBodyDefFromModelerBody(body);
        }
        protected static void LabelNewBodyGeometry(INominalBody nomBody, ISolidBody body, LabelOptions options)
        {
            // Labels the master body's definition, so passing an occurrence labels the geometry
            // shared by its master.
            NominalBodyDef.LabelNewBodyGeometry(Occurrence.GetMaster<INominalBody>(nomBody).Definition, body, options);
        }
        /// <summary>
        /// Labels unlabeled faces and edges
        /// </summary>
        /// <param name="nomBody">Testable nominal body, that needs to be relabeled</param>
        public static void LabelUpdateToAddedOrDeletedGeometry(INominalBody nomBody)
        {
            // Works on the master because labels live on the master's definition and raw form
            // template.
            nomBody = Occurrence.GetMaster<INominalBody>(nomBody);

            IRawFormTemplate template = nomBody.Definition.RawFormTemplate;

            //Actively delete faces, that are deleted but still labeled
            foreach (INominalFace nomFace in nomBody.Faces)
            {
                OblaLio.Modeler.IFace modFace = nomFace.ModelerFace;
                // A nominal face whose modeler face is missing or deleted is deleted. If the
                // deleted modeler face still exists, its label is first reset to ObjectId.Empty so
                // it no longer points at the removed nominal face.
                if (modFace == null || modFace.IsDeleted)
                {
                    if (modFace != null)
                    {
                        template.LabelFace(modFace, ObjectId.Empty);
                    }
                    nomFace.Delete();
                }
            }
            foreach (INominalEdge nomEdge in nomBody.Edges)
            {
                OblaLio.Modeler.IEdge modEdge = nomEdge.ModelerEdge;
                // Edges follow the same rule as faces: clear the label of a deleted modeler edge,
                // then delete the nominal edge.
                if (modEdge == null || modEdge.IsDeleted)
                {
                    if (modEdge != null)
                    {
                        template.LabelEdge(modEdge, ObjectId.Empty);
                    }
                    nomEdge.Delete();
                }
            }

            // Once the stale entries are gone, every modeler face or edge without a nominal
            // counterpart gets a new one.
            LabelUnlabeledBodyGeometry(nomBody, LabelOptions.LabelAll);
        }
        public static void LabelUnlabeledBodyGeometry(INominalBody nomBody, LabelOptions options)
        {
            ISolidBody body = nomBody.Form.Body;
            // LabelFaces and LabelEdges are tested as separate flags, so either one can be
            // requested alone.
            if ((options & LabelOptions.LabelFaces) != 0)
            {
                foreach (OblaLio.Modeler.IFace iface in body.Faces)
                {
                    // Only geometry for which the form finds no design face or edge is labeled, so
                    // a second call on a fully labeled body creates nothing.
                    if (nomBody.Form.GetDesignFace(iface) == null)
                    {
                        INominalFace nomFace = NominalFace.Create(nomBody);
                        nomBody.LabelFace(iface, nomFace);
                    }
                }
            }
            if ((options & LabelOptions.LabelEdges) != 0)
            {
                foreach (OblaLio.Modeler.IEdge edge in body.Edges)
                {
                    if (nomBody.Form.GetDesignEdge(edge) == null)
                    {
                        INominalEdge nomEdge = NominalEdge.Create(nomBody);
                        nomBody.LabelEdge(edge, nomEdge);
                    }
                }
            }
        }

        /// <summary>
        /// Lazy sequence: start first when it is not null, then every part of every evaluation
        /// context's design except start.
        /// </summary>
        private static IEnumerable<IPart> WalkParts(IPart start)
        {
            if (start != null)
                yield return start;

            foreach (IEvalContext context in DocManager.Instance.EvalContexts)
            {
                foreach (IPart part in Design.GetDesign(context).Parts)
                {
                    if (part != start)
                        yield return part;
                }
            }
        }
        public void Copy(IPart newParent, bool sameName = false, ICopyMappingTable mapTable = null)
        {
            // Uses the modeler body's own Copy, passing the tracker so that old and new faces and
            // edges can be matched later.
            Copy(newParent, (body, copyTracker) => body.Copy(copyTracker), sameName, mapTable);
        }
        /// <summary>
        /// Order matters: create the copy, record it in mapTable, copy the body type, copy
        /// siblings, copy related data, apply appearance, then raise NominalBodyCopied. A deleted
        /// body or a null parent returns without adding anything to the table.
        /// </summary>
        public virtual void Copy(IPart newParent, Func<ISolidBody, CopyTracker, ISolidBody> bodyCopyFunction, bool sameName = false, ICopyMappingTable mapTable = null)
        {
            if (IsDeleted)
                return;
            if (newParent == null)
                return;

            if (mapTable == null)
                mapTable = new CopyMappingTable();

            CopyTracker copyTracker = null;
            LabelOptions options = LabelOptions.None;
            TrackerOptions trackerOptions = TrackerOptions.None;
            // The copy is labeled, and the tracker records, only the kinds of geometry for which
            // the original already has nominal children. A body with neither gets no tracker, so
            // copyTracker stays null.
            if (GetChildren<INominalEdge>().Count > 0)
            {
                options |= LabelOptions.LabelEdges;
                trackerOptions |= TrackerOptions.Edges;
            }
            if (GetChildren<INominalFace>().Count > 0)
            {
                options |= LabelOptions.LabelFaces;
                trackerOptions |= TrackerOptions.Faces;
            }
            if (trackerOptions != TrackerOptions.None)
                copyTracker = new CopyTracker(trackerOptions);

            // Create resolves the master of newParent, so the copy is built in the master and
            // returned as the matching occurrence.
            INominalBody copyNomBody = Create(newParent, bodyCopyFunction(Form.Body, copyTracker), options);

            // The pair is added before siblings and related data are copied, because those steps
            // look up pairs in this table and add new ones.
            mapTable.Add(this, copyNomBody);

            ((IDesignBody)copyNomBody).Type = ((IDesignBody)this).Type;

            CopyNominalBodySiblings(this, copyNomBody, copyTracker, newParent, mapTable);
            CopyRelated(this, newParent, sameName, mapTable, copyNomBody);

            // Appearance is applied last, after CopyRelated has already set layer, colours,
            // visibility and materials individually.
            BodyAppearanceHelper helper = new BodyAppearanceHelper(this);
            helper.Apply(copyNomBody);

            OnNominalBodyCopied(this, copyNomBody, mapTable);
        }
        /// <summary>
        /// Copies the presentation, folder membership, caption, variable fillet data, surface
        /// colour, custom attributes, threads and aspects of nomBody onto copyBody. Custom
        /// attributes are copied for every pair in the table at that moment, including face, edge
        /// and caption pairs added earlier.
        /// </summary>
        protected static void CopyRelated(INominalBody nomBody, IPart toPart, bool sameName, ICopyMappingTable mapTable, INominalBody copyBody)
        {
            IPresentation presentation = Presentation.GetPresentation(nomBody);
            IPart parent = nomBody.Parent;
            VisualProperties visualMasterOverride = AppearanceHelper.GetOverrideVisualProperties(nomBody);
            ILayer nomLayer = AppearanceHelper.GetLayer(nomBody);
            AppearanceHelper.SetLayer(copyBody, nomLayer);
            // Colour is copied only when the master body has an override colour of its own; fill
            // style and edge colour likewise only when set, while visibility is always copied.
            if (Occurrence.GetMaster<INominalBody>(nomBody).MasterOverrideColor.HasValue)
                AppearanceHelper.SetColor(copyBody, visualMasterOverride.Color);
            if (nomBody.OverrideFillStyle.HasValue)
                AppearanceHelper.SetFillStyle(copyBody, visualMasterOverride.FillStyle);
            if (nomBody.EdgeColor != 0)
                copyBody.EdgeColor = nomBody.EdgeColor;
            AppearanceHelper.SetVisible(copyBody, visualMasterOverride.IsVisible);
            if(nomBody.OverrideMaterial != null)
                copyBody.OverrideMaterial = nomBody.OverrideMaterial;


            copyBody.RenderingStyle = nomBody.RenderingStyle;
            copyBody.FinishStyle = nomBody.FinishStyle;


            // The copy joins every folder of the original's presentation that already contains the
            // original.
            foreach (IFolder folder in presentation.Folders)
            {
                if (folder.Members.Contains(nomBody))
                    folder.Members.Add(copyBody);
            }

            // A thread keeps its name only when its copy is also a thread; otherwise the copy gets
            // a copy name.
            if (sameName && (nomBody is INominalThread && !(copyBody is INominalThread)))
            {
                sameName = false;
            }

            ICaption caption = CaptionHelper.GetCaption(nomBody);
            // With sameName the caption name and type are kept; otherwise Names.GetCopyName
            // derives a name against the existing captions and the type becomes Normal.
            string name = sameName ? caption.Name : Names.GetCopyName(presentation.Captions, caption.Name);
            CaptionType type = sameName ? caption.Type : CaptionType.Normal;
            IPresentation targetPresentation = presentation;
            // A copy made in another context gets its caption in the presentation of its own
            // context.
            if (nomBody.Context != toPart.Context)
            {
                targetPresentation = Presentation.GetPresentation(copyBody);
            }
            ICaption newCaption = Caption.Demand(targetPresentation, copyBody, name, type);
            // Recording the caption pair lets the CustomAttribute.CopyAll loop below copy the
            // caption's attributes too.
            mapTable.Add(caption, newCaption);
            newCaption.Description = caption.Description;

            // New fillet data is collected first and added after the loop, because copyBody.Parent
            // may be the very part whose FaceAttributes is being enumerated.
            List<Pair<INominalFace, IEvaluation>> newFaceAttributes = new List<Pair<INominalFace, IEvaluation>>();
            foreach (KeyValuePair<INominalFace, ICollection<IEvaluation>> faceAttributePair in parent.FaceAttributes)
            {
                // Only variable fillet information on live faces directly under the original body
                // is copied, and only for faces that CopyNominalBodySiblings mapped. Each fillet
                // point is rebuilt from its reference point, proportion and signed radius.
                if (!faceAttributePair.Key.IsDeleted &&
                    nomBody.IsImmediateParentOf(faceAttributePair.Key))
                {
                    foreach (IEvaluation attribute in faceAttributePair.Value)
                    {
                        IVariableFilletInfo attributeFilletInfo = attribute as IVariableFilletInfo;
                        if (attributeFilletInfo != null)
                        {
                            IEvaluation newFace;
                            if (mapTable.TryGetValue(faceAttributePair.Key, out newFace))
                            {
                                IVariableFilletInfo newVars = VariableFilletInfo.Create(copyBody.Parent, newFace as INominalFace);
                                newVars.FilletPoints = new List<FilletPoint>();
                                foreach (FilletPoint filletPoint in attributeFilletInfo.FilletPoints)
                                {
                                    newVars.FilletPoints.Add(new FilletPoint(filletPoint.RefPoint, filletPoint.Proportion, filletPoint.SignedRadius));
                                }
                                newFaceAttributes.Add(new Pair<INominalFace, IEvaluation>(newFace as INominalFace, newVars));
                            }
                        }
                    }
                }
            }
            foreach (Pair<INominalFace, IEvaluation> pair in newFaceAttributes)
            {
                copyBody.Parent.FaceAttributes.Add(pair.First, pair.Second);
            }

            ISurfaceColor surfaceColor;
            // A surface colour on the original body is copied as a colour material into toPart for
            // the copy.
            if (SurfaceColor.TryGetSurfaceColor(nomBody, out surfaceColor))
                toPart.AddColorMaterial(copyBody, surfaceColor.ColorMaterial);

            foreach (KeyValuePair<IEvaluation, IEvaluation> pair in mapTable)
            {
                CustomAttribute.CopyAll(pair.Key, pair.Value);
            }

            CopyAssociatedThreads(nomBody, copyBody, sameName, mapTable);

            // Icepak and weld aspects are copied only when they implement ICopyToNewParent; others
            // are skipped.
            foreach (IIcepakBodyAspect icepakAspect in nomBody.GetChildren<IIcepakBodyAspect>())
            {
                ICopyToNewParent<INominalBody> copyTo = icepakAspect as ICopyToNewParent<INominalBody>;
                if (copyTo != null)
                    copyTo.Copy(copyBody, sameName, mapTable);
            }
            foreach (IWeldBodyAspect weldAspect in nomBody.GetChildren<IWeldBodyAspect>())
            {
                ICopyToNewParent<INominalBody> copyTo = weldAspect as ICopyToNewParent<INominalBody>;
                if (copyTo != null)
                    copyTo.Copy(copyBody, sameName, mapTable);
            }
        }

        /// <summary>
        /// Copies each thread attached to nomBody into the copy's part, provided the thread's seed
        /// edge was copied.
        /// </summary>
        private static void CopyAssociatedThreads(INominalBody nomBody, INominalBody copyBody, bool sameName, ICopyMappingTable mapTable)
        {
            IPart originalPart = nomBody.Parent;
            IPart copyPart = copyBody.Parent;

            ICollection<INominalThread> threads = originalPart.ThreadTable.GetBodyThreads(nomBody);
            if (threads == null || threads.Count < 1)
            {
                return;
            }
            // A body that is its own copy has nothing to copy.
            if (nomBody == copyBody)
            {
                return;
            }

            foreach (INominalThread thread in threads)
            {
                try
                {
                    INominalEdge lastSeedThreadedEdge = thread.LastSeedThreadedEdge;
                    // Only threads whose last seed threaded edge already has an entry in the table
                    // are copied.
                    if (!mapTable.ContainsKey(lastSeedThreadedEdge))
                    {
                        continue;
                    }

                    // Each thread gets its own transaction. A null copy continues without commit,
                    // and an exception from any thread is caught so the loop goes on with the next
                    // thread.
                    using (Transaction transaction = new Transaction())
                    {
                        using (new SetFlag(NominalBodyDef.SaveTemplateWithBody, true, true))
                        {
                            INominalThread newThreadInstance = CopyEvaluation(thread, copyPart, mapTable);

                            if (newThreadInstance == null)
                            {
                                continue;
                            }

                            // sameName is true, so the thread copy keeps the thread's name,
                            // subject to the thread rule in CopyRelated.
                            CopyRelated(thread, copyPart, true, mapTable, newThreadInstance);

                            transaction.Commit();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Wraps mapTable together with fromEval and toParent in an
        /// OccurrenceToMasterMappingTableProxy. It then copies between the masters of both and maps
        /// the result back to the equivalent occurrence under toParent.
        /// </summary>
        private static TEvaluation CopyEvaluation<TEvaluation>(TEvaluation fromEval, IEvaluation toParent, ICopyMappingTable mapTable)
        where TEvaluation : class, IEvaluation
        {
            ICopyMappingTable occurrence2master = new OccurrenceToMasterMappingTableProxy(mapTable, fromEval, toParent);
            TEvaluation fromEvalDef = Occurrence.GetMaster<TEvaluation>(fromEval);
            IEvaluation toEvalDef = Occurrence.GetMaster<IEvaluation>(toParent);

            TEvaluation eval = CopyMasterEvaluation(fromEvalDef, toEvalDef, occurrence2master);

            return Occurrence.GetEquivalentOccurrence(toParent, eval);
        }
        /// <summary>
        /// Copies a definition by a round trip through an XML clipboard document: saved with
        /// references, loaded into a fresh document, then recreated under toDef with ids translated
        /// through mapTable.
        /// </summary>
        private static TEvaluation CopyMasterEvaluation<TEvaluation>(TEvaluation fromEval, IEvaluation toParent, ICopyMappingTable mapTable)
            where TEvaluation : class, IEvaluation
        {
            IDefinition fromDef = fromEval.Definition;
            IDefinition toDef = toParent.Definition;
            // Returns null when either side has no definition, before any transaction is started.
            if (fromDef == null || toDef == null)
                return null;
            try
            {
                TEvaluation eval = null;
                using (Transaction transaction = new Transaction())
                {
                    using (CopyWrapper copyWrapper = new CopyWrapper(fromDef))
                    {
                        var copyWrapperClip = XmlClipboardDocument<CopyWrapper>.Create(new object[] { copyWrapper });

                        string xml = copyWrapperClip.SaveWithReferences();

                        XmlClipboardDocument<CopyWrapper> sourceDoc = new XmlClipboardDocument<CopyWrapper>();
                        sourceDoc.LoadWithReferences(xml);

                        ICollection<object> copyWrapperDoc = (ICollection<object>)sourceDoc.RealDocument;
                        try
                        {
                            foreach (object obj in copyWrapperDoc)
                            {
                                CopyWrapper defCopyWrapper = obj as CopyWrapper;
                                if (defCopyWrapper != null)
                                {
                                    // The id mapping is built from mapTable for the source and
                                    // target contexts, so references to objects that were already
                                    // copied resolve to their copies.
                                    DefinitionIdMapping definitionIdMapping = new CopyMappingTableToDefinitionIdMapping(mapTable, fromEval.Context, toParent.Context);
                                    DefinitionIdMapping newDefinitionMap;
                                    IDefinition definition = defCopyWrapper.GetDefinition((IDefinitionParent)toDef, definitionIdMapping, out newDefinitionMap);
                                    if (definition != null)
                                    {
                                        eval = (TEvaluation)definition.GetEvaluation(toParent.Context);
                                        // Each id pair produced by the copy is turned back into an
                                        // evaluation pair, with the key read in the source context
                                        // and the value in the new context. It is then written
                                        // into mapTable, overwriting any entry with the same key.
                                        if (newDefinitionMap != null)
                                        {
                                            IEvalContext mapContext = fromEval.Context;
                                            IEvalContext newContext = eval.Context;
                                            foreach (KeyValuePair<ObjectId, ObjectId> pair in newDefinitionMap)
                                            {
                                                IEvaluation evalMap = mapContext.GetEvaluation(pair.Key);
                                                IEvaluation evalNew = newContext.GetEvaluation(pair.Value);

                                                mapTable[evalMap] = evalNew;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // The loaded document is disposed even when recreating the definition
                            // throws.
                            copyWrapperDoc.DisposeIfPossible();
                        }
                    }
                    // Commit is reached only when nothing threw; any exception instead returns
                    // null from the outer catch.
                    transaction.Commit();
                }
                return eval;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Maps the original's faces and edges to the copy's through the tracker, then copies what
        /// hangs off them: indirect children, patterns, face colours and datum and feature data. It
        /// finishes with toPart.Update.
        /// </summary>
        protected static void CopyNominalBodySiblings(INominalBody nomBody, INominalBody copyBody, CopyTracker copyTracker, IPart toPart, ICopyMappingTable mapTable)
        {
            if (mapTable != null)
            {
                foreach (INominalFace copyFace in copyBody.Faces)
                {
                    // mapTable is indexed with originalFace only when it is not null, like the
                    // edge loop below.
                    OblaLio.Modeler.IFace modelerFace = copyTracker.GetOldFace(copyFace.ModelerFace);
                    INominalFace originalFace = nomBody.Form.GetDesignFace(modelerFace);
                    if (originalFace != null)
                        mapTable[originalFace] = copyFace;

                    // A face that the user explicitly set to no fillet keeps that setting on its
                    // copy.
                    IFilletInfo modelerFilletInfo = modelerFace.FilletInfo;
                    if (modelerFilletInfo != null && modelerFilletInfo.IsUserDefinedNone)
                    {
                        copyFace.ModelerFace.FilletInfo = FilletInfo.UserDefinedNone;
                    }
                }
                foreach (INominalEdge copyEdge in copyBody.Edges)
                {
                    // Each copy edge is traced back to its original modeler edge, and a pair is
                    // recorded only when the original body has a design edge for it.
                    OblaLio.Modeler.IEdge modelerEdge = copyTracker.GetOldEdge(copyEdge.ModelerEdge);
                    INominalEdge originalEdge = nomBody.Form.GetDesignEdge(modelerEdge);
                    if (originalEdge != null)
                        mapTable[originalEdge] = copyEdge;
                }
            }

            // Objects that refer to the body indirectly are copied only when both bodies are alive
            // and a target part is given.
            if (NominalHelper.IsAlive(nomBody) && NominalHelper.IsAlive(copyBody) && toPart != null)
            {
                foreach (IHasIndirectParentBody iHasParentBody in nomBody.Parent.GetChildren<IHasIndirectParentBody>())
                {
                    if (iHasParentBody.IsParentBody(nomBody))
                    {
                        IHasIndirectParentBody copyIHasParentBody = iHasParentBody.CopyForCopiedBody(toPart, nomBody, copyBody, copyTracker);
                        if (copyIHasParentBody != null && mapTable != null)
                            mapTable[iHasParentBody] = copyIHasParentBody;
                    }
                }
            }
            // Each original pattern gets at most one copy, created on the first member whose faces
            // all map to the copy; members with any unmapped face are skipped. Each copied member
            // takes the original member's transform.
            if (nomBody.Parent.GetChildren<IPattern>().Count > 0)
            {
                foreach (IPattern pattern in nomBody.Parent.GetChildren<IPattern>())
                {
                    IPattern copyPattern = null;
                    foreach (IPatternMember member in pattern.Members)
                    {
                        ICollection<INominalFace> copyFaces;
                        if (TryGetNewFaces(nomBody, copyBody, copyTracker, member.Faces, out copyFaces))
                        {
                            if (copyPattern == null)
                                copyPattern = Pattern.Create(toPart, PatternBaseHelper.GetStoredGenerator(pattern));
                            PatternMember copyMember = (PatternMember)PatternMember.Create(copyPattern, copyFaces);
                            copyMember.Transform = member.Transform;
                        }
                    }
                }
            }

            // A per-face colour override takes precedence, and a surface colour is copied only for
            // faces without one. Both need the face's copy in mapTable.
            foreach (INominalFace face in nomBody.Faces)
            {
                IFaceColor colorProvider;
                if (FaceColor.TryGetFaceColor(face, out colorProvider))
                {
                    Color color = colorProvider.Color;
                    IEvaluation newFace;
                    if (mapTable.TryGetValue(face, out newFace))
                        toPart.AddFaceColorOverride((INominalFace)newFace, color);
                }
                else
                {
                    ISurfaceColor surfaceColor;
                    IEvaluation newFace;
                    if (SurfaceColor.TryGetSurfaceColor(face, out surfaceColor) && mapTable.TryGetValue(face, out newFace))
                    {
                        toPart.AddColorMaterial(newFace, surfaceColor.ColorMaterial);
                    }
                }
            }

            // The copy order follows the dependencies: datum features need the feature map,
            // reference frames need the datum feature map, and feature control frames need all
            // three. A map stays null when the part has no objects of that kind.
            Dictionary<IDatumTarget, IDatumTarget> copyDatumTargetMap = null;
            Dictionary<IFeature, IFeature> copyFeatureMap = null;
            Dictionary<IDatumFeature, IDatumFeature> copyDatumFeatureMap = null;
            Dictionary<IDatumReferenceFrameEval, IDatumReferenceFrameEval> copyDatumReferenceFrameEvalMap = null;
            Dictionary<IFeatureControlFrame, IFeatureControlFrame> copyFeatureControlFrameMap = null;
            if (nomBody.Parent.GetChildren<IDatumTarget>().Count > 0)
            {
                DatumTarget.CopyNominalBodyDatumTargets(nomBody, copyBody, copyTracker, out copyDatumTargetMap);
            }
            if (nomBody.Parent.GetChildren<IFeature>().Count > 0)
            {
                Feature.CopyNominalBodyFeatures(nomBody, copyBody, copyTracker, out copyFeatureMap);
            }
            if (nomBody.Parent.GetChildren<IDatumFeature>().Count > 0)
            {
                DatumFeature.CopyNominalBodyDatumFeatures(nomBody, copyBody, copyTracker, copyFeatureMap, out copyDatumFeatureMap);
            }
            if (nomBody.Parent.GetChildren<IDatumReferenceFrameEval>().Count > 0)
            {
                DatumReferenceFrame.CopyNominalBodyDatumReferenceFrames(nomBody, copyBody, copyTracker, copyDatumFeatureMap, out copyDatumReferenceFrameEvalMap);
            }
            if (nomBody.Parent.GetChildren<IFeatureControlFrame>().Count > 0)
            {
                FeatureControlFrameEval.CopyNominalBodyFeatureControlFrames(nomBody, copyBody, copyTracker, copyFeatureMap, copyDatumFeatureMap, copyDatumReferenceFrameEvalMap, out copyFeatureControlFrameMap);
            }

            // Basic dimension representations are always copied, with whichever maps exist, before
            // toPart.Update runs once all siblings are in place.
            Feature.CopyNominalBodyBasicDimensionsRepresentations(nomBody, copyBody, copyTracker, copyFeatureMap, copyDatumTargetMap, copyDatumReferenceFrameEvalMap);
            toPart.Update();
        }

        /// <summary>
        /// Succeeds only when every old face maps to a live new face: alive, directly under
        /// originalBody, tracked by copyTracker and found on copyBody. For three old faces of which
        /// two map, i is 3 and the count 2. The result then comes from
        /// TryGetHelper.FailedCollection, which also sets newFaces. An empty input gives 0 == 0 and
        /// returns true with an empty list.
        /// </summary>
        public static bool TryGetNewFaces(INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker, IEnumerable<INominalFace> oldFaces, out ICollection<INominalFace> newFaces)
        {
            newFaces = new List<INominalFace>();
            int i = 0;
            foreach (INominalFace face in oldFaces)
            {
                i++;
                if (NominalHelper.IsAlive(face) && originalBody.IsImmediateParentOf(face))
                {
                    OblaLio.Modeler.IFace modelerFace;
                    if (copyTracker.TryGetNewFace(face.ModelerFace, out modelerFace))
                    {
                        INominalFace newFace = copyBody.Form.GetDesignFace(modelerFace);
                        if (NominalHelper.IsAlive(newFace))
                        {
                            newFaces.Add(newFace);
                        }
                    }
                }
            }
            return i == newFaces.Count || TryGetHelper.FailedCollection(out newFaces);
        }

        /// <summary>
        /// Edge counterpart of TryGetNewFaces: every old edge must map to a live edge of copyBody,
        /// so an empty input also succeeds.
        /// </summary>
        public static bool TryGetNewEdges(INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker, IEnumerable<INominalEdge> oldEdges, out ICollection<INominalEdge> newEdges)
        {
            newEdges = new List<INominalEdge>();
            int i = 0;
            foreach (INominalEdge edge in oldEdges)
            {
                i++;
                if (NominalHelper.IsAlive(edge) && originalBody.IsImmediateParentOf(edge))
                {
                    OblaLio.Modeler.IEdge modelerEdge;
                    if (copyTracker.TryGetNewEdge(edge.ModelerEdge, out modelerEdge))
                    {
                        INominalEdge newEdge = copyBody.Form.GetDesignEdge(modelerEdge);
                        if (NominalHelper.IsAlive(newEdge))
                        {
                            newEdges.Add(newEdge);
                        }
                    }
                }
            }
            return i == newEdges.Count || TryGetHelper.FailedCollection(out newEdges);
        }
        /// <summary>
        /// Static, so one getter serves all bodies; it stays null until it is assigned.
        /// </summary>
        public static IDiscoGetter DiscoGetter { get; set; }
        public static bool GetAllowDisjoint(OblaLio.Modeler.BooleanOperation operation)
        {
            // Only an intersection disallows disjoint results; every other operation allows them.
            switch (operation)
            {
                case OblaLio.Modeler.BooleanOperation.Intersect:
                    return false;
                default:
                    return true;
            }
        }
        public static string GetDefaultBodyName(IDesignBody body)
        {
            // A null body gets an empty name; any other body gets the default name for its default
            // body type.
            if (body == null)
                return string.Empty;
            string name;
            GetDefaultBodyNameFromBodyType(GetDefaultBodyType(body), out name);
            return name;
        }
        internal static void GetDefaultBodyNameFromBodyType(DesignBodyType type, out string name)
        {
            // Surface and OpenForm share the surface name; any type other than those and Solid
            // throws.
            switch (type)
            {
                case DesignBodyType.Solid:
                    name = ObjectNameFactory.Instance.GetName(ObjectNameType.Solid);
                    break;
                case DesignBodyType.Surface:
                case DesignBodyType.OpenForm:
                    name = ObjectNameFactory.Instance.GetName(ObjectNameType.Surface);
                    break;
                default:
                    throw Error.UnexpectedCaseException("Unknown DesignBodyType type " + type);
            }
        }
        /// <summary>
        /// Every body type starts with the default fill, under which the body colour gives its own alpha.
        /// </summary>
        internal static void GetDefaultFillStyleFromBodyType(DesignBodyType type, out FillStyle fillStyle)
        {
            fillStyle = FillStyle.Default;
        }
        public static DesignBodyType GetDefaultBodyType(IDesignBody desBody)
        {
            // A null body counts as Solid. A nominal body asks its master's definition. Any other
            // body is Solid when its master's modeler body is closed and OpenForm otherwise.
            if (desBody == null)
                return DesignBodyType.Solid;

            INominalBody nomBody = desBody as INominalBody;
            if (nomBody != null)
                return NominalBodyDef.GetDefaultBodyType(Occurrence.GetMaster<INominalBody>(nomBody).Definition);

            if (Occurrence.GetMaster<IDesignBody>(desBody).Form.Body.IsClosedBody)
                return DesignBodyType.Solid;

            return DesignBodyType.OpenForm;
        }
        public static void InheritPresentation(INominalBody otherBody, INominalBody nomBody)
        {
            new BodyAppearanceHelper(otherBody).Apply(nomBody);
        }
        /// <summary>
        /// Sets layer, colour, visibility, body type, fill style and name in that order, and does
        /// nothing for a null or deleted body.
        /// </summary>
        protected internal static void CreatePresentation(INominalBody nomBody, DesignBodyType type, string name, ILayer layer, Color? color, bool? visible, FillStyle? fillStyle)
        {
            if (nomBody == null || nomBody.IsDeleted)
                return;

            // A default layer is chosen only while the body has no layer id; otherwise a null
            // layer stays null when passed to SetLayer.
            if (layer == null)
            {
                if (nomBody.Definition.LayerId.IsEmpty)
                    layer = Presentation.GetPresentation(nomBody).DefaultLayer;
            }
            AppearanceHelper.SetLayer(nomBody, layer);

            // Colour is applied only when the body has no surface colour, which
            // MasterOverrideColor would report first anyway.
            if (!SurfaceColor.HasSurfaceColor(nomBody))
                AppearanceHelper.SetColor(nomBody, color);

            if (visible.HasValue)
                AppearanceHelper.SetVisible(nomBody, visible);

            nomBody.Type = type;

            // Without an explicit fill style, the default for the type from
            // GetDefaultFillStyleFromBodyType is set.
            if (fillStyle.HasValue)
                AppearanceHelper.SetFillStyle(nomBody, fillStyle);
            else
            {
                FillStyle defaultFillStyle;
                GetDefaultFillStyleFromBodyType(type, out defaultFillStyle);
                AppearanceHelper.SetFillStyle(nomBody, defaultFillStyle);
            }

            bool defaultName = false;
            // With no name given, an existing normal caption is kept when the legacy behaviour
            // check passes; otherwise the default name for the type is set and marked as a default
            // name.
            if (name == null)
            {
                ICaption caption = CaptionHelper.GetCaption(nomBody);

                if (caption != null)
                {
                    if (caption.IsNormal)
                    {
                        if (LegacyBehavior.IsCurrent(1.226))
                        {
                            return;
                        }
                    }
                }

                GetDefaultBodyNameFromBodyType(type, out name);
                defaultName = true;
            }
            if (name != null)
                CaptionHelper.SetName(nomBody, name, defaultName);
        }
        public static ICollection<INominalThread> GetThreads(INominalBody body)
        {
            // Null for a null or deleted body; a thread body is its own only thread.
            if (body == null || body.IsDeleted)
                return null;
            if (body is INominalThread)
                return CollectionHelper.Create(body as INominalThread);

            return body.Parent.ThreadTable.GetBodyThreads(body);
        }
        public static void UpdateFillStyle(INominalBody nomBody)
        {
            if (nomBody == null || nomBody.IsDeleted)
                return;
            // For a solid, the current fill style is set again first, but the default fill style
            // is then always set over it. The default name looked up alongside it is discarded,
            // and that lookup throws for types other than Solid, Surface and OpenForm.
            DesignBodyType bodyType = GetDefaultBodyType(nomBody);
            if (bodyType == DesignBodyType.Solid)
            {
                FillStyle fillStyle = AppearanceHelper.GetFillStyle(nomBody);
                AppearanceHelper.SetFillStyle(nomBody, fillStyle);
            }
            string name;
            FillStyle defaultFillStyle;
            GetDefaultBodyPropertiesFromBodyType(bodyType, out name, out defaultFillStyle);
            AppearanceHelper.SetFillStyle(nomBody, defaultFillStyle);
        }
        private static void GetDefaultBodyPropertiesFromBodyType(DesignBodyType type, out string name, out FillStyle defaultFillStyle)
        {
            GetDefaultFillStyleFromBodyType(type, out defaultFillStyle);
            GetDefaultBodyNameFromBodyType(type, out name);
        }
        public static void InheritPresentation(INominalBody otherBody, IEnumerable<INominalBody> nomBodies)
        {
            // The helper is built once from otherBody and applied to each body in turn.
            BodyAppearanceHelper helper = new BodyAppearanceHelper(otherBody);
            foreach (INominalBody nomBody in nomBodies)
            {
                helper.Apply(nomBody);
            }
        }
        public static void CreatePresentation(INominalBodyCreationContext context, INominalBody nomBody)
        {
            if (nomBody == null || nomBody.IsDeleted)
                return;

            ILayer layer = null;
            Color? color = null;
            // Layer and colour come from the creation context when one is given; otherwise all
            // presentation values fall back to the defaults.
            if (context != null)
            {
                layer = context.CurrentLayer;
                color = context.CreationColor;
            }
            CreatePresentation(nomBody, GetDefaultBodyType(nomBody), null, layer, color, null, null);
        }

        //-----------------------------------------------------------------------
        // Editing operations
        //-----------------------------------------------------------------------
        public bool DeleteFaces(ICollection<INominalFace> nomFaces)
        {
            // A null collection throws here; an empty one returns false before any work.
            if (nomFaces.Count == 0)
            {
                return false;
            }

            INominalForm form = Form;
            List<OblaLio.Modeler.IFace> modelerFaces = new List<OblaLio.Modeler.IFace>();
            foreach (INominalFace nomFace in nomFaces)
            {
                // Faces that are already deleted are skipped, and if none remain the method
                // returns false.
                if (!nomFace.IsDeleted)
                {
                    OblaLio.Modeler.IFace modelerFace = form.GetModelerFace(nomFace);
                    modelerFaces.Add(modelerFace);
                }
            }

            if (modelerFaces.Count < 1)
            {
                return false;
            }

            // Helper to track modifications to body's faces and fillet info
            BodyAppearanceHelper helper = new BodyAppearanceHelper(this);

            // Create a body tracker to get new/old face info for bodies that are separated
            // as a result of the deleted faces.
            BodyTracker tracker = new BodyTracker(this);

            bool separateBodies = Type == DesignBodyType.Solid || Type == DesignBodyType.OpenForm;

            // The method returns true once there were faces to delete, whether or not the modeler
            // deletion reports success.
            if (form.Body.DeleteFaces(modelerFaces, tracker))
            {
                // NOTE: We only want to separate solid and open form bodies.
                //       If we ask a nominal body that is a sheet body then open form, then
                //       we'll be asking for the type of body to change from open form to solid!!!
                if (separateBodies)
                {
                    foreach (INominalBody separatedBody in tracker.SeparateBodies())
                    {
                        // The center body (the one whose faces are being deleted) is typically not deleted in
                        // this method.  The presumption is that the calling code will destroy the body if it
                        // is empty after the face deletion.  However, when bodies are separated as a result of
                        // the face deletion we need to configure their presentation so that they interoperate
                        // properly with code in NominalBodyEvent.PostPresentationsTransformed.
                        helper.Apply(separatedBody);
                    }
                }
                // The body can be gone after the deletion; only a surviving body gets its fill
                // style and appearance refreshed.
                if (!IsDeleted)
                {
                    // The name shouldn't change if the user has assigned one
                    UpdateFillStyle(this);

                    // The legacy check decides whether the helper may rename the body. Otherwise a
                    // non-empty name found before applying it is set again afterwards.
                    if (LegacyBehavior.IsCurrent(1.226))
                    {
                        helper.Apply(this);
                    }
                    else
                    {
                        string origName;
                        CaptionHelper.TryGetName(this, out origName);

                        helper.Apply(this);

                        // Restore the name, otherwise the helper may have changed it (especially if origName == null)
                        if (!string.IsNullOrEmpty(origName))
                            CaptionHelper.SetName(this, origName, false);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Removes edges either by merging their two sides or by collapsing them. For edges with
        /// one side only, the adjacent face is deleted instead. Returns false when no live edges
        /// are given or when any face deletion fails.
        /// </summary>
        public bool DeleteEdges(ICollection<INominalEdge> nomEdges, INominalBodyTracker nomBodyTracker = null)
        {
            nomEdges = NominalHelper.GetAliveNomEdges(nomEdges);
            if (nomEdges.Count == 0)
            {
                return false;
            }

            Set<OblaLio.Modeler.IEdge> modelerMergeableEdges = new Set<OblaLio.Modeler.IEdge>();
            Set<INominalEdge> modelerEdgesToHandleIndividually = new Set<INominalEdge>();
            Set<OblaLio.Modeler.IVertex> mergeableVertices = new Set<OblaLio.Modeler.IVertex>();
            // Subdivision edges are sorted by face count and other edges by fin count: 1 means
            // handle individually, 2 means mergeable, and any other count leaves the edge
            // untouched.
            foreach (INominalEdge nomEdge in nomEdges)
            {
                OblaLio.Modeler.IEdge modelerEdge = nomEdge.ModelerEdge;
                if (modelerEdge is ISubDivEdge)
                {
                    if (modelerEdge.Faces.Count == 1)
                    {
                        modelerEdgesToHandleIndividually.Add(nomEdge);
                    }
                    else if (modelerEdge.Faces.Count == 2)
                    {
                        // Mergeable
                        modelerMergeableEdges.Add(modelerEdge);
                    }
                }
                else
                {
                    if (modelerEdge.Fins.Count == 1)
                    {
                        modelerEdgesToHandleIndividually.Add(nomEdge);
                    }
                    else if (modelerEdge.Fins.Count == 2)
                    {
                        modelerMergeableEdges.Add(modelerEdge);
                        if (modelerEdge.Start != null)
                        {
                            mergeableVertices.Add(modelerEdge.Start);
                        }
                        if (modelerEdge.End != null)
                        {
                            mergeableVertices.Add(modelerEdge.End);
                        }
                    }
                }
            }

            if (modelerMergeableEdges.Count > 0)
            {
                ISubDivBody subDivBody = Form.Body as ISubDivBody;
                if (subDivBody != null)
                {
                    // Each subdivision edge is collapsed on its own with a fresh tracker; edges
                    // already removed by an earlier collapse are skipped.
                    foreach (OblaLio.Modeler.IEdge modelerMergeableEdge in modelerMergeableEdges)
                    {
                        if (!modelerMergeableEdge.IsDeleted)
                        {
                            // Do not even create a body tracker unless we need to...
                            BodyTracker bodyTracker = new BodyTracker(this, nomBodyTracker);
                            subDivBody.CollapseEdges(CollectionHelper.Create(modelerMergeableEdge), bodyTracker);
                        }
                    }
                }
                else
                {
                    // Do not even create a body tracker unless we need to...
                    BodyTracker bodyTracker2 = new BodyTracker(this, nomBodyTracker);
                    Form.Body.DeleteMergeableEdges(modelerMergeableEdges, bodyTracker2);
                    // Vertices at the ends of merged edges are deleted too, but only when the
                    // default modeler is ACIS.
                    if (DefaultModeler.IsAcis && mergeableVertices.Count > 0)
                    {
                        Form.Body.DeleteMergeableVertices(mergeableVertices, bodyTracker2);
                    }
                    // Merging can split the body, so the tracker separates any resulting bodies.
                    bodyTracker2.SeparateBodies(true);
                }
            }
            // NominalBodies that require completely removing one of its faces...
            IMultiValueDictionary<INominalBody, INominalFace> dictBodyAndFacesToDelete = new MultiValueDictionary<INominalBody, INominalFace>();
            foreach (INominalEdge nomEdge in modelerEdgesToHandleIndividually)
            {
                if (!nomEdge.IsDeleted)
                {
                    ISubDivEdge modelerEdge = ((IDesignEdge)nomEdge).ModelerEdge as ISubDivEdge;
                    if (modelerEdge != null)
                    {
                        ISubDivBody subdBody = modelerEdge.Body as ISubDivBody;
                        BodyTracker bodyTracker3 = new BodyTracker(this, nomBodyTracker);
                        subdBody.CollapseEdges(CollectionHelper.Create<OblaLio.Modeler.IEdge>(modelerEdge), bodyTracker3);
                    }
                    else
                    {
                        // If we remove all fins for a face's fillet edge we must delete the face...
                        INominalFace face = CollectionHelper.GetFirstMember(nomEdge.Faces);
                        // Faces are grouped by their owning body so that each body's DeleteFaces
                        // runs once with all of its faces.
                        if (!face.IsDeleted)
                        {
                            dictBodyAndFacesToDelete.Add(face.Parent, face);
                        }
                    }
                }
            }
            // now delete faces...
            foreach (KeyValuePair<INominalBody, ICollection<INominalFace>> kvp in dictBodyAndFacesToDelete)
            {
                // Stops at the first body whose face deletion returns false, so bodies later in
                // the dictionary are left as they are.
                if (!kvp.Key.DeleteFaces(kvp.Value))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Splits a non-manifold body into separate shells. It creates a new nominal body per piece
        /// and moves the original nominal faces and edges into them, so their identities carry
        /// over. Returns true whenever the input was not deleted, even when nothing was separated.
        /// </summary>
        public static bool TrySeparateNonManifoldBody(INominalBody nomBody, out ICollection<INominalBody> separatedBodies)
        {
            separatedBodies = new Set<INominalBody>();
            if (nomBody.IsDeleted)
                return false;

            // Built before the split so every new body gets the original body's appearance.
            BodyAppearanceHelper bodyHelper = new BodyAppearanceHelper(nomBody);

            INominalForm nomForm = nomBody.Form;
            ISolidBody solidBody = nomForm.Body;

            ICollection<INominalFace> nomFaces = nomBody.Faces;
            ICollection<INominalEdge> nomEdges = nomBody.Edges;

            Dictionary<IBody, INominalBody> separatedBodyDictionary = new Dictionary<IBody, INominalBody>();
            SeparateOptions options = new SeparateOptions();
            options.UnstitchNonManifold = UnstitchNonManifold.SeparateShells;

            ICollection<ISolidBody> collectionOfSeparatedBodies = solidBody.SeparateManifold(options);

            if (collectionOfSeparatedBodies.Count > 0)
            {
                foreach (ISolidBody separatedModBody in collectionOfSeparatedBodies)
                {
                    // CreateComplete labels each new body fully, so each piece starts with its own
                    // new nominal faces and edges.
                    INominalBody newNomBody = CreateComplete(nomBody.Parent, separatedModBody, bodyHelper);
                    separatedBodyDictionary.Add(separatedModBody, newNomBody);
                }

                foreach (INominalFace nomFace in nomFaces)
                {
                    if (nomFace.IsDeleted)
                        continue;
                    OblaLio.Modeler.IFace modFace = nomForm.GetModelerFace(nomFace);

                    if (modFace.IsDeleted)
                        nomFace.Delete();
                    else
                    {
                        IBody modOwningBody = modFace.Body;
                        // Faces still on the original body stay. Any face now on another body
                        // moves to that body's nominal body. An owning body that SeparateManifold
                        // did not return throws KeyNotFoundException.
                        if (modOwningBody != solidBody)
                        {
                            INominalBody body = separatedBodyDictionary[modOwningBody];
                            nomFace.Parent = body;

                            // Unlabel the face from the old body, find the face Create made for it
                            // on the new body, relabel with the moved nominal face, then delete
                            // the extra face so the original keeps its identity.
                            nomBody.LabelFace(modFace, null);
                            INominalFace destBodyFace = body.Form.GetDesignFace(modFace);

                            body.LabelFace(modFace, nomFace);
                            if (destBodyFace != null)
                                destBodyFace.Delete();
                        }
                        else if (modOwningBody.IsDeleted)
                            nomFace.Delete();
                    }
                }

                foreach (INominalEdge nomEdge in nomEdges)
                {
                    if (nomEdge.IsDeleted)
                        continue;
                    OblaLio.Modeler.IEdge modEdge = nomForm.GetModelerEdge(nomEdge);

                    if (modEdge.IsDeleted)
                        nomEdge.Delete();
                    else
                    {
                        IBody modOwningBody = modEdge.Body;
                        if (modOwningBody != solidBody)
                        {
                            INominalBody body = separatedBodyDictionary[modOwningBody];

                            nomEdge.Parent = body;
                            // Same move as for faces: unlabel on the old body, relabel on the new
                            // one and delete the edge that Create made for it.
                            nomBody.LabelEdge(modEdge, null);
                            INominalEdge designEdge = body.Form.GetDesignEdge(modEdge);

                            body.LabelEdge(modEdge, nomEdge);
                            if (designEdge != null)
                                designEdge.Delete();
                        }
                        else if (modOwningBody.IsDeleted)
                            nomEdge.Delete();
                    }
                }
                // The original nominal body is deleted only when its modeler body did not survive
                // the split.
                if (solidBody.IsDeleted)
                {
                    nomBody.Delete();
                }

                foreach (INominalBody createdBody in separatedBodyDictionary.Values)
                {
                    separatedBodies.Add(createdBody);
                }
            }

            return true;
        }


        public static void SetBodyFacetingProxy(IBodyFacetingProxy proxy)
        {
            // Replaces the proxy used by every body; a later call overwrites an earlier one.
            bodyFacetingProxy = proxy;
        }

        public bool CanSuppress
        {
            get { return true; }
        }

        public static string CannotModifyLockedBodyResourceString
        {
            get { return Properties.Resources.CannotModifyLockedBody; }
        }
        #region INominalBodyMaster...
        public static bool IsNullOrDeleted(INominalBody nomBody)
        {
            if (nomBody == null)
                return true;

            if (nomBody.IsDeleted)
                return true;

            return false;
        }
        /// <summary>
        /// A null or deleted body reports false, not empty; a live body is empty when it has no
        /// faces, whatever its edges.
        /// </summary>
        public static bool IsEmpty(INominalBody nomBody)
        {
            if (IsNullOrDeleted(nomBody))
            {
                return false;
            }
            if (nomBody.Faces.Count == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True for Surface and OpenForm only; a null body throws.
        /// </summary>
        public static bool IsSurface(INominalBody nomBody)
        {
            DesignBodyType bodyType = nomBody.Type;

            switch (bodyType)
            {
                case DesignBodyType.Surface:
                case DesignBodyType.OpenForm:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Both overloads allow direct edits here and overrides can refuse them; this one gives an
        /// empty message.
        /// </summary>
        public virtual bool IsDirectGeometryModificationAllowed()
        {
            return true;
        }
        public virtual bool IsDirectGeometryModificationAllowed(out string message)
        {
            message = string.Empty;
            return true;
        }

        /// <summary>
        /// Conditional("DEBUG") removes calls to both overloads from builds without DEBUG defined.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AssertIsFullyLabeled(INominalBody nomBody)
        {
        }

        /// <summary>
        /// Checks that every nominal face and edge not listed as spare resolves to modeler
        /// geometry. It also collects the ids of modeler faces and edges whose labels are not
        /// children of the definition.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AssertIsFullyLabeled(INominalBody nomBody, ICollection<INominalFace> spareFaces, ICollection<INominalEdge> spareEdges)
        {
            INominalForm form = nomBody.Form;
            ISolidBody body = form.Body;

            INominalBodyDef definition = nomBody.Definition;
            RawFormTemplate template = (RawFormTemplate)definition.RawFormTemplate;

            int faceLeftOvers = template.LeftOverModelerFaces.Count;
            int edgeLeftOvers = template.LeftOverModelerEdges.Count;

            // Faces listed in spareFaces are exempt from resolving.
            foreach (INominalFace nomFace in nomBody.Faces)
            {
                if (!spareFaces.Contains(nomFace))
                {
                    // Throw if null
                    form.GetModelerFace(nomFace);
                }
            }
            foreach (INominalEdge nomEdge in nomBody.Edges)
            {
                if (!spareEdges.Contains(nomEdge))
                {
                    // Throw if null
                    form.GetModelerEdge(nomEdge);
                }
            }
            // A set of the definition's child ids makes each label lookup constant time.
            HashSet<ObjectId> nomChildIds = new HashSet<ObjectId>(definition.ChildIds);
            List<ObjectId> missingFaces = new List<ObjectId>();
            foreach (OblaLio.Modeler.IFace face in body.Faces)
            {
                ObjectId id = template.GetDesignFaceId(face);
                if (!nomChildIds.Contains(id))
                {
                    missingFaces.Add(id);
                }
            }
            string failure = "";
            if (missingFaces.Count > 0)
            {
                failure = string.Format("Body {0} does not contain face ids: ", definition.Id);
                foreach (var id in missingFaces)
                {
                    failure += string.Format("{0} ", id);
                }
            }

            List<ObjectId> missingEdges = new List<ObjectId>();
            foreach (OblaLio.Modeler.IEdge edge in body.Edges)
            {
                ObjectId id = template.GetDesignEdgeId(edge);
                if (!nomChildIds.Contains(id))
                {
                    missingEdges.Add(id);
                }
            }
            failure = "";
            if (missingEdges.Count > 0)
            {
                failure = string.Format("Body {0} does not contain edge ids: ", definition.Id);
                foreach (var id in missingEdges)
                {
                    failure += string.Format("{0} ", id);
                }
            }
        }

        #endregion
    }
}

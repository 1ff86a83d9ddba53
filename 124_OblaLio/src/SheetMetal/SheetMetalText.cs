/*
 * Represents a text note that lies on a plane over a face of a folded sheet-metal body, and keeps
 * its plane, type and glyph bodies on its SheetMetalTextDef definition. Any change that affects
 * the text goes through SetBodiesModified. It discards the definition's unmanaged glyph data,
 * marks the folded master body and the live bodies of its unfolded parts as modified, notifies the
 * registered handler, and records unfold update states. CheckState takes a snapshot of UpdateState
 * ids from the note's children and from those bodies. CheckReset and CheckUpdate compare it with
 * the previous snapshot and, when anything changed, either dispose glyph data or invalidate the
 * bodies. Static helpers find notes among the SheetMetalText components of a part, copy glyph
 * bodies, and collect old-format types under a lock so they can be handed out once.
 */
#pragma warning disable 1591
namespace OblaLio.SheetMetal
{
  using OblaLio.Collections;
  using OblaLio.Geometry;
  using System;
  using System.Collections.Generic;
  using IFace = OblaLio.Modeler.IFace;
  using ISolidBody = OblaLio.Modeler.ISolidBody;

    /// <summary>
    /// Implements ISheetMetalText on top of Evaluation; every moniker member, explicit or public,
    /// forwards to GetMoniker with its own interface type, so each interface view gets a moniker of
    /// that type for the requested context.
    /// </summary>
    public class SheetMetalText: Evaluation, ISheetMetalText
    {
        #region Variables

        /// <summary>
        /// Set to true by ValidateUpdate, CheckReset and CheckUpdate after a state check; cleared
        /// by Update and by CheckState when the snapshot differs, which is what makes CheckReset
        /// and CheckUpdate act.
        /// </summary>
        bool wasUptodate;

        /// <summary>
        /// Single static handler shared by all notes; SetBodiesModified checks it for null before
        /// each notification.
        /// </summary>
        internal static ISheetMetalTextEvent sheetMetalTextChanged;
        /// <summary>
        /// Old-format types appended by AddTypes and taken by TryGetOldFormatTypes; null means
        /// nothing is recorded, and every access holds oldFormatLock.
        /// </summary>
        internal static List<Pair<ISheetMetalTextDef, Dictionary<ObjectId, SheetMetalTextType>>> oldFormat;

        /// <summary>
        /// Plugin will subscribe to get notifications about text change event
        /// </summary>
        public static void SetSheetMetalTextChanged(ISheetMetalTextEvent handler)
        {
            // Assignment replaces any earlier handler, so only one subscriber is kept; passing
            // null turns notifications off.
            sheetMetalTextChanged = handler;
        }

        /// <summary>
        /// Retrieves the types of all SheetMetalText created with the version of OblaLio for which the
        /// document was made.  This method should only be used when updating the document using an older
        /// version of OblaLio.
        /// </summary>
        /// <param name="types">The types of all SheetMetalText of the given document</param>
        /// <returns>True if there were SheetMetalText in the document that could not be resolved</returns>
        public static bool TryGetOldFormatTypes(out List<Pair<ISheetMetalTextDef, Dictionary<ObjectId, SheetMetalTextType>>> types)
        {
            lock (oldFormatLock)
            {
                // Taking the list and nulling the field in one locked step hands each batch out
                // exactly once; a second call returns false until AddTypes records more.
                types = oldFormat;
                oldFormat = null;
                return types != null;
            }
        }

        internal static void AddTypes(ISheetMetalTextDef def, Dictionary<ObjectId, SheetMetalTextType> types)
        {
            // AddTypes and TryGetOldFormatTypes both take the lock when using the field.
            lock (oldFormatLock)
            {
                // Created lazily so that a null field keeps meaning "nothing recorded" for
                // TryGetOldFormatTypes.
                if (oldFormat == null)
                {
                    oldFormat = new List<Pair<ISheetMetalTextDef, Dictionary<ObjectId, SheetMetalTextType>>>();
                }
                // Entries are never merged: calling twice with the same definition appends two
                // pairs.
                oldFormat.Add(new Pair<ISheetMetalTextDef, Dictionary<ObjectId, SheetMetalTextType>>(def, types));
            }
        }

        /// <summary>
        /// Static, so a single lock serialises old-format access across all instances.
        /// </summary>
        internal static object oldFormatLock = new object();
        /// <summary>
        /// Snapshot from the last CheckState, compared position by position with the next one.
        /// </summary>
        List<ObjectId> states = new List<ObjectId>();

        #endregion

        #region Constructors

        protected internal SheetMetalText(IEvalContext context, ISheetMetalTextDef def) : base(context, def)
        {
        }

        #endregion

        #region IEvaluation Implemented Methods

        public IMoniker<ISheetMetalText> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetMetalText>(sourceContext);
        }

        public IMoniker<ISheetMetalText> Moniker
        {
            get { return GetMoniker<ISheetMetalText>(Context); }
        }

        public new ISheetMetalTextDef Definition
        {
            // Hard cast: a base definition that is not an ISheetMetalTextDef throws
            // InvalidCastException here.
            get { return (ISheetMetalTextDef)base.Definition; }
        }

        public new IPart Parent
        {
            get { return (IPart) base.Parent; }
            set { base.Parent = value; }
        }

        #region Methods that Require SetModified

        public new void Update()
        {
            base.Update();
            // Cleared after base.Update so the next CheckReset or CheckUpdate treats the note as
            // stale even if no UpdateState changed.
            wasUptodate = false;
        }

        public new void Delete()
        {
            // Bodies are invalidated before base.Delete runs, so GetFoldedMasterBody is resolved
            // on the note before it is deleted.
            SetBodiesModified();
            base.Delete();
        }

        #endregion

        #endregion

        #region IPlanarEvaluation Implemented Methods

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Only transform instances are accepted; any other IInstance makes the cast throw.
            return new SheetMetalTextOcc((ITransformInstance) instance, this);
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(Context); }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(Context); }
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        /// <summary>
        /// The frame of the plane the text lies on.
        /// </summary>
        public IFrame Frame
        {
            // Reads the definition's plane each time, so a null plane throws here.
            get { return Plane.Frame; }
        }

        /// <summary>
        /// Gets or sets the Plane on which the SheetMetalText lies
        /// </summary>
        public IPlane Plane
        {
            get { return Definition.Plane; }
            set
            {
                Definition.Plane = value;
                // The plane change moves the glyphs, so cached glyph data and the dependent bodies
                // are invalidated right after the definition is updated.
                SetBodiesModified();
            }
        }

        public bool IsPlaneImmutable
        {
            // Always true; the plane may be replaced only through the Plane setter.
            get { return true; }
        }

        #endregion

        #region IGeometric Implemented Methods

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        public bool IsReversed
        {
            get { return false; }
        }

        public bool TryGetGeometry(out IGeometry geometry)
        {
            // The plane is the geometry, so this returns false only when the definition has no
            // plane.
            geometry = Plane;
            return geometry != null;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            // Returns null when there is no plane or it is not a TGeometry.
            return Plane as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Plane is TGeometry;
        }

        public Box GetBoundingBox(Matrix transf)
        {
            // Always Box.Empty, whatever matrix is passed.
            return Box.Empty;
        }

        #region Methods that Require SetModified

        public void Transform(Matrix transform)
        {
            // An identity matrix returns early, so neither the definition nor the children are
            // touched.
            if (transform.IsIdentity)
                return;
            ((ITransformable)Definition).Transform(transform);
            // Children depend on the transformed definition, so each non-deleted child is marked
            // modified; deleted children are skipped.
            foreach (IEvaluation child in GetChildren<IEvaluation>())
                if (!child.IsDeleted)
                    child.SetModified();
        }

        public void Scale(NonUniformScale scale)
        {
        }

        #endregion

        #endregion

        #region Services

        public static IPart GetSheetMetalTextPart(IPart rootPart)
        {
            // Creates a new part of type SheetMetalText under rootPart's parent on every call; no
            // existing part is looked up.
            return Part.Create(rootPart.Parent, null, PartType.SheetMetalText);
        }

        #region Copy and Dispose of Shared Bodies

        /// <summary>
        /// Deep-copies each glyph body with Copy(null) into a new ListWithExtraCount that carries
        /// over ExtraCount, while the face keys are reused as they are. It returns false for a null
        /// or deleted note, or when any value is not a ListWithExtraCount; in that case the output
        /// holds the faces copied before the failure. It returns true with an empty dictionary when
        /// there are no glyphs.
        /// </summary>
        public static bool CopySheetMetalTextFoldedGlyphs(ISheetMetalText smText, out IDictionary<IFace, IList<ISolidBody>> foldedGlyphs)
        {
            foldedGlyphs = new Dictionary<IFace, IList<ISolidBody>>();
            if (smText == null || smText.IsDeleted)
                return false;
            // No glyphs is a success: the caller gets an empty but non-null dictionary.
            if (smText.FoldedGlyphs == null || smText.FoldedGlyphs.Keys.Count == 0)
                return true;

            foreach (var pair in smText.FoldedGlyphs)
            {
                var face = pair.Key;
                var list = pair.Value as ListWithExtraCount<ISolidBody>;
                // The ExtraCount must be carried over, so a plain IList cannot be copied and
                // aborts the whole copy.
                if (list == null)
                    return false;
                var newList = new ListWithExtraCount<ISolidBody>();
                foreach (var body in list)
                {
                    var newBody = body.Copy(null);
                    newList.Add(newBody);
                }
                newList.ExtraCount = list.ExtraCount;
                foldedGlyphs.Add(face, newList);
            }
            return true;
        }

        /// <summary>
        /// Same copy as the folded variant, one level deeper: sheet keys and face keys are reused,
        /// and glyph bodies are copied. On a failed cast, the partly built inner dictionary for
        /// that sheet is dropped, while sheets finished earlier stay in flatGlyphs.
        /// </summary>
        public static bool CopySheetMetalTextFlatGlyphs(ISheetMetalText smText, out IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> flatGlyphs)
        {
            flatGlyphs = new Dictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>>();
            if (smText == null || smText.IsDeleted)
                return false;
            if (smText.FlatGlyphs == null || smText.FlatGlyphs.Keys.Count == 0)
                return true;
            foreach (var pair in smText.FlatGlyphs)
            {
                var sheet = pair.Key;
                var dic = new Dictionary<IFace, IList<ISolidBody>>();
                foreach (var pair1 in pair.Value)
                {
                    var face = pair1.Key;
                    var list = pair1.Value as ListWithExtraCount<ISolidBody>;
                    if (list == null)
                        return false;
                    var newList = new ListWithExtraCount<ISolidBody>();
                    foreach (var body in list)
                    {
                        var newBody = body.Copy(null);
                        newList.Add(newBody);
                    }
                    newList.ExtraCount = list.ExtraCount;
                    dic.Add(face, newList);
                }
                flatGlyphs.Add(sheet, dic);
            }
            return true;
        }

        #endregion

        #region Incorrectly Implemented ISheetMetalText functions

        /// <summary>
        /// Returns the note evaluations themselves, not occurrences, from every SheetMetalText
        /// component of the part. Each note runs CheckReset first, so glyph data left stale since
        /// the last snapshot is disposed before callers read it.
        /// </summary>
        public static ICollection<ISheetMetalText> GetSheetMetalTextUnfolded(IPart unfoldedPart)
        {
            var list = new List<ISheetMetalText>();
            foreach (var component in unfoldedPart.Components)
            {
                var part = component.Source;
                if (part == null || part.Type != PartType.SheetMetalText)
                    continue;
                foreach (var item in ((IEvaluation)part).GetChildren<ISheetMetalText>())
                {
                    ((SheetMetalText)item).CheckReset();
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// True only for folded or unfolded parts whose master has a SheetMetalText component with
        /// at least one note; the scan stops at the first such component.
        /// </summary>
        public static bool HasSheetMetalText(IPart part)
        {
            var hasNotes = false;

            if (part.Type == PartType.SheetMetalFolded || part.Type == PartType.SheetMetalUnfolded)
            {
                var master = Occurrence.GetMaster<IPart>(part);
                foreach (var component in master.Components)
                {
                    var subpart = component.Source;
                    if (subpart == null || subpart.Type != PartType.SheetMetalText)
                        continue;
                    if (((IEvaluation)subpart).GetChildren<ISheetMetalText>().Count > 0)
                    {
                        hasNotes = true;
                        break;
                    }
                }
            }

            return hasNotes;
        }

        /// <summary>
        /// Returns occurrences of notes from the master's SheetMetalText components, built through
        /// each component as an instance. A folded master keeps every note. An unfolded master
        /// keeps only the notes whose folded master body is the unfold info's FoldedBody: with
        /// notes on bodies A and B and FoldedBody A, only the note on A is returned. Missing unfold
        /// info gives an empty list.
        /// </summary>
        public static IList<IEvaluation> GetSheetMetalText(IPart part)
        {
            var notes = new List<IEvaluation>();
            if (part.Type == PartType.SheetMetalFolded || part.Type == PartType.SheetMetalUnfolded)
            {
                INominalBody selectedBody = null;
                var master = Occurrence.GetMaster<IPart>(part);
                if (master.Type == PartType.SheetMetalUnfolded)
                {
                    var unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
                    if (unfoldInfo == null)
                        return notes;
                    selectedBody = unfoldInfo.FoldedBody;
                }
                foreach (var component in master.Components)
                {
                    var subpart = component.Source;
                    if (subpart == null || subpart.Type != PartType.SheetMetalText)
                        continue;
                    foreach (var note in ((IEvaluation) subpart).GetChildren<ISheetMetalText>())
                    {
                        if (selectedBody == null || selectedBody == note.GetFoldedMasterBody())
                        {
                            var occ = ((IInstance) component).GetOccurrence<ISheetMetalText>(note);
                            notes.Add(occ);
                        }
                    }
                }
            }
            return notes;
        }

        /// <summary>
        /// Unlike the overload above, this one does not check the part type, and it filters
        /// directly on nomBody. A null nomBody matches notes whose folded face no longer resolves.
        /// Each match runs CheckReset before its occurrence is taken.
        /// </summary>
        public static ICollection<ISheetMetalText> GetSheetMetalText(IPart part, INominalBody nomBody)
        {
            var notes = new List<ISheetMetalText>();
            var master = Occurrence.GetMaster<IPart>(part);
            foreach (var component in master.Components)
            {
                var subpart = component.Source;
                if (subpart == null || subpart.Type != PartType.SheetMetalText)
                    continue;
                foreach (var note in ((IEvaluation) subpart).GetChildren<ISheetMetalText>())
                {
                    if (note.GetFoldedMasterBody() == nomBody)
                    {
                        ((SheetMetalText) note).CheckReset();
                        var occ = ((IInstance) component).GetOccurrence<ISheetMetalText>(note);
                        notes.Add(occ);
                    }
                }
            }
            return notes;
        }

        #endregion

        #region Methods that require SetModified

        public SheetMetalTextType Type
        {
            get { return Definition.Type; }
            set
            {
                Definition.Type = value;
                // The type affects the glyphs, so bodies are invalidated after the definition
                // changes.
                SetBodiesModified();
            }
        }

        /// <summary>
        /// The first child evaluation in GetChildren order, deleted or not; null when there are no
        /// children.
        /// </summary>
        public IEvaluation Note
        {
            get
            {
                foreach (var note in GetChildren<IEvaluation>())
                {
                    return note;
                }
                return null;
            }
        }

        #endregion

        #region State Variables

        /// <summary>
        /// Builds a snapshot in a fixed order: non-deleted children, then the folded master body,
        /// then the non-deleted bodies of each unfolded part. Because the comparison is positional,
        /// a change of order counts as a change. For example, the previous snapshot [a,b,c] against
        /// the new [a,b] differs in count, and against [a,x,c] differs at index 1; both clear
        /// wasUptodate. This method never sets wasUptodate to true.
        /// </summary>
        internal void CheckState()
        {
            var states = new List<ObjectId>();
            foreach (var concept in GetChildren<IEvaluation>())
            {
                if (concept.IsDeleted)
                    continue;
                states.Add(concept.Definition.UpdateState);
            }

            var foldedMaster = GetFoldedMasterBody();
            if (foldedMaster != null)
            {
                states.Add(foldedMaster.Definition.UpdateState);
                var unfolded = SheetMetalUnfoldInfo.GetUnfoldedParts(foldedMaster.Parent);
                foreach (var part in unfolded)
                {
                    foreach (var body in ((IEvaluation)part).GetChildren<INominalBody>())
                    {
                        if (body.IsDeleted)
                            continue;
                        states.Add(body.Definition.UpdateState);
                    }
                }
            }

            if (states.Count == this.states.Count)
            {
                for (var i = 0; i < states.Count; i++)
                {
                    if (states[i] != this.states[i])
                    {
                        wasUptodate = false;
                        break;
                    }
                }
            }
            else
                wasUptodate = false;

            // The new snapshot replaces the old one whether or not it differed, so each change is
            // reported once.
            this.states = states;
        }

        /// <summary>
        /// Refreshes the snapshot and then marks the note up to date, so changes seen by this check
        /// are accepted without disposing anything or invalidating bodies.
        /// </summary>
        public void ValidateUpdate()
        {
            CheckState();
            wasUptodate = true;
        }

        /// <summary>
        /// The lighter reaction to a stale state: only the definition's unmanaged glyph data is
        /// dropped, and no body is marked modified.
        /// </summary>
        internal void CheckReset()
        {
            CheckState();
            if (!wasUptodate)
            {
                wasUptodate = true;
                DisposeUnmanaged();
            }
        }

        /// <summary>
        /// The full reaction to a stale state: SetBodiesModified disposes glyph data and
        /// invalidates the folded and unfolded bodies.
        /// </summary>
        internal void CheckUpdate()
        {
            CheckState();
            if (!wasUptodate)
            {
                wasUptodate = true;
                SetBodiesModified();
            }
        }

        void DisposeUnmanaged()
        {
            ((SheetMetalTextDef) Definition).DisposeUnmanaged();
        }

        /// <summary>
        /// Glyph data is always disposed, but the rest runs only when the folded master body
        /// resolves.
        /// </summary>
        internal void SetBodiesModified()
        {
            DisposeUnmanaged();
            var folded = GetFoldedMasterBody();
            if (folded != null)
            {
                // set the folded body to be recalculated
                folded.SetModified();

                // mark any unfolded parts as modified, so that the notes will be update cached on the unfold
                var unfolded = SheetMetalUnfoldInfo.GetUnfoldedParts(folded.Parent);
                foreach (var pt in unfolded)
                {
                    foreach (var body in ((IEvaluation)pt).GetChildren<INominalBody>())
                    {
                        if (body.IsDeleted)
                            continue;
                        // Each live unfolded body is marked and then reported to the handler
                        // together with this note; deleted bodies are neither marked nor reported.
                        body.SetModified();
                        if (sheetMetalTextChanged != null)
                            sheetMetalTextChanged.TextChanged(this, body);
                    }
                }
                // The folded body is reported after all unfolded bodies.
                if (sheetMetalTextChanged != null)
                    sheetMetalTextChanged.TextChanged(this, folded);

                // Update states are recorded only after every unfolded body has been marked
                // modified, so the recorded states include these changes.
                foreach (var pt in unfolded)
                {
                    var unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(pt);
                    if (unfoldInfo != null)
                        unfoldInfo.RecordPartUpdateStates();
                }
            }
        }

        #endregion

        #region Get Methods

        /// <summary>
        /// First resolves the folded face moniker directly. If that fails, it uses the parent of
        /// the first surviving face, ignoring any other survivors. It returns null when neither
        /// gives a face.
        /// </summary>
        public INominalBody GetFoldedMasterBody()
        {
            var face = ((SheetMetalTextDef) Definition).FoldedFaceMoniker.Resolve(Context);
            if (face != null)
                return face.Parent;

            var live = ((SheetMetalTextDef) Definition).FoldedFaceMoniker.ResolveSurvivors(Context);
            foreach (var newFace in live)
            {
                return newFace.Parent;
            }
            return null;
        }

        public IDictionary<IEvaluation, ISolidBody> FoldedGlyphsSheet
        {
            get { return ((SheetMetalTextDef) Definition).FoldedGlyphsSheet; }
        }

        public IDictionary<IFace, IList<ISolidBody>> FoldedGlyphs
        {
            get { return ((SheetMetalTextDef) Definition).FoldedGlyphs; }
        }

        public IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> FlatGlyphs
        {
            get { return ((SheetMetalTextDef) Definition).FlatGlyphs; }
        }

        /// <summary>
        /// Glyph storage belongs to the definition; this only passes the three maps through.
        /// </summary>
        public void SetGlyphs(IDictionary<IEvaluation, ISolidBody> foldedGlyphsSheet, IDictionary<IFace, IList<ISolidBody>> foldedGlyphs, IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> flatGlyphs)
        {
            ((SheetMetalTextDef) Definition).SetGlyphs(foldedGlyphsSheet, foldedGlyphs, flatGlyphs);
        }

        /// <summary>
        /// Unlike GetFoldedMasterBody there is no fallback to survivors, so a face that no longer
        /// resolves directly gives whatever Resolve returns.
        /// </summary>
        public INominalFace GetAnchorFace()
        {
            return ((SheetMetalTextDef) Definition).FoldedFaceMoniker.Resolve(Context);
        }

        #endregion

        #region Create

        /// <summary>
        /// Creates a new SheetMetalText at the location with the text and type
        /// </summary>
        /// <param name="parent">the parent of the note</param>
        /// <param name="plane">Plane on which the Text will lie</param>
        /// <param name="foldedface">Face of the folded master body over which the text lies</param>
        /// <param name="type">type of note</param>
        public static ISheetMetalText Create(IEvaluation parent, IPlane plane, INominalFace foldedface, SheetMetalTextType type)
        {
            // Only parent is checked here; plane, foldedface and type go to the definition
            // unchecked.
            Argument.IsNotNull("parent", parent);
            var def = new SheetMetalTextDef(parent.Definition, plane, foldedface, type);
            // The evaluation comes from the new definition in the parent's context, so the
            // returned note belongs to that context.
            return def.GetEvaluation(parent.Context);
        }
        #endregion

        #endregion
    }
}

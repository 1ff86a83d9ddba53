/*
 * Models a cross-break marker on a sheet-metal face. The static factory evaluates the face at a UV
 * point and requires straight U and V parameter curves through that point, then builds a
 * definition and evaluates it in the parent part's context. OffsetFace and OffsetCreases are
 * computed on first read and cached, and the getters call CheckUpdate first. Update clears both
 * caches. Crease curves live on the definition. GetCreases gathers them per face for a folded body
 * and adds copies moved across the sheet to the opposite face. CopyForCopiedBody rebuilds the
 * marker on a copied body by projecting its point onto the matching new face.
 */
namespace OblaLio.SheetMetal
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Nominal;

    public class SheetMetalCrossBreak : SheetMetalMarkerBase, ISheetMetalCrossBreak
    {
        /// <summary>
        /// Cached result of the nearest thickness-relationship lookup for Face. Null means it has
        /// not been computed yet, and Update resets it to null.
        /// </summary>
        private INominalFace offsetFace;
        /// <summary>
        /// Cached copies of Creases moved back by the sheet thickness along the face normal. Null
        /// means they have not been computed yet.
        /// </summary>
        private ICollection<ITrimmedCurve> offsetCreases;
        /// <summary>
        /// Consulted by CheckUpdate before either cached value is read.
        /// </summary>
        private CachedDataState cachedDataState;

        /// <summary>
        /// Returns null when the face is not alive, when evaluating at UV fails, or when either
        /// parameter curve through the point is not a line. Otherwise the definition receives the
        /// evaluated parameter, point and both line directions.
        /// </summary>
        public static ISheetMetalCrossBreak Create(IPart parent, INominalFace nomFace, ParamUV UV, ICollection<ITrimmedCurve> trCurves)
        {
            // The parent is checked before the face, so a null parent throws even in cases that
            // would otherwise just return null.
            Argument.IsNotNull(nameof(parent), parent);
            if (NominalHelper.IsAlive(nomFace))
            {
                IFace face = nomFace.ModelerFace;
                
                var fval = ((IHasSurface)face).Evaluate(UV);

                if (fval == null)
                {
                    return null;
                }

                // The U curve is taken at the point's V parameter and the V curve at its U
                // parameter, so both curves cross at the evaluated point. The null check below
                // stops creation when either one is not a line.
                var utr = ((IHasSurface)face).GetUParamCurve(fval.Param.V);
                var vtr = ((IHasSurface)face).GetVParamCurve(fval.Param.U);
                var uline = utr.GetCurve<ILine>();
                var vline = vtr.GetCurve<ILine>();

                if (uline == null || vline == null)
                {
                    return null;
                }
                SheetMetalCrossBreakDef def = new SheetMetalCrossBreakDef(parent.Definition, nomFace.Moniker, fval.Param, fval.Point, uline.Direction, vline.Direction, trCurves);
                return def.GetEvaluation(((IEvaluation)parent).Context);
            }
            return null;
        }

        protected internal SheetMetalCrossBreak(IEvalContext context, ISheetMetalCrossBreakDef def) : base(context, def) { }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SheetMetalCrossBreakOcc((ITransformInstance)instance, this);
        }

        public IMoniker<ISheetMetalCrossBreak> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetMetalCrossBreak>(sourceContext);
        }

        public IMoniker<ISheetMetalCrossBreak> Moniker
        {
            get { return GetMoniker<ISheetMetalCrossBreak>(Context); }
        }

        public new ISheetMetalCrossBreakDef Definition
        {
            get { return (ISheetMetalCrossBreakDef)base.Definition; }
        }

        public new IPart Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        public INominalFace OffsetFace
        {
            get
            {
                CheckUpdate();
                if (offsetFace == null)
                {
                    // Looked up only on a cache miss, so repeated reads between updates reuse the
                    // stored face.
                    offsetFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(Face);
                }

                return offsetFace;
            }
        }

        public ICollection<ITrimmedCurve> OffsetCreases
        {
            get
            {
                CheckUpdate();
                if (offsetCreases == null)
                {
                    var currentFace = Face;
                    var behavior = SheetMetalBehavior.GetBehavior(currentFace);

                    // Without a behavior there is no thickness, so an empty collection is returned
                    // and nothing is cached; the lookup is retried on the next read.
                    if (behavior == null)
                        return EmptyCollection<ITrimmedCurve>.Default;

                    var normal = currentFace.ModelerFace.Normal();
                    // Translates by thickness against the whole-face normal. For example,
                    // thickness 2 with normal (0,0,1) moves every crease by (0,0,-2).
                    var moveBackMatrix = Matrix.CreateTranslation(-behavior.Thickness * normal);

                    offsetCreases = new List<ITrimmedCurve>();

                    // Each crease is copied with the translation, and the stored Creases are left
                    // unchanged.
                    foreach (var curve in Creases)
                    {
                        var trimmedCurve = TrimmedCurve.Create(curve, moveBackMatrix);
                        offsetCreases.Add(trimmedCurve);
                    }
                }

                return offsetCreases;
            }
        }

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public new void Update()
        {
            // The base update runs first. The two caches are then cleared so the next read
            // recomputes them from current data.
            base.Update();

            offsetFace = null; // since this is derived from other design data we need to invalidate these return values on update.
            offsetCreases = null;
        }

        //--------------- implementation of IHasIndirectParentBody interface ---------------
        public INominalBody ParentBody
        {
            get
            {
                if (Face != null)
                {
                    return Face.Parent;
                }

                return null;
            }
        }

        /// <summary>
        /// True only when the body is the immediate parent of Face. The body is dereferenced, so it
        /// must not be null.
        /// </summary>
        public bool IsParentBody(INominalBody body)
        {
            return body.IsImmediateParentOf(Face);
        }

        /// <summary>
        /// Returns null unless the target part is folded sheet metal and the face is alive. The
        /// face must also map to exactly one new face, the stored point must project onto that
        /// face, and both parameter curves there must be lines. Creases are copied with the
        /// identity matrix, so they keep their current positions.
        /// </summary>
        public IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            if (toPart.Type != PartType.SheetMetalFolded)
            {
                return null;
            }

            if (NominalHelper.IsAlive(this.Face))
            {
                ICollection<INominalFace> faces;
                if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Walk.Over(Face), out faces))
                {
                    // When the copy tracking yields no single face this is null and the copy is
                    // abandoned.
                    var newFace = CollectionHelper.SingleMemberOrDefault(faces);
                    if (newFace == null)
                    {
                        return null;
                    }

                    var modelerFace = newFace.ModelerFace;
                    // The stored point is projected so that the new UV parameters come from the
                    // copied face's own parametrisation.
                    var sfRessult = modelerFace.ProjectPointToSurface(Point);
                    if (sfRessult == null)
                    {
                        return null;
                    }

                    var utr = modelerFace.GetUParamCurve(sfRessult.Param.V);
                    var vtr = modelerFace.GetVParamCurve(sfRessult.Param.U);
                    var uline = utr.GetCurve<ILine>();
                    var vline = vtr.GetCurve<ILine>();

                    if (uline == null || vline == null)
                    {
                        return null;
                    }

                    var trCurves = new List<ITrimmedCurve>();

                    foreach (var curve in this.Creases)
                    {
                        var trimmedCurve = TrimmedCurve.Create(curve, Matrix.Identity);
                        trCurves.Add(trimmedCurve);
                    }

                    return new SheetMetalCrossBreakDef(toPart.Definition, newFace.Moniker, sfRessult.Param, sfRessult.Point, uline.Direction, vline.Direction, trCurves).GetEvaluation(toPart.Context);
                }
            }

            return null;
        }

        /// <summary>
        /// The first call for a face stores the given collection itself. A later call for the same
        /// face merges both crease sets into a new Set, which drops duplicates, and replaces the
        /// entry. The up flag always takes the latest call's value: if a face first gets true from
        /// one break and then false as another break's offset side, it ends up false.
        /// </summary>
        static void AddCreases(Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> dict, IFace face, bool up, ICollection<ITrimmedCurve> trCurves)
        {
            Pair<bool, ICollection<ITrimmedCurve>> crease;
            if (!dict.TryGetValue(face, out crease))
            {
                dict.Add(face, new Pair<bool, ICollection<ITrimmedCurve>>(up, trCurves));
            }
            else
            {
                Set<ITrimmedCurve> set = new Set<ITrimmedCurve>(crease.Second);
                set.AddRange(trCurves);
                dict.Remove(face);
                dict.Add(face, new Pair<bool, ICollection<ITrimmedCurve>>(up, set));
            }
        }
        /// <summary>
        /// Returns an empty dictionary when the body is null, its part is not folded sheet metal,
        /// or the part has no behavior. Each qualifying cross-break records its creases on its own
        /// face with up set to true, and translated copies on the relationship's other face with up
        /// set to false.
        /// </summary>
        public static Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> GetCreases(INominalBody nomBody)
        {
            Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> creases = new Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>>();

            if (nomBody == null)
            {
                return creases;
            }

            IPart part = nomBody.Parent;

            if (part.Type != PartType.SheetMetalFolded)
            {
                return creases;
            }
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
            if (behavior == null)
            {
                return creases;
            }

            foreach (ISheetMetalCrossBreak breakOcc in part.GetChildren<ISheetMetalCrossBreak>())
            {
                INominalFace nomFace = breakOcc.Face;

                // Cross-breaks on other bodies of the same part are skipped.
                if (nomFace.Parent != nomBody)
                {
                    continue;
                }

                IFace face = nomFace.ModelerFace;
                Point3D position = breakOcc.Frame.Origin;
                // The relationship is searched near the marker origin. Breaks without one
                // contribute nothing, not even their own face's creases.
                IOffsetRelationship relationship = OffsetRelationshipHelper.FindNearestThicknessRelationship(nomFace, behavior.Thickness, position);
                if (relationship == null)
                {
                    continue;
                }

                // Picks whichever face of the relationship is not the cross-break's face.
                IFace otherFace = ((relationship.FirstFace == nomFace) ? relationship.SecondFace : relationship.FirstFace).ModelerFace;
                ILine normalLine = face.NormalLine(position);

                // Uses the absolute offset against the normal at the origin, so the offset's sign
                // does not matter. For example, offset -1.5 with normal (0,0,1) gives a
                // translation of (0,0,-1.5).
                Matrix translateToOtherSide = Matrix.CreateTranslation(-Math.Abs(relationship.Offset) * normalLine.Direction);

                IList<ITrimmedCurve> otherFaceTrCurves = new List<ITrimmedCurve>();

                foreach (ITrimmedCurve trCurve in breakOcc.Creases)
                {
                    // move the crease to it's offset face.

                    otherFaceTrCurves.Add(TrimmedCurve.Create(trCurve, translateToOtherSide));
                }

                AddCreases(creases, face, true, breakOcc.Creases);
                AddCreases(creases, otherFace, false, otherFaceTrCurves);
            }

            return creases;
        }

        /// <summary>
        /// Reads and writes the definition directly, with no caching. Setting it does not clear
        /// OffsetCreases; only Update does that.
        /// </summary>
        public ICollection<ITrimmedCurve> Creases
        {
            set
            {
                Definition.Creases = value;
            }
            get
            {
                return Definition.Creases;
            }
        }
    }
}

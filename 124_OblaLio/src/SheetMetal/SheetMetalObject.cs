/*
 * Sheet-metal objects are evaluations whose definition stores monikers of faces; Faces resolves
 * those monikers in the object's context, and ReplaceFaces turns faces back into monikers in the
 * definition. The static lookups map a face, a set of faces or an edge to its owning object. They
 * take the face's master, scan the master part's children of the requested type for one whose
 * faces contain that master, then return the matching occurrence for the original face. The
 * edge-selection filters and the frame transform build on these lookups, and CreateOccurrence
 * wraps the object in SheetMetalObjectOcc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
    public abstract class SheetMetalObject : Evaluation, ISheetMetalObject
    {
        public IMoniker<ISheetMetalObject> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<ISheetMetalObject>(sourceContext);
        }

        /// <summary>
        /// Resolves against the object's own Context, whereas GetTargetMoniker takes a context from
        /// the caller.
        /// </summary>
        public IMoniker<ISheetMetalObject> Moniker { get { return base.GetMoniker<ISheetMetalObject>(base.Context); } }

        protected internal SheetMetalObject(IEvalContext context, ISheetMetalObjectDef def)
            : base(context, def)
        { }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast expects an ITransformInstance; any other instance kind throws
            // InvalidCastException.
            return new SheetMetalObjectOcc((ITransformInstance)instance, this);
        }

        public ISheetMetalObjectDef Definition { get { return (ISheetMetalObjectDef)base.Definition; } }

        public IPart Parent { get { return (IPart)base.Parent; } set { base.Parent = value; } }

        /// <summary>
        /// Resolved again from the definition's monikers on every access, so repeated Contains
        /// checks pay for resolution each time.
        /// </summary>
        public ICollection<INominalFace> Faces { get { return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(base.Context, Definition.Faces)); } }

        public void ReplaceFaces(ICollection<INominalFace> nomFaces)
        {
            Definition.ReplaceFaces(Evaluation.GetMonikers(nomFaces));
        }

        public static bool TryGetSheetMetalObject<TSheetMetalObject>(INominalFace nomFace, out TSheetMetalObject foundObj)
            where TSheetMetalObject : class, ISheetMetalObject
        {
            // Faces without sheet-metal behavior fail before any of the part's children are
            // searched.
            if (SheetMetalBehavior.GetBehavior(nomFace) == null)
                return TryGetHelper.Failed(out foundObj);
            // Matching uses the master face because the children come from the master's part; the
            // hit is then mapped back to nomFace's occurrence context.
            INominalFace master = Occurrence.GetMaster<INominalFace>(nomFace);
            // The first matching child wins; other objects sharing the face are ignored.
            foreach (TSheetMetalObject child in master.GetParent<IPart>().GetChildren<TSheetMetalObject>())
                if (child.Faces.Contains(master))
                {
                    foundObj = Occurrence.GetEquivalentOccurrence<TSheetMetalObject>(nomFace, child);
                    return true;
                }
            return TryGetHelper.Failed(out foundObj);
        }

        public static bool TryGetSheetMetalObject<TSheetMetalObject>(ICollection<INominalFace> nomFaces, out TSheetMetalObject commonObj)
            where TSheetMetalObject : class, ISheetMetalObject
        {
            // An empty collection skips the loop and returns true with commonObj still null.
            commonObj = null;
            foreach (INominalFace face in nomFaces)
            {
                TSheetMetalObject foundObj;
                if (!TryGetSheetMetalObject(face, out foundObj))
                    return TryGetHelper.Failed(out commonObj);
                if (commonObj == null)
                    commonObj = foundObj;
                else if (commonObj != foundObj)
                    return TryGetHelper.Failed(out commonObj);
            }
            return true;
        }

        public static bool TryGetAllSheetMetalObjects<TSheetMetalObject>(INominalFace nomFace, out ICollection<TSheetMetalObject> foundObjects)
            where TSheetMetalObject : class, ISheetMetalObject
        {
            if (SheetMetalBehavior.GetBehavior(nomFace) == null)
            {
                foundObjects = EmptyCollection<TSheetMetalObject>.Default;
                return false;
            }

            // Unlike the single-result lookup, this collects every child containing the face; on
            // no match it returns false with an empty new list.
            foundObjects = new List<TSheetMetalObject>();
            INominalFace master = Occurrence.GetMaster<INominalFace>(nomFace);
            foreach (TSheetMetalObject child in master.GetParent<IPart>().GetChildren<TSheetMetalObject>())
                if (child.Faces.Contains(master))
                    foundObjects.Add(Occurrence.GetEquivalentOccurrence<TSheetMetalObject>(nomFace, child));
            
            return foundObjects.Count > 0;
        }

        public static bool TryGetOneSheetMetalObject<TSheetMetalObject>(INominalEdge nomEdge, out TSheetMetalObject foundObj)
            where TSheetMetalObject : class, ISheetMetalObject
        {
            // Adjacent faces are tried in order, and the object of the first face that has one is
            // returned.
            foreach (INominalFace face in nomEdge.Faces)
                if (TryGetSheetMetalObject(face, out foundObj))
                    return true;

            return TryGetHelper.Failed(out foundObj);
        }

        public static void ExcludeEdgesOnSheetMetalObjects(ref ICollection<IEvaluation> selection)
        {
            ICollection<IEvaluation> filteredSelection = new List<IEvaluation>();
            foreach (var sel in selection)
            {
                // Non-edges are kept, deleted edges are dropped, and live edges are kept only when
                // no sheet-metal object owns them; e.g. {face F, deleted edge E1, owned edge E2}
                // becomes {F}.
                INominalEdge selEdge = sel as INominalEdge;

                if (selEdge != null && !selEdge.IsDeleted)
                {
                    ISheetMetalObject foundObj;
                    if (!TryGetOneSheetMetalObject(selEdge, out foundObj))
                        filteredSelection.Add(sel);
                }
                else if (selEdge == null)
                    filteredSelection.Add(sel);
            }
            // The caller's reference now points to a new list; the original collection is left
            // unchanged.
            selection = filteredSelection;
        }

        public static bool IsAllEdgesOnSheetMetalObjects(ICollection<IEvaluation> selection)
        {
            // True needs a non-empty selection in which every item is a live edge owned by some
            // sheet-metal object.
            if (selection.IsEmpty())
                return false;

            foreach (var sel in selection)
            {
                INominalEdge selEdge = sel as INominalEdge;

                if (selEdge != null && !selEdge.IsDeleted)
                {
                    ISheetMetalObject foundObj;
                    if (!TryGetOneSheetMetalObject(selEdge, out foundObj))
                        return false;
                }
                else
                    return false;
            }
            return true;
        }

        public static void TransformFrameOfSheetMetalObject(INominalBody masterBody, Matrix transform)
        {
            IPart masterPart = masterBody.GetParent<IPart>();
            // All targets are gathered before any frame is transformed.
            Dictionary<ISheetMetalHasFrame, INominalFace> sheetmetalObjs = new Dictionary<ISheetMetalHasFrame, INominalFace>();
            foreach (var sm in masterPart.GetChildren<ISheetMetalObject>())
            {
                if (sm is ISheetMetalHasFrame)
                {
                    INominalFace transformFace = null;
                    Set<INominalBody> allParentBody = new Set<INominalBody>();
                    foreach (var face in sm.Faces)
                    {
                        if (face != null && !face.IsDeleted)
                        {
                            // Parent bodies of live faces are recorded to tell whether the object
                            // spans more than one body.
                            allParentBody.Add(face.Parent);
                            if (face.Parent == masterBody)
                                transformFace = face;
                        }
                    }

                    if (transformFace != null)
                        sheetmetalObjs.Add(sm as ISheetMetalHasFrame, allParentBody.Count == 1 ? null : transformFace);
                }
            }

            foreach (var sm in sheetmetalObjs.Keys)
            {
                // Objects collected without a frame are skipped.
                if (sm.Frame != null)
                    sm.TransformFrame(transform, sheetmetalObjs[sm]);
            }
        }

        public INominalBody ParentBody
        {
            get
            {
                INominalBody parentBody;
                // Null unless every alive face lies on one common nominal body.
                if (!NominalHelper.TryGetCommonNominalBody(Faces.GetAliveNomFaces(), out parentBody))
                    return null;
                return parentBody;
            }
        }

        /// <summary>
        /// All() on an empty sequence is true, so an object with no alive faces counts as parented
        /// by any body.
        /// </summary>
        public bool IsParentBody(INominalBody body) { return Faces.GetAliveNomFaces().All(body.IsImmediateParentOf); }

        public abstract IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker);
    }
}

/*
 * Represents one member of a pattern as an evaluation whose definition stores the member's faces
 * as monikers, plus a transform. Create turns the faces into monikers, builds a definition under
 * the parent pattern's definition and evaluates it in the pattern's context. The face-based
 * queries (Faces, bounding box, body tests, parent body) resolve those monikers in this
 * evaluation's context on each call, so their results follow the current state of that context.
 * Occurrences of a member are built as PatternMemberOcc objects that wrap it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio
{
    public partial class PatternMember :
        Evaluation,
        IPatternMember,
        IHasIndirectParentBody
    {
        #region IPatternMember Members
        public static IPatternMember Create(IPattern parent, ICollection<INominalFace> faces)
        {
            Argument.IsNotNull(nameof (parent), parent);
            // Null faces become null monikers instead of being dropped, so positions in the
            // definition's list match positions in the input, and Faces later returns null at
            // those positions.
            IMoniker<INominalFace>[] monikerArray = ((IEnumerable<INominalFace>) faces).Select<INominalFace, IMoniker<INominalFace>>((System.Func<INominalFace, IMoniker<INominalFace>>) (nomFace =>
           {
               if (nomFace != null)
                   return nomFace.Moniker;
               else
                   return (IMoniker<INominalFace>) null;
           })).ToArray<IMoniker<INominalFace>>();
            PatternMemberDef patternMemberDef = new PatternMemberDef(parent.Definition, (IList<IMoniker<INominalFace>>) monikerArray);
            // The member is not constructed directly: the new definition is evaluated in the
            // parent's context, and the caller gets whatever evaluation that context yields for
            // it.
            return ((IPatternMemberDef) patternMemberDef).GetEvaluation(((IEvaluation) parent).Context);
        }

        protected internal PatternMember(IEvalContext context, IPatternMemberDef def) : base(context, (IDefinition) def)
        {
        }

        public new IMoniker<IPatternMember> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPatternMember>(sourceContext);
        }

        public new IMoniker<IPatternMember> Moniker
        {
            get
            {
                return this.GetMoniker<IPatternMember>(((IEvaluation) this).Context);
            }
        }

        public new IPatternMemberDef Definition
        {
            get
            {
                return (IPatternMemberDef) base.Definition;
            }
        }

        IPatternBase IPatternMemberBase.Pattern
        {
            get
            {
                return (IPatternBase) this.Parent;
            }
        }

        public IPattern Parent
        {
            get
            {
                return (IPattern) ((IEvaluation) this).Parent;
            }
            set
            {
                ((IEvaluation) this).Parent = (IEvaluation) value;
            }
        }
        #endregion

        #region IBounded Members
        Box IBounded.GetBoundingBox(Matrix transform)
        {
            // Starts from the default box and adds the box of each non-null face under the same
            // transform; with no faces the default box is returned unchanged.
            Box empty = default(Box);
            foreach (INominalFace face in (IEnumerable<INominalFace>) this.Faces)
            {
                if (face != null)
                    empty += ((IBounded) face).GetBoundingBox(transform);
            }
            return empty;
        }
        #endregion

        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence) new PatternMemberOcc((ITransformInstance) instance, this);
        }

        /// <summary>
        /// The transform is read from and written to the definition; this evaluation keeps no
        /// separate copy.
        /// </summary>
        public Matrix Transform
        {
            get
            {
                return this.Definition.Transform;
            }
            set
            {
                this.Definition.Transform = value;
            }
        }

        /// <summary>
        /// Fallback for bodies without a definition: each stored face moniker is resolved in this
        /// context, and the result is true as soon as one resolved face has the body as its
        /// immediate parent; null monikers and unresolved faces are skipped.
        /// </summary>
        private bool IsPatternOfBodyEval(INominalBody nomBody)
        {
            if (nomBody == null)
                return false;
            IEvalContext context = ((IEvaluation) this).Context;
            IList<IMoniker<INominalFace>> faces = this.Definition.Faces;
            if (faces == null || faces.Count < 1)
                return false;
            foreach (IMoniker<INominalFace> moniker in (IEnumerable<IMoniker<INominalFace>>) faces)
            {
                if (moniker != null)
                {
                    INominalFace nominalFace = moniker.Resolve(context);
                    if (nominalFace != null && nomBody.IsImmediateParentOf((IEvaluation) nominalFace))
                        return true;
                }
            }
            return false;
        }

        public bool IsPatternOfBody(INominalBody nomBody)
        {
            if (nomBody == null)
                return false;
            // When the body has a definition, the test runs on definitions without resolving any
            // face; only bodies without a definition use the evaluation-level check.
            INominalBodyDef definition = nomBody.Definition;
            if (definition != null)
                return this.Definition.IsPatternOfBody(definition);
            return this.IsPatternOfBodyEval(nomBody);
        }

        public IList<INominalFace> Faces
        {
            get
            {
                IEvalContext context = ((IEvaluation) this).Context;
                IList<IMoniker<INominalFace>> faces = this.Definition.Faces;
                if (faces == null)
                    return (IList<INominalFace>) EmptyList<INominalFace>.Default;
                int count = faces.Count;
                if (count < 1)
                    return (IList<INominalFace>) EmptyList<INominalFace>.Default;
                // The array has the same length and order as the moniker list; null monikers stay
                // null, and a moniker that does not resolve also yields null, so callers must
                // expect null entries.
                INominalFace[] nominalFaceArray = new INominalFace[count];
                int index = 0;
                foreach (IMoniker<INominalFace> moniker in (IEnumerable<IMoniker<INominalFace>>) faces)
                {
                    if (moniker == null)
                        nominalFaceArray[index++] = (INominalFace) null;
                    else
                        nominalFaceArray[index++] = moniker.Resolve(context);
                }
                return (IList<INominalFace>) nominalFaceArray;
            }
        }

        /// <summary>
        /// If a sheet-metal tab of the first alive face's part has all its faces in the alive set,
        /// that tab's FaceGroup2 faces are removed from the set first (first matching tab only);
        /// the parent of the first remaining face is returned, or null if none remain. Example:
        /// alive faces A, B, C with a matching tab whose FaceGroup2 holds A gives the parent of B.
        /// </summary>
        public INominalBody ParentBody
        {
            get
            {
                ICollection<INominalFace> aliveNomFaces = NominalHelper.GetAliveNomFaces(this.Faces);
                if (aliveNomFaces.Count > 0)
                {
                    foreach (ISheetMetalTab child in CollectionHelper.GetFirstMember<INominalFace>((IEnumerable<INominalFace>) aliveNomFaces).GetParent<IPart>().GetChildren<ISheetMetalTab>())
                    {
                        if (CollectionHelper.ContainsAll<INominalFace>(aliveNomFaces, child.Faces))
                        {
                            foreach (INominalFace nominalFace in child.FaceGroup2)
                                aliveNomFaces.Remove(nominalFace);
                            break;
                        }
                    }
                }
                foreach (INominalFace nominalFace in (IEnumerable<INominalFace>) aliveNomFaces)
                    return nominalFace.Parent;
                return (INominalBody) null;
            }
        }

        public bool IsParentBody(INominalBody body)
        {
            // Every alive face must have the body as its immediate parent; with no alive faces,
            // All returns true for any body.
            return ((IEnumerable<INominalFace>) NominalHelper.GetAliveNomFaces(this.Faces)).All<INominalFace>(new System.Func<INominalFace, bool>(body.IsImmediateParentOf));
        }

        /// <summary>
        /// Nothing is copied here: a copied body gets its patterns, with a new member for each
        /// member whose faces all exist in the copy, from the body copy itself.
        /// </summary>
        public IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            return null;
        }
    }
}

/*
 * Evaluated view of a composite face relationship that reads and writes its faces, origin and
 * direction through the CompositeFaceRelationshipDef it was created from. Create and
 * CopyForCopiedBody build a new definition on a master part and return its evaluation. AddFace,
 * RemoveFace, Transform and the Origin and Direction setters pass their changes on to that
 * definition. Update records the latest update state of each face that is not deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class CompositeFaceRelationship : Evaluation, ICompositeFaceRelationship, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ICompositeRelationship, IHasAxis, IHasOrigin, IHasDirection, IHasIndirectParentBody, ITransformable
    {
        /// <summary>
        /// Null when the alive faces do not share one nominal body, as NominalHelper decides.
        /// </summary>
        public INominalBody ParentBody
        {
            get
            {
                INominalBody commonNominalBody;
                if (!NominalHelper.TryGetCommonNominalBody(NominalHelper.GetAliveNomFaces(this.Faces), out commonNominalBody))
                    return (INominalBody)null;
                return commonNominalBody;
            }
        }

        /// <summary>
        /// True only when the body is the immediate parent of every alive face; with no alive faces
        /// Enumerable.All yields true.
        /// </summary>
        public bool IsParentBody(INominalBody body)
        {
            return Enumerable.All<INominalFace>((IEnumerable<INominalFace>)NominalHelper.GetAliveNomFaces(this.Faces), new Func<INominalFace, bool>(((IEvaluation)body).IsImmediateParentOf));
        }

        /// <summary>
        /// Rejects a null parent through Argument.IsNotNull, works on the master of the part and
        /// skips null faces. It builds the definition from the face monikers and returns that
        /// definition's evaluation in the master part's context.
        /// </summary>
        public static ICompositeFaceRelationship Create(IPart parent, ICollection<INominalFace> nomFaces, Point3D origin, Direction direction)
        {
            Argument.IsNotNull(nameof(parent), (object)parent);
            parent = Occurrence.GetMaster<IPart>(parent);
            IList<IMoniker<INominalFace>> monikers = new List<IMoniker<INominalFace>>();
            foreach (INominalFace nomFace in (IEnumerable<INominalFace>)nomFaces)
            {
                if (nomFace != null)
                {
                    Occurrence.GetMaster<INominalBody>(nomFace.Parent);
                    monikers.Add(nomFace.Moniker);
                }
            }
            return new CompositeFaceRelationshipDef(parent.Definition, (ICollection<IMoniker<INominalFace>>)monikers, origin, direction).GetEvaluation(parent.Context);
        }
        /// <summary>
        /// Maps each face to its last seen update state; Update adds or overwrites entries for live
        /// faces and removes entries for deleted ones.
        /// </summary>
        private readonly Dictionary<INominalFace, IUpdateState> updateStates = new Dictionary<INominalFace, IUpdateState>();
        protected internal CompositeFaceRelationship(IEvalContext context, ICompositeFaceRelationshipDef def)
          : base(context, (IDefinition)def)
        {

        }

        public ICompositeFaceRelationshipDef Definition
        {
            get
            {
                return (ICompositeFaceRelationshipDef)base.Definition;
            }
        }

        IDefinition IEvaluation.Definition
        {
            get
            {
                return base.Definition;
            }
        }
        /// <summary>
        /// Returns null, so this relationship yields no occurrence for an instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)null;
        }

        public void Update()
        {
            base.Update();
            foreach (INominalFace nomFace in this.Faces)
            {
                if (nomFace != null)
                {
                    if (((IDeleteStateProvider)nomFace).IsDeleted)
                        this.updateStates.Remove(nomFace);
                    else
                        this.updateStates[nomFace] = ((IEvaluation)nomFace).UpdateState;
                }
            }
        }
        /// <summary>
        /// Built anew on each read from the definition's current origin and direction.
        /// </summary>
        public virtual ILine Axis
        {
            get
            {
                return (ILine)new Line(this.Origin, this.Direction);
            }
        }

        public virtual Point3D Origin
        {
            get
            {
                return this.Definition.Origin;
            }
            set
            {
                this.Definition.Origin = value;
            }
        }

        public Direction Direction
        {
            get
            {
                return this.Definition.Direction;
            }
            set
            {
                this.Definition.Direction = value;
            }
        }

        public ICollection<INominalFace> Faces
        {
            get
            {
                return EvalContext.GetEvaluations<INominalFace>(this.Context, this.Definition.Faces);
            }
        }

        /// <summary>
        /// Checks the evaluated faces first, so a face already present is not added to the
        /// definition a second time.
        /// </summary>
        public void AddFace(INominalFace nomFace)
        {
            if (this.Faces.Contains(nomFace))
                return;
            this.Definition.AddFace(nomFace.Moniker);
        }

        public void RemoveFace(INominalFace nomFace)
        {
            if (!this.Faces.Contains(nomFace))
                return;
            this.Definition.RemoveFace(nomFace.Moniker);
        }

        public void Transform(Matrix trans)
        {
            this.Definition.Transform(trans);
        }

        public ICompositeFaceRelationship CreateClone(IPart parent, ICollection<INominalFace> nomFaces, ICollection<INominalFace> originalFaces, Point3D origin, Direction direction)
        {
            return CompositeFaceRelationship.Create(parent, nomFaces, origin, direction);
        }
        /// <summary>
        /// Maps this relationship's faces to their counterparts on the copied body and builds a new
        /// relationship on the copy's parent part; it returns null when that mapping fails.
        /// </summary>
        public virtual IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            ICollection<INominalFace> nomFaces;
            if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, this.Faces, out nomFaces))
                return CompositeFaceRelationship.Create((IPart)copyBody.Parent, nomFaces, this.Origin, this.Direction);
            return (IHasIndirectParentBody)null;
        }
    }
}

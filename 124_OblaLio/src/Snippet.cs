/*
 * Ties a point to a nominal face of a part. The definition stores the face's moniker and the point
 * in master coordinates. Create and GetSnippet both work on master objects and hand back the
 * equivalent occurrence for the caller's context. SnippetOcc is a read-only view that maps the
 * master's point and midpoint through its transform from master. The midpoint is computed lazily
 * on the master, cleared by Update and rebuilt on the next read.
 */
#pragma warning disable 1591

namespace OblaLio
{
    using Geometry;
    using Modeler;
    using Properties;

    public class Snippet : Evaluation, ISnippet
    {
        /// <summary>
        /// Checked by Midpoint before the cached midpoint is used.
        /// </summary>
        CachedDataState cachedDataState;
        /// <summary>
        /// Null until Midpoint is first read, and set back to null by Update so the next read
        /// recomputes it.
        /// </summary>
        Point3D? midpoint;

        protected internal Snippet(IEvalContext context, ISnippetDef def) : base(context, def) { }

        public sealed override IOccurrence CreateOccurrence (IInstance instance)
        {
            return new SnippetOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Adds the reference face's update state, so the snippet's state includes that face's
        /// state.
        /// </summary>
        public void RecordUpdateState (IUpdateState state)
        {
            base.RecordUpdateState(state);
            state.AddState(ReferenceFace.UpdateState);
        }
        public IMoniker<ISnippet> GetTargetMoniker (IEvalContext sourceContext)
        {
            return GetMoniker<ISnippet>(sourceContext);
        }

        public IMoniker<ISnippet> Moniker
        {
            get { return GetMoniker<ISnippet>(Context); }
        }

        public new ISnippetDef Definition
        {
            get { return (ISnippetDef)definition; }
        }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        public new void Update()
        {
            base.Update();
            midpoint = null;
        }

        /// <summary>
        /// The parent and the face are both reduced to their masters. For a part occurrence, the
        /// point is carried through the inverse of its transform from master, so the stored point
        /// is in master space. The new snippet is returned as its equivalent occurrence for parent.
        /// refNomFace is not checked for null here.
        /// </summary>
        public static ISnippet Create (IPart parent, INominalFace refNomFace, Point3D point)
        {
            Argument.IsNotNull("parent", parent);
            IPart defParent = Occurrence.GetMaster<IPart>(parent);
            INominalFace defRefNomFace = Occurrence.GetMaster<INominalFace>(refNomFace);
            IPartOcc parentOcc = parent as IPartOcc;
            Point3D pt = point;
            if (parentOcc != null)
            {
                defParent = parentOcc.Master;
                pt = parentOcc.TransformFromMaster.Inverse * point;
            }
            ISnippet sn = new SnippetDef(defParent.Definition, defRefNomFace.Moniker, pt).GetEvaluation(defParent.Context);
            return Occurrence.GetEquivalentOccurrence<ISnippet>(parent, sn);
        }

        /// <summary>
        /// Searches the children of the face's master part for the first snippet whose reference
        /// face is that master face. It returns the match as the equivalent occurrence for nomFace.
        /// A null or deleted face, or no match, gives null.
        /// </summary>
        public static ISnippet GetSnippet (INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted)
                return null;
            INominalFace defFace = Occurrence.GetMaster<INominalFace>(nomFace);
            IPart defParent = defFace.GetParent<IPart>();
            foreach (ISnippet sn in defParent.GetChildren<ISnippet>())
            {
                if (sn.ReferenceFace == defFace)
                    return Occurrence.GetEquivalentOccurrence<ISnippet>(nomFace, sn);
            }
            return null;
        }

        public INominalFace ReferenceFace
        {
            get { return Definition.ReferenceFace.Resolve(this.Context); }
            // Stores only the face's moniker, which the getter resolves again in this snippet's
            // context.
            set { Definition.ReferenceFace = value.Moniker;  }
        }

        public Point3D Point
        {
            get { return Definition.Point; }
        }

        /// <summary>
        /// The center of the face's untransformed bounding box may lie off the face, so it is
        /// projected onto the face. The result is cached until the next Update.
        /// </summary>
        public Point3D Midpoint
        {
            get { CheckUpdate();
                  if (this.midpoint == null)
                  {
                      Box box = this.ReferenceFace.GetBoundingBox(Matrix.Identity);
                      this.midpoint = this.ReferenceFace.ProjectPoint(box.Center);
                  }
                  return (Point3D)this.midpoint;
                }
        }
    }

    /// <summary>
    /// Lets a snippet be seen inside an instance. Every value is derived from the original or
    /// master through the occurrence's transform, and the parent and face setters throw.
    /// </summary>
    public class SnippetOcc : TransformOcc, ISnippetOcc
    {
        public SnippetOcc(ITransformInstance instance, ISnippet original) : base(instance, original) { }

        public new ISnippet Original
        {
            get { return (ISnippet)base.Original; }
        }

        public new ISnippet Master
        {
            get { return (ISnippet)base.Master; }
        }
        public IMoniker<ISnippet> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISnippet>(sourceContext);
        }

        public IMoniker<ISnippet> Moniker
        {
            get { return GetMoniker<ISnippet>(Context); }
        }

        public new ISnippetDef Definition
        {
            get { return (ISnippetDef)base.Definition; }
        }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { throw ErrorNotSupported; }
        }


        public sealed override IOccurrence CreateOccurrence (IInstance instance)
        {
            return new SnippetOcc((ITransformInstance)instance, this);
        }

        public INominalFace ReferenceFace
        {
            // Returns this occurrence's counterpart of the original's reference face, so the face
            // and the snippet share one context.
            get { return GetOccurrence<INominalFace>(Original.ReferenceFace); }
            set { throw ErrorNotSupported; }
        }

        public Point3D Point
        {
            // The master's point is stored in master space, so the transform from master places it
            // in this occurrence.
            get { return TransformFromMaster * Master.Point; }
        }

        public Point3D Midpoint
        {
            get { return TransformFromMaster * Master.Midpoint; }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using JetBrains.Annotations;

namespace OblaLio
{
    /// <summary>
    /// Evaluation of a group of faces in a part that must share mesh topology within Tolerance. The
    /// faces are held as monikers in the definition, not as live face objects.
    /// </summary>
    public class SharedTopologyFaceGroup : Evaluation, ISharedTopologyFaceGroup
    {
        [NotNull]
        private CachedDataState cachedDataState;

        /// <summary>
        ///     Protection to make sure that users do not directly create this type
        /// </summary>
        protected internal SharedTopologyFaceGroup(IEvalContext context, [NotNull] ISharedTopologyFaceGroupDef def)
            : base(context, def)
        {
        }

        /// <summary>
        ///     Creates an occurrence in the specified context. This method must not be called directly. To obtain the occurrence
        ///     for an evaluation use Occurrence.GetEquivalentOccurrence.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast throws if the instance is not an ITransformInstance, so occurrences can
            // only be created under transform instances.
            return new SharedTopologyFaceGroupOcc((ITransformInstance)instance, this);
        }


        /// <summary>
        ///     Adds states of unit objects (things that can be replaced by structural operations) contained by this object.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            //Because we're using the face (and not its Def), any structural operation
            //on it will trigger re-evaluation of the SharedTopologyFaceGroup
            foreach (INominalFace face in Faces)
                state.AddState(face.UpdateState);
        }

        public IMoniker<ISharedTopologyFaceGroup> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISharedTopologyFaceGroup>(sourceContext);
        }

        public IMoniker<ISharedTopologyFaceGroup> Moniker
        {
            get { return GetMoniker<ISharedTopologyFaceGroup>(Context); }
        }

        public new ISharedTopologyFaceGroupDef Definition
        {
            get { return (ISharedTopologyFaceGroupDef)base.Definition; }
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
        }

        public static ISharedTopologyFaceGroup Create(IPart parent, ICollection<INominalFace> nomFaces, double tol)
        {
            Argument.IsNotNull("parent", parent);
            // The definition is always built on the master part and evaluated in the master's
            // context. It is then mapped back to the given parent, so callers get the group in
            // their own instance's frame.
            var master = Occurrence.GetMaster<IPart>(parent);
            var def = new SharedTopologyFaceGroupDef(master.Definition, GetMonikers(nomFaces), tol) as ISharedTopologyFaceGroupDef;
            var eval = def.GetEvaluation(master.Context);
            return Occurrence.GetEquivalentOccurrence<ISharedTopologyFaceGroup>(parent, eval);
        }

        /// <summary>
        ///     Gets the <see cref="ISharedTopologyFaceGroup" /> to which the face belongs (if any)
        /// </summary>
        /// <named>
        ///     GetControl
        /// </named>
        /// 
        public static ISharedTopologyFaceGroup GetControl(INominalFace nomFace)
        {   
            //validity checks - If the face is Null or deleted, just return Null. 
            if ((null == nomFace) || (nomFace).IsDeleted)
                return null;

            // Walks up from the face's master to its root part and searches only that root's
            // direct group children. The first group that contains the face wins, so a face in two
            // groups always reports the earlier one.
            foreach (ISharedTopologyFaceGroup group in Occurrence.GetMaster<INominalFace>(nomFace).GetParent<IPart>().Parent.RootPart.GetChildren<ISharedTopologyFaceGroup>())
            {
                if (group.Faces.Contains(nomFace))
                    return Occurrence.GetEquivalentOccurrence<ISharedTopologyFaceGroup>(nomFace, group);
            }
            return null; //Nothing found, return null
        }

        /// <summary>
        /// This overload searches the given root part directly instead of deriving it from the
        /// face.
        /// </summary>
        public static ISharedTopologyFaceGroup GetControl(IPart rootPart, INominalFace nomFace)
        {
            //validity checks - If the face is Null or deleted, just return Null. 
            if ((null == nomFace) || (nomFace).IsDeleted)
                return null;

            foreach (ISharedTopologyFaceGroup group in rootPart.GetChildren<ISharedTopologyFaceGroup>())
            {
                if (group.Faces.Contains(nomFace))
                    return Occurrence.GetEquivalentOccurrence<ISharedTopologyFaceGroup>(nomFace, group);
            }
            return null; //Nothing found, return Null
        }

        public ICollection<INominalFace> Faces
        {
            get
            {
                // The faces are resolved again from the definition's monikers on every get, so the
                // result tracks later changes to the definition.
                return EvalContext.GetEvaluations<INominalFace>(Context, Definition.Faces).CreateNonNull();
            }
        }

        public void RemoveFaces(ICollection<INominalFace> nomFaces)
        {
            // The removal is applied to the shared definition, so every occurrence of this group
            // sees it.
            Definition.RemoveFaces(GetMonikers(nomFaces));
        }

        /// <summary>
        /// Returns the combined tolerance of the shared faces. 
        /// </summary>
        public double Tolerance { get { return Definition.Tolerance; } }

        public void ClearCache()
        {
            Definition.ClearCache();
        }
    }

    /// <summary>
    /// A view of a face group under a transform instance. Reads and removals forward to Original,
    /// and any faces are mapped into this instance.
    /// </summary>
    public class SharedTopologyFaceGroupOcc : TransformOcc, ISharedTopologyFaceGroupOcc
    {
        public SharedTopologyFaceGroupOcc(ITransformInstance instance, ISharedTopologyFaceGroup original)
            : base(instance, original)
        {
        }

        public new ISharedTopologyFaceGroup Original
        {
            get { return (ISharedTopologyFaceGroup)base.Original; }
        }

        public new ISharedTopologyFaceGroup Master
        {
            get { return (ISharedTopologyFaceGroup)base.Master; }
        }

        public IMoniker<ISharedTopologyFaceGroup> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISharedTopologyFaceGroup>(sourceContext);
        }

        public new IMoniker<ISharedTopologyFaceGroup> Moniker
        {
            get { return GetMoniker<ISharedTopologyFaceGroup>(Context); }
        }

        public new ISharedTopologyFaceGroupDef Definition
        {
            get { return (ISharedTopologyFaceGroupDef)base.Definition; }
        }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            // The parent of an occurrence follows from its instance and cannot be reassigned here.
            set { throw Occurrence.ErrorNotSupported; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SharedTopologyFaceGroupOcc((ITransformInstance)instance, this);
        }

        public void ClearCache()
        {
            Definition.ClearCache();
        }

        public ICollection<INominalFace> Faces
        {
            // The original's faces are mapped into this occurrence's instance.
            get { return GetOccurrences(Original.Faces); }
        }

        public void RemoveFaces(ICollection<INominalFace> nomFaces)
        {
            Original.RemoveFaces(nomFaces);
        }

        public double Tolerance
        {
            get { return Original.Tolerance; }
        }
    }
}

/*
 * Builds a workpiece body aspect from a parent nominal body and exposes its settings through the
 * stored definition. Create turns the contributing bodies, faces and optional custom shape into
 * monikers. It packs them with the type, frame and cushion into a definition and evaluates that
 * definition in the parent's context. The instance properties read and write the definition
 * directly. Contributing bodies and faces are resolved back from their monikers on each read, in
 * the aspect's own context.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    public class WorkpieceBodyAspect : Evaluation, IWorkpieceBodyAspect
    {
        /// <summary>
        /// Only parent, frame and cushion are required. A null contributing collection becomes an
        /// empty list, and null entries inside a collection are dropped, so a list of three bodies
        /// with one null stores two monikers.
        /// </summary>
        public static IWorkpieceBodyAspect Create(
            INominalBody parent, 
            WorkpieceType workpieceType, 
            IFrame frame, 
            IWorkpieceCushion cushion, 
            ICollection<INominalBody> contributingNomBodies, 
            ICollection<INominalFace> contributingNomFaces, 
            INominalBody customShape)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(frame), frame);
            Argument.IsNotNull(nameof(cushion), cushion);

            var contributingBodies = new List<IMoniker<INominalBody>>();
            if (contributingNomBodies != null)
            {
                foreach (var body in contributingNomBodies)
                {
                    if (body != null)
                    {
                        contributingBodies.Add(body.Moniker);
                    }
                }
            }

            var contributingFaces = new List<IMoniker<INominalFace>>();
            if (contributingNomFaces != null)
            {
                foreach (var face in contributingNomFaces)
                {
                    if (face != null)
                    {
                        contributingFaces.Add(face.Moniker);
                    }
                }
            }

            // The definition is built from the parent's definition rather than from the parent
            // itself. Evaluating it in the parent's context yields the aspect that is returned,
            // and a null custom shape is stored as a null moniker.
            return new WorkpieceBodyAspectDef(
                    parent: parent.Definition, 
                    workpieceType: workpieceType, 
                    frame: frame, 
                    cushion: cushion, 
                    contributingBodyMonikers: contributingBodies, 
                    contributingFaceMonikers: contributingFaces,
                    customShape: customShape != null ? customShape.Moniker : null)
                .GetEvaluation(parent.Context);
        }

        protected internal WorkpieceBodyAspect(IEvalContext context, IWorkpieceBodyAspectDef def) : base(context, def)
        {
        }
        public IMoniker<IWorkpieceBodyAspect> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IWorkpieceBodyAspect>(sourceContext);
        }
        public IMoniker<IWorkpieceBodyAspect> Moniker { get { return GetMoniker<IWorkpieceBodyAspect>(Context); } }

        public new IWorkpieceBodyAspectDef Definition { get { return (IWorkpieceBodyAspectDef)base.Definition; } }

        public new INominalBody Parent { get { return (INominalBody)base.Parent; } set { base.Parent = value; } }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public void Update()
        {
            base.Update();
        }

        /// <summary>
        /// The instance must be an ITransformInstance, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new WorkpieceBodyAspectOcc((ITransformInstance)instance, this);
        }



        // Interface implementation
        private WorkpieceBodyAspectDef WorkpieceBodyAspectDef { get { return (WorkpieceBodyAspectDef)Definition; } }

        public WorkpieceType WorkpieceType { get { return Definition.WorkpieceType; } set { Definition.WorkpieceType = value; } }

        public IFrame Frame { get { return Definition.Frame; } }

        public IWorkpieceCushion Cushion { get { return Definition.Cushion; } set { Definition.Cushion = value; } }

        /// <summary>
        /// Each read resolves the stored monikers in this aspect's context through
        /// EvalContext.GetEvaluations.
        /// </summary>
        public ICollection<INominalBody> ContributingBodies { get { return EvalContext.GetEvaluations(Context, Definition.ContributingBodies); } }
        public ICollection<INominalFace> ContributingFaces { get { return EvalContext.GetEvaluations(Context, Definition.ContributingFaces); } }
    }
}

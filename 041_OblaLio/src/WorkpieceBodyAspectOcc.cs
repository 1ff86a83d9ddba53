/*
 * Represents a workpiece body aspect as it appears under a transform instance. Type, frame and
 * cushion are forwarded to the master aspect, so setting them on an occurrence changes the master
 * itself. Contributing bodies and faces are instead resolved in the occurrence's own context, and
 * the parent cannot be reassigned through an occurrence.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
	public class WorkpieceBodyAspectOcc : Occurrence, IWorkpieceBodyAspectOcc
	{
		public WorkpieceBodyAspectOcc(ITransformInstance instance, IWorkpieceBodyAspect original) : base(instance, original)
		{
		}


		public new IWorkpieceBodyAspect Original
		{
			get
			{
				return (IWorkpieceBodyAspect)base.Original;
			}
		}
        public new IWorkpieceBodyAspect Master
        {
            get
            {
                return (IWorkpieceBodyAspect)base.Master;
            }
        }

        public IMoniker<IWorkpieceBodyAspect> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IWorkpieceBodyAspect>(sourceContext);
        }
        public IMoniker<IWorkpieceBodyAspect> Moniker { get { return GetMoniker<IWorkpieceBodyAspect>(Context); } }

        public new IWorkpieceBodyAspectDef Definition { get { return (IWorkpieceBodyAspectDef)base.Definition; } }

        /// <summary>
        /// Reassigning the parent is refused here; the setter on WorkpieceBodyAspect is the one
        /// that stores a new parent.
        /// </summary>
        public new INominalBody Parent { get { return (INominalBody)base.Parent; } set { throw Occurrence.ErrorNotSupported; } }

        /// <summary>
        /// Nesting wraps this occurrence as the original of the new one, so the instance must again
        /// be an ITransformInstance or the cast throws InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new WorkpieceBodyAspectOcc((ITransformInstance)instance, this);
        }
        public WorkpieceType WorkpieceType { get { return Master.WorkpieceType; } set { Master.WorkpieceType = value; } }

        public IFrame Frame { get { return Master.Frame; } }

        public IWorkpieceCushion Cushion { get { return Master.Cushion; } set { Master.Cushion = value; } }

        /// <summary>
        /// The master's contributing bodies and faces, resolved in this occurrence's context.
        /// </summary>
        public ICollection<INominalBody> ContributingBodies { get { return EvalContext.GetEvaluations(Context, Definition.ContributingBodies); } }
        public ICollection<INominalFace> ContributingFaces { get { return EvalContext.GetEvaluations(Context, Definition.ContributingFaces); } }
    }
}

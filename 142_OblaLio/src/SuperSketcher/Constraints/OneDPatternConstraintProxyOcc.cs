/*
 * Presents a one-dimensional pattern constraint proxy as an occurrence under a transform instance.
 * Original, Master and Definition only cast the base class's values, which throws
 * InvalidCastException on another type.
 */
using OblaLio.Sketch;

namespace OblaLio.SuperSketcher.Constraints
{
	public class OneDPatternConstraintProxyOcc : SketchConstraintProxyOcc, IOneDPatternConstraintProxyOcc
	{
        public OneDPatternConstraintProxyOcc(ITransformInstance instance, ISketchConstraintProxy original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Passes this occurrence as the new one's original, so occurrences nest; instance must be
        /// an ITransformInstance.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new OneDPatternConstraintProxyOcc((ITransformInstance)instance, this);
		}

		public new IOneDPatternConstraintProxy Original
		{
			get
			{
				return (IOneDPatternConstraintProxy)base.Original;
			}
		}

		public new IOneDPatternConstraintProxy Master
		{
			get
			{
				return (IOneDPatternConstraintProxy)base.Master;
			}
		}

		public new IOneDPatternConstraintProxyDef Definition
		{
			get
			{
				return (IOneDPatternConstraintProxyDef)base.Definition;
			}
		}
	}
}

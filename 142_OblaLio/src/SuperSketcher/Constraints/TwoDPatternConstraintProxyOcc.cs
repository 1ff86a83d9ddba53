/*
 * Presents a two-dimensional pattern constraint proxy as an occurrence under a transform instance.
 * Original, Master and Definition only cast the base class's values, which throws
 * InvalidCastException on another type.
 */
using OblaLio.Sketch;

namespace OblaLio.SuperSketcher.Constraints
{
	public class TwoDPatternConstraintProxyOcc : SketchConstraintProxyOcc, ITwoDPatternConstraintProxyOcc
	{
        public TwoDPatternConstraintProxyOcc(ITransformInstance instance, ISketchConstraintProxy original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Passes this occurrence as the new one's original, so occurrences nest; instance must be
        /// an ITransformInstance.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new TwoDPatternConstraintProxyOcc((ITransformInstance)instance, this);
		}

		public new ITwoDPatternConstraintProxy Original
		{
			get
			{
				return (ITwoDPatternConstraintProxy)base.Original;
			}
		}

		public new ITwoDPatternConstraintProxy Master
		{
			get
			{
				return (ITwoDPatternConstraintProxy)base.Master;
			}
		}

		public new ITwoDPatternConstraintProxyDef Definition
		{
			get
			{
				return (ITwoDPatternConstraintProxyDef)base.Definition;
			}
		}
	}
}

/*
 * Presents an equal-length constraint proxy as an occurrence under a transform instance. Original,
 * Master and Definition only cast the base class's values, which throws InvalidCastException on
 * another type.
 */
using OblaLio.Sketch;

namespace OblaLio.SuperSketcher.Constraints
{
	public class EqualLengthConstraintProxyOcc : SketchConstraintProxyOcc, IEqualLengthConstraintProxyOcc
	{
        public EqualLengthConstraintProxyOcc(ITransformInstance instance, ISketchConstraintProxy original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Passes this occurrence as the new one's original, so occurrences nest; instance must be
        /// an ITransformInstance.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new EqualLengthConstraintProxyOcc((ITransformInstance)instance, this);
		}

		public new IEqualLengthConstraintProxy Original
		{
			get
			{
				return (IEqualLengthConstraintProxy)base.Original;
			}
		}

		public new IEqualLengthConstraintProxy Master
		{
			get
			{
				return (IEqualLengthConstraintProxy)base.Master;
			}
		}

		public new IEqualLengthConstraintProxyDef Definition
		{
			get
			{
				return (IEqualLengthConstraintProxyDef)base.Definition;
			}
		}
	}
}

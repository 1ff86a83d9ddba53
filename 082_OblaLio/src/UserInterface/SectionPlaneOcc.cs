/*
 * Represents a section plane placed by a transform instance, deriving its plane from the master's
 * plane and narrowing inherited members to section-plane types.
 */
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    class SectionPlaneOcc : TransformOcc, ISectionPlaneOcc
    {
        public SectionPlaneOcc(ITransformInstance instance, ISectionPlane original) : base(instance, original)
        {

        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this occurrence as the original; the cast throws if the instance is not a
            // transform instance.
            return new SectionPlaneOcc((ITransformInstance)instance, this);
        }

        public OblaLio.Geometry.IPlane Plane
        {
            // Builds a new transformed copy on every read rather than caching one.
            get { return Master.Plane.CreateTransformedCopy(TransformFromMaster); }
        }

        public new OblaLio.IEvalSpace Parent
        {
            get
            {
                return (IEvalSpace)base.Parent;
            }
            set
            {
                // A non-null value must also implement IEvaluation, or the cast throws.
                base.Parent = (IEvaluation)value;
            }
        }

        new public ISectionPlane Original
        {
            get
            {
                return (ISectionPlane)base.Original;
            }
        }

        new public ISectionPlane Master
        {
            get
            {
                return (ISectionPlane)base.Master;
            }
        }
    }
}

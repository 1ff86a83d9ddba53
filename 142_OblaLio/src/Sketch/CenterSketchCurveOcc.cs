/*
 * Represents a center sketch curve seen through a transform instance. It narrows Original and
 * Master to ICenterSketchCurve and sends constraint-moniker writes to the master.
 */
namespace OblaLio.Sketch
{
    public partial class CenterSketchCurveOcc: SketchCurveOcc, ICenterSketchCurveOcc
    {

        public CenterSketchCurveOcc( ITransformInstance instance, ICenterSketchCurve original ) : base( instance, original ) {
        
        } 

        public new ICenterSketchCurve Original => ( ICenterSketchCurve ) base.Original; 

        public new ICenterSketchCurve Master => ( ICenterSketchCurve ) base.Master;

        /// <summary>
        /// The constraint moniker lives on the shared definition, so it is set through the master.
        /// </summary>
        public void SetConstraintMoniker( IMoniker<IEvaluation> moniker ) {
            Master.SetConstraintMoniker( moniker );
        }

        public ICircularPatternConstraintProxy GetCircularConstraintProxy() {
            // The master holds the circular constraint proxy, so it is fetched there and mapped
            // into this occurrence with GetEquivalentOccurrence.
            return GetEquivalentOccurrence( Master.GetCircularConstraintProxy() );
        }

        public override IOccurrence CreateOccurrence( IInstance instance ) {
            // Passing this as the original lets a further occurrence be built on top of this one.
            return new CenterSketchCurveOcc( (ITransformInstance) instance, this );
        }
    }
}

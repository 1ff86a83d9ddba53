/*
 * A SelectionHit that also carries a HandleHitTest, while target, point and cursor ray go straight
 * to the base constructor.
 */
namespace OblaLio.UserInterface
{
    public class HandleSelectionHit : SelectionHit
    {
        public readonly HandleHitTest HitTest;

        public HandleSelectionHit(object target, Geometry.Point3D point, HandleHitTest test, Geometry.ILine cursorRay) : base(target, point, cursorRay)
        {
            this.HitTest = test;
        }
    }
}

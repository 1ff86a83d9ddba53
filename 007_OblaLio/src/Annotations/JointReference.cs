/*
 * Side of the joint a weld applies to; EitherSide aliases NoSideSignificance.
 */
namespace OblaLio.Annotations
{
    public enum JointReference
    {
        None,
        ArrowSide,
        OtherSide,
        NoSideSignificance,
        EitherSide = NoSideSignificance
    }
}

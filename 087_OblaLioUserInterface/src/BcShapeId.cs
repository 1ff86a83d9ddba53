/*
 * Numbers the boundary-condition shape ids from 0 in declaration order, from BcArrow at 0 to
 * BcCylRotationArrowBiDirectionalHollow at 22.
 */
namespace OblaLio.UserInterface
{
    public enum BcShapeId
    {
        BcArrow,
        BcRotationArrow,
        BcSupportBall,
        BcSupportCylindrical,
        BcSupportHinged,
        BcSupportPlanar,
        BcRotationArrowFixed,
        BcRotationArrowNoAxis,
        BcRotationFreeArrow,
        BcArrowFree,
        BcArrowFixed,
        BcArrowThin,
        BcArrowFlow,
        BcArrowAllDirectionalSolid,
        BcArrowBiDirectionalSolid,
        BcArrowBiDirectionalHollow,
        BcArrowQuadDirectionalHollow,
        BcArrowDouble,
        BcArrowThinDouble,
        BcArrowThinWithPlane,
        BcCylRadialArrowSolid,
        BcCylRotationArrowBiDirectionalSolid,
        BcCylRotationArrowBiDirectionalHollow,
        /// <summary>
        /// The direction flip handle's spellings: the rotation arrow and the plain arrow.
        /// </summary>
        Rotation = BcRotationArrow,
        /// <summary>
        /// Arrow equals BcArrow (0) and Rotation equals BcRotationArrow (1), so neither adds a
        /// value. Inserting a member mid-list renumbers every member after it, which matters
        /// wherever these numbers are stored.
        /// </summary>
        Arrow = BcArrow
    }
}

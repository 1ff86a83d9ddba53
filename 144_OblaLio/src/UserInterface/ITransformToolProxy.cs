using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Evaluated transform tool options.
    /// </summary>
    interface ITransformToolProxy : IToolProxy
    {
        /// <summary>
        /// The handle axis used by the transform.
        /// </summary>
        HandleAxis HandleAxis { get; }

        bool IsRotate { get; }

        /// <summary>
        /// Bug #475627 [Hcr 20.0b3]
        /// insert:subd:center patch moves with the cube before clicking patch select button
        /// </summary>
        IFrame SelectionFrame { get; set; }

        IFrame HandleFrame { get; }

        /// <summary>
        /// Bug #463932 [HCR 20.0b3]
        /// main: cannot move subD patch by inputting number
        /// Because Inverse direction on handle provides us to inverse direction set by MoveX and MoveY.
        /// So we should inverse direction when calculate move vector.
        /// </summary>
        bool FlipX { get; }

        /// <summary>
        /// Flips Y the same way FlipX flips X.
        /// </summary>
        bool FlipY { get; }

        /// <summary>
        /// Whether the move is mirrored across SymmetricPlaneInTranslate.
        /// </summary>
        bool IsMoveSymmetric { get; }

        IPlane SymmetricPlaneInTranslate { get; set; }

        IFrame SymmetricFrameInFrontSide { get; }

        /// <summary>
        /// Null when no rotate evaluation is set.
        /// </summary>
        int? RotateEvaluationId { get; }

        IFrame RotateEvaluationFrame { get; }

        /// <summary>
        /// Whether the move is radial.
        /// </summary>
        bool IsRadialMove { get; }

        /// <summary>
        /// Whether the user set the direction.
        /// </summary>
        bool UserSetDirection { get; }

        IFrame PrincipalFrame { get; set; }
    }
}

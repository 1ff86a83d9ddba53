namespace OblaLio
{
    public enum RefImage2DTransformType
    {
        /// <summary>
        /// None is -1, so the zero default is N; values N through NW run 0 to 7.
        /// </summary>
        None = -1,
        N,
        NE,
        E,
        SE,
        S,
        SW,
        W,
        NW,
        /// <summary>
        /// The rotation members follow the eight compass handles.
        /// </summary>
        RotationCenter,
        RotationN,
        RotationNE,
        RotationE,
        RotationSE,
        RotationS,
        RotationSW,
        RotationW,
        RotationNW,
        Rotation,
        /// <summary>
        /// Every handle: the compass and rotation handles together.
        /// </summary>
        All
    }
}


namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Specifies how the selected body or face will move or be modified from an existing position.
    /// </summary>
    public enum TransformType
    {
        /// <summary>
        /// Move or resize the object along the X axis only.
        /// </summary>
        TranslateX,
        /// <summary>
        /// Move or resize the object along the Y axis only.
        /// </summary>
        TranslateY,
        /// <summary>
        /// Move or resize the object along the Z axis only.
        /// </summary>
        TranslateZ,
        /// <summary>
        /// Rotate the object about its X axis.
        /// </summary>
        RotateX,
        /// <summary>
        /// Rotate the object about its Y axis.
        /// </summary>
        RotateY,
        /// <summary>
        /// Rotate the object about its Z axis.
        /// </summary>
        RotateZ,
        /// <summary>
        /// Move or resize the object along both its X and Y axis.
        /// </summary>
        TranslateXY,
        /// <summary>
        /// Move or resize the object along both its X and Z axis.
        /// </summary>
        TranslateXZ,
        /// <summary>
        /// Move or resize the object along both its Y and Z axis.
        /// </summary>
        TranslateYZ
    }

}

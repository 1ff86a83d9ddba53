using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Specifies a value that indicates which direction is up for the Top View.
    /// </summary>
    public enum TopViewDirection
    {
        /// <summary>
        /// X Positive with Y Positive up.
        /// </summary>
        Z,
        /// <summary>
        /// X positive with Z positive up.
        /// </summary>
        Y,
        /// <summary>
        /// Z Positive with Y positive up.
        /// </summary>
        X,
        Normal = X,
        Clockwise = Y,
        CounterClockwise = Z,
        /// <summary>
        /// API V19's spellings of the three (its WorldOrientation UpIsZ, UpIsY, UpIsX).
        /// </summary>
        TopViewZ = Z,
        TopViewY = Y,
        TopViewX = X,
        // API V13's spellings: up is Z positive (Z), up is Y negative (Y).
        UpIsZPositive = Z,
        UpIsYNegative = Y,
        // The top view looked at from below (the next value).
        Bottom = 3,
        ToScreen = X,
    }
}

using OblaLio.Display;
using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    static class LocationPointHelper
    {
        /// <summary>
        /// Converts the internal text anchor to the public location point. Any value without a
        /// case, including Center, becomes Center.
        /// </summary>
        public static LocationPoint ToExternal(this TextAnchor anchor)
        {
            switch (anchor)
            {
                case TextAnchor.LeftSide:
                    return LocationPoint.LeftSide;
                case TextAnchor.TopSide:
                    return LocationPoint.TopSide;
                case TextAnchor.RightSide:
                    return LocationPoint.RightSide;
                case TextAnchor.BottomSide:
                    return LocationPoint.BottomSide;
                case TextAnchor.TopLeftCorner:
                    return LocationPoint.TopLeftCorner;
                case TextAnchor.TopRightCorner:
                    return LocationPoint.TopRightCorner;
                case TextAnchor.BottomLeftCorner:
                    return LocationPoint.BottomLeftCorner;
                case TextAnchor.BottomRightCorner:
                    return LocationPoint.BottomRightCorner;
                default:
                    return LocationPoint.Center;
            }
        }

        /// <summary>
        /// Same mapping from note anchor positions; unmatched values fall back to Center.
        /// </summary>
        public static LocationPoint ToExternal(this AnchorPosition anchor)
        {
            switch (anchor)
            {
                case AnchorPosition.Left:
                    return LocationPoint.LeftSide;
                case AnchorPosition.Top:
                    return LocationPoint.TopSide;
                case AnchorPosition.Right:
                    return LocationPoint.RightSide;
                case AnchorPosition.Bottom:
                    return LocationPoint.BottomSide;
                case AnchorPosition.TopLeft:
                    return LocationPoint.TopLeftCorner;
                case AnchorPosition.TopRight:
                    return LocationPoint.TopRightCorner;
                case AnchorPosition.BottomLeft:
                    return LocationPoint.BottomLeftCorner;
                case AnchorPosition.BottomRight:
                    return LocationPoint.BottomRightCorner;
                default:
                    return LocationPoint.Center;
            }
        }

        /// <summary>
        /// Reverse of the TextAnchor mapping, so converting there and back returns the same point
        /// for all nine positions.
        /// </summary>
        public static TextAnchor ToDisplayAnchor(this LocationPoint point)
        {
            switch (point)
            {
                case LocationPoint.LeftSide:
                    return TextAnchor.LeftSide;
                case LocationPoint.TopSide:
                    return TextAnchor.TopSide;
                case LocationPoint.RightSide:
                    return TextAnchor.RightSide;
                case LocationPoint.BottomSide:
                    return TextAnchor.BottomSide;
                case LocationPoint.TopLeftCorner:
                    return TextAnchor.TopLeftCorner;
                case LocationPoint.TopRightCorner:
                    return TextAnchor.TopRightCorner;
                case LocationPoint.BottomLeftCorner:
                    return TextAnchor.BottomLeftCorner;
                case LocationPoint.BottomRightCorner:
                    return TextAnchor.BottomRightCorner;
                default:
                    return TextAnchor.Center;
            }
        }

        /// <summary>
        /// Reverse of the AnchorPosition mapping; anything without a case becomes Center.
        /// </summary>
        public static AnchorPosition ToNoteAnchor(this LocationPoint point)
        {
            switch (point)
            {
                case LocationPoint.LeftSide:
                    return AnchorPosition.Left;
                case LocationPoint.TopSide:
                    return AnchorPosition.Top;
                case LocationPoint.RightSide:
                    return AnchorPosition.Right;
                case LocationPoint.BottomSide:
                    return AnchorPosition.Bottom;
                case LocationPoint.TopLeftCorner:
                    return AnchorPosition.TopLeft;
                case LocationPoint.TopRightCorner:
                    return AnchorPosition.TopRight;
                case LocationPoint.BottomLeftCorner:
                    return AnchorPosition.BottomLeft;
                case LocationPoint.BottomRightCorner:
                    return AnchorPosition.BottomRight;
                default:
                    return AnchorPosition.Center;
            }
        }
    }
}

/*
 * Classifies an AnchorPosition by row (top, bottom, vertical center) and by column (left, right,
 * horizontal center) as extension predicates, each returning true only for its three listed
 * positions and false for any other value.
 */
using OblaLio;

namespace OblaLio.Annotations
{
    public static class AnchorPositionExtensions
    {
        /// <summary>
        /// Only the top-row positions match; a value such as LeftCenter falls out of the switch and
        /// returns false.
        /// </summary>
        public static bool IsTop(this AnchorPosition anchorPosition)
        {
            switch (anchorPosition)
            {
                case AnchorPosition.LeftTop:
                case AnchorPosition.RightTop:
                case AnchorPosition.TopCenter:
                    return true;
            }
            return false;
        }

        public static bool IsBottom(this AnchorPosition anchorPosition)
        {
            switch (anchorPosition)
            {
                case AnchorPosition.LeftBottom:
                case AnchorPosition.RightBottom:
                case AnchorPosition.BottomCenter:
                    return true;
            }
            return false;
        }

        public static bool IsLeft(this AnchorPosition anchorPosition)
        {
            if (anchorPosition == AnchorPosition.LeftTop || anchorPosition == AnchorPosition.LeftBottom || anchorPosition == AnchorPosition.LeftCenter)
                return true;
            return false;
        }

        public static bool IsRight(this AnchorPosition anchorPosition)
        {
            if (anchorPosition == AnchorPosition.RightTop || anchorPosition == AnchorPosition.RightBottom || anchorPosition == AnchorPosition.RightCenter)
                return true;
            return false;
        }

        /// <summary>
        /// Vertical center means the middle row, so LeftCenter and RightCenter count but TopCenter
        /// does not.
        /// </summary>
        public static bool IsVerticalCenter(this AnchorPosition anchorPosition)
        {
            if (anchorPosition == AnchorPosition.LeftCenter || anchorPosition == AnchorPosition.Center || anchorPosition == AnchorPosition.RightCenter)
                return true;
            return false;
        }

        /// <summary>
        /// Horizontal center means the middle column; Center is the only position that also
        /// satisfies IsVerticalCenter.
        /// </summary>
        public static bool IsHorizontalCenter(this AnchorPosition anchorPosition)
        {
            if (anchorPosition == AnchorPosition.TopCenter || anchorPosition == AnchorPosition.BottomCenter || anchorPosition == AnchorPosition.Center)
                return true;
            return false;
        }
    }
}

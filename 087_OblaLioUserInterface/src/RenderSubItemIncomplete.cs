/*
 * Holds the display settings (visibility, color, fill, body type, styles, transform) for one
 * sub-item that belongs to a RenderItemIncomplete.
 */
using System.Drawing;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    class RenderSubItemIncomplete
    {
        internal RenderItemIncomplete item;
        internal ObjectId objectId;
        internal bool visible;
        internal Color color;
        internal FillStyle fillStyle;
        internal DesignBodyType bodyType;
        internal RenderingStyle renderingStyle;
        internal FinishStyle finishStyle;
        internal Matrix transform;

        /// <summary>
        /// Only the owner is set here, so visible starts as false until a caller sets it.
        /// </summary>
        internal RenderSubItemIncomplete(RenderItemIncomplete item)
        {
            this.item = item;
        }
    }

}

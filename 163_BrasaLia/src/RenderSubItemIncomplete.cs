/*
 * Data holder for one sub-item of a RenderItemIncomplete, recording its object id, visibility,
 * color, fill, body type, rendering and finish styles and transform, with the owning item fixed at
 * construction.
 */
using System.Drawing;
using DxWrapper;
using Preview;
using ColorValue = OblaLio.ColorValue;
using Matrix = OblaLio.Geometry.Matrix;

namespace BrasaLia
{
    internal class RenderSubItemIncomplete
    {
        internal RenderSubItemIncomplete(RenderItemIncomplete item)
        {
            this.item = item;
        }

        internal RenderItemIncomplete item;

        internal ObjectId objectId;

        internal bool visible;

        internal Color color;

        internal FillStyle fillStyle;

        internal DesignBodyType bodyType;

        internal RenderingStyle renderingStyle;

        internal FinishStyle finishStyle;

        internal Matrix transform;
    }
}

using System;

namespace OblaLio.Api.V23
{
    internal static class LayerHelper
    {
        public static Layer GetLayer(OblaLio.IHasLayer hasLayer)
        {
            return Layer.Wrap(hasLayer.Layer);
        }

        /// <summary>
        /// Gives the object a new layer, which must belong to the same document.
        /// </summary>
        public static void SetLayer(OblaLio.IHasLayer hasLayer, Layer value)
        {
            Argument.ObjectIsNotNull("value", value);

            OblaLio.ILayer layer = Layer.Unwrap("value", value);

            // A layer from another document is refused by comparing context references, so two
            // equal but separate contexts still count as different.
            if (!ReferenceEquals(layer.Context, hasLayer.Context))
            {
                throw new ArgumentException("The layer does belong to the correct document.");
            }

            hasLayer.Layer = layer;
        }
    }
}

using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Attribute table calls made on behalf of the scene.
    /// </summary>
    public static class AttributeTableHelper
    {
        /// <summary>
        /// Set while a render list is built (RenderList.BuildRenderList turns it on at the start and
        /// off in its finally block); one build runs at a time on the UI thread.
        /// </summary>
        private static bool attributePathBypass;

        /// <summary>
        /// Turns the attribute path bypass on for the span of a render list build and off again.
        /// </summary>
        public static void EnableAttributePathBypass(bool enable)
        {
            attributePathBypass = enable;
        }

        /// <summary>
        /// Adds the face colours the context's presentation stores for the instance path to the
        /// dictionary; a face already in the dictionary takes the stored colour.
        /// </summary>
        public static void AddAllColorOverrides(IEvalContext context, IInstance[] path, IDictionary<INominalFace, System.Drawing.Color> colors)
        {
            IAttributeTable table = AppearanceHelper.GetPresentation(context).AttributeTable;
            if (table == null)
                return;
            foreach (var pair in table.GetAttributesForPath<INominalFace, ColorAttribute>(path))
                colors[pair.Key] = pair.Value.Color;
        }
    }
}

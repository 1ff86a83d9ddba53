using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Call forms of the options group members that the tools use.
    /// </summary>
    public static class DynamicToolOptionsPanelGroupExtensions
    {
        /// <summary>
        /// The CAE tools' form: the wrap flag passes through to the container's layout flag.
        /// </summary>
        public static IOptionGroup CreateItemContainer(this IDynamicToolOptionsPanelGroup group, OptionGroupOrientation orientation, bool isWrapped)
        {
            return group.CreateItemContainer(orientation, isLayoutIndependent: isWrapped);
        }

        /// <summary>
        /// The HUD's form: an image given by bitmap or by the path of its image resource.
        /// </summary>
        public static IImageOption CreateImage(this IDynamicToolOptionsPanelGroup group, Image image, string path)
        {
            return group.CreateImage(image, path);
        }
    }
}

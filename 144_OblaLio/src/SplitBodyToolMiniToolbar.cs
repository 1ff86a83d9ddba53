/*
 * Builds a mini toolbar with two buttons, added by command name when it is constructed.
 */
using OblaLio.UICommands;

namespace OblaLio
{
    class SplitBodyToolMiniToolbar : DynamicMiniToolbar
    {
        public SplitBodyToolMiniToolbar()
        {
            ItemContainer.AddButton("IntersectMergeBodies");
            ItemContainer.AddButton("SplitBodyExtendFaces");
        }
    }
}

using Melmedex.Common.Interop.DSPartMgr;

using SyreNor.BRep;
using SyreNor.TransferComponents;

namespace SyreNor.Transfer
{
    /// <summary>
    /// The part manager part created first for a part master: the part component it came from,
    /// the part, and the creator that built its bodies (its instances share the creator's
    /// topology ids).
    /// </summary>
    internal class PartInfo
    {
        public PartInfo(TransferPartComponent partComponent, IPmPart part, BRepCreator creator)
        {
            PartComponent = partComponent;
            Part = part;
            Creator = creator;
        }

        public TransferPartComponent PartComponent { get; }

        public IPmPart Part { get; }

        public BRepCreator Creator { get; }
    }
}

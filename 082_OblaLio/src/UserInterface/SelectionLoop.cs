/*
 * Loop choices numbered 0 to 4; MaxLoopNumber equals TangentChain (2), below Extended and Legacy.
 */
namespace OblaLio.UserInterface
{
    public enum SelectionLoop
    {
        SideOne = 0,
        SideTwo,
        TangentChain,
        MaxLoopNumber = TangentChain,
        Extended = 3,
        Legacy = 4,
    }
}

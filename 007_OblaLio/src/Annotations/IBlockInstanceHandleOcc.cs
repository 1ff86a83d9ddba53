/*
 * Declares an occurrence of a block instance handle, typing Original and Master as
 * IBlockInstanceHandle.
 */
namespace OblaLio.Annotations
{
    public interface IBlockInstanceHandleOcc : IBlockInstanceHandle, IOccurrence<IBlockInstanceHandle>
    {
        new IBlockInstanceHandle Original { get; }

        IBlockInstanceHandle Master { get; }
    }
}

namespace Melmedex.Common.Interop.FECommandsModel
{
    public interface ICommandColl
    {
        /// <summary>The number of commands; the collection is indexed 1 through Count.</summary>
        uint Count { get; }

        ICommand this[uint index] { get; }
    }
}

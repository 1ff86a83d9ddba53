namespace OblaLio
{
    /// <summary>
    /// A part node of an imported structure that is read from a file of its own (a part of an
    /// assembly file): the path of that file.
    /// </summary>
    public interface IStructurePartNode : IStructureNode
    {
        /// <summary>
        /// The file the part is read from.
        /// </summary>
        string FilePath { get; }
    }
}

using System.IO;

namespace OblaLio.Commands
{
    /// <summary>
    /// Binary data that a command keeps with the document (import persistence, translator
    /// labels), saved and loaded through a stream and found again by its persistence id.
    /// </summary>
    public interface ICommandBinaryData
    {
        string FilePersistenceId { get; set; }
        void SaveToStream(BinaryWriter path);
        void LoadFromStream(BinaryReader path);
    }
}

using OblaLio.Api.V23;

namespace SyreNor.Utilities
{
    /// <summary>
    /// The refresh data stored for one part by an earlier transfer: the part and the timestamp it had.
    /// Its stream holds a version number, then the timestamp string ("0" forces a change).
    /// </summary>
    internal class PartRefreshData
    {
        public IPart Part { get; private set; }

        /// <summary>
        /// The serialized part timestamp of the earlier transfer.
        /// </summary>
        public string Timestamp { get; private set; }

        public void Initialize(StorageWrapper storage, string streamName, IPart part)
        {
            Part = part;
            using (StreamWrapper stream = storage.OpenStreamForRead(streamName))
            {
                StreamReader reader = new StreamReader(stream);
                reader.ReadInt32(); // version
                Timestamp = reader.ReadString();
            }
        }
    }
}

/*
 * Named section with an owner that yields its records from a FileReader and writes itself through
 * separate start-record, body and end-record calls.
 */
using System.Collections.Generic;
using System.IO;

namespace Idf30
{
    public interface ISection
    {
        string Name { get; }
        string Owner { get; }
        IEnumerable<IRecord> WalkRecords(FileReader fileReader);
        void WriteStartRecord(StreamWriter writer);
        void Write(StreamWriter writer);
        void WriteEndRecord(StreamWriter writer);
    }
}

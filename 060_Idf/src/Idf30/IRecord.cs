/*
 * Numbered record whose fields are enumerated one by one through WalkFields.
 */
using System.Collections.Generic;

namespace Idf30
{
    public interface IRecord
    {
        int RecordNumber { get; }
        IEnumerable<IField> WalkFields();
    }
}

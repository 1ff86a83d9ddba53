/*
 * Keeps binary data objects in a dictionary keyed by their persistence id. When an object arrives
 * without a usable id, it is given a short random one, which is also written back onto the object.
 * Lookups return null for unknown ids, and empty entries can be created under an id the caller
 * chooses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;

namespace OblaLio
{
    [Serializable()]
    public class CommandBinaryDataTable
    {

        public string AddCommandBinaryData(ICommandBinaryData commandBinaryData, bool force = false)
        {
            // An existing id is kept only if it is already a key or force is set. A non-null id
            // that is not yet in the table is discarded and replaced by a new one.
            if ((commandBinaryData.FilePersistenceId != null) && (_dictIdToBinaryData.ContainsKey(commandBinaryData.FilePersistenceId) || force))
            {
                _dictIdToBinaryData[commandBinaryData.FilePersistenceId] = commandBinaryData;
                return commandBinaryData.FilePersistenceId;
            }
            // The first dash-separated segment of a GUID string is its first 8 hex digits, for
            // example "3f2a9c1e". Add throws if such a short id ever matches an existing key.
            var guid = Guid.NewGuid().ToString().Split('-')[0];
            _dictIdToBinaryData.Add(guid, commandBinaryData);
            commandBinaryData.FilePersistenceId = guid;
            return guid;
        }

        public ICommandBinaryData GetCommandBinaryData(string id)
        {
            if (_dictIdToBinaryData.TryGetValue(id, out var data))
            {
                return data;
            }

            return null;
        }

        public IEnumerable<ICommandBinaryData> GetAllCommandBinaryDatas()
        {
            return _dictIdToBinaryData.Select(commandBinaryDataPair => commandBinaryDataPair.Value);
        }

        public ICommandBinaryData CreateAndAddBinaryData(string id)
        {
            var commandBinaryData = new ImportFilePersistenceData("");
            commandBinaryData.FilePersistenceId = id;
            // Indexer assignment replaces any entry already stored under id with the new empty
            // data.
            _dictIdToBinaryData[id] = commandBinaryData;
            return commandBinaryData;
        }

        Dictionary<string, ICommandBinaryData> _dictIdToBinaryData = new Dictionary<string, ICommandBinaryData>();
    }
}

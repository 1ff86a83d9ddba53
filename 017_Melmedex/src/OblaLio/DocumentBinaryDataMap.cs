/*
 * Stores binary data in a CommandBinaryDataTable and separately links evaluation ids to data ids.
 * Data can then be fetched either by its own id or through the evaluation it was added with.
 */
using System;
using System.Collections.Generic;


using OblaLio.Commands;

namespace OblaLio
{
    [Serializable()]
    public class DocumentBinaryDataMap
    {
        public DocumentBinaryDataMap()
        {
            _data = new CommandBinaryDataTable();
            _evalDataMap = new Dictionary<ObjectId, string>();
        }

        public void AddToMap(ICommandBinaryData data)
        {
            _data.AddCommandBinaryData(data);
        }

        public void AddToMap(IEvaluation eval, ICommandBinaryData data)
        {
            if (eval == null)
            {
                this.AddToMap(data);
                return;
            }
            // The table may assign a new id to the data, so FilePersistenceId is read only after
            // adding. Reading it first could link the evaluation to a replaced or null id.
            _data.AddCommandBinaryData(data);
            _evalDataMap[eval.Id] = data.FilePersistenceId;
        }

        public ICommandBinaryData GetData(string id)
        {
            return _data.GetCommandBinaryData(id);
        }

        public ICommandBinaryData GetData(IEvaluation eval)
        {
            // An evaluation that was never added with data yields null.
            if (!(_evalDataMap.TryGetValue(eval.Id, out var dataId)))
            {
                return null;
            }
            return _data.GetCommandBinaryData(dataId);
        }


        CommandBinaryDataTable _data;
        Dictionary<ObjectId, string> _evalDataMap;
    }
}

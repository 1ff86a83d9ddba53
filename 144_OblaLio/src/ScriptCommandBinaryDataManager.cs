/*
 * Gives the scripting context one shared, lazily created store of command binary data. Every call
 * passes straight to a single CommandBinaryDataTable keyed by string id, so entries here are not
 * split by document.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;
using VIS = OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Handles command binary data for a scripting context
    /// </summary>
    public class ScriptCommandBinaryDataManager : IScriptCommandDataManager
    {
        private ScriptCommandBinaryDataManager()
        {
        }


        private static ScriptCommandBinaryDataManager _instance;
        public static ScriptCommandBinaryDataManager Instance
        {
            get
            {
                return _instance ?? (_instance = new ScriptCommandBinaryDataManager());
            }
        }

        /// <summary>
        /// Holds every entry this manager handles; AddToMap, GetData, GetAllData and
        /// CreateAndAddBinaryData all read or write this one table.
        /// </summary>
        private readonly CommandBinaryDataTable _table = new CommandBinaryDataTable();

        public void AddToMap(ICommandBinaryData data)
        {
            _table.AddCommandBinaryData(data);
        }

        public ICommandBinaryData GetData(string id)
        {
            return _table.GetCommandBinaryData(id);
        }

        public IEnumerable<ICommandBinaryData> GetAllData()
        {
            return _table.GetAllCommandBinaryDatas();
        }

        public ICommandBinaryData CreateAndAddBinaryData(string id)
        {
            return _table.CreateAndAddBinaryData(id);
        }
    }
}

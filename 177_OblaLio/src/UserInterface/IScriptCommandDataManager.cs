/*
 * Keeps command binary data looked up by string id, with adding, fetching one or all entries, and
 * creating and adding in one call.
 */
using OblaLio.Commands;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.UserInterface
{
    public interface IScriptCommandDataManager
    {
        void AddToMap(ICommandBinaryData data, bool force = false);

        ICommandBinaryData GetData(string id);
        IEnumerable<ICommandBinaryData> GetAllData();
        ICommandBinaryData CreateAndAddBinaryData(string id);

    }
}

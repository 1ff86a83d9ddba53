/*
 * Records, per definition id, which kinds of unknown data were met, merging the kinds when one
 * definition is logged more than once.
 */
using System.Collections.Generic;

namespace OblaLio
{
    //A basic implementation of the log
    public class UnknownDataLog : IUnknownDataLog
    {
        private Dictionary<ObjectId, UnknownDataType> log = new Dictionary<ObjectId, UnknownDataType>();

        public UnknownDataLog()
        {
        }

        /// <summary>
        /// Null definitions are ignored. A repeat is ORed in, so logging UnknownDefinition and then
        /// UnknownDataInDefinition for one id leaves both flags set.
        /// </summary>
        private void LogUnknown(IDefinition def, UnknownDataType newUnknownType)
        {
            if (def == null)
                return;
            UnknownDataType prevUnknownType;
            if (log.TryGetValue(def.Id, out prevUnknownType))
                newUnknownType |= prevUnknownType;
            log[def.Id] = newUnknownType;
        }

        public void LogUnknownDefinition(IDefinition def)
        {
            LogUnknown(def, UnknownDataType.UnknownDefinition);
        }

        public void LogUnknownData(IDefinition def)
        {
            LogUnknown(def, UnknownDataType.UnknownDataInDefinition);
        }

        /// <summary>
        /// Returns the live dictionary, so later logging shows through it.
        /// </summary>
        public IDictionary<ObjectId, UnknownDataType> UnknownObjects
        {
            get
            {
                return log;
            }
        }

        public delegate void ReportStatistics(string path, IUnknownDataLog log);
    }
}

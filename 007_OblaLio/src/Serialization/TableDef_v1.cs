/*
 * Restores a table definition's grid, a moniker for its data source, an optional first and last
 * data source row and a data source type string. Deserialize fills these by key. GetRealObject
 * builds one TableDef from the proxy and caches it; SetObjectData passes the proxy to an existing
 * TableDef.
 */
using System.Runtime.Serialization;

using OblaLio.Annotations;

namespace OblaLio.Serialization
{
    internal class TableDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        private TableDef def;
        internal TableGrid grid;
        internal IMoniker<IEvaluation> dataSourceMoniker;
        /// <summary>
        /// Both row bounds are nullable, so either can be saved with no value.
        /// </summary>
        internal int? firstDataSourceRow;
        internal int? lastDataSourceRow;
        internal string dataSourceType;
        #endregion Fields

        #region IDeserializationProxy Members

        /// <summary>
        /// The two row reads name int? explicitly so the type matches the nullable fields.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue<TableGrid>(info, "grid", out this.grid);
            DeserializationProxy.GetValue<IMoniker<IEvaluation>>(info, "dataSourceMoniker", out this.dataSourceMoniker);
            DeserializationProxy.GetValue<int?>(info, "firstDataSourceRow", out this.firstDataSourceRow);
            DeserializationProxy.GetValue<int?>(info, "lastDataSourceRow", out this.lastDataSourceRow);
            DeserializationProxy.GetValue<string>(info, "dataSourceType", out this.dataSourceType);
        }

        public void SetObjectData(object obj)
        {
            ((TableDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// The first call creates the table; every later call returns the cached one.
        /// </summary>
        public object GetRealObject()
        {
            if (def == null)
                def = new TableDef(this);
            return def;
        }
        #endregion
    }
}

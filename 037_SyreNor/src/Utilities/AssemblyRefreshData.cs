using System;
using System.Collections.Generic;
using System.Globalization;
using OblaLio.Api.V23;
using RenbeNo;
using LanmeRen;
using SyreNor.TransferComponents;

namespace SyreNor.Utilities
{
    /// <summary>
    /// The refresh data of the whole assembly: the id table, the version and build date of the
    /// earlier transfer, the parameter values and the refresh data of each part.
    /// Its stream holds a version number, the assembly version, the build date (yyyyMMdd), the
    /// serialized id table, then the count of parameters and each parameter's name and value.
    /// With no stored data the version and date are this build's, so labels take the current form.
    /// </summary>
    internal class AssemblyRefreshData
    {
        public AssemblyRefreshData()
        {
            UsePartIds = true;
            AssyRefreshIdTable = new IdTable();
            PartToRefreshData = new Dictionary<IPart, List<PartRefreshData>>();
            PreviousAssemblyVersion = int.Parse(Versions.InternalVersionNoDotString, CultureInfo.InvariantCulture);
            SavedBuildDate = int.Parse(DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whether stored part paths are read as ids of the id table; cleared once a path is read as a moniker.
        /// </summary>
        public bool UsePartIds { get; set; }

        public IdTable AssyRefreshIdTable { get; set; }

        public Dictionary<IPart, List<PartRefreshData>> PartToRefreshData { get; private set; }

        /// <summary>
        /// Parameter values by name; null when the stored data held none.
        /// </summary>
        public Dictionary<string, double> Parameters { get; private set; }

        public int PreviousAssemblyVersion { get; private set; }

        public int SavedBuildDate { get; private set; }

        public void Initialize(StorageWrapper storage, string streamName)
        {
            using (StreamWrapper stream = storage.OpenStreamForRead(streamName))
            {
                StreamReader reader = new StreamReader(stream);
                reader.ReadInt32(); // version
                PreviousAssemblyVersion = reader.ReadInt32();
                SavedBuildDate = reader.ReadInt32();

                string idTableText = reader.ReadString();
                AssyRefreshIdTable = string.IsNullOrEmpty(idTableText) ? new IdTable() : IdTable.Deserialize(idTableText);

                int parameterCount = reader.ReadInt32();
                if (parameterCount > 0)
                {
                    Parameters = new Dictionary<string, double>(parameterCount);
                    for (int i = 0; i < parameterCount; i++)
                    {
                        string name = reader.ReadString();
                        Parameters[name] = reader.ReadDouble();
                    }
                }
            }
        }

        /// <summary>
        /// The id of a part or assembly component in the id table, as the text put before its name.
        /// </summary>
        public string GetUniqueId(ITransferComponent component)
        {
            return AssyRefreshIdTable.GetPartId(component).ToString(CultureInfo.InvariantCulture);
        }
    }
}

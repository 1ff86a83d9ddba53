/*
 * Keeps a process-wide set of hole parameter tables, each read from an XML file through
 * HoleParameterTableProxy and keyed by its file name without extension. The first use of
 * HoleParameterTableDB.Instance scans the search paths, deserializes every .xml file and drops
 * tables that hold no sizes; later Load calls add more under a lock. DoLoad copies the proxy into
 * a HoleParameterTable and then converts its lengths by the unit factor and its angles to radians,
 * so units and sizes must be set before those two steps. Each table is a read-only, sorted list of
 * sizes with a name index for FindSize.
 */
namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Runtime.Serialization;
	using System.Xml;
	using System.Xml.Serialization;
	using Collections;
	using Geometry;
	using Numeric;

	public class HoleParameterTable : ReadOnlyList<HoleParameters>
	{
		public const string HoleParameterTableNamespace = "http://www.oblalio.com/holeParameterTableVersion1";
		internal const string HoleParameterTableNamespacePrefix = "hole";
		/// <summary>
		/// One serializer instance serves every DoLoad call.
		/// </summary>
		private static readonly XmlSerializer<HoleParameterTableProxy> serializer = new XmlSerializer<HoleParameterTableProxy>();
		private double depthRatio;
		private string threadSeries;
		private bool showThreadDesignationInDiameterDimension;
		
		/// <summary>
		/// Registry behind the static members. Keys compare case-insensitively with the invariant
		/// culture, so "Metric" and "metric" name the same table.
		/// </summary>
		private class HoleParameterTableDB
		{
			private HoleParameterTableDB()
			{
				holeTables = new Association<string, HoleParameterTable>(StringComparer.InvariantCultureIgnoreCase, null);

				// A search path that is empty, missing or unreadable is skipped: a GetFiles
				// exception is swallowed and leaves fileNames null.
				foreach (string searchPath in LoadDocumentWorker.HoleTableSearchPath)
				{
					if (!string.IsNullOrEmpty(searchPath))
					{
						string[] fileNames;
						try
						{
							fileNames = Directory.GetFiles(searchPath, "*.xml");
						}
						catch (Exception)
						{
							fileNames = null;
						}
						if (null != fileNames)
						{
							foreach (string fileName in fileNames)
							{
								bool wasActuallyLoaded;
								// When two files in different folders share a base name, the first
								// one found is kept and the later one is never read, because Load
								// returns the table already registered under that name.
								Load(fileName, out wasActuallyLoaded);
							}
						}
					}
				}
				// Empty tables are gathered first and removed afterwards, because removing entries
				// while enumerating HoleTables would invalidate the enumerator. Only this startup
				// scan drops empty tables; a table added later through Load stays even if it has
				// no sizes.
				Association<string, HoleParameterTable> emptyParameterTables = new Association<string, HoleParameterTable>();

				foreach (KeyValuePair<string, HoleParameterTable> kvp in HoleTables)
				{
					if (!kvp.Value.WalkSizes.Any())
					{
						emptyParameterTables.Add(kvp.Key, kvp.Value);
					}
				}
				foreach (KeyValuePair<string, HoleParameterTable> kvp in emptyParameterTables)
				{
					holeTables.Remove(kvp);
				}
			}

			/// <summary>
			/// Returns the registered table if one with the same base name exists, and otherwise
			/// reads the file; wasActuallyLoaded is true only when a new table was added. An empty
			/// name, a name Path rejects, or a file DoLoad cannot read gives null and caches
			/// nothing, so a later call tries again.
			/// </summary>
			internal HoleParameterTable Load(string fileName, out bool wasActuallyLoaded)
			{
				wasActuallyLoaded = false;
				if (string.IsNullOrEmpty(fileName))
				{
					return null;
				}
				// The lock covers both the check and the add, so two threads loading the same name
				// cannot both add it.
				lock (holeTables)
				{
					string holeTable;
					try
					{
						holeTable = Path.GetFileNameWithoutExtension(fileName);
					}
					catch (Exception)
					{
						return null;
					}
					HoleParameterTable parameterTable;
					if (HoleTables.TryGetValue(holeTable, out parameterTable))
					{
						return parameterTable;
					}

					parameterTable = DoLoad(fileName);
					if (null != parameterTable)
					{
						wasActuallyLoaded = true;
						HoleTables.Add(holeTable, parameterTable);
					}
					return parameterTable;
				}
			}

			public static HoleParameterTableDB Instance
			{
				get
				{
					return Singleton<HoleParameterTableDB>.Instance;
				}
			}

			public Association<string, HoleParameterTable> HoleTables
			{
				get 
				{
					return holeTables;
				}
			}

			private Association<string, HoleParameterTable> holeTables;
		}

		/// <summary>
		/// Looks up a registered table by name, ignoring case; a null or empty name fails without
		/// consulting the registry.
		/// </summary>
		public static bool TryGetTable(string name, out HoleParameterTable table)
		{
			if (string.IsNullOrEmpty(name))
			{
				return TryGetHelper.Failed(out table);
			}
			return HoleParameterTableDB.Instance.HoleTables.TryGetValue(name, out table);
		}

		public static HoleParameterTable Load(string fileName)
		{
			bool wasActuallyLoaded;
			return HoleParameterTableDB.Instance.Load(fileName, out wasActuallyLoaded);
		}

		public static ICollection<string> TableNames
		{
			get 
			{
				return HoleParameterTableDB.Instance.HoleTables.Keys;
			}
		}

		public static ICollection<HoleParameterTable> ParameterTables
		{
			get
			{
				return HoleParameterTableDB.Instance.HoleTables.Values;
			}
		}

		public HoleParameterTable()
		{
		}

		/// <summary>
		/// Returns null for a missing file, a null proxy, or any exception while reading or
		/// converting; such an exception is traced together with the file name.
		/// </summary>
		private static HoleParameterTable DoLoad(string fileName)
		{
			bool fileExists = File.Exists(fileName);
			if (!fileExists)
			{
				return null;
			}

			try
			{
				using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				{
					using (XmlReader reader = XmlReader.Create(stream))
					{
						HoleParameterTableProxy proxy = serializer.Deserialize(reader) as HoleParameterTableProxy;
						if (null != proxy)
						{
							HoleParameterTable rootTable = new HoleParameterTable();
							rootTable.DepthRatio = proxy.DepthRatio;
							// Throws SerializationException for empty or unknown units, which the
							// catch below handles, so such a file yields no table.
							rootTable.SerializableUnits = proxy.Units;
							rootTable.ShowThreadDesignationInDiameterDimension = proxy.ShowThreadDesignationInDiameterDimension;
							rootTable.ThreadSeries = proxy.ThreadSeries;
							rootTable.SerializableSizeTable = proxy.FastenerSizes;
							// Must follow the units and sizes, because it divides by
							// UnitsLengthFactor. For example, with a factor of 2 a stored diameter
							// of 10 becomes 5.
							rootTable.Rescale(1.0 / rootTable.UnitsLengthFactor);
							// Only angles that have a value are converted by
							// AngleHelper.ToRadians; absent angles stay unset.
							rootTable.ConvertAnglesToRadians();
							return rootTable;
						}
					}
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine("Error deserializing " + fileName + ": " + e.Message);
			}
			return null;
		}

		public double DepthRatio
		{
			get 
			{
				return depthRatio;
			}
			set 
			{
				depthRatio = value;
			}
		}

		public Units Units
		{
			get 
			{
				return units.CreateLocalCopy();
			}
		}

		/// <summary>
		/// The getter writes the units as their length symbol. The setter throws
		/// SerializationException on an empty string or one that Units cannot parse.
		/// </summary>
		public string SerializableUnits
		{
			get 
			{
				return units.LengthProperties.Symbol;
			}
			set 
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new SerializationException();
				}

				units = Units.CreateUnitsFromInvariantTypeString(value);
				if (null == units)
				{
					throw new SerializationException();
				}
			}
		}

		#region TestDrillSizes
		/// <summary>
		/// Validates each registered table under the name it is registered with.
		/// </summary>
		public static void ValidateAllDrillSizes(bool assertIfError)
		{
			foreach (HoleParameterTable holeTable in ParameterTables)
			{
				holeTable.ValidateDrillSizes(holeTable.SeriesName, assertIfError);
			}
		}

		/// <summary>
		/// Checks the four drill fields of each size in sorted order. With assertIfError, the first
		/// failing field ends the whole walk, not just that size; without it, every field of every
		/// size is checked.
		/// </summary>
		public void ValidateDrillSizes(string series, bool assertIfError)
		{
			foreach (HoleParameters size in WalkSizes)
			{
				if (!TestDrillSize(series, size.FastenerName, "TapDrill", size.TapDrill, size.TapDecimal, assertIfError))
				{
					if (assertIfError)
					{
						break;
					}
				}
				if (!TestDrillSize(series, size.FastenerName, "CloseFitDrill", size.CloseFitDrill, size.CloseFitDecimal, assertIfError))
				{
					if (assertIfError)
					{
						break;
					}
				}
				if (!TestDrillSize(series, size.FastenerName, "MediumFitDrill", size.MediumFitDrill, size.MediumFitDecimal, assertIfError))
				{
					if (assertIfError)
					{
						break;
					}
				}
				if (!TestDrillSize(series, size.FastenerName, "FreeFitDrill", size.FreeFitDrill, size.FreeFitDecimal, assertIfError))
				{
					if (assertIfError)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Passes when no drill name is given. Fails when the name has no decimal diameter, when
		/// DrillSizeTable does not know the name, or when the two diameters are not EqualLengths. A
		/// gap beyond the 0.01 tolerance is reported with assert set, whatever assertIfError is,
		/// but that check alone does not decide the result.
		/// </summary>
		private bool TestDrillSize(string series, string fastener, string field, string drillSizeName, double? drillDiameter, bool assertIfError)
		{
			if (null == drillSizeName)
			{
				return true;
			}
			if (!drillDiameter.HasValue)
			{
				return false;
			}
			DrillSize drillSize = DrillSizeTable.FindDrillSizeByNameOnly(drillSizeName);
			if (null == drillSize)
			{
				WriteLineOrAssert(string.Format("Could not find drill \"{0}\" - {1} {2} {3}", drillSizeName, series, fastener, field), assertIfError);
				return false;
			}
			else
			{
				const double Tolerance = 0.01;

				if (!Accuracy.WithinTolerance(drillSize.Diameter, drillDiameter.Value, Tolerance))
				{
					WriteLineOrAssert(string.Format("Inconsistent drill diameters for drill \"{0}\" ({1},{2}) - {3} {4} {5}", drillSizeName, drillSize.Diameter, drillDiameter.Value, series, fastener, field), true);
				}

				if (!Accuracy.EqualLengths(drillSize.Diameter, drillDiameter.Value))
				{
					WriteLineOrAssert(string.Format("Inconsistent drill diameters for drill \"{0}\" ({1},{2}) - {3} {4} {5}", drillSizeName, drillSize.Diameter, drillDiameter.Value, series, fastener, field), false);
					return false;
				}
				return true;
			}
		}

		private static void WriteLineOrAssert(string message, bool assert)
		{
		}
		#endregion TestDrillSizes

		public bool ShowThreadDesignationInDiameterDimension
		{
			get 
			{
				return showThreadDesignationInDiameterDimension;
			}
			private set 
			{
				showThreadDesignationInDiameterDimension = value;
			}
		}

		/// <summary>
		/// Multiplies every length field of each size by scale; angles and the depth ratio are not
		/// changed.
		/// </summary>
		private void Rescale(double scale)
		{
			foreach (HoleParameters holeParameters in sizeTable)
			{
				holeParameters.BasicDiameter *= scale;
				holeParameters.Thread *= scale;
				holeParameters.TapDecimal = holeParameters.TapDecimal * scale;
				holeParameters.CounterboreDepth = holeParameters.CounterboreDepth * scale;
				holeParameters.CounterboreDiameter = holeParameters.CounterboreDiameter * scale;
				holeParameters.BottomCountersinkDiameter = holeParameters.BottomCountersinkDiameter * scale;
				holeParameters.CountersinkDiameter = holeParameters.CountersinkDiameter * scale;
				holeParameters.FreeFitDecimal = holeParameters.FreeFitDecimal * scale;
				holeParameters.MediumFitDecimal = holeParameters.MediumFitDecimal * scale;
				holeParameters.CloseFitDecimal = holeParameters.CloseFitDecimal * scale;
				holeParameters.ThreadMinorDiameter = holeParameters.ThreadMinorDiameter * scale;
			}
		}

		private void ConvertAnglesToRadians()
		{
			foreach (HoleParameters holeParameters in sizeTable)
			{
				if (holeParameters.CountersinkAngle.HasValue)
				{
					holeParameters.CountersinkAngle = AngleHelper.ToRadians(holeParameters.CountersinkAngle.Value);
				}
				if (holeParameters.BottomCountersinkAngle.HasValue)
				{
					holeParameters.BottomCountersinkAngle = AngleHelper.ToRadians(holeParameters.BottomCountersinkAngle.Value);
				}
			}
		}

		/// <summary>
		/// The getter returns a new array of the current sizes in sorted order, and the setter
		/// replaces the whole table.
		/// </summary>
		public HoleParameters[] SerializableSizeTable
		{
			get 
			{
				if (null == sizeTable)
				{
					return EmptyArray<HoleParameters>.Default;
				}
				HoleParameters[] fasteners = new HoleParameters[sizeTable.Count];
				for (int i = 0; i < fasteners.Length; i++)
				{
					fasteners[i] = sizeTable[i];
				}
				return fasteners;
			}
			set 
			{
				SetSizeTable(value);
			}
		}

		/// <summary>
		/// Falls back to 1.0 when units is null, and Rescale then leaves the lengths unchanged.
		/// </summary>
		public double UnitsLengthFactor
		{
			get
			{
				if (null == units)
				{
					return 1.0;
				}
				return units.LengthProperties.Factor;
			}
		}

		/// <summary>
		/// Clears both the list and the name index first, so null or empty input leaves an empty
		/// table. Null entries are skipped. A duplicate fastener name keeps both entries in the
		/// list, while the index points at the last one. Sort uses the default ordering of
		/// HoleParameters.
		/// </summary>
		private void SetSizeTable(IList<HoleParameters> newSizeTable)
		{
			sizeTable.Clear();
			namesToSizes.Clear();

			if (null == newSizeTable || newSizeTable.Count < 1)
			{
				return;
			}
			sizeTable.Capacity = newSizeTable.Count;
			foreach (HoleParameters holeParameters in newSizeTable)
			{
				if (null != holeParameters)
				{
					sizeTable.Add(holeParameters);
					namesToSizes[holeParameters.FastenerName] = holeParameters;
				}
			}
			sizeTable.Sort();
		}

		public string ThreadSeries
		{
			get 
			{
				return threadSeries;
			}
			set
			{
				threadSeries = value;				
			}
		}

		/// <summary>
		/// Returns the key this table is registered under; a table built with the constructor and
		/// never registered gives null.
		/// </summary>
		public string SeriesName
		{
			get 
			{
				string name;
				if (HoleParameterTableDB.Instance.HoleTables.TryGetKey(this, out name))
				{
					return name;
				}
				return null;
			}
		}

		/// <summary>
		/// Matches FastenerName exactly and with case through the dictionary. An unknown name gives
		/// null, and a null name makes Dictionary throw ArgumentNullException.
		/// </summary>
		public HoleParameters FindSize(string sizeName)
		{
			HoleParameters fastenerParams;
			if (namesToSizes.TryGetValue(sizeName, out fastenerParams))
			{
				return fastenerParams;
			}
			return null;
		}

		/// <summary>
		/// Yields names lazily in sorted order; replacing the size table during the walk makes the
		/// list enumerator throw.
		/// </summary>
		public IEnumerable<string> WalkSizeNames
		{
			get
			{
				foreach (HoleParameters parameters in sizeTable)
				{
					yield return parameters.FastenerName;
				}
			}
		}

		public IEnumerable<HoleParameters> WalkSizes
		{
			get 
			{
				foreach (HoleParameters parameters in sizeTable)
				{
					yield return parameters;
				}
			}
		}

		public override IEnumerator<HoleParameters> GetEnumerator()
		{
			return sizeTable.GetEnumerator();
		}

		/// <summary>
		/// Indexes by sorted position; any attempt to set an entry throws Error.ReadOnly.
		/// </summary>
		public override HoleParameters this[int index]
		{
			get
			{
				return sizeTable[index];
			}
			set
			{
				throw Error.ReadOnly;
			}
		}

		public override int Count
		{
			get
			{
				return sizeTable.Count;
			}
		}

		/// <summary>
		/// For example, a table registered as Metric with 12 sizes gives the base text followed by
		/// " {Metric}, Count=12".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} {{{1}}}, Count={2}", base.ToString(), SeriesName, Count);
		}

		private List<HoleParameters> sizeTable = new List<HoleParameters>();
		private Dictionary<string, HoleParameters> namesToSizes = new Dictionary<string, HoleParameters>();
		/// <summary>
		/// Stays imperial until SerializableUnits is set from a file.
		/// </summary>
		private Units units = Units.CreateDefaultImperialUnits();
	}

	/// <summary>
	/// XML shape of a table file: the root element HoleSizeTable in the table namespace, with the
	/// units as a symbol string and the sizes as an array. DoLoad reads this shape and copies each
	/// value into a HoleParameterTable.
	/// </summary>
	[Serializable]
	[XmlRoot("HoleSizeTable", Namespace = HoleParameterTable.HoleParameterTableNamespace)]
	public class HoleParameterTableProxy
	{
		private string units;
		private string threadSeries;
		private double depthRatio;
		private bool showThreadDesignationInDiameterDimension;
		private HoleParameters[] fastenerSizes;

		internal HoleParameterTableProxy(string units, HoleParameters[] holeSizes, double dr, string series, bool showThreadDesignationInDiameterDimension)
		{
			this.units = units;
			fastenerSizes = holeSizes;
			DepthRatio = dr;
			threadSeries = series;
			this.showThreadDesignationInDiameterDimension = showThreadDesignationInDiameterDimension;
		}

		/// <summary>
		/// Parameterless constructor that the serializer uses to create instances while reading.
		/// </summary>
		protected internal HoleParameterTableProxy()
		{
		}

		public string Units
		{
			get
			{
				return units;
			}
			set
			{
				units = value;
			}
		}

		public string ThreadSeries
		{
			get 
			{
				return threadSeries;
			}
			set 
			{
				threadSeries = value;
			}
		}

		public double DepthRatio
		{
			get 
			{
				return depthRatio;
			}
			set 
			{
				depthRatio = value;
			}
		}

		public bool ShowThreadDesignationInDiameterDimension
		{
			get 
			{
				return showThreadDesignationInDiameterDimension;
			}
			set 
			{
				showThreadDesignationInDiameterDimension = value;
			}
		}

		public HoleParameters[] FastenerSizes
		{
			get
			{
				return fastenerSizes;
			}
			set
			{
				fastenerSizes = value;
			}
		}
	}
}

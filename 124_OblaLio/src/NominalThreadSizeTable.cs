namespace OblaLio
{
	#region Using

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;
	using System.Xml.Serialization;

	#endregion // Using


	public class NominalThreadSizeTable : Collections.ReadOnlyList<NominalThreadSize>
	{
		public const string NominalThreadSizeTableNamespace = "http://www.oblalio.com/threadSizeTableVersion2";
		internal const string NominalThreadSizeTableNamespacePrefix = "thread";

		private bool showThreadDesignationInDiameterDimension;




		public static bool TryGetTable(string name, out NominalThreadSizeTable table)
		{		
			if (string.IsNullOrEmpty(name))
			{
				return TryGetHelper.Failed(out table);
			}
			return NominalThreadSizeTableDB.Instance.ThreadTables.TryGetValue(name, out table);
		}


		public static NominalThreadSizeTable Load(string fileName)
		{
			bool dontCare;
			return NominalThreadSizeTableDB.Instance.Load(fileName, out dontCare);
		}


		public static bool TryFindClosestLargerSizeTableEntry(double exteriorSize, Numeric.IUnits units, bool isInner, bool useInnerDiameter, out NominalThreadSizeTable table, out int index)
		{
			return TryFindClosestLargerSizeTableEntry(NominalThreadSizeTableDB.Instance.ThreadTables.Values, exteriorSize, units, isInner, useInnerDiameter, out table, out index);
		}


		/// <summary>
		/// Chooses from the tables the size that is larger than the given value but as close to it as possible.  When
		/// more than one size satisfies this criteria we prefer the size that is derived from the more accurate units (e.g.
		/// if there's both metric and imperial sizes that qualify, we pick the metric one; we only choose the imperial one
		/// if it is the only one to satisfy the requirements).  If two tables have sizes that are the same close to the given value
		/// AND the same accurate units we use some kind of ordering to decide in an effort to make the result consistent between
		/// documents.
		/// </summary>
		/// <param name="tables">tables to search</param>
		/// <param name="exteriorSize">the size to search for (note that this is the "exterior size", not the "major diameter")</param>
		/// <param name="units">units to use as accuracy/ordering guide</param>
		/// <param name="isInner">is the hole inner</param>
		/// <param name="useInnerDiameter"><c>true</c> if the "exterior size" being provided is the inner diameter, <c>false</c> if it's the outer diameter</param> 
		/// <param name="table">the table containing the result (output)</param>
		/// <param name="index">the index of the result in the table (output)</param>
		/// <returns><c>true</c> if found, <c>false</c> if nothing was found</returns>
		public static bool TryFindClosestLargerSizeTableEntry(IEnumerable<NominalThreadSizeTable> tables, double exteriorSize, Numeric.IUnits units, bool isInner, bool useInnerDiameter, out NominalThreadSizeTable table, out int index)
		{
			try
			{
				table = null;
				index = -1;

				// The catalogue's map is locked, the same object its loader locks, so no table is
				// added while the search runs.
				lock (NominalThreadSizeTableDB.Instance.ThreadTables)
				{
					foreach (NominalThreadSizeTable nextTable in tables)
					{
						int nextIndex = nextTable.FindClosestLargerSizeTableEntry(exteriorSize);
						if (nextIndex >= 0)
						{
							if (table == null)
							{
								table = nextTable;
								index = nextIndex;
							}
							else if (null != units && !units.SameUnitSystemAs(table.Units) &&
							         units.SameUnitSystemAs(nextTable.Units))
							{
								table = nextTable;
								index = nextIndex;
							}
							else if (null == units || !units.SameUnitSystemAs(table.Units) ||
							         units.SameUnitSystemAs(nextTable.Units))
							{
								// With equal sizes, the series name that sorts first wins, so the
								// result does not depend on the order tables are enumerated.
								if (Geometry.Accuracy.EqualLengths(nextTable[nextIndex].MajorDiameter,
									    table[index].MajorDiameter))
								{
									string thisTableName = table.SeriesName;
									if (nextTable.SeriesName.CompareTo(thisTableName) < 0)
									{
										table = nextTable;
										index = nextIndex;
									}
								}
								else if (nextTable[nextIndex].MajorDiameter < table[index].MajorDiameter)
								{
									table = nextTable;
									index = nextIndex;
								}
							}
						}
					}
					return null != table;
				}
			}
			catch (Exception)
			{
				// Any exception while searching is reported as not found.
				return TryGetHelper.Failed(out table, out index);
			}
		}


		public static bool TryFindClosestSmallerSizeTableEntry(double exteriorSize, Numeric.IUnits units, bool isInner, bool useInnerDiameter, out NominalThreadSizeTable table, out int index)
		{
			return TryFindClosestSmallerSizeTableEntry(NominalThreadSizeTableDB.Instance.ThreadTables.Values, exteriorSize, units, isInner, useInnerDiameter, out table, out index);
		}


		/// <summary>
		/// Chooses from the tables the size that is smaller than the given value but as close to it as possible.  When
		/// more than one size satisfies this criteria we prefer the size that is derived from the more accurate units (e.g.
		/// if there's both metric and imperial sizes that qualify, we pick the metric one; we only choose the imperial one
		/// if it is the only one to satisfy the requirements).  If two tables have sizes that are the same close to the given value
		/// AND the same accurate units we use some kind of ordering to decide in an effort to make the result consistent between
		/// documents.
		/// </summary>
		/// <param name="tables">tables to search</param>
		/// <param name="exteriorSize">the size to search for (note that this is the "exterior size", not the "major diameter")</param>
		/// <param name="units">units to use as accuracy/ordering guide</param>
		/// <param name="isInner">is the hole inner</param>
		/// <param name="useInnerDiameter"><c>true</c> if the "exterior size" being provided is the inner diameter, <c>false</c> if it's the outer diameter</param> 
		/// <param name="table">the table containing the result (output)</param>
		/// <param name="index">the index of the result in the table (output)</param>
		/// <returns><c>true</c> if found, <c>false</c> if nothing was found</returns>
		public static bool TryFindClosestSmallerSizeTableEntry(IEnumerable<NominalThreadSizeTable> tables, double exteriorSize, Numeric.IUnits units, bool isInner, bool useInnerDiameter, out NominalThreadSizeTable table, out int index)
		{
			try
			{
				table = null;
				index = -1;

				// The catalogue's map is locked, the same object its loader locks, so no table is
				// added while the search runs.
				lock (NominalThreadSizeTableDB.Instance.ThreadTables)
				{
					foreach (NominalThreadSizeTable nextTable in tables)
					{
						int nextIndex = nextTable.FindClosestSmallerSizeTableEntry(exteriorSize);
						if (nextIndex >= 0)
						{
							if (table == null)
							{
								table = nextTable;
								index = nextIndex;
							}
							else if (null != units && !units.SameUnitSystemAs(table.Units) &&
							         units.SameUnitSystemAs(nextTable.Units))
							{
								table = nextTable;
								index = nextIndex;
							}
							else if (null == units || !units.SameUnitSystemAs(table.Units) ||
							         units.SameUnitSystemAs(nextTable.Units))
							{
								// With equal sizes, the series name that sorts first wins, so the
								// result does not depend on the order tables are enumerated.
								if (Geometry.Accuracy.EqualLengths(nextTable[nextIndex].MajorDiameter,
									    table[index].MajorDiameter))
								{
									string thisTableName = table.SeriesName;
									if (nextTable.SeriesName.CompareTo(thisTableName) < 0)
									{
										table = nextTable;
										index = nextIndex;
									}
								}
								else if (nextTable[nextIndex].MajorDiameter > table[index].MajorDiameter)
								{
									table = nextTable;
									index = nextIndex;
								}
							}
						}
					}
					return null != table;
				}
			}
			catch (Exception)
			{
				return TryGetHelper.Failed(out table, out index);
			}
		}



		public static ICollection<string> TableNames
		{
			get
			{
				return NominalThreadSizeTableDB.Instance.ThreadTables.Keys;
			}
		}

		public static ICollection<NominalThreadSizeTable> SizeTables
		{
			get
			{
				return NominalThreadSizeTableDB.Instance.ThreadTables.Values;
			}
		}




		private static NominalThreadSizeTable DoLoad(string fileName)
		{
			// A missing file gives null rather than an exception, so the caller registers nothing
			// under that name.
			if (!System.IO.File.Exists(fileName)) return null;

			try
			{
				var ser = new XmlSerializer<NominalThreadSizeTableProxy>();
				using (var stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
				{
					using (var xmlReader = XmlReader.Create(stream))
					{
						var des = ser.Deserialize(xmlReader) as NominalThreadSizeTableProxy;
						if (null != des)
						{
							NominalThreadSizeTable result = new NominalThreadSizeTable();

							result.ShowThreadDesignationInDiameterDimension = des.ShowThreadDesignationInDiameterDimension;

							result.SerializableUnits = des.Units;
							result.SerializableSizeTable = des.ThreadSizes;

							// Sizes in the file are in the table's units; dividing by the length
							// factor turns them into internal lengths, and Save multiplies by the
							// same factor to write them back.
							result.Rescale(1/result.UnitsLengthFactor);

							return result;
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return null;
		}

		public void Save(string fileName)
		{
			var namespaces = new XmlSerializerNamespaces();
			// The prefix and namespace written here must match the root namespace on the proxy, or
			// the file will not read back in.
			namespaces.Add(NominalThreadSizeTableNamespacePrefix, NominalThreadSizeTableNamespace);

			using (var stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
			{
				var ser = new XmlSerializer<NominalThreadSizeTableProxy>();

				var settings = new XmlWriterSettings();
				settings.Indent = true;

				using (var xmlWriter = XmlWriter.Create(stream, settings))
				{
					// The stored sizes are scaled back into the table's units on a copy, so this
					// table keeps its internal lengths after saving.
					var scaled = CreateScaledCopy(UnitsLengthFactor);
					var proxy = new NominalThreadSizeTableProxy(scaled.SerializableUnits, scaled.SerializableSizeTable,
						ShowThreadDesignationInDiameterDimension);
					ser.Serialize(xmlWriter, proxy, namespaces);
				}
			}
		}


		public bool ShowThreadDesignationInDiameterDimension
		{
			get { return showThreadDesignationInDiameterDimension; }
			set { showThreadDesignationInDiameterDimension = value; }
		}



		public string SerializableUnits
		{
			get
			{
				return units.LengthProperties.Symbol;
			}
			set
			{
				// A missing or unknown unit symbol fails deserialization rather than leaving the
				// default imperial units in place.
				if (string.IsNullOrEmpty(value)) throw new System.Runtime.Serialization.SerializationException();

				units = Numeric.Units.CreateUnitsFromInvariantTypeString(value);
				if (null == units) throw new System.Runtime.Serialization.SerializationException();
			}
		}
		public NominalThreadSize[] SerializableSizeTable
		{
			get
			{
				if (null == sizeTable)
				{
					return Collections.EmptyArray<NominalThreadSize>.Default;
				}

				// A new array is returned so callers cannot change the table's list through it.
				var result = new NominalThreadSize[sizeTable.Count];
				for (int i = 0; i < result.Length; i++)
				{
					result[i] = sizeTable[i];
				}
				return result;
			}
			set
			{
				SetSizeTable(value);
			}
		}

		protected void SetSizeTable(IList<NominalThreadSize> newSizeTable)
		{
			// The list and the name map are cleared first, so a null or empty input leaves an
			// empty table rather than the old sizes.
			sizeTable.Clear();
			namesToSizes.Clear();

			if (null == newSizeTable || newSizeTable.Count < 1)
			{
				return;
			}

			sizeTable.Capacity = newSizeTable.Count;
			foreach (var size in newSizeTable)
			{
				// Null and invalid sizes are dropped; a repeated name keeps the last one in the
				// name map while both stay in the list.
				if (null != size && size.IsValid)
				{
					sizeTable.Add(size);
					namesToSizes[size.Name] = size;
				}
			}
			// Sorting keeps the list ordered for the binary searches in the closest-size lookups.
			sizeTable.Sort();
		}


		private void Rescale(double scale)
		{
			foreach (var table in sizeTable)
			{
				table.MajorDiameter = scale*table.MajorDiameter;
				table.MinorDiameter = scale*table.MinorDiameter;
			}
		}

		private NominalThreadSizeTable CreateScaledCopy(double scale)
		{
			var result = new NominalThreadSizeTable();

			result.units = units;
			result.ShowThreadDesignationInDiameterDimension = ShowThreadDesignationInDiameterDimension;

			var newSizes = new List<NominalThreadSize>(sizeTable.Count);
			foreach (var size in sizeTable)
			{
				newSizes.Add(size.CreateScaledCopy(scale));
			}

			result.SetSizeTable(newSizes);

			return result;
		}


		public Numeric.Units Units
		{
			get
			{
				return units;
			}
		}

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


		private List<NominalThreadSize> sizeTable = new List<NominalThreadSize>();
		private Dictionary<string, NominalThreadSize> namesToSizes = new Dictionary<string, NominalThreadSize>();
		/// <summary>
		/// Imperial units are the default until a file or legacy definition sets them.
		/// </summary>
		private Numeric.Units units = Numeric.Units.CreateDefaultImperialUnits();

		public bool TryGetMajorDiameter(string sizeName, out double size)
		{
			NominalThreadSize found;
			if (!namesToSizes.TryGetValue(sizeName, out found))
			{
				return TryGetHelper.Failed(out size);
			}

			size = found.MajorDiameter;
			return true;
		}

		public bool TryGetSizeIndex(string sizeName, out int index)
		{
			NominalThreadSize found;
			if (!namesToSizes.TryGetValue(sizeName, out found))
			{
				return TryGetHelper.Failed(out index);
			}

			// The index comes from the sorted list, so it can differ from the entry's position in
			// the source file.
			index = IndexOf(found);

			return (index >= 0);
		}

		public bool TryGetMinorDiameter(string sizeName, out double minorDiameter)
		{
			NominalThreadSize found;
			if (!namesToSizes.TryGetValue(sizeName, out found))
			{
				return TryGetHelper.Failed(out minorDiameter);
			}

			minorDiameter = found.MinorDiameter;

			return true;
		}

		public string SeriesName
		{
			get
			{
				string result;
				// The series name is the key this table is registered under; a table not held in
				// the catalogue has no name.
				if (NominalThreadSizeTableDB.Instance.ThreadTables.TryGetKey(this, out result))
				{
					return result;
				}
				return null;
			}
		}

		public IEnumerable<string> WalkSizeNames
		{
			get
			{
				foreach (var size in sizeTable)
				{
					yield return size.Name;
				}
			}
		}

		public override IEnumerator<NominalThreadSize> GetEnumerator()
		{
			return sizeTable.GetEnumerator();
		}

		public override NominalThreadSize this[int index]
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

		/// <summary>
		/// Finds the smallest size in this table that is larger than the given size
		/// </summary>
		public int FindClosestLargerSizeTableEntry(double size)
		{
			// The probe uses the same value for both diameters because only size is compared.
			var searcher = new NominalThreadSize(size, size);
			int index = sizeTable.BinarySearch(searcher, NominalThreadSize.SizeOnlyComparer.Instance);
			if (index < 0)
			{
				// When there is no exact match, the complement gives the first entry past the
				// probe; entries equal within accuracy are then skipped.
				index = ~index;
			}

			while (index < sizeTable.Count)
			{
				// The size must exceed the target by more than the length accuracy, so a size
				// equal to the target is never returned.
				if (sizeTable[index].MajorDiameter > size + Geometry.Accuracy.LengthAccuracy)
				{
					return index;
				}
				++index;
			}

			return -1;
		}

		/// <summary>
		/// Finds the largest size in this table that is smaller than the given size
		/// </summary>
		public int FindClosestSmallerSizeTableEntry(double size)
		{
			var searcher = new NominalThreadSize(size, size);
			int index = sizeTable.BinarySearch(searcher, NominalThreadSize.SizeOnlyComparer.Instance);
			if (index < 0)
			{
				index = ~index;
			}
			// Stepping back one starts at the last entry before the insertion point, or before an
			// exact match.
			--index;
			for (; index >= 0; --index)
			{
				// The size must fall short of the target by more than the length accuracy, so a
				// size equal to the target is never returned.
				if (sizeTable[index].MajorDiameter < size - Geometry.Accuracy.LengthAccuracy)
				{
					return index;
				}
			}

			return -1;
		}

		public override int Count
		{
			get
			{
				return sizeTable.Count;
			}
		}

		public override string ToString()
		{
			return string.Format("{0} {{{1}}}, Count={2}", base.ToString(), SeriesName, Count);
		}


		#region Singleton Type

		private class NominalThreadSizeTableDB
		{
			private Collections.Association<string, NominalThreadSizeTable> threadTables;

			public static NominalThreadSizeTableDB Instance
			{
				get
				{
					return Singleton<NominalThreadSizeTableDB>.Instance;
				}
			}

			private NominalThreadSizeTableDB()
			{
				// Names match case-insensitively, so files that differ only by case load once.
				threadTables = new Collections.Association<string, NominalThreadSizeTable>(
					StringComparer.InvariantCultureIgnoreCase, null);

				foreach (string path in LoadDocumentWorker.ThreadTableSearchPath)
				{
					if (!string.IsNullOrEmpty(path))
					{
						string[] fileNames;
						try
						{
							// An unreadable or missing search folder is skipped.
							fileNames = System.IO.Directory.GetFiles(path, "*.xml");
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
								var dontCare = Load(fileName, out wasActuallyLoaded);
							}
						}
					}
				}

				#region Get legacy tables that were defined inline in the hole parameter definitions

				foreach (var parameterTable in HoleParameterTable.ParameterTables)
				{
					NominalThreadSizeTable existing;
					// Legacy tables are added only when no XML table already has that series name,
					// so files take precedence.
					if (!threadTables.TryGetValue(parameterTable.SeriesName, out existing))
					{
						var newSizes = new List<NominalThreadSize>();

						foreach (var hole in parameterTable.WalkSizes)
						{
							// Holes without a minor diameter give no thread size.
							if (hole.ThreadMinorDiameter.HasValue)
							{
								var size = new NominalThreadSize(hole.FastenerName, hole.BasicDiameter,
									hole.ThreadMinorDiameter.Value);
								newSizes.Add(size);
							}
						}

						if (newSizes.Any())
						{
							var newTable = new NominalThreadSizeTable();
							newTable.units = parameterTable.Units;
							newTable.ShowThreadDesignationInDiameterDimension =
								parameterTable.ShowThreadDesignationInDiameterDimension;

							threadTables.Add(parameterTable.SeriesName, newTable);
							newTable.SetSizeTable(newSizes);
						}
					}
				}

				#endregion
			}

			internal NominalThreadSizeTable Load(string fileName, out bool wasActuallyLoaded)
			{
				wasActuallyLoaded = false;

				if (string.IsNullOrEmpty(fileName))
				{
					return null;
				}

				lock (threadTables)
				{
					string tableName = null;
					try
					{
						tableName = System.IO.Path.GetFileNameWithoutExtension(fileName);
					}
					catch (Exception)
					{
						return null;
					}

					NominalThreadSizeTable existing;
					// A name that is already loaded returns the existing table without reading the
					// file again.
					if (ThreadTables.TryGetValue(tableName, out existing))
					{
						return existing;
					}

					var newTable = DoLoad(fileName);
					if (null != newTable)
					{
						wasActuallyLoaded = true;
						threadTables.Add(tableName, newTable);
					}

					return newTable;
				}
			}


			public Collections.Association<string, NominalThreadSizeTable> ThreadTables
			{
				get { return threadTables; }
			}
		}

		#endregion
	}
}

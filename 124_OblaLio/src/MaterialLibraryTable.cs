/*
 * Keeps a process-wide, sorted list of library materials read from XML files, and lets callers
 * append materials to a custom materials file. The nested singleton fills its list on first
 * access. If an OEM materials file is configured it reads only that file; otherwise it reads every
 * *.xml file in the library search folders. LoadMaterials and SaveMaterials do all the XML reading
 * and writing for both the list and AddMaterials. AddMaterials works only on the custom file and
 * does not touch the in-memory list.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace OblaLio {

	public class MaterialLibraryTable {

		#region xml serializer classes
		/// <summary>
		/// Built lazily through Singleton&lt;T&gt;, so the first read of MaterialList or call to
		/// RefreshList triggers the constructor and with it the first LoadFiles pass.
		/// </summary>
		private class MaterialTableSingleton {

			public SortedList<MaterialFromXML, string> materialDictionary;

			static public MaterialTableSingleton Instance {
				get {
					return Singleton<MaterialTableSingleton>.Instance;
				}
			}


			private MaterialTableSingleton() {
				// Ordering and key equality come from MaterialSorter, not from the material
				// objects; each value is the material's lower-cased name.
				materialDictionary = new SortedList<MaterialFromXML, string>(new MaterialSorter());
				LoadFiles();
			}

			public void LoadFiles() {

				try {
					// A configured OEM file takes the place of the folder search entirely; the two
					// sources are never combined.
					if (!String.IsNullOrEmpty(OEMConfig.Instance.OEMMaterialsFile)) {
						MaterialTableFromXMLProxy mtfx = LoadMaterials(OEMConfig.Instance.OEMMaterialsFile);
						if (mtfx != null) {
							PopulateList(mtfx);
						}
					}
					else {
						foreach (string folderName in DirectoryList) {
							// The per-folder try lets a missing or unreadable folder be skipped
							// while the remaining folders are still scanned.
							try {
								foreach (string fileName in Directory.GetFiles(folderName, "*.xml")) {
									MaterialTableFromXMLProxy mtfx = LoadMaterials(fileName);
									if (mtfx != null) {
										PopulateList(mtfx);
									}
								}
							}
							catch (Exception) { }
						}
					}
				}
				catch (Exception ) { }
			}

			private void PopulateList(MaterialTableFromXMLProxy proxy) {

				foreach (MaterialFromXMLProxy standardMaterial in proxy.materials) {
					MaterialFromXML xmlMaterial = standardMaterial.GetMaterialFromXML();
					// Materials without a name are dropped because the lower-cased key cannot be
					// built from null.
					if (xmlMaterial.Name == null)
						continue;
					string materialKey = xmlMaterial.Name.ToLower();
					// Indexer assignment, so a material the comparer treats as equal to an
					// existing key replaces that entry instead of throwing.
					materialDictionary[xmlMaterial] = materialKey;
				}
			}


			static IEnumerable< string > DirectoryList {
				get {
					return OblaLio.LoadDocumentWorker.OblaLioLibraryMaterialsSearchPaths;
				}
			}

		} //class MaterialTableSingleton


		/// <summary>
		/// Returns null when the file is absent, when deserialization throws or when the root is
		/// not a table, so callers need only a null check.
		/// </summary>
		private static MaterialTableFromXMLProxy LoadMaterials(string file) {
			if(!File.Exists(file))
				return null;
			try {
				XmlSerializer<MaterialTableFromXMLProxy> deserializer = new XmlSerializer<MaterialTableFromXMLProxy>();
				using(FileStream filestream = new FileStream(file, FileMode.Open, FileAccess.Read)) {
					using(XmlReader xmlreader = XmlReader.Create(filestream)) {
						MaterialTableFromXMLProxy tableProxy = deserializer.Deserialize(xmlreader) as MaterialTableFromXMLProxy;
						if(tableProxy != null)
							return tableProxy;
					}
				}
			}
			catch(System.Exception) {
			}
			return null;
		}//LoadMaterials()

		private static void SaveMaterials(string file, MaterialTableFromXMLProxy proxy, out bool saveSuccessful) {

			try {
				XmlSerializer<MaterialTableFromXMLProxy> serializer = new XmlSerializer<MaterialTableFromXMLProxy>();
				// FileMode.Create truncates an existing file; saveSuccessful is set false whenever
				// serialization or file access throws.
				using(FileStream filestream = new FileStream(file, FileMode.Create, FileAccess.Write)) {
					using(XmlWriter xmlwriter = XmlWriter.Create(filestream)) {
						serializer.Serialize(xmlwriter, proxy);
						saveSuccessful = true;
					}
				}
			}
			catch(System.Exception ) {
				saveSuccessful = false;
			}
		}


		#endregion
		public static ICollection<MaterialFromXML> MaterialList {
			get {
				return MaterialTableSingleton.Instance.materialDictionary.Keys;
			}
		}

		/// <summary>
		/// LoadFiles does not clear the list, so a refresh adds new entries and replaces equal ones
		/// but keeps entries whose files have gone.
		/// </summary>
		public static void RefreshList() {
			MaterialTableSingleton.Instance.LoadFiles();
		}

		public static void AddMaterials(ICollection<IMaterial> materials, out bool materialAdded) {

			materialAdded = false;
			// An empty input leaves materialAdded false and writes nothing.
			if (materials.Count == 0)
				return;

			//read the current collection
		  string file = LoadDocumentWorker.OblaLioCustomMaterialsPath;
			//make sure the dir exists
			String fileDir = LoadDocumentWorker.OblaLioCustomMaterialsFolder;
			if (!Directory.Exists(fileDir))
				Directory.CreateDirectory(fileDir);

		  MaterialTableFromXMLProxy proxy = LoadMaterials(file);
			if(proxy == null)
				proxy = new MaterialTableFromXMLProxy() { materials = new MaterialFromXMLProxy[0] };

			// The names list keeps the file order while the dictionary lets a new material replace
			// one of the same name in place. For example, a file holding A,B plus new B,C is
			// written as A, new B, C.
			Dictionary<string, MaterialFromXMLProxy> dictionary = new Dictionary<string, MaterialFromXMLProxy>();
			List<string> names = new List<string>();

			foreach(MaterialFromXMLProxy proxyMaterial in proxy.materials) {
				dictionary[proxyMaterial.name] = proxyMaterial;
				names.Add(proxyMaterial.name);
			}
			//add the new materials
			foreach(IMaterial newMaterial in materials) {
				MaterialProperties columns = new MaterialProperties(newMaterial.MaterialProperties);
				string densityName = MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(MaterialPropertyType.Density);
				// A density column is added from the material's Density only when its properties
				// lack one, so an explicit density property wins.
				if(columns.GetProperty(densityName) == null) {
					columns.SetProperty(densityName, newMaterial.Density);
				}
				MaterialFromXMLProxy newProxy = MaterialFromXMLProxy.Create(new MaterialFromXML(newMaterial.Name, columns, newMaterial.MaterialGaugeTable));
				if(!dictionary.ContainsKey(newProxy.name))
					names.Add(newProxy.name);
				dictionary[newProxy.name] = newProxy;
			}

			MaterialFromXMLProxy[] newList = new MaterialFromXMLProxy[names.Count];
			for(int ii = 0; ii < names.Count; ii++) {
				newList[ii] = dictionary[names[ii]];
			}

			proxy = new MaterialTableFromXMLProxy() { materials = newList };

			//write it back
			SaveMaterials(file, proxy, out materialAdded);
		}


	}

	/// <summary>
	/// Immutable value holder; ToString falls back to the default type text when the name is null.
	/// </summary>
	public class MaterialFromXML {

		readonly string name;
		readonly MaterialProperties materialProperties;
		readonly MaterialGaugeTable gaugeTable;

		public MaterialFromXML(string name, MaterialProperties materialProperties, MaterialGaugeTable gaugeTable) {
			this.name = name;
			this.materialProperties = materialProperties;
			this.gaugeTable = gaugeTable;
		}

		public MaterialProperties MaterialProperties {
			get { return materialProperties; }
		}

		public MaterialGaugeTable GaugeTable {
			get { return gaugeTable; }
		}

		public string Name {
			get { return name; }
		}

		public override string ToString() {
			return name ?? base.ToString();
		}

	}

	/// <summary>
	/// The root element and material element names must match the library files for LoadMaterials
	/// to deserialize them.
	/// </summary>
	[XmlRoot("ALGOR_MatML_Doc")]
	public class MaterialTableFromXMLProxy {
		[XmlElement("material")]
		public MaterialFromXMLProxy[] materials;
	}
}

/*
 * Holds the import options for Workbench files and copies them to and from the
 * FileSettings.WorkbenchSettings section of user settings. The settings constructor reads every
 * option through a private accessor class, and Apply writes each one back through the same class.
 * Adding an option therefore means adding a property, an accessor, and a line in both methods.
 * Most accessors copy a value straight across, while the parameter, analysis type and mixed
 * resolution accessors convert between integer-stored internal enums and the public enums, with
 * fallbacks for unknown values. A separate helper converts sheet metal bend tool modes between the
 * internal and public enums.
 */
using System.ComponentModel;
using OblaLio.UserInterface;

using DB = OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
	/// <summary>
	/// Does not implement IOptions, so capture and apply go through the internal constructor and
	/// Apply rather than through the interface.
	/// </summary>
	public class WorkbenchImportOptions : RemoteObject
	{
		/// <summary>
		/// Field initializers give the backing-field properties their starting values. They run
		/// before either constructor body, and the settings constructor then overwrites them.
		/// </summary>
		private bool importSolidBodies = true;
		private bool importSurfaceBodies = true;
		private string attributeKey = "SDFEA;DDM";
		private string parameterKey = "ANS;DS";
		private string namedSelectionKey = "NS";
		/// <summary>
		/// Starts as Analysis3D, the same value both analysis type conversions fall back to.
		/// </summary>
		[DefaultValue(AnalysisType.Analysis3D)]
		private AnalysisType analysisType = AnalysisType.Analysis3D;
		/// <summary>
		/// useAssociativity, mergeBeams, useInstances, smartCadUpdate and decomposeDisjointGeom all
		/// start true, whereas the boolean auto-properties below start false.
		/// </summary>
		private bool useAssociativity = true;
		private string coordinateSystemKey = "";
		private bool mergeBeams = true;
		private bool useInstances = true;
		private bool smartCadUpdate = true;
		private bool decomposeDisjointGeom = true;

		/// <summary>
		/// Starts from the field initializers and hands any remaining defaults to
		/// OptionsHelper.SetDefaults. No user settings are read.
		/// </summary>
		internal WorkbenchImportOptions()
		{
			OptionsHelper.SetDefaults(this);
		}

		/// <summary>
		/// Reads each setting through its accessor class in the same order Apply writes them, and
		/// assigns each property from the settings.
		/// </summary>
		internal WorkbenchImportOptions(UserSettings settings)
		{
			// Plain boolean and string options are copied straight across; only three of these
			// reads convert between enums.
			ImportSolidBodies = ImportSolidBodiesSetting.GetValue(settings);
			ImportSurfaceBodies = ImportSurfaceBodiesSetting.GetValue(settings);
			ImportLineBodies = ImportLineBodiesSetting.GetValue(settings);
			ImportAttributes = ImportAttributesSetting.GetValue(settings);
			ImportAttributeKey = ImportAttributesKeySetting.GetValue(settings);
			// Converted from the stored integer, so reading and then applying can change the
			// stored value; see ImportParametersSetting.
			ImportParameters = ImportParametersSetting.GetValue(settings);
			ImportParameterKey = ImportParameterKeySetting.GetValue(settings);
			ImportNamedSelections = ImportNamedSelectionsSetting.GetValue(settings);
			ImportNamedSelectionKey = ImportNamedSelectionKeySetting.GetValue(settings);
			ImportMaterialProperties = ImportMaterialPropertiesSetting.GetValue(settings);
			// Stored as an integer and converted here, so an unrecognized stored number comes back
			// as Analysis3D.
			ImportAnalysisType = ImportAnalysisTypeSetting.GetValue(settings);
			UseAssociativity = UseAssociativitySetting.GetValue(settings);
			CoordinateSystems = CoordinateSystemsSetting.GetValue(settings);
			ImportCoordinateSystemKey = ImportCoordinateSystemKeySetting.GetValue(settings);
			WorkPoints = WorkPointsSetting.GetValue(settings);
			MergeBeams = MergeBeamsSetting.GetValue(settings);
			ReaderModeSavesUpdatedFile = ReaderModeSavesUpdatedFileSetting.GetValue(settings);
			ImportUsingInstances = ImportUsingInstancesSetting.GetValue(settings);
			SmartCADUpdate = SmartCADUpdateSetting.GetValue(settings);
			DecomposeDisjointGeometry = DecomposeDisjointGeometrySetting.GetValue(settings);
			MixedImportResolution = MixedImportResolutionSetting.GetValue(settings);
		}

		/// <summary>
		/// Writes every property into the given settings in the same order the constructor reads
		/// them. Capturing settings, changing properties and then calling Apply is the round trip.
		/// </summary>
		internal void Apply(UserSettings settings)
		{
			ImportSolidBodiesSetting.SetValue(settings, ImportSolidBodies);
			ImportSurfaceBodiesSetting.SetValue(settings, ImportSurfaceBodies);
			ImportLineBodiesSetting.SetValue(settings, ImportLineBodies);
			ImportAttributesSetting.SetValue(settings, ImportAttributes);
			ImportAttributesKeySetting.SetValue(settings, ImportAttributeKey);
			ImportParametersSetting.SetValue(settings, ImportParameters);
			ImportParameterKeySetting.SetValue(settings, ImportParameterKey);
			ImportNamedSelectionsSetting.SetValue(settings, ImportNamedSelections);
			ImportNamedSelectionKeySetting.SetValue(settings, ImportNamedSelectionKey);
			ImportMaterialPropertiesSetting.SetValue(settings, ImportMaterialProperties);
			// Any value other than Analysis2D or Analysis3D is written as Analysis3D.
			ImportAnalysisTypeSetting.SetValue(settings, ImportAnalysisType);
			UseAssociativitySetting.SetValue(settings, UseAssociativity);
			CoordinateSystemsSetting.SetValue(settings, CoordinateSystems);
			ImportCoordinateSystemKeySetting.SetValue(settings, ImportCoordinateSystemKey);
			WorkPointsSetting.SetValue(settings, WorkPoints);
			MergeBeamsSetting.SetValue(settings, MergeBeams);
			ReaderModeSavesUpdatedFileSetting.SetValue(settings, ReaderModeSavesUpdatedFile);
			ImportUsingInstancesSetting.SetValue(settings, ImportUsingInstances);
			SmartCADUpdateSetting.SetValue(settings, SmartCADUpdate);
			DecomposeDisjointGeometrySetting.SetValue(settings, DecomposeDisjointGeometry);
			// Values outside the listed members are written as None.
			MixedImportResolutionSetting.SetValue(settings, MixedImportResolution);
		}

		/// <summary>
		/// Backed by importSolidBodies, which starts true. The getter and setter do no checks.
		/// </summary>
		public bool ImportSolidBodies
		{
			get
			{
				return importSolidBodies;
			}
			set
			{
				importSolidBodies = value;
			}
		}

		public bool ImportSurfaceBodies
		{
			get
			{
				return importSurfaceBodies;
			}
			set
			{
				importSurfaceBodies = value;
			}
		}

		/// <summary>
		/// Auto-property with no initializer, so it starts false as the C# default, matching its
		/// DefaultValue attribute.
		/// </summary>
		[DefaultValue(false)]
		public bool ImportLineBodies { get; set; }

		[DefaultValue(false)]
		public bool ImportAttributes { get; set; }

		/// <summary>
		/// Any string, null included, is stored as given; nothing is validated before Apply writes
		/// it to AttributeKey.
		/// </summary>
		public string ImportAttributeKey
		{
			get
			{
				return attributeKey;
			}
			set
			{
				attributeKey = value;
			}
		}

		/// <summary>
		/// Public view of the stored parameter mode, where All corresponds to more than one stored
		/// value; see ImportParametersSetting.
		/// </summary>
		[DefaultValue(CADImportParameterType.None)]
		public CADImportParameterType ImportParameters { get; set; }

		public string ImportParameterKey
		{
			get
			{
				return parameterKey;
			}
			set
			{
				parameterKey = value;
			}
		}

		[DefaultValue(false)]
		public bool ImportNamedSelections { get; set; }

		public string ImportNamedSelectionKey
		{
			get
			{
				return namedSelectionKey;
			}
			set
			{
				namedSelectionKey = value;
			}
		}

		[DefaultValue(false)]
		public bool ImportMaterialProperties { get; set; }

		/// <summary>
		/// Backed by analysisType. Unlike the surrounding boolean options, it is converted on read
		/// and on write.
		/// </summary>
		public AnalysisType ImportAnalysisType
		{
			get
			{
				return analysisType;
			}
			set
			{
				analysisType = value;
			}
		}

		public bool UseAssociativity
		{
			get
			{
				return useAssociativity;
			}
			set
			{
				useAssociativity = value;
			}
		}

		[DefaultValue(false)]
		public bool CoordinateSystems { get; set; }

		/// <summary>
		/// Copied unchanged to CoordinateSystemKey, with no check on its content.
		/// </summary>
		public string ImportCoordinateSystemKey
		{
			get
			{
				return coordinateSystemKey;
			}
			set
			{
				coordinateSystemKey = value;
			}
		}

		[DefaultValue(false)]
		public bool WorkPoints { get; set; }

		/// <summary>
		/// Backed by mergeBeams, which starts true, and written unchanged to
		/// WorkbenchSettings.MergeBeams by Apply.
		/// </summary>
		public bool MergeBeams
		{
			get
			{
				return mergeBeams;
			}
			set
			{
				mergeBeams = value;
			}
		}

		/// <summary>
		/// Copied one-to-one to ReaderModeSavesUpdatedFile in the workbench section.
		/// </summary>
		[DefaultValue(false)]
		public bool ReaderModeSavesUpdatedFile { get; set; }

		public bool ImportUsingInstances
		{
			get
			{
				return useInstances;
			}
			set
			{
				useInstances = value;
			}
		}

		public bool SmartCADUpdate
		{
			get
			{
				return smartCadUpdate;
			}
			set
			{
				smartCadUpdate = value;
			}
		}

		/// <summary>
		/// Backed by decomposeDisjointGeom, which starts true.
		/// </summary>
		public bool DecomposeDisjointGeometry
		{
			get
			{
				return decomposeDisjointGeom;
			}
			set
			{
				decomposeDisjointGeom = value;
			}
		}

		/// <summary>
		/// Starts at the enum's default value. On read, each stored selection maps to one of eight
		/// members.
		/// </summary>
		[DefaultValue(MixedImportResolution.None)]
		public MixedImportResolution MixedImportResolution { get; set; }

		/// <summary>
		/// Each accessor class wraps one stored setting: GetValue reads it from the given settings,
		/// SetValue writes to it, and Name is a string identifier for it.
		/// </summary>
		private static class ImportSolidBodiesSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.SolidBodies";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.SolidBodies;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.SolidBodies = value;
			}
		}

		private static class ImportSurfaceBodiesSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.SurfaceBodies";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.SurfaceBodies;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.SurfaceBodies = value;
			}
		}

		private static class ImportLineBodiesSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.LineBodies";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.LineBodies;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.LineBodies = value;
			}
		}

		private static class ImportAttributesSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.Attributes";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.Attributes;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.Attributes = value;
			}
		}

		/// <summary>
		/// Key strings pass through unchanged in both directions, so whatever format a key has is
		/// kept as is.
		/// </summary>
		private static class ImportAttributesKeySetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.AttributeKey";

			public static string GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.AttributeKey;
			}

			public static void SetValue(UserSettings settings, string value)
			{
				settings.FileSettings.WorkbenchSettings.AttributeKey = value;
			}
		}

		/// <summary>
		/// The only accessor here whose read and write are not inverses: two stored values read as
		/// All, but All is always written as Dependent.
		/// </summary>
		private static class ImportParametersSetting
		{
			public const string Name = "CADImportParameterType";

			public static CADImportParameterType GetValue(UserSettings settings)
			{
				// The stored integer is cast to ParameterImportType before matching, so numbers
				// with no named member reach the default branch.
				switch ((UserSettings.ParameterImportType)settings.FileSettings.WorkbenchSettings.Parameters)
				{
					case UserSettings.ParameterImportType.None:
						return CADImportParameterType.None;
					case UserSettings.ParameterImportType.Independent:
						return CADImportParameterType.Independent;
					case UserSettings.ParameterImportType.Dependent:
					// Dependent and Both both read as All. Example: a stored Both reads as All,
					// then Apply writes Dependent, so the stored value changes from Both to
					// Dependent.
					case UserSettings.ParameterImportType.Both:
						return CADImportParameterType.All;
					default:
						// Unrecognized stored values fall back to Independent rather than None.
						return CADImportParameterType.Independent;
				}
			}

			/// <summary>
			/// Example: None stores None, Independent stores Independent, and All stores Dependent.
			/// </summary>
			public static void SetValue(UserSettings settings, CADImportParameterType value)
			{
				switch (value)
				{
					case CADImportParameterType.None:
						settings.FileSettings.WorkbenchSettings.Parameters = (int)UserSettings.ParameterImportType.None;
						break;
					case CADImportParameterType.Independent:
						settings.FileSettings.WorkbenchSettings.Parameters = (int)UserSettings.ParameterImportType.Independent;
						break;
					case CADImportParameterType.All:
						settings.FileSettings.WorkbenchSettings.Parameters = (int)UserSettings.ParameterImportType.Dependent;
						break;
					// A value outside the three public members is stored as Independent, matching
					// the read fallback.
					default:
						settings.FileSettings.WorkbenchSettings.Parameters = (int)UserSettings.ParameterImportType.Independent;
						break;
				}
			}
		}

		private static class ImportParameterKeySetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.ParameterKey";

			public static string GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.ParameterKey;
			}

			public static void SetValue(UserSettings settings, string value)
			{
				settings.FileSettings.WorkbenchSettings.ParameterKey = value;
			}
		}

		/// <summary>
		/// The public ImportNamedSelections property reads and writes the stored NamedSelections
		/// flag.
		/// </summary>
		private static class ImportNamedSelectionsSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.NamedSelection";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.NamedSelections;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.NamedSelections = value;
			}
		}

		/// <summary>
		/// The public ImportNamedSelectionKey property maps to the stored NamedSelectionsKey
		/// property.
		/// </summary>
		private static class ImportNamedSelectionKeySetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.NamedSelectionKey";

			public static string GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.NamedSelectionsKey;
			}

			public static void SetValue(UserSettings settings, string value)
			{
				settings.FileSettings.WorkbenchSettings.NamedSelectionsKey = value;
			}
		}

		private static class ImportMaterialPropertiesSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.MaterialProperties";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.MaterialProperties;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.MaterialProperties = value;
			}
		}

		/// <summary>
		/// Converts between the stored AnalysisTypeType integer and the public AnalysisType enum.
		/// </summary>
		private static class ImportAnalysisTypeSetting
		{
			public const string Name = "AnalysisType";

			/// <summary>
			/// Casts the stored integer to AnalysisTypeType, so a number with no named member
			/// reaches the default branch.
			/// </summary>
			public static AnalysisType GetValue(UserSettings settings)
			{
				switch ((UserSettings.AnalysisTypeType)settings.FileSettings.WorkbenchSettings.AnalysisType)
				{
					case UserSettings.AnalysisTypeType.Analysis2D:
						return AnalysisType.Analysis2D;
					case UserSettings.AnalysisTypeType.Analysis3D:
						return AnalysisType.Analysis3D;
					// Unrecognized stored numbers read as Analysis3D, the same value the backing
					// field starts with.
					default:
						return AnalysisType.Analysis3D;
				}
			}

			public static void SetValue(UserSettings settings, AnalysisType value)
			{
				switch (value)
				{
					case AnalysisType.Analysis2D:
						settings.FileSettings.WorkbenchSettings.AnalysisType = (int)UserSettings.AnalysisTypeType.Analysis2D;
						break;
					case AnalysisType.Analysis3D:
						settings.FileSettings.WorkbenchSettings.AnalysisType = (int)UserSettings.AnalysisTypeType.Analysis3D;
						break;
					// Mirrors the read fallback by writing unknown public values as Analysis3D, so
					// read and write agree for both named members.
					default:
						settings.FileSettings.WorkbenchSettings.AnalysisType = (int)UserSettings.AnalysisTypeType.Analysis3D;
						break;
				}
			}
		}

		/// <summary>
		/// Like the other boolean accessors below, copies the value across unchanged in both
		/// directions.
		/// </summary>
		private static class UseAssociativitySetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.UseAssociativity";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.UseAssociativity;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.UseAssociativity = value;
			}
		}

		private static class CoordinateSystemsSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.CoordinateSystems";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.CoordinateSystems;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.CoordinateSystems = value;
			}
		}

		private static class ImportCoordinateSystemKeySetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.CoordinateSystemKey";

			public static string GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.CoordinateSystemKey;
			}

			public static void SetValue(UserSettings settings, string value)
			{
				settings.FileSettings.WorkbenchSettings.CoordinateSystemKey = value;
			}
		}

		private static class WorkPointsSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.WorkPoints";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.WorkPoints;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.WorkPoints = value;
			}
		}

		private static class MergeBeamsSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.MergeBeams";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.MergeBeams;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.MergeBeams = value;
			}
		}

		private static class ReaderModeSavesUpdatedFileSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.ReaderModeSavesUpdatedFile";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.ReaderModeSavesUpdatedFile;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.ReaderModeSavesUpdatedFile = value;
			}
		}

		/// <summary>
		/// The public ImportUsingInstances property is backed by useInstances and reaches the
		/// stored ImportUsingInstances flag through this class.
		/// </summary>
		private static class ImportUsingInstancesSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.ImportUsingInstances";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.ImportUsingInstances;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.ImportUsingInstances = value;
			}
		}

		/// <summary>
		/// SmartCADUpdate starts true through smartCadUpdate and is copied straight to the stored
		/// flag.
		/// </summary>
		private static class SmartCADUpdateSetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.SmartCADUpdate";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.SmartCADUpdate;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.SmartCADUpdate = value;
			}
		}

		private static class DecomposeDisjointGeometrySetting
		{
			public const string Name = "FileSettings.WorkbenchSettings.DecomposeDisjoingGeometry";

			public static bool GetValue(UserSettings settings)
			{
				return settings.FileSettings.WorkbenchSettings.DecomposeDisjoingGeometry;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.FileSettings.WorkbenchSettings.DecomposeDisjoingGeometry = value;
			}
		}

		/// <summary>
		/// Maps between the stored NoneSelect integer and the public MixedImportResolution with a
		/// one-to-one table of eight members, so the two directions are inverses for named values.
		/// </summary>
		private static class MixedImportResolutionSetting
		{
			/// <summary>
			/// Like ImportParametersSetting and ImportAnalysisTypeSetting, Name here is a bare enum
			/// name rather than a FileSettings path.
			/// </summary>
			public const string Name = "MixedImportResolution";

			public static MixedImportResolution GetValue(UserSettings settings)
			{
				// The integer is cast to NoneSelect first, so numbers without a matching member
				// reach the default branch.
				switch ((UserSettings.NoneSelect)settings.FileSettings.WorkbenchSettings.MixedImportResolution)
				{
					case UserSettings.NoneSelect.None:
						return MixedImportResolution.None;
					case UserSettings.NoneSelect.Solids:
						return MixedImportResolution.Solids;
					case UserSettings.NoneSelect.Surfaces:
						return MixedImportResolution.Surfaces;
					case UserSettings.NoneSelect.Lines:
						return MixedImportResolution.Lines;
					case UserSettings.NoneSelect.SolidsAndSurfaces:
						return MixedImportResolution.SolidsAndSurfaces;
					case UserSettings.NoneSelect.SolidsAndLines:
						return MixedImportResolution.SolidsAndLines;
					case UserSettings.NoneSelect.SurfacesAndLines:
						return MixedImportResolution.SurfacesAndLines;
					// The one pair whose names differ: a stored AllGeometry reads as
					// SolidsSurfacesAndLines, and SetValue maps it back.
					case UserSettings.NoneSelect.AllGeometry:
						return MixedImportResolution.SolidsSurfacesAndLines;
					// Unrecognized stored values read as None, so a later Apply overwrites them
					// with None.
					default:
						return MixedImportResolution.None;
				}
			}

			/// <summary>
			/// Example: SolidsAndLines is written as the integer of NoneSelect.SolidsAndLines, and
			/// reading that back yields SolidsAndLines again.
			/// </summary>
			public static void SetValue(UserSettings settings, MixedImportResolution value)
			{
				switch (value)
				{
					case MixedImportResolution.None:
						settings.FileSettings.WorkbenchSettings.MixedImportResolution = (int)UserSettings.NoneSelect.None;
						break;
					case MixedImportResolution.Solids:
						settings.FileSettings.WorkbenchSettings.MixedImportResolution = (int)UserSettings.NoneSelect.Solids;
						break;
					case MixedImportResolution.Surfaces:
						settings.FileSettings.WorkbenchSettings.MixedImportResolution = (int)UserSettings.NoneSelect.Surfaces;
						break;
					case MixedImportResolution.Lines:
						settings.FileSettings.WorkbenchSettings.MixedImportResolution = (int)UserSettings.NoneSelect.Lines;
						break;
					case MixedImportResolution.SolidsAndSurfaces:
						settings.FileSettings.WorkbenchSettings.MixedImportResolution = (int)UserSettings.NoneSelect.SolidsAndSurfaces;
						break;
					case MixedImportResolution.SolidsAndLines:
						settings.FileSettings.WorkbenchSettings.MixedImportResolution = (int)UserSettings.NoneSelect.SolidsAndLines;
						break;
					case MixedImportResolution.SurfacesAndLines:
						settings.FileSettings.WorkbenchSettings.MixedImportResolution = (int)UserSettings.NoneSelect.SurfacesAndLines;
						break;
					case MixedImportResolution.SolidsSurfacesAndLines:
						settings.FileSettings.WorkbenchSettings.MixedImportResolution = (int)UserSettings.NoneSelect.AllGeometry;
						break;
					// Values outside the eight public members are stored as None.
					default:
						settings.FileSettings.WorkbenchSettings.MixedImportResolution = (int)UserSettings.NoneSelect.None;
						break;
				}
			}
		}
	}

	/// <summary>
	/// Extension methods that convert the sheet metal bend tool mode between the
	/// OblaLio.UserInterface enum, aliased DB, and the public enum of the same name.
	/// </summary>
	internal static class SheetMetalBendModeHelper
	{
		/// <summary>
		/// Bend, Joggle, Bead and CrossBreak map to their namesakes. Any other internal value
		/// becomes Bend, so the conversion never throws.
		/// </summary>
		public static SheetMetalBendToolMode ToExternal(this DB.SheetMetalBendToolMode mode)
		{
			switch (mode)
			{
				case DB.SheetMetalBendToolMode.Bend:
					return SheetMetalBendToolMode.Bend;
				case DB.SheetMetalBendToolMode.Joggle:
					return SheetMetalBendToolMode.Joggle;
				case DB.SheetMetalBendToolMode.Bead:
					return SheetMetalBendToolMode.Bead;
				case DB.SheetMetalBendToolMode.CrossBreak:
					return SheetMetalBendToolMode.CrossBreak;
				default:
					return SheetMetalBendToolMode.Bend;
			}
		}

		/// <summary>
		/// Reverse of ToExternal with the same four pairs and the same Bend fallback, so round
		/// trips keep the four named modes.
		/// </summary>
		public static DB.SheetMetalBendToolMode ToInternal(this SheetMetalBendToolMode mode)
		{
			switch (mode)
			{
				case SheetMetalBendToolMode.Bend:
					return DB.SheetMetalBendToolMode.Bend;
				case SheetMetalBendToolMode.Joggle:
					return DB.SheetMetalBendToolMode.Joggle;
				case SheetMetalBendToolMode.Bead:
					return DB.SheetMetalBendToolMode.Bead;
				case SheetMetalBendToolMode.CrossBreak:
					return DB.SheetMetalBendToolMode.CrossBreak;
				// Public values outside the four listed become Bend, matching ToExternal.
				default:
					return DB.SheetMetalBendToolMode.Bend;
			}
		}
	}
}

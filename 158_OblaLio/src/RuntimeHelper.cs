using System;
using OblaLio.Api.V16.Extensibility;

namespace OblaLio
{
	/// <summary>
	/// Helps turn behavior on and off depending on whether or not
	/// the code is running under OblaLio or Disco
	/// 
	/// If you don't have a good reason to do something different at runtime under
	/// different desktop environments, then don't.
	/// </summary>
	public static class RuntimeHelper
	{
		/// <summary>
		/// Both values are write-once: later sets are ignored while a value is present.
		/// </summary>
		private static RuntimeEnvironment? current;
		private static WindowsSystem?      windowsSystem;

		/// <summary>
		/// Should be set exactly once, during initialization, by each environment
		/// </summary>
		public static RuntimeEnvironment Current
		{
			// If never set, this returns the enum's default (zero) value.
			get { return current.GetValueOrDefault(); }
			set { if (current == null ) current = value; }
		}

		public static WindowsSystem WindowsSystem
		{
			get { return windowsSystem ?? WindowsSystem.Windows; } 
			set { if (windowsSystem == null ) windowsSystem = value; }
		}

		/// <summary>
		/// The Service environment counts as OblaLio for both modeler checks.
		/// </summary>
		public static bool IsParasolidOblaLio
		{
			get
			{
				return
					ModelerEnvironment.Current == ModelerImplementation.Parasolid &&
					( Current == RuntimeEnvironment.OblaLio || ( Current == RuntimeEnvironment.Service ) );
			}
		}

		public static bool IsAcisOblaLio
		{
			get
			{
				return
					ModelerEnvironment.Current == ModelerImplementation.Acis &&
					( Current == RuntimeEnvironment.OblaLio || ( Current == RuntimeEnvironment.Service ) );
			}
		}

		public static bool IsDisco { get { return Current == RuntimeEnvironment.Disco; } }

		/// <summary>
		/// Should OblaLio shut down after the last document is closed?
		/// (on for integration with PLM systems)
		/// </summary>
		public static bool IsStandalone { get; set; }

		/// <summary>
		/// Turn on/off fast loading of models
		/// Older releases of Encore were slow loading documents because they constructed
		/// headlights, replay objects, and Object Tracking elements (concepts like OT2 that
		/// were not needed in this context.
		/// </summary>
		public static LoadModeType LoadMode { get; set; }

		public static GeometryLoadOptions GeometryLoadOptions { get; set; }

		/// <summary>
		/// options used when writing the archive
		/// </summary>
		public static SerializationOptions SerializationOptions { get; set; }

		/// <summary>
		/// If assertions fire, what do they do? Do they fire, or are they ignored. Should satsahelper 
		/// set them in normal circumstances?
		/// </summary>
		public static AssertionLevel AssertionLevel { get; set; }

		/// <summary>
		/// were we running file optimizer on a file that contains objects for simulation
		/// e.g. we would like to remove the materials but for version compatibility we seem
		/// to have to keep the objects because the definition of material wasn't checked in
		/// </summary>
		public static bool PhysicsObjectsWereRemoved { get; set; }

		public static bool SheetMetalPropertiesHaveBeenRemoved { get; set; }

		/// <summary>
		/// A public mutable field with no write-once guard, unlike Current.
		/// </summary>
		public static bool LoadSpecialResultsInDisco;
	}
}

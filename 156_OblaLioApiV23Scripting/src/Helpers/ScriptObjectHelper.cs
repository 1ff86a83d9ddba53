/*
 * Loads script objects from XML strings through the active scripting environment's document, on a
 * current path and a legacy path. Each path has a loader that returns the first object produced
 * and a method that loads referenced objects. Both legacy methods first ask the document to create
 * its legacy script object manager.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Helpers
{
	using Session = OblaLio.UserInterface.Session;
	public static class ScriptObjectHelper
	{
		public static IScriptObject LoadScriptObject(string data)
		{
			string currDeserializedString = string.Empty;
			var serializedData = ListHelper.List<string>(data);
			// The string passed by ref is never read afterwards. When loading yields nothing,
			// FirstOrDefault returns null.
			var result = Session.Current.ScriptingContext.ActiveEnvironment.Document.LoadScriptObjectXML(serializedData, ref currDeserializedString);
			return result.FirstOrDefault();
		}

		public static void LoadReferencedObjects(params string[] data)
		{
			Session.Current.ScriptingContext.ActiveEnvironment.Document.LoadInternalObjectsXML(data);
		}

		public static OblaLio.Scripting.Legacy.IScriptObject_Legacy LoadScriptObject_Legacy(string data)
		{
			string currDeserializedString = string.Empty;

			// The null-conditional calls skip this step when the environment or document is
			// missing, and the checks below then return null instead of loading.
			Session.Current.ScriptingContext.ActiveEnvironment?.Document?.CreateLegacyScriptObjectManager();

            UserInterface.IScriptEnvironment entity0 = Session.Current.ScriptingContext.ActiveEnvironment;
            if (entity0 == null) { return null; }

            UserInterface.IScriptDocument entity1 = entity0.Document;
            if (entity1 == null) { return null; }

			var serializedData = ListHelper.List<string>(data);
			var result = entity1.LoadScriptObjectXML_Legacy(serializedData, ref currDeserializedString);
			return result.FirstOrDefault();
		}

		public static void LoadReferencedObjects_Legacy(params string[] data)
		{
			Session.Current.ScriptingContext.ActiveEnvironment?.Document?.CreateLegacyScriptObjectManager();
			Session.Current.ScriptingContext.ActiveEnvironment?.Document?.LoadInternalObjectsXML_Legacy(data);
		}
	}
}

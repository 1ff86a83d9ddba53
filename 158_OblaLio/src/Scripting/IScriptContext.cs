/*
 * Declares the scripting host context. It holds the enable, environment, recording,
 * recorded-sketch and history-insert flags, the external sync manager and the API and API
 * scripting assemblies. It also registers API proxies, one at a time with an int version or all at
 * once from a dictionary, registers sync managers, and offers abort, application-exit,
 * selection-validation recording and current-line calls.
 */
using System.Collections.Generic;
using System.Reflection;

namespace OblaLio.Scripting
{
    public interface IScriptContext
	{
		bool EnableHistoryTrackFileInsert { get; set; }

		bool LegacyFeatureTrackDocBehavior { get; }

		bool Enabled { get; set; }
		bool HasEnvironment { get; }
		bool IsRecording { get; }
		bool HasRecordedSketch { get; set; }

		IExternalSyncManager ExternalSyncManager { get; }

		ICollection<Assembly> AllApiAssemblies { get; }
		ICollection<Assembly> AllApiScriptingAssemblies { get; }

		void RegisterAPIContextProxy(IScriptAPIContextProxy proxy, int version);
		void RegisterAPIContextProxies(Dictionary<int, IScriptAPIContextProxy> proxies);
		void ScriptAbort();
		void OnApplicationExit();
		void RecordSelectionValidation();
		void ShowCurrentLine();
		void RegisterExternalSyncManager(IExternalSyncManager syncManager);
	}
}

/*
 * Gives tests static entry points for script replays: opening a headless replay editor, saving the
 * current script, running a script file, and opening then running a feature-tree replay.
 * ScriptTester creates one ScriptTesterStatic through SingleCall.Create on first use and forwards
 * each call to it. Each call runs its work on the main thread. OpenReplayFromFileFeatureTree
 * switches the ScriptValidation option on and RunReplayFromFileFeatureTree switches it off after
 * running, which pairs the two calls in that order.
 */
using OblaLio;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19.Unsupported
{
	public class ScriptTester
	{
		private static ScriptTesterStatic factory;
		
		private static ScriptTesterStatic Static
		{
			get
			{
				// Created on the first access and reused for every later call.
				return factory ?? (factory = SingleCall.Create<ScriptTesterStatic>());
			}
		}

		public static void StartHeadlessReplay()
		{
			Static.StartHeadlessReplay();
		}

		public static void SaveReplayToFile(string fileName)
		{
			Static.SaveReplayToFile(fileName);
		}

		public static void RunReplayFromFileScript(string fileName)
		{
			Static.RunReplayFromFileScript(fileName);
		}

		public static void OpenReplayFromFileFeatureTree(string fileName)
		{
			Static.OpenReplayFromFileFeatureTree(fileName);
		}

		public static void RunReplayFromFileFeatureTree(string logFile)
		{
			Static.RunReplayFromFileFeatureTree(logFile);
		}
	}

	internal class ScriptTesterStatic : RemoteStatic
	{
		public void StartHeadlessReplay()
		{
			// The main form is fetched before the main-thread block and captured by the delegate.
			IMainForm mainForm = ApplicationHelper.Instance.IMainForm;
			_ = mainForm;
			RemoteObject.Execute(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
			{
				mainForm.OpenNewHeadlessReplayEditor();
			});
		}

		public void SaveReplayToFile(string fileName)
		{
			RemoteObject.Execute(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
			{
				// The file is saved with the flag set (the manager's force, as V23's test helper
				// passes it).
				UserInterface.Session.Current.ScriptingContext.ScriptFileManager.SaveFile(fileName, null, true);
			});
		}

		public void RunReplayFromFileScript(string fileName)
		{
			_ = ApplicationHelper.Instance.IMainForm;
			RemoteObject.Execute(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
			{
				UserInterface.Session.Current.ScriptingContext.StandAloneEnvironment.RunScriptFromFile(fileName);
			});
		}

		public void OpenReplayFromFileFeatureTree(string fileName)
		{
			// Script validation stays on until RunReplayFromFileFeatureTree switches it off at the
			// end of its run.
			IncubatorOptions.SetOption("ScriptValidation", value: true);
			IMainForm mainForm = ApplicationHelper.Instance.IMainForm;
			_ = mainForm;
			RemoteObject.Execute(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
			{
				mainForm.OpenReplay(fileName, openWindow: false);
			});
		}

		public void RunReplayFromFileFeatureTree(string logFile)
		{
			_ = ApplicationHelper.Instance.IMainForm;
			ScriptHelper.ExecuteAllOnMainThread(delegate
			{
				// A non-empty logFile turns on reporting: a "Replay Test" scenario is added before
				// the run, and the result is written to the file after it. With null or empty
				// logFile, only the run happens.
				if (!string.IsNullOrEmpty(logFile))
				{
					UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.AddScenario("Replay Test");
				}
				// The success flag from LoadAndRun becomes the scenario's finished state below.
				bool succeeded = UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.LoadAndRun(false);
				if (!string.IsNullOrEmpty(logFile))
				{
					UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.SetScriptFinished(succeeded);
					UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.WriteToFile(logFile);
				}
				OblaLio.IncubatorOptions.Default.SetOption("ScriptValidation", value: false);
			});
		}
	}
}

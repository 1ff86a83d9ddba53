/*
 * Holds a list of published scripts and runs them either one after another through a queue, or all
 * together on the main thread. The queued path keeps the queue, the current script and a
 * completion callback in fields, and NextScript advances itself after each run. For scripts that
 * are being debugged or contain interactive code, it waits on the task before moving on. A script
 * error reports a status message and ends the chain without calling the callback.
 */
namespace OblaLio.Scripting
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using InterpreterContracts.Results;
	using UserInterface;
	using ViewModels.Script;

	public abstract class PublishedScriptManager : IPublishedScriptManager
	{
		protected readonly List<IPublishedScript> Scripts = new List<IPublishedScript>();
		IPublishedScript _runningScript;
		Queue<IPublishedScript> _runningScripts;
		Action _scriptFinishedCallBack;

		public abstract IUndoAction RemovePublishedScript(IPublishedScript script);

		public string UniqueName
		{
			get
			{
				// Counts up from 1 until BaseName plus the number matches no existing script name.
				// For example, with BaseName "Tool" and scripts Tool1 and Tool2, the result is
				// Tool3.
				var i = 1;
				string name = BaseName + i;

				while (Scripts.Any(s => s.Name == name))
				{
					++i;
					name = BaseName + i;
				}

				return name;
			}
		}

		protected abstract string BaseName { get; }

		public bool SaveAllScripts(bool formClosing)
		{
			bool canClose = true;
			foreach (var script in Scripts)
			{
				// Because of short-circuiting, once one Save returns false the remaining scripts
				// are not saved.
				canClose = canClose && script.Save(formClosing);
			}

			return canClose;
		}

		public virtual void OpenPublishedScript(IPublishedScript script)
		{
			if (script == null)
				return;

			script.ScriptEnvironment.Activate();
		}

		public virtual void RunPublishedScripts(IEnumerable<IPublishedScript> groups, Action scriptFinishedCallBack)
		{
			_scriptFinishedCallBack = scriptFinishedCallBack;
			_runningScripts = new Queue<IPublishedScript>(groups);
			NextScript(null);
		}

		public bool RunPublishedScriptsMainThread(IEnumerable<IPublishedScript> scripts)
		{
			var success = true;
			ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(
				() =>
				{
					foreach (var script in scripts)
					{
						var result = script.Run();
						// Stops at the first script whose result has an error, leaving success
						// false.
						success = !result.HasError;
						if (!success)
						{
							return;
						}
					}
				}));

			return success;
		}

		protected void RemoveScript(IPublishedScript script)
		{
			if (script == null)
				return;

			Scripts.Remove(script);
			script.ScriptEnvironment.Unpublish();
		}

		void NextScript(IScriptResult args)
		{
			var errorMessage = args?.Error?.Message;
			if (!string.IsNullOrEmpty(errorMessage))
			{
				Session.Current.StatusQueue.ReportStatus(
					$"Published Script \"{(_runningScript != null ? _runningScript.Name : "_")}\" failed with error: {errorMessage}");
				return;
			}

			if (!_runningScripts.Any())
			{
				_scriptFinishedCallBack();
				return;
			}

			_runningScript = _runningScripts.Dequeue();
			// A script with no environment is skipped by recursing with the same args, which are
			// already known to carry no error message.
			if (_runningScript.ScriptEnvironment == null)
			{
				NextScript(args);
				return;
			}

			try
			{
				if (_runningScript.ScriptEnvironment.Debugging || _runningScript.ScriptEnvironment.ContainsInteractiveCode())
				{
					try
					{
						var task = _runningScript.RunAsync();
						if (task == null)
						{
							NextScript(null);
							return;
						}
						// The continuation resumes the chain with the async result, so the next
						// script starts only after this one completes.
						task.ContinueWith(t => NextScript(t.Result), TaskContinuationOptions.ExecuteSynchronously);
					}
					catch
					{
						// ignored
					}
					// wait to run next script until script has completed
					return;
				}

				var result = _runningScript.Run();
				NextScript(result);
			}
			catch (Exception e)
			{
				Session.Current.StatusQueue.ReportStatus(
					$"Published Script \"{(_runningScript != null ? _runningScript.Name : "_")}\" failed with error: {e.Message}");
			}
		}
	}
}

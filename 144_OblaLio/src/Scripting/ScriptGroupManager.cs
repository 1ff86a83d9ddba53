/*
 * Keeps script groups in the inherited Scripts collection, creates them from pasted code, runs a
 * batch of them one after another, and edits their named parameters with undo support. A batch run
 * keeps its state in three shared fields: RunPublishedScripts fills a queue and stores a callback,
 * then NextScript runs each queued script, feeding each result back into itself until the queue
 * empties or a script reports an error. Parameters live in a per-document object from
 * ScriptGroupParameterManager, keyed by the document Id, or by Guid.Empty when no window is
 * active. Changing a parameter through ChangeScriptGroupParameter reruns every unpaused group of
 * the active document that uses that parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Melmedex.HistoryTracking.Managers;
using InterpreterContracts.Results;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using OblaLio;
using OblaLio.Journal;
using OblaLio.Scripting;
using OblaLio.Scripting.Managers;
using ScriptGroupParameterManager = OblaLio.Scripting.Managers.ScriptGroupParameterManager;
using ScriptAPIContextManager = OblaLio.ViewModels.Script.ScriptAPIContextManager;

namespace OblaLio.Scripting
{
  /// <summary>
  /// Manages Script group objects linked to a ScriptClaim Session.
  /// </summary>
  public class ScriptGroupManager: PublishedScriptManager, IScriptGroupManager
  {
    #region Singleton

    private static ScriptGroupManager _instance;

    private ScriptGroupManager()
    {
    }

    public static ScriptGroupManager Instance
    {
      get
      {
        // Created lazily on first access; later calls return the same instance.
        return _instance ?? (_instance = new ScriptGroupManager());
      }
    }

    #endregion

    protected override string BaseName => "Group";

    /// <summary>
    /// A null args, as passed when a chain starts, counts as success. An error stops the chain: the
    /// scripts still queued are dropped, and the finished callback runs on the main thread.
    /// </summary>
    private void NextScript(IScriptResult args)
    {
      string error = args?.Error?.Message;

      if (!String.IsNullOrEmpty(error))
      {
        Session.Current.StatusQueue.ReportStatus($"Script Group \"{(_runningScript != null ? _runningScript.Name : "_")}\" failed with error: {error}");
        this.ErrorMessageFired?.Invoke(this, error);
        ScriptHelper.ExecuteAllOnMainThread(new Task(() => _scriptFinishedCallBack()));
        return;
      }

      if (!_runningScripts.Any())
      {
        ScriptHelper.ExecuteAllOnMainThread(new Task(() => _scriptFinishedCallBack()));
        return;
      }

      _runningScript = _runningScripts.Dequeue();

      // A script without an environment is skipped, and the previous result is passed on
      // unchanged.
      if (_runningScript.ScriptEnvironment == null)
      {
        NextScript(args);
        return;
      }

      // Only this debugging case runs asynchronously, and the chain resumes from the continuation.
      // Otherwise each script runs inline, so the recursion goes one level deeper per script.
      if (_runningScript.ScriptEnvironment.Debugging && !ApplicationHelper.Instance.IsEmbedded && !JournalManager.Instance.IsJournalRunning)
      {
        var task = _runningScript.RunAsync();
        if (task == null)
        {
          // A null task is treated as a successful run, so the chain moves on.
          NextScript(null);
          return;
        }
        task.ContinueWith(t => NextScript(t.Result), TaskContinuationOptions.ExecuteSynchronously);
      }
      else
      {
        var result = _runningScript.Run();
        NextScript(result);
      }
    }

    /// <summary>
    /// With no active window, activeDocument stays null, so only groups whose Document is null are
    /// returned.
    /// </summary>
    public ICollection<IScriptGroup> GetScriptGroups()
    {
      var groups = new List<IScriptGroup>();
      IDocument activeDocument = null;
      if (InteractionWindow.ActiveWindow != null)
      {
        activeDocument = InteractionWindow.ActiveWindow.Document;
      }
      foreach (var script in Scripts)
      {
        if (script is ScriptGroup sg)
        {
          if (sg.Document == activeDocument)
          {
            groups.Add(sg);
          }
        }
      }

      return groups;
    }

    /// <summary>
    /// These fields hold the state of one batch run. A new call to RunPublishedScripts overwrites
    /// them.
    /// </summary>
    private IPublishedScript _runningScript;
    private Queue<IPublishedScript> _runningScripts;
    private Action _scriptFinishedCallBack;

    public override void RunPublishedScripts(IEnumerable<IPublishedScript> groups, Action scriptFinishedCallBack)
    {
      _scriptFinishedCallBack = scriptFinishedCallBack;
      // The Queue constructor enumerates groups at this point, so a lazy Where filter is evaluated
      // here.
      _runningScripts = new Queue<IPublishedScript>(groups);
      // Run a first "fake" script result to start the chain
      NextScript(null);
    }

    public IScriptGroup CreateScriptGroup(string name, string copyCode, IPublishedScriptEnvironment environment, bool doSave = true)
    {
      // The pasted code goes through the environment's ProcessPaste before the group is built.
      // With doSave false, the group is only added to Scripts.
      var code = environment.ProcessPaste(copyCode);
      var group = new ScriptGroup(name, code, environment);
      Scripts.Add(group);
      if (doSave)
      {
        group.Save();
      }

      return group;
    }

    public IScriptGroup CreateScriptGroup(string name, string copyCode,
      ScriptingContext.Api.IApiContext apiVersion = null, bool doSave = true)
    {
      // To support backwards compatibility the API version can be stored in the code in comment at the start of the script. Here 
      // this is extracted and the relevant IApiContext found. If the code contains this comment the version is extracted to use 
      // when saving the macro
      if (copyCode.StartsWith("#V"))
      {
        // For example, "#V12\nbody" gives endIndex 4 and parses "12". The code kept is "body",
        // because the newline is stripped too.
        int endIndex = copyCode.IndexOf('\n');
        // With no newline, the whole text counts as the header. For example, "#V7" parses "7" and
        // leaves the code empty.
        if (endIndex < 0) { endIndex = copyCode.Length; }
        // If the number doesn't parse, the caller's apiVersion is kept, but the header is still
        // stripped.
        if (int.TryParse(copyCode.Substring(2, endIndex - 2), out int apiVersionInt))
        {
          apiVersion = ScriptAPIContextManager.GetContext(apiVersionInt);
        }
        copyCode = copyCode.Substring(Math.Min(endIndex + 1, copyCode.Length)); // Remove the api version string
      }
      // Without a version from either the header or the caller, the default API context of the
      // IronPython scripting context is used.
      var environment = new PublishedScriptEnvironment(apiVersion ?? ((IronPythonScriptingContext.IronPythonScriptingContext)ScriptAPIContextManager.Instance.Context).DefaultApiContext);
      return CreateScriptGroup(name, copyCode, environment, doSave);
    }
    
    public IScriptGroup CreateScriptGroup(string code,
      ScriptingContext.Api.IApiContext apiVersion = null)
    {
      //find a name for the script 
      var name = "Group";
      int index = 1;
      // Tries Group1, Group2, and so on. For example, if Group1 and Group2 exist, the new group is
      // named Group3. The group is saved by default.
      while (Scripts.Any(s => s.Name == name + index))
      {
        index++;
      }

      return CreateScriptGroup(name + index, code, apiVersion);
    }

    public void SetScriptGroupParameter(string name, string oldName, object value, IDocument doc)
    {
      // Names containing a non-word character, such as "my-param", or starting with a digit, such
      // as "2x", are ignored without any error.
      if (Regex.IsMatch(name, @"\W") || Regex.IsMatch(name, @"^\d"))
      {
        return;
      }
      ChangeParameter(name, oldName, value, doc);
    }

    private void ChangeParameter(string name, string oldName, object value, IDocument doc)
    {
      dynamic global;
      
      // A null doc falls back to the active window's document, then to Guid.Empty.
      if (doc == null && InteractionWindow.ActiveWindow != null)
      {
        doc = InteractionWindow.ActiveWindow.Document;
      }

      Guid id = Guid.Empty;
      if (doc != null)
      {
        id = doc.Id;
      }

      var globals = ScriptGroupParameterManager.Instance.GetParametersObject(id);
      // The current value, or null when the member is absent, is captured into the undo action
      // before the new value is set.
      if (!globals.TryGetMember(new ScriptGetMemberBinder(name), out global))
      {
        global = null;
      }

      var undoAction = new ChangeParameterUndoAction(name, oldName, value, global, id);
      if (!string.IsNullOrEmpty(oldName) && !string.Equals(name, oldName))
      {
        // An undo action is recorded only when the set succeeds.
        if (globals.TrySetMember(new ScriptSetMemberBinder(name), value))
        {
          UndoManagerBase.Instance.AddUndoAction(undoAction);
        }
      }
      else
      {
        if (globals.TrySetMember(new ScriptSetMemberBinder(name), value))
        {
          UndoManagerBase.Instance.AddUndoAction(undoAction);
        }
      }

    }

    public void ChangeScriptGroupParameter(string name, object value, IDocument doc, bool fromApi, ICollection<string> pausedGroups, bool startCommand, Action scriptFinished)
    {
      if (Regex.IsMatch(name, @"\W") || Regex.IsMatch(name, @"^\d"))
      {
        return;
      }
      // An empty oldName takes the plain set path in ChangeParameter.
      ChangeParameter(name, "", value, doc);
      RunGroups(name, fromApi, pausedGroups, startCommand, scriptFinished);
    }

    /// <summary>
    /// pausedGroups must not be null, because Contains is called on it for every group. Only groups
    /// whose UsedParameters include the name are run.
    /// </summary>
    private void RunGroups(string name, bool fromApi, ICollection<string> pausedGroups, bool startCommand, Action scriptFinished)
    {
      if (!fromApi)
      {
        RunPublishedScripts(
          Session.Current.ScriptingContext.ScriptGroupManager.GetScriptGroups().Where(g => !pausedGroups.Contains(g.Name) && g.UsedParameters.Contains(name)),
          scriptFinished);
      }
      else
      {
        // In this API branch scriptFinished is not used. When startCommand is set, ending the
        // interruptible operation and the command is queued on the main thread.
        RunPublishedScriptsMainThread(Session.Current.ScriptingContext.ScriptGroupManager.GetScriptGroups().Where(g => !pausedGroups.Contains(g.Name) && g.UsedParameters.Contains(name)));
        if (startCommand)
        {
          ScriptHelper.ExecuteScriptOnMainThread(new Task(() =>
          {
            Session.Current.OnEndInterruptibleOperation(new EventArgs());
            Session.Current.EndCommand();
          }));
        }
      }
    }

    public void RemoveScriptGroupParameter(string name)
    {
      // Applies the same name checks and sets the parameter to null for the active document.
      SetScriptGroupParameter(name, "", null, null);
    }

    /// <summary>
    /// Copies each dynamic member of the active document's parameters object into a new dictionary,
    /// so the result is a snapshot.
    /// </summary>
    public Dictionary<string, object> GetScriptGroupParameters()
    {
      IDocument doc = null;
      if (InteractionWindow.ActiveWindow != null)
      {
        doc = InteractionWindow.ActiveWindow.Document;
      }

      Guid id = Guid.Empty;
      if (doc != null)
      {
        id = doc.Id;
      }

      var dic = new Dictionary<string, object>();
      var parametersObject = ScriptGroupParameterManager.Instance.GetParametersObject(id);
      foreach (var name in parametersObject.GetDynamicMemberNames())
      {
        dynamic localObject;
        if (parametersObject.TryGetMember(new ScriptGetMemberBinder(name), out localObject))
        {
          dic[name] = localObject;
        }
      }
      return dic;
    }

    public override IUndoAction RemovePublishedScript(IPublishedScript script)
    {
      // Returns null, so removing a group records no undo action.
      RemoveScript(script);    
      return null;
    }

    public object GetParametersObject()
    {
      IDocument doc = null;
      if (InteractionWindow.ActiveWindow != null)
      {
        doc = InteractionWindow.ActiveWindow.Document;
      }

      Guid id = Guid.Empty;
      if (doc != null)
      {
        id = doc.Id;
      }

      // Returns the live parameters object itself, not a copy.
      return ScriptGroupParameterManager.Instance.GetParametersObject(id);
    }

    /// <summary>
    /// Raised from NextScript with the error message before the finished callback is queued.
    /// </summary>
    public event EventHandler<string> ErrorMessageFired;
  }
}

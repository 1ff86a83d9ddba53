/*
 * Gives static entry points for script replay testing, and each one forwards to a single
 * ScriptTesterStatic created through SingleCall.Create on first use. Most operations are queued on
 * the main thread with read access: opening a headless replay editor, saving the current script,
 * running a script file, and opening a replay in the feature tree. OpenReplayFromFileFeatureTree
 * turns the ScriptValidation option on. RunReplayFromFileFeatureTree runs the loaded feature
 * track, records the outcome as a test scenario when a log file is given, and then sets
 * ScriptValidation to false through IncubatorOptions.Default.
 */
using System;
using System.IO;
using OblaLio.Api.V23;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Unsupported
{
  public class ScriptTester
  {
    static private ScriptTesterStatic factory;
    /// <summary>
    /// Created on first access and reused for all later calls.
    /// </summary>
    static private ScriptTesterStatic Static
    {
      get
      {
        if (factory == null)
          factory = SingleCall.Create<ScriptTesterStatic>();
        return factory;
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
      // The main form is read on the calling thread, and the delegate that runs on the main thread
      // captures it.
      IMainForm mainForm = OblaLio.ApplicationHelper.Instance.IMainForm;
      RemoteObject.Execute(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
        delegate()
        {
          mainForm.OpenNewHeadlessReplayEditor();
        }
      );
    }

    public void SaveReplayToFile(string fileName)
    {
      RemoteObject.Execute(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
        delegate()
        {
          OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptFileManager.SaveFile(fileName,null,true);
        }
      );
    }

    public void RunReplayFromFileScript(string fileName)
    {
      IMainForm mainForm = OblaLio.ApplicationHelper.Instance.IMainForm;
      RemoteObject.Execute(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
        delegate()
        {
          OblaLio.UserInterface.Session.Current.ScriptingContext.StandAloneEnvironment.RunScriptFromFile(fileName, null, null);
        }
      );
    }

    public void OpenReplayFromFileFeatureTree(string fileName)
    {
      // The option is set on the calling thread before the replay is queued, so validation is
      // already on when OpenReplay runs.
      IncubatorOptions.SetOption("ScriptValidation", true);
      IMainForm mainForm = OblaLio.ApplicationHelper.Instance.IMainForm;
      RemoteObject.Execute(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
         delegate()
         {
           mainForm.OpenReplay(fileName, false);
         }
       );
    }

    public void RunReplayFromFileFeatureTree(string logFile)
    {
      IMainForm mainForm = ApplicationHelper.Instance.IMainForm;
      // The scenario setup, the run and the cleanup all run together inside one main-thread
      // delegate.
      ScriptHelper.ExecuteAllOnMainThread(delegate()
      {
        // A null or empty logFile skips the scenario and log output, but LoadAndRun still runs.
        if (!String.IsNullOrEmpty(logFile))
        {
          OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.AddScenario("Replay Test");
        }

        // The boolean returned by LoadAndRun is the state passed to SetScriptFinished before the
        // log is written.
        bool State = OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.LoadAndRun(false);

        if (!String.IsNullOrEmpty(logFile))
        { 
          OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.SetScriptFinished(State);
          OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.WriteToFile(logFile);
        }
        // Runs whether or not a log file was given, but only after LoadAndRun returns.
        OblaLio.IncubatorOptions.Default.SetOption("ScriptValidation", false);
      });
    }
  }
}

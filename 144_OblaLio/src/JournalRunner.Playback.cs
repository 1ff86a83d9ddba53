using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using OblaLio.Win32;

namespace OblaLio
{
public partial class JournalRunner
  {
  internal OblaLio.Journal.ReplayOutcome ReplayJournal(long breakpointStepNumber)
    {
    int replayStepNumber = -2;
    if(Session.JournalReader == null)
      {
      JournalManager.Instance.SetLastError(Journal.ReplayOutcome.NoReader, "JournalReader is null.");
      return Journal.ReplayOutcome.NoReader;
      }

    checkShadedEnhanced = true;

    Session.Current.EndOfJournal = false;

    if(JournalReplayStarted != null)
      {
      JournalReplayStarted(this, new EventArgs());
      }

    Session.Current.IsJournalRunning = true;
    JournalHelper.JournalTagList.Clear();
    JournalCursor2.Show();
    string runningFileName = new FileInfo(JournalManager.Instance.CurrentRunningJournalFile).Name;
    startJournalTickCount = PerformanceTimer.GetTime();
    startJournalDateTime = DateTime.Now.ToUniversalTime();
    var tickCountForDoOnIdle = startJournalTickCount;

    if(System.Windows.Forms.Application.MessageLoop)
      System.Windows.Forms.Application.DoEvents();

    if(!initializedEcho)
      JournalManager.Instance.EchoJournalStream = null;

    if(!initializedEcho)
      {
      // Check to see if we were launched with -echojournal option.
      string path = CommandLine.Instance.JournalEchoPathName;
      if(!string.IsNullOrEmpty(path))
        {
        Session.EchoJournalPath = path;
        try
          {
          JournalManager.Instance.EchoJournalStream = new StreamWriter(Session.EchoJournalPath, false);
          }
        catch(Exception e)
          {
          Trace.WriteLine(e.Message);
          }
        }

      initializedEcho = true;
      }

    double startTimeForProcessingJournalItems = SwissClock.SecondsTick;

    var lineOrBreakpoint = Journal.JournalLineOrBreakpoint.ReadNextLineOrBreakpoint(
      JournalManager.Instance,
      Session.JournalReader);

    ReplayOutcome parseResult = ReplayOutcome.Ok;
    if(JournalManager.Instance.JournalReplayException != ReplayOutcome.Ok)
      {
      parseResult = JournalManager.Instance.JournalReplayException;
      JournalManager.Instance.SetLastError(parseResult, "Journal replay exception.");
      }

    if(Options.Default.JournalSleepValue == 0)
      {
      JournalHelper.IsJournalRunningWithoutDelay = true;
      }

    JournalManager.Instance.DiscoJournalTrace("Journal starting: " + Path.GetFileName(JournalManager.Instance.CurrentRunningJournalFile));

    while(
      lineOrBreakpoint.Type != Journal.JournalLineOrBreakpointType.None &&
      (parseResult == ReplayOutcome.Ok) &&
      (JournalManager.Instance.JournalReplayException == ReplayOutcome.Ok) &&
      !(SessionCore.SessionCore.IsExitingApp)
      )
      {
      bool journalWillDelayItself;
      switch(lineOrBreakpoint.Type)
        {
        case(Journal.JournalLineOrBreakpointType.JournalLine):
          parseResult = this.ParseJournalLine(
            lineOrBreakpoint.Line,
            breakpointStepNumber,
            out journalWillDelayItself,
            out replayStepNumber);
          break;
        case(Journal.JournalLineOrBreakpointType.InternalBreakpoint):
          parseResult = ReplayOutcome.SuspendedJournal;
          JournalManager.Instance.SetLastError(parseResult, "Journal hit an internal breakpoint.");
          journalWillDelayItself = false;
          break;
        default:
          JournalManager.Instance.SetLastError(Journal.ReplayOutcome.ParseError, "Unexpected enum: " + lineOrBreakpoint.Type.ToString());
          parseResult = ReplayOutcome.ParseError;
          journalWillDelayItself = false;
          break;
        }

      classReplayStepNumber = replayStepNumber;

      // Here's a place we can stop at a particular journal step number for debugging.
      if(
        classReplayStepNumber == stopAtThisStep)
        {
        Trace.WriteLine("Step " + replayStepNumber);
        }

      if(
        (parseResult == ReplayOutcome.Ok) &&
        (JournalManager.Instance.JournalReplayException == ReplayOutcome.Ok) &&
        (JournalManager.Instance.PopSuspendRunningJournal()))
        {
        ((IHostWindow)ActiveWindow).ActiveView.UpdateScene(UpdateSceneType.Selection);
        parseResult = ReplayOutcome.SuspendedJournal;
        JournalManager.Instance.SetLastError(parseResult, "Journal breakpoint hit.");
        }

      if(!journalWillDelayItself)
        {
        var journalSleepValue = Options.Default.JournalSleepValue;
        var cosmeticReplay = Options.Default.JournalCosmeticReplay;
        if(journalSleepValue != 0 &&
          !cosmeticReplay
          || JournalManager.Instance.JournalActionManager.InInvokeDelay)
          {
          if(!JournalCursor2.IsVisible)
            {
            JournalCursor2.Show();
            }
          System.Windows.Forms.Application.DoEvents();
          if(journalSleepValue > 1)
            {
            System.Threading.Thread.Sleep(journalSleepValue);
            }

          tickCountForDoOnIdle = DoJournalOnIdle(tickCountForDoOnIdle);
          }
        else
          {
          JournalDoEvents(cosmeticReplay);
          tickCountForDoOnIdle = DoJournalOnIdle(tickCountForDoOnIdle);
          if(JournalCursor2.IsVisible && !Session.AVINameSpecified)
            {
            JournalCursor2.Hide();
            }
          }
        }

      if(JournalManager.Instance.EchoJournalStream != null)
        {
        JournalManager.Instance.EchoJournalStream.WriteLine(lineOrBreakpoint.Line);
        JournalManager.Instance.EchoJournalStream.Flush();
        }

      if(
        (JournalManager.Instance.JournalReplayException != ReplayOutcome.Ok) && (parseResult == ReplayOutcome.Ok)
        )
        {
        parseResult = JournalManager.Instance.JournalReplayException;
        JournalManager.Instance.SetLastError(parseResult, "Journal replay exception.");
        }

      var stepNumber = JournalManager.Instance.JournalReplayingStepNumber;

      if(Session.JournalReader != null)
        {
        SetOverrideStatusText(string.Format(Properties.Resources.JournalStatusMessage, runningFileName, stepNumber, Session.JournalReader.Progress), 18000, ApplicationHelper.Instance.IsDisco);
        }

      if(stepNumber > 0 && (stepNumber % 100) == 0)
        {
        JournalManager.Instance.DiscoJournalTrace(string.Format("Step: {0}", stepNumber));
        }

      if(
        (parseResult == ReplayOutcome.SuspendedJournal) &&
        (JournalManager.Instance.JournalReplayingStepNumber >= breakpointStepNumber)
        )
        {
        // clear the breakpoint indicator, since we only want to stop a journal once.
        breakpointStepNumber = -1;
        }

      if(
        (this.MainForm != null) &&
        (JournalManager.Instance.JournalReplayingStepNumber % 10 == 0) &&
        !CommandLine.Instance.NewStatusBar)
        {
        this.MainForm.StatusBar.SuspendLayout();
        this.MainForm.StatusBar.Invalidate();
        this.MainForm.StatusBar.Update();
        this.MainForm.StatusBar.ResumeLayout(false);
        }

      if(parseResult == ReplayOutcome.ParseError ||
        parseResult == ReplayOutcome.ValidationError ||
        parseResult == ReplayOutcome.ExceptionError ||
        parseResult == ReplayOutcome.ObsoleteCommand ||
        JournalManager.Instance.JournalReplayException == ReplayOutcome.ExceptionError)
        {
        JournalManager.Instance.OnReplayOutcome(parseResult);
        break;
        }
      else if(parseResult != ReplayOutcome.Ok ||
        JournalManager.Instance.JournalReplayException != ReplayOutcome.Ok ||
        this.interruptJournal)
        {
        if(this.interruptJournal)
          {
          JournalManager.Instance.OnReplayOutcome(ReplayOutcome.SuspendedJournal);
          JournalSetStatusLabel(ReplayOutcome.SuspendedJournal, JournalManager.Instance.CurrentRunningJournalFile);
          Session.Current.IsJournalRunning = false;
          this.interruptJournal = false;

          // BUG 21415
          ((IHostWindow)ActiveWindow).ActiveView.UpdateScene(UpdateSceneType.Selection);
          this.WriteTimeInJournal();
          JournalManager.Instance.SetLastError(Journal.ReplayOutcome.SuspendedJournal, "Journal breakpoint hit.");
          return Journal.ReplayOutcome.SuspendedJournal;
          }

        JournalManager.Instance.OnReplayOutcome(parseResult);
        JournalSetStatusLabel(parseResult, JournalManager.Instance.CurrentRunningJournalFile);
        }

      if(parseResult == ReplayOutcome.Ok && JournalManager.Instance.JournalReplayException == ReplayOutcome.Ok)
        {
        lineOrBreakpoint = Journal.JournalLineOrBreakpoint.ReadNextLineOrBreakpoint(
          JournalManager.Instance,
          Session.JournalReader);
        }
      }

    // Compute and show total processing time
    if(RuntimeHelper.Current == RuntimeEnvironment.Discovery)
      JournalManager.Instance.DiscoJournalTrace(
        string.Format(
          "Journal completed: Last step={0} Total time: {1}",
          JournalManager.Instance.JournalReplayingStepNumber,
          this.GetFormattedTimeSinceJournalStart()));

    controlDictionary.Clear();

    if(JournalManager.Instance.EchoJournalStream != null && breakpointStepNumber == -1)
      {
      JournalManager.Instance.EchoJournalStream.Flush();
      JournalManager.Instance.EchoJournalStream.Close();
      JournalManager.Instance.EchoJournalStream = null;
      JournalRunner.DeleteIdenticalEcho();
      }

    Session.Current.EndOfJournal = true;

    if(!string.IsNullOrEmpty(CommandLine.Instance.JournalTimeFile))
      {
      double endTimeForProcessingJournalItems = SwissClock.SecondsTick;
      using(var sw = new StreamWriter(CommandLine.Instance.JournalTimeFile, false))
        {
        sw.WriteLine(endTimeForProcessingJournalItems - startTimeForProcessingJournalItems);
        sw.Close();
        }
      }

    if(JournalManager.Instance.JournalReplayException != ReplayOutcome.Ok)
      {
      JournalManager.Instance.OnReplayOutcome(JournalManager.Instance.JournalReplayException);
      JournalSetStatusLabel(JournalManager.Instance.JournalReplayException, JournalManager.Instance.CurrentRunningJournalFile);
      }
    else
      {
      parseResult = CompareXMLFilesIfApplicable(parseResult);
      JournalManager.Instance.OnReplayOutcome(parseResult);
      JournalSetStatusLabel(parseResult, JournalManager.Instance.CurrentRunningJournalFile);
      }

    Session.Current.IsJournalRunning = false;
    JournalCursor2.Hide();
    this.interruptJournal = false;

    if(!JournalHelper.ExitAfterRunningJournal && this.MainForm != null)
      {
      this.MainForm.Invalidate(true);
      }

    this.WriteTimeInJournal();

    if(Session.JournalReader != null && parseResult != Journal.ReplayOutcome.SuspendedJournal)
      {
      Session.JournalReader.Close();
      Session.JournalReader = null;
      }

    if(stopAtThisStep == replayStepNumber)
      {
      Trace.WriteLine(classReplayStepNumber);
      }

    return parseResult;
    }

  /// <summary>
  /// Replays one journal line. Blank lines, comments ("//", and "/*" ... "*/" blocks) are passed over; a
  /// shortcut line (ShortCutJournalLines) sets how the replay runs; a step line "S=n,..." sets the step
  /// number and is replayed as a window size, a validation ("S=n;VC=class;...", whose tokens are split at
  /// ';' only) or a journal method of the control it names. Once the step at breakpointStepNumber (when
  /// above 0) has run, the replay is suspended.
  /// </summary>
  private ReplayOutcome ParseJournalLine(string line, long breakpointStepNumber, out bool journalWillDelayItself, out int replayStepNumber)
    {
    journalWillDelayItself = false;
    replayStepNumber = (int)JournalManager.Instance.JournalReplayingStepNumber;

    if(String.IsNullOrEmpty(line))
      {
      return ReplayOutcome.Ok;
      }

    line = line.Trim(journalTrimChars);
    if(line.StartsWith("/*"))
      {
      ++inComment;
      }
    if(inComment > 0)
      {
      if(line.EndsWith("*/"))
        {
        --inComment;
        }
      return ReplayOutcome.Ok;
      }

    if(line.Length == 0 || IsCommentJournalLine(line))
      {
      return ReplayOutcome.Ok;
      }

    StripCommentIfNotInQuotes(ref line, JournalManager.Instance.JournalReplayingStepNumber);

    if(IsPrefixJournalLine(line))
      {
      return ParseShortCutJournalLine(line, out journalWillDelayItself);
      }

    string[] tokens = TokenizeJournalLine(line);
    int tokenCount = Array.IndexOf(tokens, null);
    if(tokenCount >= 0)
      {
      Array.Resize(ref tokens, tokenCount);
      }
    if(tokens.Length == 0)
      {
      return ReplayOutcome.Ok;
      }

    int stepNumberIndex = 0;
    if(IsJournalStepNumberToken(0, tokens))
      {
      string stepKey, stepValue;
      long stepNumber;
      if(
        !Split(tokens[0], '=', out stepKey, out stepValue) ||
        !(stepKey == JournalKeyNames.S || stepKey == JournalKeys.STEP) ||
        !long.TryParse(stepValue, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out stepNumber))
        {
        JournalManager.Instance.SetLastError(ReplayOutcome.ParseError, "Journal parse error. Bad step number: " + tokens[0]);
        return ReplayOutcome.ParseError;
        }
      JournalManager.Instance.JournalReplayingStepNumber = stepNumber;
      replayStepNumber = (int)stepNumber;
      stepNumberIndex = 1;
      }

    if(stepNumberIndex >= tokens.Length)
      {
      return ReplayOutcome.Ok;
      }

    ReplayOutcome outcome;
    if(tokens[stepNumberIndex] == JournalKeys.WINDOWSIZE)
      {
      // false only tells that this size was not applied (a later step sets it, or none was recorded).
      DoWindowSizeChangeJournalIn(tokens, stepNumberIndex, true);
      outcome = ReplayOutcome.Ok;
      }
    else if(IsValidationCommand(tokens))
      {
      MatchCollection matches = tokenizeSemisRegex.Matches(line);
      string[] validationTokens = new string[matches.Count];
      for(int i = 0; i < matches.Count; ++i)
        {
        string token = matches[i].Value;
        if(token.Length > 1 && token[0] == '\"' && token[token.Length - 1] == '\"')
          {
          token = token.Trim(new char[] { '\"' });
          }
        validationTokens[i] = token.Trim(journalTrimChars);
        }
      outcome = HandleValidateIn(stepNumberIndex, validationTokens);
      }
    else
      {
      outcome = DoControlJournalIn(stepNumberIndex, tokens);
      }

    if(outcome == ReplayOutcome.Ok && breakpointStepNumber > 0 && stepNumberIndex > 0 && replayStepNumber >= breakpointStepNumber)
      {
      outcome = ReplayOutcome.SuspendedJournal;
      JournalManager.Instance.SetLastError(outcome, "Journal breakpoint step " + breakpointStepNumber + " reached.");
      }

    return outcome;
    }

  /// <summary>
  /// Replays a shortcut line: a delay, a pause (which delays the replay itself), incubator or translator
  /// options, or the start and end of work posted to run later. The lines that only record a time
  /// (InactiveTime, BeginTime, EndTime, FaultTime) and StartAVI change nothing here.
  /// </summary>
  private static ReplayOutcome ParseShortCutJournalLine(string line, out bool journalWillDelayItself)
    {
    journalWillDelayItself = false;
    string key = line.Split(new char[] { '=', ',' }, 2)[0].Trim(journalTrimChars);
    if(key == ShortCutJournalLines.Delay)
      {
      ProcessDelay(line);
      }
    else if(key == ShortCutJournalLines.Pause)
      {
      ProcessPause(line);
      journalWillDelayItself = true;
      }
    else if(key == ShortCutJournalLines.Incubator)
      {
      DebugProcessIncubatorOption(line);
      }
    else if(key == ShortCutJournalLines.Translator)
      {
      ProcessTranslatorOption(line);
      }
    else if(key == ShortCutJournalLines.InvokeDelay)
      {
      string[] splits = line.Split('=');
      JournalManager.Instance.JournalActionManager.InInvokeDelay = splits.Length == 2 && splits[1].Trim(journalTrimChars) == "1";
      }
    return ReplayOutcome.Ok;
    }

  private static double DoJournalOnIdle(double lastIdleTickCount)
    {
    // Compute timing for whether to do on idle (every 3 seconds)
    bool performOnIdle = false;
    double tickCountForOnIdle = PerformanceTimer.GetTime();

    if(tickCountForOnIdle - lastIdleTickCount > 3)
      {
      lastIdleTickCount = tickCountForOnIdle;
      performOnIdle = true;
      }

    if(!performOnIdle && IncubatorOptions.DoOnIdleForEveryJournalStep)
      {
      performOnIdle = true;
      }

    return lastIdleTickCount;
    }

  /// <summary>
  /// If we have a validation command, treat the items in the primary and reference list as
  /// files that we should compare.
  /// </summary>
  private static ReplayOutcome CompareXMLFilesIfApplicable(ReplayOutcome outcome)
    {
    if(outcome != ReplayOutcome.Ok)
      {
      return outcome;
      }

    if(String.IsNullOrEmpty(CommandLine.Instance.ValidateOp))
      {
      return outcome;
      }

    try
      {
      string validationErrorText;
      outcome = OblaLio.Validation.ImportFileValidation.DetermineXMLValidationResult(
        ref outcome,
        CommandLine.Instance.ValidateOp,
        JournalManager.Instance.JournalExpectedValidationName,
        JournalManager.Instance.JournalActualValidationName,
        out validationErrorText);

      if(outcome != ReplayOutcome.Ok)
        {
        JournalManager.ShowValidationError(
          string.Format(
            "Validation error: step#{0:D5}# during replay. {1}.",
            JournalManager.Instance.JournalReplayingStepNumber,
            validationErrorText));
        }
      }
    catch(Exception e)
      {
      JournalManager.Instance.SetLastError(ReplayOutcome.ExceptionError, e.Message);
      return ReplayOutcome.ExceptionError;
      }

    return outcome;
    }

  /// <summary>
  /// Returns true if the tokens describe a validation command.
  /// </summary>
  private static bool IsValidationCommand(string[] tokens)
    {
    if(tokens.Length > 1 && (tokens[1].StartsWith(JournalKeys.VC)))
      {
      return true;
      }

    return false;
    }

  private void WriteTimeInJournal()
    {
    // Compute total processing time
    int thisSessionTime = (int)(PerformanceTimer.GetTime() - this.startJournalTickCount);
    if(JournalManager.Instance != null && JournalManager.Instance.JournalStream != null)
      {
      JournalManager.Instance.WriteToJournal(
        ShortCutJournalLines.InactiveTime + "=" +
          Convert.ToString(thisSessionTime) +
        ",Date=" + JournalManager.GetUniversalTimeFromDateTime(DateTime.Now),
        null);
      }
    }

  static void View_ProjectionChanged(object sender, ValueChangedEventArgs<Matrix> e)
    {
    projectionChanged = true;
    }

  internal void JournalDoEvents(bool cosmeticReplay)
    {
    UnsafeNativeMethods.Message msg;
    while(UnsafeNativeMethods.PeekMessage(out msg, IntPtr.Zero, 0, 0, 1))    // PM_REMOVE
      {
      if(msg.msg == 15)    // WM_PAINT
        {
        bool fullPaint = NeedFullPaint(cosmeticReplay);
        if(!fullPaint)
          {
          msg.lParam = new IntPtr(13);
          numPaints++;
          }
        else
          {
          ClearPaintFlags();
          }

        UnsafeNativeMethods.SendNotifyMessage(msg.hWnd, msg.msg, msg.wParam, msg.lParam);

        // Suspend looking for messages - we have posted msg and we are only
        // going to handle the Redraw every time through.
        break;
        }

      // BUG 12917 - Pre-filter the F1 key down msg for a shifted F1
      // Fixes a problem with the shift-F1 filter that happens only in a journal
      if(
        (msg.msg == 256) &&               // Key down
        (msg.wParam == (IntPtr)(int)(Keys.F1))
        && (Control.ModifierKeys == Keys.Shift))
        {
        Message inmessage = Message.Create(msg.hWnd, msg.msg, msg.wParam, msg.lParam);
        BaseMessageFilter.Instance.PreFilterMessage(ref inmessage);
        }

      UnsafeNativeMethods.TranslateMessage(ref msg);
      UnsafeNativeMethods.DispatchMessage(ref msg);
      }
    }
  static bool NeedFullPaint(bool cosmeticReplay)
    {
    if(cosmeticReplay)
      {
      if(doingNavigation)
        return false;
      else
        return projectionChanged || mouseUp || documentLoaded || visibleAction || selectionChange;
      }
    else
      {
      return (projectionChanged && mouseUp) || documentLoaded;
      }
    }
  static void ClearPaintFlags()
    {
    projectionChanged = false;
    mouseUp = false;
    documentLoaded = false;
    visibleAction = false;
    selectionChange = false;
    }

  private static void DeleteIdenticalEcho()
    {
    if(Session.EchoJournalPath == null)
      return;

    FileInfo echoFileInfo = new FileInfo(Session.EchoJournalPath);
    FileInfo journalFileInfo = new FileInfo(JournalManager.Instance.CurrentRunningJournalFile);
    long lenEchoFile = echoFileInfo.Length;
    long lenJournalFile = journalFileInfo.Length;
    if(lenEchoFile <= lenJournalFile)
      {
      echoFileInfo.Delete();
      }
    }
  private string GetFormattedTimeSinceJournalStart()
    {
    DateTime now = DateTime.Now;
    now = now.ToUniversalTime();
    TimeSpan ts = now.Subtract(this.startJournalDateTime);

    return(
      string.Format(
        "{0:d2}:{1:d2}:{2:d2}.{3:d2}",
        ts.Hours,
        ts.Minutes,
        ts.Seconds,
        (int)System.Math.Round(Convert.ToDouble(ts.Milliseconds / 10))));
    }

  private void JournalSetStatusLabel(Journal.ReplayOutcome outcome, string runningFileName)
    {
    string journalName = string.Empty;
    if(!string.IsNullOrEmpty(runningFileName))
      {
      journalName = Path.GetFileNameWithoutExtension(runningFileName);
      }

    switch(outcome)
      {
      case(Journal.ReplayOutcome.Ok):
        DateTime now = DateTime.Now;
        now = now.ToUniversalTime();
        now.Subtract(this.startJournalDateTime);
        var s = this.GetFormattedTimeSinceJournalStart();
        SetOverrideStatusText(string.Format(Properties.Resources.JournalFileNameCompletedSuccessfully, journalName, s), 18000, true);
        Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.JournalFileNameCompletedSuccessfully, journalName, s), StatusMessageType.Information);
        break;
      case(Journal.ReplayOutcome.NoReader):
        SetOverrideStatusText(string.Format(Properties.Resources.JournalFailureAtStep, JournalManager.Instance.JournalReplayingStepNumber), 18000, true);
        Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.JournalFailureAtStep, JournalManager.Instance.JournalReplayingStepNumber), StatusMessageType.Error);
        break;
      case(Journal.ReplayOutcome.NoReplayFile):
        if(string.IsNullOrEmpty(JournalManager.Instance.JournalsMissingFile))
          {
          SetOverrideStatusText(string.Format(Properties.Resources.JournalFileNotFound), 18000, true);
          Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.JournalFileNotFound), StatusMessageType.Error);
          }
        else
          {
          SetOverrideStatusText(string.Format(Properties.Resources.JournalFileNotFoundAtStep, JournalManager.Instance.JournalsMissingFile, JournalManager.Instance.JournalReplayingStepNumber), 18000, true);
          Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.JournalFileNotFoundAtStep, JournalManager.Instance.JournalsMissingFile, JournalManager.Instance.JournalReplayingStepNumber), StatusMessageType.Information);
          }
        break;
      case(Journal.ReplayOutcome.ParseError):
        SetOverrideStatusText(string.Format(Properties.Resources.JournalParseErrorAtStep, JournalManager.Instance.JournalReplayingStepNumber), 18000, true);
        Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.JournalParseErrorAtStep, JournalManager.Instance.JournalReplayingStepNumber), StatusMessageType.Error);
        break;
      case(Journal.ReplayOutcome.ValidationError):
        SetOverrideStatusText(string.Format(Properties.Resources.JournalValidationErrorAtStep, JournalManager.Instance.JournalReplayingStepNumber), 18000, true);
        Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.JournalValidationErrorAtStep, JournalManager.Instance.JournalReplayingStepNumber), StatusMessageType.Error);
        break;
      case(Journal.ReplayOutcome.ExceptionError):
        SetOverrideStatusText(string.Format(Properties.Resources.JournalExceptionErrorAtStep, JournalManager.Instance.JournalReplayingStepNumber), 18000, true);
        Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.JournalExceptionErrorAtStep, JournalManager.Instance.JournalReplayingStepNumber), StatusMessageType.Error);
        break;
      case(Journal.ReplayOutcome.ObsoleteCommand):
        SetOverrideStatusText(string.Format(Properties.Resources.JournalConfigStartError), 18000, true);
        Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.JournalConfigStartError), StatusMessageType.Error);
        break;
      case(Journal.ReplayOutcome.SuspendedJournal):
        SetOverrideStatusText(string.Format(Properties.Resources.JournalBreakAtStep, JournalManager.Instance.JournalReplayingStepNumber), 18000, true);
        Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.JournalBreakAtStep, JournalManager.Instance.JournalReplayingStepNumber), StatusMessageType.Information);
        break;
      case(Journal.ReplayOutcome.AssertFailed):
        SetOverrideStatusText(string.Format(Properties.Resources.JournalAssertFailedAtStep, JournalManager.Instance.JournalReplayingStepNumber), 18000, true);
        Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.JournalAssertFailedAtStep, JournalManager.Instance.JournalReplayingStepNumber), StatusMessageType.Error);
        break;
      }
    }

  private static bool IsCommentJournalLine(string line)
    {
    if(String.IsNullOrEmpty(line))
      {
      return false;
      }

    if(
      (line.Length >= 2) &&
      (line[0] == '/') &&
      (line[1] == '/'))
      {
      return true;
      }

    if(
      (line.Length >= 2) &&
      (line[0] == '\\') &&
      (line[1] == '\\'))
      {
      return true;
      }

    return false;
    }

  // Prefix Strings
  static bool IsPrefixJournalLine(string line)
    {
    if(line == null)
      {
      return false;
      }

    return line.StartsWith(ShortCutJournalLines.ShortCutPrefix);
    }

  /// <summary>
  /// Assumes caller has checked that the string is not null or empty.
  /// </summary>
  private static void StripCommentIfNotInQuotes(
    ref string line, long step)
    {
    int index = -1;
    int numEmbeddedQuotes = 0;
    for(int i = 0; i < line.Length - 1; ++i)
      {
      if(line[i] == '"')
        {
        ++numEmbeddedQuotes;
        }
      else if(line[i] == '/' && line[i + 1] == '/' && 0 == (numEmbeddedQuotes % 2))
        {
        index = i;
        break;
        }
      }
    if(-1 == index)
      {
      return;
      }

    if(0 != (numEmbeddedQuotes % 2))
      {
      // we are in quotes
      return;
      }

    // index of first character to strip
    line = line.Substring(0, index);

    // strip off the remaining whitespaces
    line = line.TrimEnd(new char[] { ' ' });
    }

  /// <summary>
  /// This event is fired at the end of every Overlay drawing. The handler is expected to pass back a
  /// an Image containing a snapshot of a form that may be drawn over the OblaLio view.
  /// The Image should have an alpha channel for correct rendering.
  /// </summary>
  public event OverlaySnapshotEventHandler RequestOverlaySnapshot;

  public Image GetOverlayImageSnapshot()
    {
    if(RequestOverlaySnapshot == null)
      {
      return null;
      }
    return RequestOverlaySnapshot(this, new EventArgs());
    }

  void SaveSnapshotImage(string filename)
    {
    var window = (IHostWindow)ActiveWindow;
    var view = window.ActiveView;
    Bitmap bitmapRaw = view.CreateSnapshot(true, true, true, true, view.Size, null, -1, true, true);

    if(RequestOverlaySnapshot == null)
      { // we have no overlay. Save to disk and move on...
      bitmapRaw.Save(filename);
      bitmapRaw.Dispose();
      return;
      }

    //we have an overlay. Mix it with the raw render above
    Bitmap bitmapOverlayDescaled = new Bitmap(this.RequestOverlaySnapshot(this, new EventArgs()), view.Size);
    Bitmap szImage = new Bitmap(bitmapRaw.Width, bitmapRaw.Height, PixelFormat.Format32bppPArgb);

    using(System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(szImage))
      {
      graphics.DrawImage(bitmapRaw, 0, 0);
      graphics.DrawImage(bitmapOverlayDescaled, 0, 0);
      }
    szImage.Save(filename);
    szImage.Dispose();
    bitmapOverlayDescaled.Dispose();
    bitmapRaw.Dispose();
    }

  private static void DoDebugDumpUndoManager()
    {
    try
      {
      UndoManagerBase.Instance.DebugWrite();
      try
        {
        foreach(IUndoable u in
          UndoManagerBase.Instance.WalkDocumentRelatedUndoablesOnly(false))
          {
          for(int i = 0, ct = u.UndoMarks.Count; i < ct; i++)
            {
            IUndoMark mark = u.UndoMarks[i];
            if(null != mark)
              {
              string undoableName;
              UndoManagerBase.Instance.DebugFindUndoStepOfTargetMark(
                mark, out undoableName);
              }
            }
          }
        }
      finally
        {
        }
      }
    catch(Exception)
      {
      }
    }

  void AnimateNavigation()
    {
    if(!Options.Default.JournalCosmeticReplay)
      {
      return;
      }
    IHostWindow window = InteractionWindow.ActiveWindow as IHostWindow;
    GraphicsScene view = window.ActiveView;
    Trace.WriteLine("Ended nav after " + endCounter + " navigations.");
    endCounter = 0;
    doingNavigation = false;
    if(view != null)
      {
      endMatrix = view.Projection;
      SetViewProjectionCommand.Execute(((IHostWindow)ActiveWindow).ActiveView, startMatrix, false, false);
      SetViewProjectionCommand.Execute(((IHostWindow)ActiveWindow).ActiveView, endMatrix, false, true);
      }
    }
  void DebugProcessSetEnvironmentVariable(string line)
    {
    try
      {
      String[] tokens = line.Split(new char[] { ',' });

      bool bFirstToken = true;
      foreach(String s in tokens)
        {
        if(bFirstToken == true)
          {
          bFirstToken = false;
          continue;
          }

        String[] parameters = s.Split(new char[] { '=' });
        if(parameters.Length == 2)
          {
          try
            {
            String name = parameters[0].Trim();
            string val = parameters[1];
            Environment.SetEnvironmentVariable(name, val);
            }
          catch(Exception)
            {
            }
          }
        }
      }
    catch(Exception)
      {
      }
    }

  [Conditional("DEBUG")]
  void DebugProcessRemoveDebugKey(string line)
    {
    try
      {
      String[] tokens = line.Split(new char[] { ',' });

      bool bFirstToken = true;
      foreach(String s in tokens)
        {
        if(bFirstToken == true)
          {
          bFirstToken = false;
          continue;
          }

        try
          {
          String key = s.Trim();
          if(DebugKeys.ContainsKey(key) == true)
            {
#if DEBUG
            DebugKeys.Remove(key);
#endif
            }
          }
        catch(Exception)
          {
          }
        }
      }
    catch(Exception)
      {
      }
    }

  void DebugProcessSetDebugKey(string line)
    {
    try
      {
      String[] tokens = line.Split(new char[] { ',' });

      bool bFirstToken = true;
      foreach(String s in tokens)
        {
        if(bFirstToken == true)
          {
          bFirstToken = false;
          continue;
          }

        String[] parameters = s.Split(new char[] { '=' });
        if(parameters.Length == 2)
          {
          try
            {
            String key = parameters[0].Trim();

            string vallower = parameters[1].ToLower(System.Globalization.CultureInfo.InvariantCulture).Trim();
            if(vallower == "true")
              {
#if DEBUG
              DebugKeys.Set(key, true);
#endif
              }
            else if(vallower == "false")
              {
#if DEBUG
              DebugKeys.Set(key, false);
#endif
              }
            }
          catch(Exception)
            {
            }
          }
        }
      }
    catch(Exception)
      {
      }
    }
  }
}

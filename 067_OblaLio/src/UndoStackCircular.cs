using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Scripting;

namespace OblaLio
{
  class UndoStackCircular : IInnerUndoStack, IUndoStack
  {
    UndoStep currentTempStep;
    CircularList<UndoStep> undoSteps;
    readonly object access;

    public UndoStackCircular(object access)
    {
      this.access = access;
    }

    public IDocument ActiveDocument { get; set; }

    public int ActiveTarget { get; set; }

    public bool IsInitialized => undoSteps != null;

    public bool HasUndoSteps => CurrentStepIndex >= undoSteps.Start;

    int CurrentStepIndex
    {
      get
      {
        while (true)
        {
          var result = undoSteps.Start - 1;
          lock (access)
          {
            for (var i = undoSteps.Start; i < undoSteps.Start + undoSteps.Count; i += 2)
            {
              var step = undoSteps[i];
              if (undoSteps[i + 1].Undoable)
              {
                // Preferred, since we can't have a step with only whatever is in undoSteps[i + 1].
                // Example:
                //   undoStep[i] = "Step 2"
                //   undoStep[i + 1] = "UserSelectionSnapshot"
                // Only Ctrl+Z when undoing "Step 2"'s action. Not "UserSelectionSnapshot"'s action.
                result = i + 1;
              }
              else if (!step.Undoable)
              {
                // we must stop since undone steps are removed only when doing/re-doing other actions
                break;
              }
              else
              {
                result = i;
              }
            }
          }
          return result;
        }
      }
    }

    public UndoStep CurrentStep
    {
      get
      {
        while (true)
        {
          UndoStep result;
          lock (access)
          {
            if (IncubatorOptions.ValdanoProjectionUndoFix && CurrentStepIndex >= undoSteps.Start + undoSteps.Count)
            {
              Trace.WriteLine("ERROR: UndoStackCircular.CurrentStep: CurrentStepIndex=" + CurrentStepIndex + " undoSteps.Count=" + undoSteps.Count);
              result = null;
            }
            else
            result = CurrentStepIndex >= undoSteps.Start ? undoSteps[CurrentStepIndex] : null;
          }
          return result;
        }
      }
    }

    public bool AssertValid()
    {
      while (true)
      {
        if (!IsInitialized)
          return true;

        for (var i = undoSteps.Start; i < undoSteps.Start + undoSteps.Count; i += 2)
        {
        }
        var currentStepIndex = CurrentStepIndex;
        return true;
      }
    }

    public void Initialize(int maxSteps)
    {
      while (true)
      {
        if (undoSteps != null)
        {
          for (var i = undoSteps.Start; i < undoSteps.Start + undoSteps.Count; i++)
          {
            undoSteps[i].Delete();
          }
        }
        undoSteps = new CircularList<UndoStep>(2 * maxSteps);
        return;
      }
    }

    public UndoStep RollingStep
    {
      get
      {
        while (true)
        {
          for (var i = Math.Min(CurrentStepIndex + 1, undoSteps.Start + undoSteps.Count - 1); i >= StartStep; i--)
          {
            if (undoSteps[i].IsRolling)
              return undoSteps[i];
          }
          return null;
        }
      }
    }

    int StartStep => undoSteps.Start;

    public void Purge(IDocument document = null)
    {
      while (true)
      {
        var undoStepsByIndex = GetUndoSteps(includeMergeableSteps: true);
        for (var i = undoStepsByIndex.Count - 1; i >= 0; i -= 2)
        {
          var step = undoStepsByIndex.ElementAt(i).Key;
          var preStep = undoStepsByIndex.ElementAt(i - 1).Key;
          // delete the possibly locked objects
          if (step.Undoable)
            step.Delete();
          if (preStep.Undoable)
            preStep.Delete();
        }
        for (var i = 0; i < undoStepsByIndex.Count; i += 2)
        {
          var stepIndex = undoStepsByIndex.ElementAt(i).Value;
          var preStepIndex = undoStepsByIndex.ElementAt(i + 1).Value;
          undoSteps.RemoveRange(preStepIndex, 2);
        }

        return;
      }
    }

    public void Purge(int nStepsToKeep, IDocument document = null)
    {
      while (true)
      {
        if (CurrentStepIndex < undoSteps.Start)
          return;
        // find start index
        var startIndex = CurrentStepIndex;
        if (IsMergeable(startIndex))
          startIndex--;
        for (var i = 0; i < nStepsToKeep; i++)
        {
          if (startIndex < undoSteps.Start)
            break;
          startIndex--;
          if (startIndex >= undoSteps.Start && IsMergeable(startIndex))
            startIndex--;
        }
        var removeIndex = startIndex + 1 - undoSteps.Start;
        // purge
        if (removeIndex == 0)
          return;
        for (var i = 0; i < removeIndex; i++)
          undoSteps[undoSteps.Start + i].Delete();
        undoSteps.RemoveRange(undoSteps.Start, removeIndex);
        return;
      }
    }

    bool IsMergeable(int index) => undoSteps[index].IsMergeable;

    public UndoStep NextCommandStep
    {
      get
      {
        while (true)
        {
          if (CurrentStepIndex >= undoSteps.Start + undoSteps.Count - 1)
            return null;
          var result = undoSteps[CurrentStepIndex + 1];
          if (!result.IsMergeable)
            return result;
          if (CurrentStepIndex + 2 >= undoSteps.Start + undoSteps.Count)
            return null;
          result = undoSteps[CurrentStepIndex + 2];
          if (!result.IsMergeable)
            return result;
          return null;
        }
      }
    }

    public UndoStep LastCommandStep
    {
      get
      {
        while (true)
        {
          var result = (UndoStep) null;
          var currentIndex = CurrentStepIndex;
          if (currentIndex >= undoSteps.Start)
          {
            var preStepIndex = (currentIndex) % 2 == 1 ? currentIndex : currentIndex - 1;
            if (preStepIndex >= undoSteps.Start)
              result = undoSteps[preStepIndex];
          }
          return result;
        }
      }
    }

    public void AppendPreStep(UndoStep preStep)
    {
      while (true)
      {
        if (preStep.IsEmpty)
          return;
        var currentIndex = CurrentStepIndex;
        if (currentIndex >= undoSteps.Start && IsMergeable(currentIndex))
        {
          undoSteps[currentIndex].Merge(preStep);
          undoSteps[currentIndex].Tag = preStep.Tag;
        }
        else
        {
          if (currentTempStep == null)
            currentTempStep = preStep;
          else
            currentTempStep.Merge(preStep);
        }
        return;
      }
    }

    public void CommitSteps(UndoStep preStep, UndoStep tempStep, bool addToLastCommand)
    {
      while (true)
      {
        if (currentTempStep != null)
        {
          preStep.Merge(currentTempStep);
          currentTempStep = null;
        }
        if (FeatureTrackManager != null)
        {
          // If the toggle record button is clicked in the Ribbon, let it go through without doing anything.
          if (tempStep?.Name != "Toggle Block Record")
          {
            var preFeatureTrackStep = default(UndoStep);
            var featureTrackStep = default(UndoStep);
            ParseReplayStep(preStep: preStep, temp: tempStep, aborted: false, commandName: tempStep.Name, featurePre: out preFeatureTrackStep, featureTemp: out featureTrackStep, addToLastCommand: addToLastCommand);
            if (featureTrackStep == null)
            {
              // We eat this tempStep and continue the same sketch on record.
              return;
            }
            if (featureTrackStep.IsEmpty)
            {
              currentTempStep = preFeatureTrackStep;
              return;
            }
            preStep = preFeatureTrackStep;
            tempStep = featureTrackStep;
          }
        }
        
        if (preStep.Id == 0)
          preStep.Id = tempStep.Id - 1;

        var currentIndex = CurrentStepIndex;
        if (addToLastCommand && currentIndex > undoSteps.Start)
        {
          undoSteps[currentIndex].Merge(preStep);
          undoSteps[currentIndex].Merge(tempStep);
        }
        else
        {
          AddUndoStep(preStep);
          AddUndoStep(tempStep);
        }
        return;
      }
    }

    public void AddUndoStep(UndoStep step)
    {
      while (true)
      {
        if (step.Tag == null)
          step.Tag = ActiveDocument;
        if (step.Target == 0)
          step.Target = ActiveTarget;
        var undoStep = undoSteps.Add(step);
        undoStep?.Delete();
        return;
      }
    }

    public void RemoveFutureSteps(UndoStep preStep, IDocument document = null)
    {
      while (true)
      {
        var index = undoSteps.Start;
        var count = undoSteps.Count;
        var redoSteps = GetRedoSteps(includeMergeableSteps: true);
        redoSteps.Reverse();
        foreach (var item in redoSteps)
        {
          var iIndex = item.Value;
          var step = item.Key;
          if (step.IsMergeable && step.Undoable)
          {
            if (preStep != null)
              preStep.Merge(step);
          }
          else
          {
            if (currentTempStep != null && preStep != null)
              preStep.Merge(currentTempStep);
            currentTempStep = null;
          }
          undoSteps.RemoveRange(iIndex, 1);
        }
        return;
      }
    }

    public List<UndoStep> GetUndoSteps(IDocument document = null)
    {
      return GetUndoSteps(includeMergeableSteps: false).Select(p => p.Key).ToList();
    }

    public List<UndoStep> GetAllUndoSteps()
    {
      return GetUndoSteps(includeMergeableSteps: true).Select(p => p.Key).ToList();
    }

    public IFeatureTrackBlockManager FeatureTrackManager { get; set; }

    private void ProcessSketchBlock()
    {
      var sketchBlocks = _sketchBlocks;
      PurgeSketch();
      FeatureTrackManager.CommitEndingSketchStep(sketchBlocks);
    }

    public int FinalizeSketch()
    {
      while (true)
      {
        if (_sketchBlocks == null)
          return 0;
        foreach (var sketchBlock in _sketchBlocks)
        {
          sketchBlock.FinalizeSketch();
        }
        return _sketchBlocks.Count(b => b.Mergeable);
      }
    }

    public void PurgeSketch()
    {
      while (true)
      {
        if (_sketchBlocks == null)
          return;
        var bloksToRemove = new HashSet<UndoStep>(_sketchBlocks.OfType<FeatureTrackUndoStep>().Select(b => b.Step));
        var startIndex = -1;
        var lastIndex = -1;
        for (var i = undoSteps.Start; i < undoSteps.Count + undoSteps.Start; i++)
        {
          if (bloksToRemove.Contains(undoSteps[i]))
          {
            if (startIndex == -1)
            {
              startIndex = lastIndex = i;
            }
            else
              lastIndex = i;
          }
        }
        if (startIndex != -1)
          undoSteps.RemoveRange(startIndex, lastIndex - startIndex + 1);
        _sketchBlocks = null;
        return;
      }
    }

    private List<IFeatureTrackSketchUndoStep> _sketchBlocks;
    public void ParseReplayStep(UndoStep preStep,
                                UndoStep temp,
                                bool aborted,
                                string commandName,
                                out UndoStep featurePre,
                                out UndoStep featureTemp,
                                bool addToLastCommand)
    {
      while (true)
      {
        if (_sketchBlocks != null && !addToLastCommand)
        {
          _sketchBlocks.RemoveAll(b => !b.Undoable);
          if (_sketchBlocks.Count == 0 || _sketchBlocks.All(b => b.Mergeable))
            _sketchBlocks = null;
        }

        featurePre = new UndoStep(preStep.Name, preStep.Tag, preStep.AutoComplete) { Id = preStep.Id };
        featureTemp = new UndoStep(temp.Name, temp.Tag, temp.AutoComplete) { Id = temp.Id };

        if (temp.WalkUndoActions.Any(b => b is IFeatureTrackChangeSketchModeUndoAction) && FeatureTrackManager != null && !FeatureTrackManager.IsRunning)
        {
          if (_sketchBlocks == null) // ordinary command
          {
            if (temp.WalkUndoActions.OfType<IFeatureTrackChangeSketchModeUndoAction>().Any(a => !a.IsSketching))
            {
              _sketchBlocks = new List<IFeatureTrackSketchUndoStep>();
            }
          }
          else if (temp.WalkUndoActions.OfType<IFeatureTrackChangeSketchModeUndoAction>().ToList().Any(a => a.IsSketching) && FeatureTrackManager.CanCurrentCommandEndSketch())
          {
            var featurePreStep2 = new SketchUndoStep(preStep);
            var featureTempStep2 = new SketchUndoStep(temp);
            ProcessSketchBlock();

            FeatureTrackManager.CommitUndoSteps(featurePreStep2, featureTempStep2, "Sketching", addToLastCommand);
            return;
          }
        }

        if (_sketchBlocks != null)
        {
          _sketchBlocks.RemoveAll(b => !b.Undoable);
          var featurePreStep2 = new SketchUndoStep(preStep);
          var featureTempStep3 = new SketchUndoStep(temp);
          if (addToLastCommand && _sketchBlocks.Count > 0)
          {
            var step1 = _sketchBlocks.Count > 1 ? _sketchBlocks[_sketchBlocks.Count - 2] : null;
            var step2 = _sketchBlocks[_sketchBlocks.Count - 1];
            step2.Add(new SketchUndoStep(preStep));
            step2.Add(featureTempStep3);
            featurePre = null;
            featureTemp = null; 
            return;
          }
          _sketchBlocks.Add(new SketchUndoStep(preStep));
          _sketchBlocks.Add(featureTempStep3);
          FeatureTrackManager.CommitUndoSteps(featurePreStep2, featureTempStep3, "Sketching", addToLastCommand);
          featurePre = preStep;
          featureTemp = temp;
        }
        else // split steps
        {
          var pre = preStep;
          var temp1 = temp;
          if (!aborted)
          {
            UndoManager.ParseFeatureSteps(preStep, out pre, out featurePre);
            UndoManager.ParseFeatureSteps(temp, out temp1, out featureTemp);
          }
          var lastBlock = default(UndoStep);
          var lastReplayBlock = default(IReplayBlockUndoAction);
          foreach (var tuple in temp1.WalkUndoActionsWithDoc)
          {
            var step = tuple.Item2;
            var act = step.Action;

            if (act is IReplayBlockUndoAction replayBlockAction)
            {
              if (lastBlock == null)
              {
                lastReplayBlock = replayBlockAction;
                lastBlock = new UndoStep(replayBlockAction.BlockTitle, temp.Tag, temp.AutoComplete) { Id = UndoManagerBase.StepCounter++ };
                lastBlock.AddUndoAction(act, step.Type, step.Document, step.Target);
                continue;
              }
              ProcessBlockStep(pre, lastBlock, addToLastCommand);
              pre = new UndoStep(string.Empty) { Id = UndoManagerBase.StepCounter++ };
              lastReplayBlock = replayBlockAction;
              lastBlock = new UndoStep(replayBlockAction.BlockTitle, temp.Tag, temp.AutoComplete) { Id = UndoManagerBase.StepCounter++ };
            }
            if (lastBlock == null)
            {
              lastBlock = new UndoStep(commandName, temp.Tag, temp.AutoComplete) { Id = UndoManagerBase.StepCounter++ };
            }
            lastBlock.AddUndoAction(act, step.Type, step.Document, step.Target);
          }
          if (lastBlock != null && lastBlock.WalkUndoActions.Any())
          {
            if (aborted)
            {
              // In the case of Python, it's whatever changes happeded before the exception that we are going to record.
              featurePre = preStep;
              featureTemp = lastBlock;
              if (lastReplayBlock != null)
                lastReplayBlock.OnError();
              return;
            }
            ProcessBlockStep(pre, lastBlock, addToLastCommand);
          }
        }
        return;
      }
    }

    private void ProcessBlockStep(UndoStep preStep, UndoStep lastBlock, bool addToLast)
    {
      while (true)
      {
        preStep.Id = UndoManagerBase.StepCounter++;
        lastBlock.Id = UndoManagerBase.StepCounter++;
        FeatureTrackManager.CommitUndoSteps(new FeatureTrackUndoStep(preStep), new FeatureTrackUndoStep(lastBlock), lastBlock.Name, addToLast);
        return;
      }
    }

    List<KeyValuePair<UndoStep, int>> GetUndoSteps(bool includeMergeableSteps)
    {
      var result = new List<KeyValuePair<UndoStep, int>>();
      for (var i = undoSteps.Start + undoSteps.Count - 1; i >= undoSteps.Start; i -= 2)
      {
        var step = undoSteps[i]; // step that can be Undone
        var prestep = undoSteps[i - 1]; // step executed along with the main step and set first during Undo
        if (step.Undoable || (includeMergeableSteps && prestep.Undoable))
        {
          result.Add(new KeyValuePair<UndoStep, int>(step, i));
          if (includeMergeableSteps)
            result.Add(new KeyValuePair<UndoStep, int>(prestep, i - 1));
        }
      }
      return result;
    }

    public int UndoStepCount
    {
      get
      {
        while (true)
        {
          var result = 0;
          if (IsInitialized)
          {
            lock (access)
            {
              for (var i = undoSteps.Start + undoSteps.Count - 1; i >= undoSteps.Start; i -= 2)
              {
                var item = undoSteps[i];
                if (item.Undoable)
                  result += 1;
              }
            }
          }
          return result;
        }
      }
    }

    public void RemoveDocument(IDocument doc)
    {
      if (ActiveDocument == doc)
        ActiveDocument = null;
    }

    public bool DoesUndoChangeDocument()
    {
      while (true)
      {
        if (currentTempStep != null && currentTempStep.ChangesWindow())
        {
          return true;
        }

        var stepsToUndo = GetUndoSteps(includeMergeableSteps: true); // This includes UndoSteps and StepsInfo.
        // if no steps to undo
        if (!stepsToUndo.Any())
          return false;
        var step0Pair = stepsToUndo.ElementAt(0);
        var step0 = step0Pair.Key;
        var step1Pair = stepsToUndo.ElementAt(1);
        var step1 = step1Pair.Key;
        if (step0.Undoable)
        {
          return step0.ChangesWindow();
        }
        else if (step1.ChangesWindow()) // the undoSteps[index + 1] is StepsInfo!
        {
          return true;
        }
        if (stepsToUndo.Count > 2) // prestep is undoable
        {
          step0Pair = stepsToUndo.ElementAt(2);
          step0 = step0Pair.Key;
          return step0.ChangesWindow();
        }
        return false;
      }
    }

    public void Undo(int nSteps, Action onIncrementalPositionChange)
    {
      while (true)
      {
        if (currentTempStep != null)
        {
          if (currentTempStep.Undoable)
            currentTempStep.Reverse();
          currentTempStep = null;
        }
        var stepsToUndo = GetUndoSteps(includeMergeableSteps: true);
        var count = stepsToUndo.Count;
        nSteps *= 2;

        for (var i = 0; i < nSteps; i += 2) // note that undoMerged might add additional steps
        {
          if (i >= stepsToUndo.Count)
            break;
          var pair = stepsToUndo.ElementAt(i);
          var nextPair = stepsToUndo.ElementAt(i + 1);
          var step = nextPair.Key;
          var preStep = pair.Key;
          if (preStep.Undoable)
          {
            // Do the undoing.
            preStep.Reverse();
            if (onIncrementalPositionChange != null)
              onIncrementalPositionChange();
          }
          else if (i == 0)
          {
            nSteps += 2;
          }
          if (step.Undoable && (i + 2) < nSteps)
          {
            // Undoing the second non-mergeable step.
            step.Reverse();
          }
        }
        return;
      }
    }

    public Tuple<List<UndoStep>, IDictionary<IBranchableUndoable, LazyList<BasicUndoMark>>> DetachRedoMarks()
    {
      while (true)
      {
        var branchableSnapshots = new Dictionary<IBranchableUndoable, LazyList<BasicUndoMark>>();
        var stepsToRedo = GetRedoSteps(includeMergeableSteps: true);
        foreach (var step in stepsToRedo)
        {
          foreach (var action in step.Key.WalkUndoActions)
          {
            if (action is IUndoMarkUndoAction markUndoAction && markUndoAction.Undoable is IBranchableUndoable branchable && !branchableSnapshots.ContainsKey(branchable))
            {
              branchableSnapshots[branchable] = branchable.DetachFutureMarks();
            }
          }
        }
        return Tuple.Create(stepsToRedo.Select(p => p.Key).ToList(), (IDictionary<IBranchableUndoable, LazyList<BasicUndoMark>>)branchableSnapshots);
      }
    }

    public void RemoveRedoMarks()
    {
      while (true)
      {
        var stepsToRedo = GetRedoSteps(includeMergeableSteps: true);
        foreach (var step in stepsToRedo)
        {
          foreach (var action in step.Key.WalkUndoActions)
          {
            if (action is IUndoMarkUndoAction markUndoAction && markUndoAction.Undoable is IBranchableUndoable branchable)
              branchable.RemoveFutureMarks();
          }
        }
        return;
      }
    }

    public List<UndoStep> GetRedoSteps() => GetRedoSteps(includeMergeableSteps: false).Select(p => p.Key).ToList();

    List<KeyValuePair<UndoStep, int>> GetRedoSteps(bool includeMergeableSteps)
    {
      var result = new List<KeyValuePair<UndoStep, int>>();
      for (var i = undoSteps.Start; i < undoSteps.Start + undoSteps.Count; i += 2)
      {
        var step = undoSteps[i];
        var prestep = undoSteps[i + 1];
        if (!prestep.Undoable)
        {
          if (includeMergeableSteps)
            result.Add(new KeyValuePair<UndoStep, int>(step, i));
          result.Add(new KeyValuePair<UndoStep, int>(prestep, i + 1));
        }
      }
      return result;
    }

    public int RedoStepCount
    {
      get
      {
        while (true)
        {
          var result = 0;
          if (IsInitialized)
          {
            lock (access)
            {
              for (var i = undoSteps.Start; i < undoSteps.Start + undoSteps.Count; i += 2)
              {
                var prestep = undoSteps[i + 1];
                var step = undoSteps[i];
                if (!prestep.Undoable || !step.Undoable)
                  result += 1;
              }
            }
          }
          return result;
        }
      }
    }

    public bool DoesRedoChangeDocument()
    {
      while (true)
      {
        var stepsToRedo = GetRedoSteps(includeMergeableSteps: true); // This includes UndoSteps and StepsInfo.
        if (!stepsToRedo.Any())
          return false;
        var step0Pair = stepsToRedo.ElementAt(0);
        var step0 = step0Pair.Key;
        var step1Pair = stepsToRedo.ElementAt(1);
        var step1 = step1Pair.Key;
        // If the 1st undo-step is StepsInfo!
        // This is the case when the next action is a standalone scripted action, followed by the current stack.
        // If UndoSteps[index + 1] is StepsInfo!
        if (!step0.Undoable && step0.ChangesWindow())
        {
          return true;
        }
        // The next non mergeable action. 1st is probably key selection.
        return step1.ChangesWindow();
      }
    }

    public void Redo(int nSteps, Action onIncrementalPositionChange)
    {
      while (true)
      {
        var stepsToRedo = GetRedoSteps(includeMergeableSteps: true);
        var count = stepsToRedo.Count;
        nSteps *= 2;

        for (var i = 0; i < nSteps; i += 2)
        {
          if (i >= stepsToRedo.Count)
            break;
          var pair = stepsToRedo.ElementAt(i);
          var prepair = stepsToRedo.ElementAt(i + 1);
          var step = pair.Key;
          var prestep = prepair.Key;

          if (!step.Undoable)
            step.Reverse();
          prestep.Reverse();
          if (onIncrementalPositionChange != null)
            onIncrementalPositionChange();
        }
        return;
      }
    }

    public void DebugDump(StringBuilder sb, string label, Action<StringBuilder, UndoStep, int, int> dumpStep)
    {
      while (true)
      {
        sb.Append(label);
        sb.AppendFormat("undoSteps[{0}]", undoSteps.Count);
        sb.AppendLine();
        for (var i = undoSteps.Start; i < undoSteps.Start + undoSteps.Count; i++)
        {
          var undoStep = undoSteps[i];
          dumpStep(sb, undoStep, i, CurrentStepIndex);
        }
        return;
      }
    }

    public System.Collections.Generic.IList<UndoStep> AllSteps
    {
      get
      {
        while (true)
        {
          var result = new List<UndoStep>();
          if (undoSteps != null)
          {
            for (int i = this.undoSteps.Start; i < this.undoSteps.Start + this.undoSteps.Count; i++)
            {
              UndoStep undoStep = this.undoSteps[i];
              result.Add(undoStep);
            }
          }
          return result;
        }
      }
    }
  }
}

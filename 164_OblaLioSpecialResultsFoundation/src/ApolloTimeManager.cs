/*
 * Wraps the current document's timed-object manager so callers can work with nominal boundary
 * conditions and Apollo data definitions instead of the underlying wrapper types. Each method
 * first casts the condition's SolutionItem to ITimeableObjectWrapper and does nothing when that
 * cast fails. Otherwise it forwards the call to TimeManagerWrapper and converts the results back
 * through ApolloDataDefinition.Create or ApolloTimeInterval.Create. No time data is cached here,
 * so every call reads whichever document is current at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApolloSolutionDefinitionManaged;

namespace OblaLio.SpecialResultsFoundation
{
  public class ApolloTimeManager : IApolloTimeManager, IDisposable
  {
    /// <summary>
    /// Holds the shared instance, created the first time Instance is read and reused after that.
    /// </summary>
    private static IApolloTimeManager instance;

    public static IApolloTimeManager Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new ApolloTimeManager();
        }
        return ApolloTimeManager.instance;
      }
    }

    /// <summary>
    /// Read again on every access from the current document, so the same manager instance follows
    /// document switches.
    /// </summary>
    private TimedObjectsManagerWrapper TimeManagerWrapper
    {
      get
      {
        return ApolloDocumentHelper.CurrentDocument.SolutionDefinitionContext.TimeManager;
      }
    }

    /// <summary>
    /// Expects an ApolloTimeManager; the as-cast gives null for any other IApolloTimeManager
    /// implementation.
    /// </summary>
    internal static TimedObjectsManagerWrapper GetTimedObjectsManagerWrapper(IApolloTimeManager timeManager)
    {
      return (timeManager as ApolloTimeManager).TimeManagerWrapper;
    }

    /// <summary>
    /// Returns null, not an empty list, when the condition's solution item is not timeable, so
    /// callers must check for null.
    /// </summary>
    public IList<double> GetTimesForTimedObject(INominalBoundaryCondition bc)
    {
      ITimeableObjectWrapper timedBC = bc.SolutionItem as ITimeableObjectWrapper;
      if (timedBC == null)
      {
        return null;
      }

      return TimeManagerWrapper.GetTimesForTimedObject(timedBC);
    }

    public IDictionary<double, IApolloDataDefinition> GetTimeDataDefinitionPairs(INominalBoundaryCondition bc)
    {
      ITimeableObjectWrapper timedBC = bc.SolutionItem as ITimeableObjectWrapper;
      if (timedBC == null)
      {
        return null;
      }
      
      // Each entry is converted into a new Apollo definition, keyed by the same time.
      // Dictionary.Add throws if the source yields the same time twice.
      Dictionary<double, IApolloDataDefinition> timeDataDefinitionPairs = new Dictionary<double, IApolloDataDefinition>();
      foreach (KeyValuePair<double, IDataDefinition> timeDataPair in TimeManagerWrapper.GetTimeDataDefinitionPairs(timedBC))
      {
        timeDataDefinitionPairs.Add(timeDataPair.Key, ApolloDataDefinition.Create(timeDataPair.Value));
      }
      return timeDataDefinitionPairs;
    }

    public IList<IApolloDataDefinition> GetAllDataDefinitionsForTimeObject(INominalBoundaryCondition bc)
    {
      ITimeableObjectWrapper timedBC = bc.SolutionItem as ITimeableObjectWrapper;
      if (timedBC == null)
      {
        return null;
      }
      
      return TimeManagerWrapper.GetAllDataDefinitionsForTimeObject(timedBC).Select(d => ApolloDataDefinition.Create(d)).ToList();
    }

    public void AddDataDefinition(INominalBoundaryCondition bc, IApolloDataDefinition apolloDataDefinition, double time)
    {
      ITimeableObjectWrapper timedBC = bc.SolutionItem as ITimeableObjectWrapper;
      if (timedBC == null)
      {
        return;
      }
      IDataDefinition def = ApolloDataDefinition.GetDataDefinitionWrapper(apolloDataDefinition);
      
      // A definition whose repository id is InvalidId is added at the given time right away.
      if (ApolloAdapter.ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.SolutionItemRepo.GetDataDefintionId(def) == SolutionItemRepository.InvalidId)
      {
        //data defintion not yet in repo
        TimeManagerWrapper.AddDataDefinition(timedBC, def, time);
      }

      //ignore if time value is already existing
      if (TimeManagerWrapper.GetTimeDataDefinitionPairs(timedBC).Keys.Contains(time))
      {
        return;
      }
      // Reached only when no pair exists yet for this exact time. Keys are compared as doubles, so
      // 1.0 and 1.0000001 count as different times.
      TimeManagerWrapper.AddDataDefinition(timedBC, def, time);
    }

    public void RemoveDataDefinition(INominalBoundaryCondition bc, IApolloDataDefinition apolloDataDefinition)
    {
      ITimeableObjectWrapper timedBC = bc.SolutionItem as ITimeableObjectWrapper;
      if (timedBC == null)
      {
        return;
      }
      var def = ApolloDataDefinition.GetDataDefinitionWrapper(apolloDataDefinition);
      TimeManagerWrapper.RemoveDataDefinition(timedBC, def);
    }

    public void AddTimeObjectInterval(INominalBoundaryCondition bc, IApolloTimeInterval timeInterval)
    {
      ITimeableObjectWrapper timedBC = bc.SolutionItem as ITimeableObjectWrapper;
      if (timedBC == null)
      {
        return;
      }

      TimeManagerWrapper.AddTimeObjectInterval(timedBC, ApolloTimeInterval.GetTimeObjectIntervalWrapper(timeInterval));
    }

    public List<IApolloTimeInterval> GetTimeObjectIntervals(INominalBoundaryCondition bc)
    {
      ITimeableObjectWrapper timedBC = bc.SolutionItem as ITimeableObjectWrapper;
      if (timedBC == null)
      {
        return null;
      }
      return TimeManagerWrapper.GetTimeObjectIntervals(timedBC).Select(t => ApolloTimeInterval.Create(t)).ToList();
    }

    public void RemoveTimeObjectInterval(INominalBoundaryCondition bc, IApolloTimeInterval timeInterval)
    {
      ITimeableObjectWrapper timedBC = bc.SolutionItem as ITimeableObjectWrapper;

      if (timedBC == null)
      {
        return;
      }

      TimeManagerWrapper.RemoveTimeObjectInterval(timedBC, ApolloTimeInterval.GetTimeObjectIntervalWrapper(timeInterval));
    }

    public bool TryGetInterpolationTypeForTimedObject(INominalBoundaryCondition bc, out InterpolationType interpolationType)
    {
      // Set before the cast so the out value is defined even when false is returned.
      interpolationType = InterpolationType.PiecewiseConstant;
      ITimeableObjectWrapper timedBC = bc.SolutionItem as ITimeableObjectWrapper;
      if (timedBC == null)
      {
        return false;
      }

      interpolationType = TimeManagerWrapper.GetInterpolationTypeForTimedObject(timedBC);
      return true;
    }

    public bool TrySetInterpolationTypeForTimedObject(INominalBoundaryCondition bc, InterpolationType interpolationType)
    {
      ITimeableObjectWrapper timedBC = bc.SolutionItem as ITimeableObjectWrapper;
      if (timedBC == null)
      {
        return false;
      }

      TimeManagerWrapper.SetInterpolationTypeForTimedObject(timedBC, interpolationType);
      return true;
    }

    #region IDisposable Support
    /// <summary>
    /// Makes repeated Dispose calls do nothing after the first one.
    /// </summary>
    private bool disposedValue = false;

    protected virtual void Dispose(bool disposing)
    {
      if (!disposedValue)
      {
        if (disposing)
        {
          // This disposes the manager of whichever document is current when Dispose runs, not one
          // held by this object.
          if (TimeManagerWrapper != null)
          {
            TimeManagerWrapper.Dispose();
          }
        }

        disposedValue = true;
      }
    }

    public void Dispose()
    {
      Dispose(true);
    }
    #endregion
  }
}

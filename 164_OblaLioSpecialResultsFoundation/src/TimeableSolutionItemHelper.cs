/*
 * Static helpers over ApolloTimeManager.Instance for boundary conditions whose data is keyed by
 * time. Most members forward directly to the manager. TryGetValueAtTime looks up the data
 * definition stored at an exact time and extracts its quantities. SetValueAtTime first makes sure
 * the condition has at least one time interval, then either updates the definition stored at that
 * time or adds a new one built from the condition's type.
 */
using System.Collections.Generic;
using System.Linq;
using UnitsNet;

namespace OblaLio.SpecialResultsFoundation
{
    public static class TimeableSolutionItemHelper
    {
        /// <summary>
        /// Nothing is added if any interval is already registered. Otherwise a single interval from
        /// 0 to ApolloTimeInterval.Infinity is added, so the condition covers all non-negative
        /// time.
        /// </summary>
        public static void AddDefaultTimeObjectInterval(INominalBoundaryCondition bc)
        {
            if (GetTimeObjectIntervals(bc).Any())
            {
                return;
            }
            AddTimeObjectInterval(bc, ApolloTimeInterval.Create(0.0, ApolloTimeInterval.Infinity));
        }

        public static void AddTimeObjectInterval(
               INominalBoundaryCondition bc,
               IApolloTimeInterval timeInterval)
               => ApolloTimeManager.Instance.AddTimeObjectInterval(bc, timeInterval);

        public static List<IApolloTimeInterval> GetTimeObjectIntervals(
               INominalBoundaryCondition bc)
              => ApolloTimeManager.Instance.GetTimeObjectIntervals(bc);

        public static void RemoveTimeObjectInterval(
               INominalBoundaryCondition bc,
               IApolloTimeInterval timeInterval)
               => ApolloTimeManager.Instance.RemoveTimeObjectInterval(bc, timeInterval);

        public static bool TryGetInterpolationTypeForTimedObject(
                INominalBoundaryCondition bc,
                out InterpolationType interpolationType)
               => ApolloTimeManager.Instance.TryGetInterpolationTypeForTimedObject(bc, out interpolationType);

        public static bool TrySetInterpolationTypeForTimedObject(
                INominalBoundaryCondition bc,
                InterpolationType interpolationType)
               => ApolloTimeManager.Instance.TrySetInterpolationTypeForTimedObject(bc, interpolationType);

        public static IList<double> GetTimesForTimedObject(INominalBoundaryCondition bc)
               => ApolloTimeManager.Instance.GetTimesForTimedObject(bc);

        public static IDictionary<double, IApolloDataDefinition> GetTimeDataDefinitionPairs(
                INominalBoundaryCondition bc)
               => ApolloTimeManager.Instance.GetTimeDataDefinitionPairs(bc);

        public static void AddDataDefinition(
                INominalBoundaryCondition bc,
                IApolloDataDefinition apolloDataDefinition,
                double time)
               => ApolloTimeManager.Instance.AddDataDefinition(bc, apolloDataDefinition, time);

        public static void RemoveDataDefinition(
               INominalBoundaryCondition bc,
               IApolloDataDefinition apolloDataDefinition)
               => ApolloTimeManager.Instance.RemoveDataDefinition(bc, apolloDataDefinition);

        /// <summary>
        /// Returns false with both outputs null in three cases: the solution item is not timeable,
        /// the manager returns no dictionary, or no definition is stored at exactly this time.
        /// </summary>
        public static bool TryGetValueAtTime(
                INominalBoundaryCondition bc,
                double time,
                out IQuantity[] values,
                out IApolloDataDefinition apolloDataDefinition)
        {
            values = null;
            apolloDataDefinition = null;

            if (!(bc.SolutionItem is global::ApolloSolutionDefinitionManaged.ITimeableObjectWrapper))
            {
                return false;
            }

            IDictionary<double, IApolloDataDefinition> timeDataDefinitionPairs = ApolloTimeManager.Instance.GetTimeDataDefinitionPairs(bc);
            if (timeDataDefinitionPairs == null)
            {
                return false;
            }

            // The key lookup uses exact double equality. For example, 0.1 + 0.2 will not find an
            // entry stored at 0.3, so callers must pass the same time value that was stored.
            if (!timeDataDefinitionPairs.TryGetValue(time, out IApolloDataDefinition dataDefinition))
            {
                return false;
            }

            apolloDataDefinition = dataDefinition;
            values = ApolloDataDefinition.GetQuantities(dataDefinition);
            return true;
        }

        /// <summary>
        /// Does nothing for a non-timeable solution item or when the manager returns no dictionary.
        /// There is no return value to tell the caller which happened.
        /// </summary>
        public static void SetValueAtTime(
                INominalBoundaryCondition bc,
                double time,
                IQuantity[] quantities)
        {
            if (!(bc.SolutionItem is global::ApolloSolutionDefinitionManaged.ITimeableObjectWrapper))
            {
                return;
            }

            // This runs before the dictionary is fetched, so the first value set on a condition
            // without intervals also gives it the default interval.
            AddDefaultTimeObjectInterval(bc);

            var timeManager = ApolloTimeManager.Instance;
            IDictionary<double, IApolloDataDefinition> timeDataDefinitionPairs = timeManager.GetTimeDataDefinitionPairs(bc);

            if (timeDataDefinitionPairs == null)
            {
                return;
            }
            // An entry at this exact time is updated through SetQuantities. Otherwise a new
            // definition built from bc.Type and the quantities is added at that time. Repeated
            // calls with an identical time therefore update one entry instead of adding another.
            if (timeDataDefinitionPairs.TryGetValue(time, out IApolloDataDefinition oldDefinition))
            {
                ApolloDataDefinition.SetQuantities(bc, time, oldDefinition, quantities);
            }
            else
            {
                timeManager.AddDataDefinition(bc, ApolloDataDefinition.Create(bc.Type, quantities), time);
            }
        }
    }
}

// Stand-in for the simulation engine's time manager (namespace ApolloSolutionDefinitionManaged: TimedObjectsManagerWrapper,
// TimeObjectIntervalWrapper, TimeValueStrategyWrapper), a native engine reached through a managed wrapper that no
// registry serves. It keeps, for each timeable solution item, the data records given for each time, its time intervals
// and its interpolation type (the program's own InterpolationType, 164), and interpolates between two samples as that
// type says.
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.SpecialResultsFoundation;

namespace ApolloSolutionDefinitionManaged
{
    public partial class SolutionDefinitionRepositoryContext
    {
        TimedObjectsManagerWrapper timeManager;

        public TimedObjectsManagerWrapper TimeManager => timeManager ?? (timeManager = new TimedObjectsManagerWrapper(SolutionItemRepo));
    }

    /// <summary>A time interval; [0, Infinity) is the whole time range.</summary>
    public class TimeObjectIntervalWrapper : IDisposable
    {
        public const double Infinity = double.PositiveInfinity;

        public TimeObjectIntervalWrapper(double startTime, double endTime)
        {
            StartTime = startTime;
            EndTime = endTime;
        }

        public double StartTime { get; set; }

        public double EndTime { get; set; }

        public bool IsDefinedForAllTimes() => StartTime <= 0 && double.IsPositiveInfinity(EndTime);

        public void Dispose()
        {
        }
    }

    /// <summary>The value at a time between two samples: the earlier sample's value, or the straight line between them.</summary>
    public class TimeValueStrategyWrapper : IDisposable
    {
        public InterpolationType InterpolationType { get; set; } = InterpolationType.PiecewiseConstant;

        public double ApplyStrategy(double startTime, double startValue, double endTime, double endValue, double requestedTime)
        {
            if (requestedTime >= endTime)
            {
                return endValue;
            }

            if (InterpolationType == InterpolationType.PiecewiseLinear && endTime > startTime && requestedTime > startTime)
            {
                return startValue + (endValue - startValue) * (requestedTime - startTime) / (endTime - startTime);
            }

            return startValue;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The data records, intervals and interpolation type of each timeable item of one document.</summary>
    public class TimedObjectsManagerWrapper : IDisposable
    {
        readonly SolutionItemRepository repository;
        readonly Dictionary<ITimeableObjectWrapper, SortedDictionary<double, IDataDefinition>> data = new Dictionary<ITimeableObjectWrapper, SortedDictionary<double, IDataDefinition>>();
        readonly Dictionary<ITimeableObjectWrapper, List<TimeObjectIntervalWrapper>> intervals = new Dictionary<ITimeableObjectWrapper, List<TimeObjectIntervalWrapper>>();
        readonly Dictionary<ITimeableObjectWrapper, InterpolationType> interpolation = new Dictionary<ITimeableObjectWrapper, InterpolationType>();

        internal TimedObjectsManagerWrapper(SolutionItemRepository repository)
        {
            this.repository = repository;
        }

        SortedDictionary<double, IDataDefinition> DataOf(ITimeableObjectWrapper timedObject)
        {
            if (!data.TryGetValue(timedObject, out var pairs))
            {
                data[timedObject] = pairs = new SortedDictionary<double, IDataDefinition>();
            }

            return pairs;
        }

        /// <summary>Sets the record for a time (replacing one given before for that time); the record gets an id.</summary>
        public void AddDataDefinition(ITimeableObjectWrapper timedObject, IDataDefinition dataDefinition, double time)
        {
            DataOf(timedObject)[time] = dataDefinition;
            repository.Register(dataDefinition);
        }

        public void RemoveDataDefinition(ITimeableObjectWrapper timedObject, IDataDefinition dataDefinition)
        {
            var pairs = DataOf(timedObject);
            foreach (var time in pairs.Where(p => Equals(p.Value, dataDefinition)).Select(p => p.Key).ToList())
            {
                pairs.Remove(time);
            }
        }

        public IList<double> GetTimesForTimedObject(ITimeableObjectWrapper timedObject) => DataOf(timedObject).Keys.ToList();

        public IDictionary<double, IDataDefinition> GetTimeDataDefinitionPairs(ITimeableObjectWrapper timedObject) => new Dictionary<double, IDataDefinition>(DataOf(timedObject));

        public IEnumerable<IDataDefinition> GetAllDataDefinitionsForTimeObject(ITimeableObjectWrapper timedObject) => DataOf(timedObject).Values.ToList();

        public void AddTimeObjectInterval(ITimeableObjectWrapper timedObject, TimeObjectIntervalWrapper interval)
        {
            if (!intervals.TryGetValue(timedObject, out var list))
            {
                intervals[timedObject] = list = new List<TimeObjectIntervalWrapper>();
            }

            list.Add(interval);
        }

        public IEnumerable<TimeObjectIntervalWrapper> GetTimeObjectIntervals(ITimeableObjectWrapper timedObject)
        {
            return intervals.TryGetValue(timedObject, out var list) ? list.ToList() : new List<TimeObjectIntervalWrapper>();
        }

        public void RemoveTimeObjectInterval(ITimeableObjectWrapper timedObject, TimeObjectIntervalWrapper interval)
        {
            if (intervals.TryGetValue(timedObject, out var list))
            {
                list.Remove(interval);
            }
        }

        /// <summary>An initial condition holds a record at time 0 and the interval [0, 0].</summary>
        public bool IsInitialCondition(ITimeableObjectWrapper timedObject)
        {
            return DataOf(timedObject).ContainsKey(0.0) && GetTimeObjectIntervals(timedObject).Any(i => i.StartTime == 0.0 && i.EndTime == 0.0);
        }

        public InterpolationType GetInterpolationTypeForTimedObject(ITimeableObjectWrapper timedObject)
        {
            return interpolation.TryGetValue(timedObject, out var type) ? type : InterpolationType.PiecewiseConstant;
        }

        public void SetInterpolationTypeForTimedObject(ITimeableObjectWrapper timedObject, InterpolationType interpolationType)
        {
            interpolation[timedObject] = interpolationType;
        }

        public void Dispose()
        {
        }
    }
}

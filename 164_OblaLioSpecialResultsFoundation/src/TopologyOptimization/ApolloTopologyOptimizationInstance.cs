/*
 * Static facade that gives the user interface one shared topology optimization object. The object
 * is created through the factory on the first access to any forwarded member. Its seven events are
 * rewired through WeakEventManager to static handlers here, and six of them are re-raised as
 * static events that keep the original sender. When the object raises Disposing, every
 * subscription is removed and the field is cleared, so the next access creates and wires a fresh
 * object.
 */
using Apollo.Engine.TopologyOptimization;
using System;
using System.Collections.Generic;
using System.Windows;
using UnitsNet;

namespace OblaLio.SpecialResultsFoundation.TopologyOptimization
{
    /// <summary>
    /// Carries the requested enabled state together with the optimization data it concerns.
    /// </summary>
    public class TopologyOptimizationEnableChangeEventArgs : EventArgs
    {
        public bool NewValue { get; }
        public ITopologyOptimizationData TopoOptSettings { get; }

        public TopologyOptimizationEnableChangeEventArgs(bool newValue, ITopologyOptimizationData topoOpt)
        {
            NewValue = newValue;
            TopoOptSettings = topoOpt;
        }
    }

    /// <summary>
    /// Identifies by property name which optimization setting changed.
    /// </summary>
    public class TopoOptPropertyChangedEventArgs : EventArgs
    {
        public string PropertyName { get; private set; }

        public TopoOptPropertyChangedEventArgs(string propertyName)
        {
            PropertyName = propertyName;
        }
    }

    /// <summary>
    /// Topology Optimization interface to the user interface.
    /// </summary>
    public class ApolloTopologyOptimizationInstance
    {
        public static Flag ResettingSolver { get; set; } = false;

        #region Instance

        /// <summary>
        /// Handlers are attached only inside the null check, so each created object is wired once.
        /// Wiring uses the field rather than this property, which avoids re-entering the getter.
        /// </summary>
        private static IApolloTopologyOptimization Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = ApolloTopologyOptimizationFactory.Create();

                    // Each static handler re-raises the matching static event below. Disposing is
                    // the one event the facade handles itself.
                    WeakEventManager<IApolloTopologyOptimization, EventArgs>.AddHandler(instance, nameof(IApolloTopologyOptimization.OptimizationFinished), Instance_OptimizationFinished);
                    WeakEventManager<IApolloTopologyOptimization, EventArgs>.AddHandler(instance, nameof(IApolloTopologyOptimization.OptimizationInProgressStatusChanged), Instance_OptimizationStatusChanged);
                    WeakEventManager<IApolloTopologyOptimization, TopologyOptimizationEnableChangeEventArgs>.AddHandler(instance, nameof(IApolloTopologyOptimization.EnabledChanging), Instance_EnabledChanging);
                    WeakEventManager<IApolloTopologyOptimization, EventArgs>.AddHandler(instance, nameof(IApolloTopologyOptimization.EnabledChanged), Instance_EnabledChanged);
                    WeakEventManager<IApolloTopologyOptimization, EventArgs>.AddHandler(instance, nameof(IApolloTopologyOptimization.ReductionTypeChanged), Instance_ReductionTypeChanged);
                    WeakEventManager<IApolloTopologyOptimization, TopoOptPropertyChangedEventArgs>.AddHandler(instance, nameof(IApolloTopologyOptimization.PropertyChanged), Instance_PropertyChanged);
                    WeakEventManager<IApolloTopologyOptimization, EventArgs>.AddHandler(instance, nameof(IApolloTopologyOptimization.Disposing), Instance_Disposing);
                }

                return instance;
            }
        }

        /// <summary>
        /// Unhooks every forwarded handler when the instance is disposing. The field is
        /// cleared, so the next access creates a new instance.
        /// </summary>
        private static void Instance_Disposing(object sender, EventArgs e)
        {
            // Unsubscribes through the field, not the sender, so this must happen before the field
            // is cleared on the last line.
            WeakEventManager<IApolloTopologyOptimization, EventArgs>.RemoveHandler(instance, nameof(IApolloTopologyOptimization.OptimizationFinished), Instance_OptimizationFinished);
            WeakEventManager<IApolloTopologyOptimization, EventArgs>.RemoveHandler(instance, nameof(IApolloTopologyOptimization.OptimizationInProgressStatusChanged), Instance_OptimizationStatusChanged);
            WeakEventManager<IApolloTopologyOptimization, TopologyOptimizationEnableChangeEventArgs>.RemoveHandler(instance, nameof(IApolloTopologyOptimization.EnabledChanging), Instance_EnabledChanging);
            WeakEventManager<IApolloTopologyOptimization, EventArgs>.RemoveHandler(instance, nameof(IApolloTopologyOptimization.EnabledChanged), Instance_EnabledChanged);
            WeakEventManager<IApolloTopologyOptimization, EventArgs>.RemoveHandler(instance, nameof(IApolloTopologyOptimization.ReductionTypeChanged), Instance_ReductionTypeChanged);
            WeakEventManager<IApolloTopologyOptimization, TopoOptPropertyChangedEventArgs>.RemoveHandler(instance, nameof(IApolloTopologyOptimization.PropertyChanged), Instance_PropertyChanged);
            WeakEventManager<IApolloTopologyOptimization, EventArgs>.RemoveHandler(instance, nameof(IApolloTopologyOptimization.Disposing), Instance_Disposing);
            instance = null;
        }

        /// <summary>
        /// Occurs when the enabled actions of an optimization are being changed.
        /// </summary>
        public static event EventHandler<TopologyOptimizationEnableChangeEventArgs> EnabledChanging;

        /// <summary>
        /// The forwarders pass the optimization object as the sender, not this static class, and do
        /// nothing when nobody has subscribed.
        /// </summary>
        private static void Instance_EnabledChanging(object sender, TopologyOptimizationEnableChangeEventArgs args)
        {
            EnabledChanging?.Invoke(sender, args);
        }

        /// <summary>
        /// Occurs when an optimization has been successfully enabled or disabled.
        /// </summary>
        public static event EventHandler EnabledChanged;

        private static void Instance_EnabledChanged(object sender, EventArgs args)
        {
            EnabledChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Occurs when the reduction type of an optimization is being changed.
        /// </summary>
        public static event EventHandler ReductionTypeChanged;

        private static void Instance_ReductionTypeChanged(object sender, EventArgs args)
        {
            ReductionTypeChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Occurs when an optimization settings property has changed.
        /// </summary>
        public static event EventHandler<TopoOptPropertyChangedEventArgs> PropertyChanged;

        private static void Instance_PropertyChanged(object sender, TopoOptPropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Occurs when the status of the optimization has changed.
        /// </summary>
        public static event EventHandler OptimizationStatusChanged;

        private static void Instance_OptimizationStatusChanged(object sender, EventArgs args)
        {
            OptimizationStatusChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Occurs when an optimization session has finished
        /// </summary>
        public static event EventHandler OptimizationFinished;

        private static void Instance_OptimizationFinished(object sender, EventArgs args)
        {
            OptimizationFinished?.Invoke(sender, args);
        }

        /// <summary>
        /// Like every forwarded member below except ResetToDefaultMaxNumIterations, this creates
        /// the optimization object if none exists yet.
        /// </summary>
        public static void RemoveConstraint(ITopologyOptimizationConstraint topoOptConstraint)
        {
            Instance.RemoveConstrain(topoOptConstraint);
        }

        #endregion

        /// <summary>
        /// Casts to the concrete class to reach its session. This relies on the factory returning
        /// ApolloTopologyOptimization; any other type would make the cast throw
        /// InvalidCastException.
        /// </summary>
        internal static OptimizationSession Session => ((ApolloTopologyOptimization)Instance).Session;

        public static ObjectiveType ObjectiveType
        {
            get => Instance.ObjectiveType;
            set => Instance.ObjectiveType = value;
        }

        public static GeometryConstraintType ConstraintType
        {
            get => Instance.GeometryConstraintType;
            set => Instance.GeometryConstraintType = value;
        }

        /// <summary>
        /// The setter forwards only a real change, so writing the current value does nothing to the
        /// object.
        /// </summary>
        public static bool IsInProgress
        {
            get => Instance.IsInProgress;
            set
            {
                if (Instance.IsInProgress == value)
                    return;

                Instance.IsInProgress = value;
            }
        }

        public static bool IsEnabled => Instance.IsEnabled;

        /// <summary>
        /// Enable and the session methods pass the optimization data straight to the shared object.
        /// Any enabled or property events it raises come back through the forwarders above.
        /// </summary>
        public static void Enable(bool on, ITopologyOptimizationData topoOpt)
        {
            Instance.Enable(on, topoOpt);
        }

        public static void CreateSession(ITopologyOptimizationData topoOpt)
        {
            Instance.CreateSession(topoOpt);
        }

        public static void UpdateSession(ITopologyOptimizationData topoOpt)
        {
            Instance.UpdateSession(topoOpt);
        }

        /// <summary>
        /// These values live on the shared object. After it disposes and is recreated, they are
        /// whatever the new object starts with.
        /// </summary>
        public static Length BCInflationSize
        {
            get => Instance.BCInflationSize;
            set => Instance.BCInflationSize = value;
        }

        public static double PercentReduction
        {
            get => Instance.PercentReduction;
            set => Instance.PercentReduction = value;
        }

        public static Volume TargetVolume
        {
            get => Instance.TargetVolume;
            set => Instance.TargetVolume = value;
        }

        public static Length MaximumThickness
        {
            get => Instance.MaximumThickness;
            set => Instance.MaximumThickness = value;
        }

        public static double PercentComplianceIncrease
        {
            get => Instance.PercentComplianceIncrease;
            set => Instance.PercentComplianceIncrease = value;
        }

        public static Frequency TargetFrequency
        {
            get => Instance.TargetFrequency;
            set => Instance.TargetFrequency = value;
        }

        public static uint CurrentIteration => Instance.CurrentIteration;

        public static uint MaxNumberOfIterations
        {
            get => Instance.MaxNumberOfIterations;
            set => Instance.MaxNumberOfIterations = value;
        }

        public static IEnumerable<TopologyOptimizationSolutionSettings> SolutionSettings => Instance.SolutionSettings;

        public static IEnumerable<TopologyOptimizationGeometryConstraint> GetGeometryConstraints()
        {
            return Instance.GetGeometryConstraints();
        }

        /// <summary>
        /// Checks to see if a solution is created by the optimization session
        /// </summary>
        /// <param name="solution">The solution that might have been created by the optimization session</param>
        public static bool ContainsSolution(ISpecialResultsSolution solution)
        {
            return Instance.ContainsSolution(solution);
        }

        /// <summary>
        /// The one member that checks the field first: with no object yet it returns without
        /// creating one, so a reset never forces creation.
        /// </summary>
        public static void ResetToDefaultMaxNumIterations()
        {
            if (instance == null)
                return;

            Instance.ResetToDefaultMaxNumIterations();
        }

        /// <summary>
        /// Null until first access, and null again after Disposing.
        /// </summary>
        private static IApolloTopologyOptimization instance = null;
    }
}

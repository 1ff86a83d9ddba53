/*
 * Keeps one manager that reads and writes the display settings (result type, render method,
 * component and modal step) on the active result proxy of MainForm.Instance.SpecialResults.
 * Initialize must run before Instance is used, because Instance returns whatever the last
 * Initialize stored and is null until then. SetValue snapshots the current type, rendering and
 * component before applying the given values, so RestorePreviousValues can put them back once and
 * then clear the snapshot. Each setter returns without a change while the module's
 * isProgrammaticChange flag is set or there is no active proxy. The getters fall back to fixed
 * defaults when the proxy is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    using OblaLio.Journal;
    using OblaLio.VisualizationTool;
    using System.Windows.Interop;

    using ApolloAdapter;

    internal partial class SpecialResultsResultsManager
    {
        /// <summary>
        /// One saved display state. Each part is nullable, so on restore a missing part is skipped
        /// rather than reset.
        /// </summary>
        private struct PrevResultsDisplay
        {
            public ResultType? ResultType { get; private set; }
            public ResultsRenderMethod? Rendering { get; private set; }
            public ComponentType? Component { get; private set; }

            public PrevResultsDisplay(ResultType? resultType, ResultsRenderMethod? rendering, ComponentType? component)
            {
                this.ResultType = resultType;
                this.Rendering = rendering;
                this.Component = component;
            }

            /// <summary>
            /// True only when all three parts are null. That is the state after
            /// ClearPrevResultsValues, after a restore, and before the first SetValue.
            /// </summary>
            public bool IsEmpty
            {
                get
                {
                    return !ResultType.HasValue && !Rendering.HasValue && !Component.HasValue;
                }
            }
        }

        /// <summary>
        /// Assigned only by Initialize, and each call replaces the earlier manager.
        /// </summary>
        private static SpecialResultsResultsManager instance;
        private readonly SpecialResultsModule specialResults;
        /// <summary>
        /// The default struct value has all three parts null, so IsEmpty holds until the first
        /// SetValue.
        /// </summary>
        private PrevResultsDisplay prevResultsDisplay;

        /// <summary>
        /// Result types for which the field vis tool stays off even when the result has more than
        /// one component. Both EnableFieldVisTool and SetCurrentResult read this set.
        /// </summary>
        private HashSet<ResultType> NoFieldVisToolResultTypes = new HashSet<ResultType>()
        {
            ResultType.Displacement,
            ResultType.ErrorEstimation,
            ResultType.ContactPressure
        };

        private SpecialResultsResultsManager(SpecialResultsModule specialResultsModule)
        {
            this.specialResults = specialResultsModule;
        }

        public static void Initialize(SpecialResultsModule specialResultsModule)
        {
            instance = new SpecialResultsResultsManager(specialResultsModule);
        }

        public static SpecialResultsResultsManager Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Both rendering checks go through GetActiveRenderingMethod. With no active proxy they see
        /// Continuous, so both are false.
        /// </summary>
        public bool IsCompositeRendering
        {
            get
            {
                return GetActiveRenderingMethod() == ResultsRenderMethod.Composite;
            }
        }
        public bool IsIsoSurfaceRendering
        {
            get
            {
                return GetActiveRenderingMethod() == ResultsRenderMethod.ISO;
            }
        }

        /// <summary>
        /// Requires CurrentSolutionType to have a value, because reading Value of an empty nullable
        /// throws InvalidOperationException.
        /// </summary>
        private SrSolutionType GetCurrentSolutionType()
        {
            return SpecialResultsUpdateInfo.Instance.CurrentSolutionType.Value;
        }

        /// <summary>
        /// The snapshot is taken before any change, even when all three arguments are null, and it
        /// overwrites any earlier snapshot. Values apply in order: type, then rendering, then
        /// component. Example: with rendering Composite, SetValue(null, ISO, null) stores Composite
        /// and switches to ISO. A later restore sets Composite again and also reapplies the saved
        /// type and component.
        /// </summary>
        public void SetValue(ResultType? resultType, ResultsRenderMethod? rendering, ComponentType? component)
        {
            prevResultsDisplay = new PrevResultsDisplay(ApolloResultMetadata.NullableUiResultType, GetActiveRenderingMethod(), GetActiveComponent());

            if (resultType.HasValue)
            {
                SetCurrentResult(resultType.Value);
            }

            if (rendering.HasValue)
            {
                SetRenderingMethod(rendering.Value);
            }

            if (component.HasValue)
            {
                SetComponent(component.Value);
            }
        }

        /// <summary>
        /// Discards the snapshot, so a later RestorePreviousValues does nothing.
        /// </summary>
        public void ClearPrevResultsValues()
        {
            this.prevResultsDisplay = new PrevResultsDisplay(default(ResultType?), default(ResultsRenderMethod?), default(ComponentType?));
        }

        /// <summary>
        /// Reapplies the snapshot in the same order as SetValue, through the same setters, so the
        /// isProgrammaticChange and null-proxy guards still apply. The snapshot is cleared
        /// afterwards, so a second call is a no-op.
        /// </summary>
        public void RestorePreviousValues()
        {
            if (prevResultsDisplay.IsEmpty)
                return;

            if (prevResultsDisplay.ResultType.HasValue)
                SetCurrentResult(prevResultsDisplay.ResultType.Value);

            if (prevResultsDisplay.Rendering.HasValue)
                SetRenderingMethod(prevResultsDisplay.Rendering.Value);

            if (prevResultsDisplay.Component.HasValue)
                SetComponent(prevResultsDisplay.Component.Value);

            this.prevResultsDisplay = new PrevResultsDisplay(default(ResultType?), default(ResultsRenderMethod?), default(ComponentType?));
        }

        public bool ShowDeformation
        {
            get
            {
                return SpecialResultsUpdateInfo.Instance.ShowDeformation;
            }
        }

        /// <summary>
        /// True for thermal, fluid or electrical conduction solutions, whatever result is shown.
        /// </summary>
        public bool ShowFieldVisTool
        {
            get
            {
                return SpecialResultsUpdateInfo.Instance.IsThermalSolution || SpecialResultsUpdateInfo.Instance.IsFluidSolution || SpecialResultsUpdateInfo.Instance.IsElectricalConductionSolution;
            }
        }

        /// <summary>
        /// Requires active bodies and a current UI result, and the result type must not be in
        /// NoFieldVisToolResultTypes. It then enables the tool only for multi-component results.
        /// Example: a result with ComponentCount 3 gives true, and one with ComponentCount 1 gives
        /// false.
        /// </summary>
        public bool EnableFieldVisTool()
        {
            if (!SpecialResultsUpdateInfo.Instance.AnyActiveBodies)
            {
                return false;
            }

            IApolloResultMetadata result = ApolloResultMetadata.UiResult;

            if (result == null)
                return false;

            if (NoFieldVisToolResultTypes.Contains(result.Type))
            {
                return false;
            }

            return result.ComponentCount > 1;
        }

        /// <summary>
        /// A type with no metadata (null lookup) is ignored without any change.
        /// </summary>
        public void SetCurrentResult(ResultType resultType)
        {
            var metadata = ApolloResultMetadata.GetResultMetadataForType(resultType);
            if (metadata != null)
            {
                SetCurrentResult(metadata);
            }
        }
        public delegate void ResultTypeChangedEventHandler(object sender, ResultsTypeChangedEventArgs e);
        public class ResultsTypeChangedEventArgs : EventArgs
        {
            public ResultType OldResultType { get; private set; }
            public ResultType NewResultType { get; private set; }

            public ResultsTypeChangedEventArgs(ResultType oldResultType, ResultType newResultType)
            {
                OldResultType = oldResultType;
                NewResultType = newResultType;
            }
        }

        /// <summary>
        /// Raised only from SetCurrentResult(IApolloResultMetadata), and only when that call
        /// applies a change.
        /// </summary>
        public event ResultTypeChangedEventHandler ResultTypeChanged;

        /// <summary>
        /// The guards read the module from MainForm.Instance.SpecialResults, while the vis-tool and
        /// deformation updates act on the module given to Initialize.
        /// </summary>
        public void SetCurrentResult(IApolloResultMetadata result)
        {
            SpecialResultsModule special = MainForm.Instance.SpecialResults;
            SpecialResultsModule.ResultProxy resultProxy = special.ActiveResultProxy;
            var newDisplayResultType = ApolloResultMetadata.NullableUiResultType;

            if (special.isProgrammaticChange || resultProxy == null)
            {
                return;
            }

            // The update runs when the proxy's stored type differs from the request. It also runs
            // when the UI result type, read before the proxy is written, is set and differs from
            // the request.
            if (resultProxy.ResultType != (int)result.Type ||
                (newDisplayResultType.HasValue && newDisplayResultType.Value != result.Type))
            {
                // The old type is read before the overwrite so the event can report both the old
                // and the new type.
                var oldResultType = (ResultType)resultProxy.ResultType;
                resultProxy.ResultType = (int)result.Type;

                // Single-component results always turn off all vis tools. Multi-component results
                // do so only when their type is in NoFieldVisToolResultTypes, which matches the
                // rule in EnableFieldVisTool.
                if (result.ComponentCount > 1)
                {
                    if (NoFieldVisToolResultTypes.Contains(result.Type))
                    {
                        specialResults.TurnOffAllVisTools();
                    }
                }
                else
                {
                    specialResults.TurnOffAllVisTools();
                }

                if (!specialResults.isProgrammaticChange)
                {
                    // Turns the result display on only when no display is on yet, so an existing
                    // display choice is kept.
                    if (!specialResults.ResultDisp.AnyDisplayOn)
                    {
                        //if the result has not been actived
                        specialResults.ResultDisp.ResultShown = true;
                    }
                    // Switching to any type other than Deformation turns the deformation display
                    // off.
                    if (result.Type != ResultType.Deformation)
                    {
                        if (specialResults.DeformationOn)
                            specialResults.DeformationOn = false;
                    }
                }

                // The event fires after the proxy and display flags are updated, so handlers see
                // the new state.
                if (ResultTypeChanged != null)
                {
                    ResultTypeChanged(this, new ResultsTypeChangedEventArgs(oldResultType, result.Type));
                }
            }
        }

        public void SetRenderingMethod(ResultsRenderMethod renderingMethod)
        {
            SpecialResultsModule special = MainForm.Instance.SpecialResults;
            if (special.isProgrammaticChange)
            {
                return;
            }
            SpecialResultsModule.ResultProxy resultProxy = special.ActiveResultProxy;
            if (resultProxy != null)
            {
                resultProxy.RenderMethod = renderingMethod;
            }
        }

        /// <summary>
        /// Falls back to Continuous when there is no active proxy.
        /// </summary>
        public ResultsRenderMethod GetActiveRenderingMethod()
        {
            SpecialResultsModule.ResultProxy resultProxy = MainForm.Instance.SpecialResults.ActiveResultProxy;
            return resultProxy != null ? resultProxy.RenderMethod : ResultsRenderMethod.Continuous;
        }

        /// <summary>
        /// The cast to ScComponentType maps by numeric enum value, and GetActiveComponent casts
        /// back the same way.
        /// </summary>
        public void SetComponent(ComponentType component)
        {
            SpecialResultsModule special = MainForm.Instance.SpecialResults;
            if (special.isProgrammaticChange)
            {
                return;
            }
            SpecialResultsModule.ResultProxy resultProxy = special.ActiveResultProxy;
            if (resultProxy != null)
            {
                resultProxy.Component = (ScComponentType)component;
            }
        }

        public ComponentType GetActiveComponent()
        {
            SpecialResultsModule.ResultProxy resultProxy = MainForm.Instance.SpecialResults.ActiveResultProxy;
            // Falls back to SUM when there is no active proxy.
            return resultProxy != null ? (ComponentType)resultProxy.Component : ComponentType.SUM;
        }


        /// <summary>
        /// The mode is stored as given, with no range check.
        /// </summary>
        public void SetModalStep(int mode)
        {
            SpecialResultsModule special = MainForm.Instance.SpecialResults;
            if (special.isProgrammaticChange)
            {
                return;
            }

            SpecialResultsModule.ResultProxy resultProxy = special.ActiveResultProxy;
            if (resultProxy != null)
            {
                resultProxy.ModalSet = mode;
            }
        }

        public int GetActiveModealStep()
        {
            SpecialResultsModule.ResultProxy resultProxy = MainForm.Instance.SpecialResults.ActiveResultProxy;
            // Falls back to step 1 when there is no active proxy.
            return resultProxy != null ? resultProxy.ModalSet : 1;
        }
    }
}

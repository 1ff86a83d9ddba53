/*
 * Tooltip extensions for weld, weld dimension, tail, geometric characteristic symbol, tolerance
 * value and datum-with-modifier handles. Most follow one pattern: an evaluation of the registered
 * type gets its text from the documentation provider when one is given, otherwise from the
 * handle's own Tooltip and TooltipTitle, and anything else yields null. The tolerance value
 * extension differs. It prefers a tolerance value element handle found in the active window's hit
 * list, and subscribes to preselection events. This lets it retarget the tooltip as the pointer
 * moves between elements and unsubscribe once the pointer leaves the value.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Extension(typeof(IWeldHandle))]
    internal class WeldHandleObjectTooltipExtension : IObjectTooltipExtension
    {
        #region IObjectTooltipExtension Members

        string IObjectTooltipExtension.GetTooltip(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            // The extension attribute registers one type, but the method still returns null for
            // any other evaluation.
            if (!(eval is IWeldHandle))
                return null;
            var weldHandle = (IWeldHandle)eval;
            // A supplied provider fully replaces the handle's own text, even if the provider
            // returns null.
            return documentationProvider == null ? weldHandle.Tooltip : documentationProvider.GetDocumentation(weldHandle);
        }

        string IObjectTooltipExtension.GetTooltipTitle(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            if (!(eval is IWeldHandle))
                return null;
            var weldHandle = (IWeldHandle)eval;
            return documentationProvider == null ? weldHandle.TooltipTitle : documentationProvider.GetDocumentationTitle(weldHandle);
        }

        #endregion
    }

    [Extension(typeof(IWeldDimensionHandle))]
    internal class WeldDimensionHandleObjectTooltipExtension : IObjectTooltipExtension
    {
        #region IObjectTooltipExtension Members

        string IObjectTooltipExtension.GetTooltip(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            if (!(eval is IWeldDimensionHandle))
                return null;
            var dimensionHandle = (IWeldDimensionHandle)eval;
            return documentationProvider == null ? dimensionHandle.Tooltip : documentationProvider.GetDocumentation(dimensionHandle);
        }

        string IObjectTooltipExtension.GetTooltipTitle(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            if (!(eval is IWeldDimensionHandle))
                return null;
            var dimensionHandle = (IWeldDimensionHandle)eval;
            return documentationProvider == null ? dimensionHandle.TooltipTitle : documentationProvider.GetDocumentationTitle(dimensionHandle);
        }

        #endregion
    }

    [Extension(typeof(ITailHandle))]
    internal class TailHandleObjectTooltipExtension : IObjectTooltipExtension
    {
        #region IObjectTooltipExtension Members

        string IObjectTooltipExtension.GetTooltip(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            if (!(eval is ITailHandle))
                return null;
            var tailHandle = (ITailHandle)eval;
            return documentationProvider == null ? tailHandle.Tooltip : documentationProvider.GetDocumentation(tailHandle);
        }

        string IObjectTooltipExtension.GetTooltipTitle(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            if (!(eval is ITailHandle))
                return null;
            var tailHandle = (ITailHandle)eval;
            return documentationProvider == null ? tailHandle.TooltipTitle : documentationProvider.GetDocumentationTitle(tailHandle);
        }

        #endregion
    }

    /// <summary>
    /// Characteristic symbol handles follow the weld handle pattern, with no extra state.
    /// </summary>
    [Extension(typeof(IGeometricCharacteristicSymbolHandle))]
    internal class GeometricCharacteristicSymbolHandleObjectTooltipExtension : IObjectTooltipExtension
    {
        #region IObjectTooltipExtension Members

        string IObjectTooltipExtension.GetTooltip(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            if (!(eval is IGeometricCharacteristicSymbolHandle))
                return null;
            var characteristicSymbolHandle = (IGeometricCharacteristicSymbolHandle)eval;
            return documentationProvider == null ? characteristicSymbolHandle.Tooltip : documentationProvider.GetDocumentation(characteristicSymbolHandle);
        }

        string IObjectTooltipExtension.GetTooltipTitle(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            if (!(eval is IGeometricCharacteristicSymbolHandle))
                return null;
            var characteristicSymbolHandle = (IGeometricCharacteristicSymbolHandle)eval;
            return documentationProvider == null ? characteristicSymbolHandle.TooltipTitle : documentationProvider.GetDocumentationTitle(characteristicSymbolHandle);
        }

        #endregion
    }


    [Extension(typeof(IToleranceValueHandle))]
    internal class ToleranceValueHandleObjectTooltipExtension : IObjectTooltipExtension
    {
        /// <summary>
        /// Holds the last evaluation the tooltip was shown for. It also acts as the subscription
        /// flag: it is null only while the preselection handlers are detached.
        /// </summary>
        private IEvaluation toolTipEval = null;

        #region IObjectTooltipExtension Members

        string IObjectTooltipExtension.GetTooltip(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            // Evaluations that are not tolerance values are rejected before any event subscription
            // happens.
            if (!(eval is IToleranceValueHandle))
                return null;

            // Subscription happens only when no handlers are attached, so repeated tooltip
            // requests do not add them twice.
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (this.toolTipEval == null)
            {
                // Both events are needed: PreselectionChanged detects leaving the value, and
                // PreselectionHitListChanged retargets between its elements.
                activeWindow.PreselectionChanged += PreselectionChanged;
                activeWindow.PreselectionHitListChanged += PreselectionHitListChanged;
            }

            // The first hit that is a tolerance value element wins, and its text replaces the
            // value handle's. For example, hovering one element of a tolerance value shows that
            // element's tooltip.
            foreach (SelectionHit hit in activeWindow.CurrentHitList)
            {
                IToleranceValueElementHandle tolerenceElementHandle = hit.Target as IToleranceValueElementHandle;
                if (tolerenceElementHandle != null)
                {
                    this.toolTipEval = tolerenceElementHandle;
                    return documentationProvider == null ? ((IToleranceValueElementHandle)tolerenceElementHandle).Tooltip : documentationProvider.GetDocumentation(tolerenceElementHandle);
                }
            }

            // With no element under the pointer, the whole value handle is remembered and
            // described.
            this.toolTipEval = eval;
            var valueHandle = (IToleranceValueHandle)eval;
            return documentationProvider == null ? valueHandle.Tooltip : documentationProvider.GetDocumentation(valueHandle);
        }

        string IObjectTooltipExtension.GetTooltipTitle(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            if (!(eval is IToleranceValueHandle))
                return null;

            // The title lookup repeats the hit-list search but changes neither toolTipEval nor the
            // subscriptions.
            foreach (SelectionHit hit in InteractionWindow.ActiveWindow.CurrentHitList)
            {
                IToleranceValueElementHandle tolerenceElementHandle = hit.Target as IToleranceValueElementHandle;
                if (tolerenceElementHandle != null)
                {
                    return documentationProvider == null ? ((IToleranceValueElementHandle)tolerenceElementHandle).TooltipTitle : documentationProvider.GetDocumentationTitle(tolerenceElementHandle);
                }
            }

            var valueHandle = (IToleranceValueHandle)eval;
            return documentationProvider == null ? valueHandle.TooltipTitle : documentationProvider.GetDocumentationTitle(valueHandle);
        }

        #endregion


        #region Private Interface
        /// <summary>
        /// Unsubscribe events in case the mouse moves over other objects.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreselectionChanged(object sender, EventArgs e)
        {
            // The handlers stay attached only while some hit in the window's current list is a
            // tolerance value handle.
            var window = sender as IInteractionWindow;
            bool unsubscribe = true;
            if (window != null)
            {
                foreach (var item in window.CurrentHitList)
                {
                    if (item.Target is IToleranceValueHandle)
                    {
                        unsubscribe = false;
                        break;
                    }
                }
            }
            // Unsubscribe if the mouse is no longer over an IToleranceValueHandle
            if (unsubscribe)
            {
                window.PreselectionChanged -= PreselectionChanged;
                window.PreselectionHitListChanged -= PreselectionHitListChanged;
                // Clearing toolTipEval lets the next GetTooltip call subscribe again.
                this.toolTipEval = null;
            }
        }

        /// <summary>
        /// Assign the objectt tooltip item to the IToleranceValueHandle's text item. Provides for
        /// highlighting of that item when the mouse hovers.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // An empty hit list leaves the subscriptions and toolTipEval unchanged.
            if(e.Hitlist.Count == 0)
            {
                return;
            }

            bool unsubscribe = true;
            IEvaluation evaluation = null;
            // A value handle becomes the target unless the current target is already its child
            // element, and an element handle always takes over. Example: hits [value V, element E
            // whose parent is V] and [E, V] both end with E.
            foreach (var hit in e.Hitlist)
            {
                // Hits whose target is not an evaluation become null and match neither branch.
                var eval = hit.Target as IEvaluation;
                if (eval is IToleranceValueHandle)
                {
                    unsubscribe = false;
                    if (evaluation == null || evaluation.Parent != eval)
                    {
                        evaluation = eval;
                    }
                }
                else if (eval is IToleranceValueElementHandle)
                {
                    evaluation = eval;
                }
            }

            // No tolerance value handle among the hits means the pointer has left, so the handlers
            // detach.
            if (unsubscribe)
            {
                var window = sender as IInteractionWindow;

                window.PreselectionChanged -= PreselectionChanged;
                window.PreselectionHitListChanged -= PreselectionHitListChanged;
                this.toolTipEval = null;
            }
            else if (evaluation != null && evaluation != this.toolTipEval)
            {
                // The tooltip is reshown only when the target has changed. An element is shown
                // through its parent value handle, which is the type this extension is registered
                // for.
                if (evaluation is IToleranceValueElementHandle)
                {
                    ObjectTooltip.Instance.ShowTooltip(evaluation.Parent);
                }
                else
                {
                    ObjectTooltip.Instance.ShowTooltip(evaluation);
                }
                // Recording the shown target stops repeated hit-list events from reshowing the
                // same tooltip.
                this.toolTipEval = evaluation;
            }
        }

        #endregion
    }

    [Extension(typeof(IDatumFeatureWithModifierHandle))]
    internal class DatumFeatureWithModifierHandleObjectTooltipExtension : IObjectTooltipExtension
    {
        #region IObjectTooltipExtension Members

        string IObjectTooltipExtension.GetTooltip(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            // Datum-with-modifier handles use the same provider-first pattern as weld handles.
            if (!(eval is IDatumFeatureWithModifierHandle))
                return null;
            var datumFeatureWithModifierHandle = (IDatumFeatureWithModifierHandle)eval;
            return documentationProvider == null ? datumFeatureWithModifierHandle.Tooltip : documentationProvider.GetDocumentation(datumFeatureWithModifierHandle);
        }

        string IObjectTooltipExtension.GetTooltipTitle(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            if (!(eval is IDatumFeatureWithModifierHandle))
                return null;
            var datumFeatureWithModifierHandle = (IDatumFeatureWithModifierHandle)eval;
            return documentationProvider == null ? datumFeatureWithModifierHandle.TooltipTitle : documentationProvider.GetDocumentationTitle(datumFeatureWithModifierHandle);
        }

        #endregion
    }
}

/*
 * Selects, in the active interaction window, every object whose layer matches one of the named
 * layers, as a journal action that can be recorded and replayed. Demand finds or registers one
 * instance with the journal action manager, and the constructor subscribes DoExecute to the
 * Execute event. OnExecute packs the layer names into an XML argument string and plays it, and
 * DoExecute decodes that string (or a single plain name) and replaces the root context's selection
 * with what it finds. GetAllObjectsOnLayer collects the layer objects with that name from the
 * window's presentation and from each distinct root-part master, then walks the parts and any
 * drawing sheet, testing each object with AddIfSameLayer.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Selects all objects on the layer (or layers)
    /// </summary>
    public class SelectObjectsOnLayerJournalExecutableAction : JournalExecutableAction
    {
        /// <summary>
        /// Singleton static method to cache this one journalable action for your plug-in
        /// </summary>
        /// <returns>the single instance of this plugin journal action</returns>
        public static SelectObjectsOnLayerJournalExecutableAction Demand()
        {
            while (true)
            {
                // The lookup by name comes first, so repeated calls return the registered instance
                // instead of adding a second action under the same journal name; the loop body
                // runs once, since both branches return.
                if (JournalManager.Instance.JournalActionManager.FindName(JournalName) is SelectObjectsOnLayerJournalExecutableAction journalAction)
                {
                    return journalAction;
                }
                SelectObjectsOnLayerJournalExecutableAction selectObjectsOnLayerJournalAction = new SelectObjectsOnLayerJournalExecutableAction();
                JournalManager.Instance.JournalActionManager.Add(selectObjectsOnLayerJournalAction);
                return selectObjectsOnLayerJournalAction;
            }
        }

        /// <summary>
        /// Journalable Action Name
        /// </summary>
        private const string JournalName = "SelectObjectsOnLayerCommand";

        /// <summary>
        /// Construct it - but only through the singleton interface
        /// </summary>
        private SelectObjectsOnLayerJournalExecutableAction()
            : base(JournalName, false)
        {
            // Instances are only built inside Demand, so the handler is subscribed once, on the
            // single registered action.
            Execute += DoExecute;
        }

        /// <summary>
        /// Build the string args for this command and play it in the console.
        /// </summary>
        public void OnExecute(ICollection<string> layers)
        {
            var args = new LayerJournalArgs(layers);
            // Wrapping the names in LayerJournalArgs lets a whole list travel as one journal
            // parameter, which DoExecute recognizes through IsXmlArgument.
            OnExecute(JournalArgumentXmlSerializer.ToString(args));
        }

        /// <summary>
        /// Executes a layer journal
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">journal action event args</param>
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            while (true)
            {
                // With no active window there is nothing to select, so the call returns quietly
                // instead of throwing.
                if(InteractionWindow.ActiveWindow == null)
                    return;
                if (e.Parameters.Length == 0)
                    throw new ArgumentException("wrong argument count");

                var layers = new List<string>();
                // Two forms are accepted: exactly one XML parameter holding a list, or exactly one
                // plain string. For example, the parameter "Dims" is used whole as one layer name,
                // while two parameters of either kind throw.
                if (e.Parameters.Length == 1 && JournalArgumentXmlSerializer.IsXmlArgument(e.Parameters[0]))
                {
                    var args = JournalArgumentXmlSerializer.FromString<LayerJournalArgs>(e.Parameters[0]);
                    layers.AddRange(args.Layers);
                }
                else
                {
                    if (e.Parameters.Length != 1)
                        throw new ArgumentException("wrong argument count");

                    layers.Add(e.Parameters[0]);
                }

                var window = InteractionWindow.ActiveWindow;

                var allObjects = new List<IEvaluation>();
                foreach (var layer in layers)
                {
                    allObjects.AddRange(GetAllObjectsOnLayer(layer, window));
                }


                // When nothing matched, the existing selection is kept rather than cleared.
                if (allObjects.Count > 0)
                {
                    window.RootContext.Selection = allObjects;
                }
                break;
            }
        }

        /// <summary>
        /// Utility to walk all subparts and elements, and their layers
        /// </summary>
        /// <param name="eval">the part (root part) to start walking from</param>
        /// <returns>the child objects</returns>
        private static IEnumerable<IHasLayer> WalkLayeredSubObjects(IEvaluation eval)
        {
            // The walk runs from the master of eval, and its results are mapped back through
            // eval.GetEquivalentOccurrences. The predicate is true for the master itself and for
            // objects that are not IHasLayer.
            var master = eval.GetMaster<IEvaluation>();
            return eval.GetEquivalentOccurrences<IHasLayer>(
                master.WalkEvaluationHierarchy<IHasLayer>(
                    o => (
                        (o == master) ||
                        (!(o is IHasLayer))
                    )
                )
            );
        }


        /// <summary>
        /// Walks all subobjerts and selects them if they are on the given layer
        /// </summary>
        /// <param name="layerName">layer name</param>
        /// <param name="window">The current windowcontext</param>
        /// <returns>objects on the given layer</returns>
        private static ICollection<IEvaluation> GetAllObjectsOnLayer(string layerName, IInteractionWindow window)
        {
            while (true)
            {
                // Each of the three early exits returns the shared empty collection: when there is
                // no design context, no hosted object or no presentation.
                var context = window.GetActiveContext<IDesignContext>();
                if (context == null)
                    return EmptyCollection<IEvaluation>.Default;

                var root = ((IHostWindow) window).Object;
                if (root == null)
                    return EmptyCollection<IEvaluation>.Default;

                var presentation = window.RootContext.Presentation;
                if (presentation == null)
                {
                    return EmptyCollection<IEvaluation>.Default;
                }

                // A null here only means the name is missing from the window's presentation;
                // same-named layers in part masters below can still produce matches.
                var design = LayerHelper.GetLayer(presentation, layerName);
                
                ICollection<ILayer> layers = new List<ILayer>();
                if(design != null)
                    layers.Add(LayerHelper.GetLayer(presentation, layerName));

                // Several root-part occurrences can share one master, and the set ensures that
                // each master's presentation is searched only once. AddUnique is used so that a
                // layer object already in the list is not added again.
                ICollection<IPart> disinctParts = new HashSet<IPart>();
                foreach (IPart part in CurrentPartHelper.GetRootPart((IHostWindow)window).WalkParts)
                {
                    if (Part.IsRootPart(part))
                    {
                       
                        var master = part.GetMaster<IPart>();
                        if (disinctParts.Contains(master)) continue;

                        disinctParts.Add(master);

                        var layerInVariant = LayerHelper.GetLayer(Presentation.GetPresentation(((IEvaluation)master).Context), layerName);
                        if (layerInVariant != null)
                        {
                            layers.AddUnique(layerInVariant);
                        }
                    }
                }

                var renults = new List<IEvaluation>();
                // Objects are matched by layer reference, not by name, so each same-named layer
                // from each presentation is tried in turn against every part.
                foreach (ILayer layer in layers)
                {
                    foreach (IPart part in context.CurrentPart.WalkParts)
                    {
                        foreach (IHasLayer eval in WalkLayeredSubObjects(part))
                        {
                            if (eval == null) continue;
                            var selected = AddIfSameLayer(layer, eval, renults);

                            // A datum that is not itself on the layer has its own sub-objects
                            // walked, so its children on the layer are still found. When the datum
                            // matched, its children are not checked here.
                            if(eval is IDatum datum && !selected)
                            {
                                foreach (IHasLayer subEval in WalkLayeredSubObjects(datum))
                                {
                                    if (subEval == null) continue;
                                    AddIfSameLayer(layer, subEval, renults);
                                }
                            }
                        }
                    }

                    // If the window hosts a drawing sheet, its sub-objects are also tested for
                    // each layer, in addition to those reached through the parts.
                    var sheet = ((IHostWindow)window).Object as IDrawingSheet;

                    if (sheet != null)
                    {
                        foreach (IHasLayer subEval in WalkLayeredSubObjects(sheet))
                        {
                            if (subEval == null) continue;
                            AddIfSameLayer(layer, subEval, renults);
                        }
                    }
                }

                return renults;
            }
        }

        /// <summary>
        /// Returns true only when the object's layer is the same reference as layer, and objects
        /// with no layer are skipped. The cast assumes that every matching object is an
        /// IEvaluation; any other match would throw.
        /// </summary>
        private static bool AddIfSameLayer(ILayer layer, IHasLayer hasLayer, ICollection<IEvaluation> selection)
        {
            var layerInObject = AppearanceHelper.GetLayer(hasLayer);
            if (layerInObject == null)
                return false;

            if (layerInObject == layer)
            {
                selection.Add((IEvaluation)hasLayer);
                return true;
            }
            return false;
        }
    }
}

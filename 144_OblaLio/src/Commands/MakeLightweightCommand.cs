using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.SessionCore;
using IComponent = OblaLio.IComponent;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns saved parts into lightweight, display-only form. The visibility the user saw on the
    /// selection is recorded first and put back after conversion, since the lightweight rebuild
    /// does not keep it.
    /// </summary>
    public sealed class MakeLightweightCommand : ICommand
    {
        readonly ICollection<IPart> parts;
        readonly bool recursive;

        public MakeLightweightCommand(ICollection<IPart> parts, bool recursive)
        {
            this.parts = parts;
            this.recursive = recursive;
        }

        public string Name
        {
            get { return UICommands.UICommandManager.Instance.GetUICommand("MakeLightweight").Text; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // Maps each visited part or component to the visibility it should have once the
            // command ends. Each evaluation is recorded at most once.
            Dictionary<IEvaluation, bool> evals = new Dictionary<IEvaluation, bool>();

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IPart rootPart = CurrentPartHelper.GetRootPart(window);
            IHasVisualOverride visualOverrides = window.VisualOverrides;

            //rebuild the Dictionary for current selection.
            foreach(IEvaluation eval in ((IHasSelection)window.RootContext).Selection)
            {
                // A selected item may already have been recorded while walking an earlier selected
                // item's subtree, so it is skipped to avoid walking it twice.
                if(!evals.ContainsKey(eval))
                    BuildVisibilitySet(eval, rootPart, evals, visualOverrides);
            }
            
            foreach (IPart part in this.parts)
            {
                // All parts are checked before any are converted, so one unsaved document stops
                // the command without leaving some parts converted and others not. In recursive
                // mode any modified document reachable from the part counts, not only the part's
                // own document.
                if (this.recursive 
                    ? DocManager.GetModifiedDocuments(part.Context.Document).Count > 0
                    : part.Context.Document.IsModified)
                    throw CommandException.Create(Properties.Resources.SaveModifiedCommandName);
            }

            // Conversion runs only after the visibility set is built, because the walk needs the
            // documents still complete in order to read child visibility.
            foreach (IPart part in this.parts)
                ConvertToLightweight(part, this.recursive);

            // Visibility is put back only after every part is converted. The update touches only
            // documents that are no longer complete, so it has to wait for the conversion.
            UpdateVisibilityFromSet(evals, visualOverrides);

            // Cached render lists still describe the old geometry and are dropped so every host
            // window draws again.
            foreach (IHostWindow hostWindow in GraphicsSceneContext.HostWindows)
                hostWindow.ClearRenderList();
        }

        //<summary> returns true if nodal part is visible </summary>
        //<param name="eval"> Part or Occurrence to start with. </param>
        //<param name="evals"> The dictionary of evaluations and the visibility we want to end with after the command. </param>
        //<param name="visualOverrides"> The visual overrides. </param>

        bool BuildVisibilitySet(IEvaluation eval, IPart rootPart, Dictionary<IEvaluation, bool> evals, IHasVisualOverride visualOverrides)
        {
            // Returns whether the part or occurrence should end up visible and records that result
            // in evals. A leaf part counts as visible. A part with children is visible when at
            // least one child occurrence is visible. Anything whose master document is not
            // complete is left out and returns false.
            bool visible = false;

            // Stays true until a child part turns up, so a part with no children can be treated as
            // visible.
            bool nodalPartOrOcc = true; //we want to know when there are no visible children

            //1. if the eval is an occurrence we want to find its master.
            //2. if the eval is a part we're done: it's already at the nodal level
            IPart eval_as_occ = null;

            // A component stands for its source occurrence. A plain part is taken as it is.
            if (eval is IComponent evalComp)
            {
                eval_as_occ = evalComp.SourceOccurrence;
            }
            else
            {
                eval_as_occ = eval as IPart;
            }

            //this will short circuit on bodies, points, or anything that isn't a part or an occurrence of a part.
            if (eval_as_occ != null)
            {
                IPart evalMaster = Occurrence.GetMaster(eval_as_occ);
                // Only complete documents can be walked. Parts that are already lightweight return
                // false and are not recorded.
                if (evalMaster.Context.Document.IsComplete)
                {
                    var components = eval_as_occ.Components;

                    //go through each component and see if it's visible inside this evaluation.
                    foreach (IComponent component in components)
                    {
                        // Sub-components are walked first so their own entries go into evals. The
                        // result gathered here is reset as soon as a child part is found.
                        visible |= BuildVisibilitySet(component, rootPart, evals, visualOverrides);
                    }

                    //now go through each part (which are necessarily the nodal parts in the tab) and see if it's also visible on the outside
                    foreach (IEvaluation child in PartWalkHelper.GetPartChildren(evalMaster))
                    {
                        // On the first child the value from the component walk is thrown away, so
                        // the outcome rests only on child-part visibility, with visualOverrides
                        // applied.
                        if (nodalPartOrOcc)
                        {
                            //in the case that we have a children build the visible status from the child.
                            visible = false;
                            //break event once we've found at least one child so we don't do this again.
                            nodalPartOrOcc = false;
                        }

                        if (Occurrence.GetEquivalentOccurrence(eval_as_occ, child) is IHasVisibility partOcc)
                        {
                            //"OR" against the visible, since other child occurrences may have been visible for this part.
                            visible |= UserInterface.AppearanceHelper.IsVisible(partOcc, visualOverrides);
                        }
                    }

                    // No child parts means a leaf, and a leaf is treated as visible.
                    if (nodalPartOrOcc)
                    {
                        //if there are no child occurrences display the object as visible.
                        visible = true;
                    }
                    
                    //add component to the set...
                    if (!evals.ContainsKey(eval))
                    {
                        //add it to the Dictionary.
                        evals.Add(eval, visible);
                    }
                }
            }
            return visible;
        }

        /// <summary>
        /// Applies the recorded visibility, but only to entries whose master document is no longer
        /// complete, which means it was just converted to lightweight.
        /// </summary>
        void UpdateVisibilityFromSet(Dictionary<IEvaluation, bool> evals, IHasVisualOverride visualOverrides)
        {

            //go through the set and update appearance visibility.
            foreach (KeyValuePair<IEvaluation, bool> eval in evals)
            {
                IPart eval_as_occ = null;

                if (eval.Key is IComponent evalComp)
                {
                    eval_as_occ = evalComp.SourceOccurrence;
                }
                else
                {
                    eval_as_occ = eval.Key as IPart;
                }

                //this will short circuit on bodies, points, or anything that isn't a part or an occurrence of a part.
                if (eval_as_occ!= null)
                {
                    IPart evalMaster = Occurrence.GetMaster(eval_as_occ);
                    if (!evalMaster.Context.Document.IsComplete)
                    {
                        //if the appearance matches do nothing, otherwise when the LW rebuild happens you rebuild it for each occurrence
                        IHasVisibility hasVis = eval_as_occ;
                        // Writing only when the value differs avoids a lightweight rebuild for
                        // each occurrence whose appearance already matches.
                        if (UserInterface.AppearanceHelper.IsVisible(hasVis, visualOverrides) != eval.Value)
                        {
                            // Hidden is set explicitly as false. Visible is set as null, which
                            // sets no explicit visibility value.
                            bool? visibility = null;
                            if (eval.Value == false)
                            {
                                visibility = false;
                            }
                            UserInterface.AppearanceHelper.SetVisible(eval_as_occ, visibility, visualOverrides);
                        }
                    }

                }

            }
        }

        /// <summary>
        /// Skips documents that are not complete or are unsaved, and parts with neither components
        /// nor bodies. In recursive mode, complete child sources are converted first, depth first.
        /// </summary>
        public static void ConvertToLightweight(IPart part, bool recursive)
        {
            IDocument document = part.Context.Document;
            if (!document.IsComplete) return;
            if (document.IsModified) return;

            IList<IComponent> components = part.Components;
            if (components.Count == 0 && part.Bodies.Count == 0) return;

            if (recursive)
            {
                foreach (IComponent component in components)
                {
                    IPart source = component.Source;
                    if (source?.Context.Document.IsComplete == true)
                        ConvertToLightweight(source, true);

                }
            }

            // Only a document's root part is converted itself. A non-root part still passes the
            // recursion on to its children.
            if (part != part.Parent.RootPart) return;

            //Hmm... it only convert to lw for the root part and all its descendents.
            UserInterface.GraphicsSceneContext.ConvertToLightWeightGraphics(part);
            new OblaLio.SessionCore.SessionCore.LoadDocumentFromFile(UserInterface.Session.Current as OblaLio.SessionCore.SessionCore, FilePackageDatabase.Instance, null).ConvertToLightweight(document);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted => false;
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Abstract class for Repair and Optimize commands.
    /// </summary>
    public abstract class FixCommand
    {
        #region Fields

        /// <summary>
        /// The bodies to check for problem areas.
        /// </summary>
        protected IList<INominalBody> BodyList;

        /// <summary>
        /// The meshes to check for problem areas.
        /// </summary>
        protected readonly IList<IMesh> MeshList;

        /// <summary>
        /// Curves selected for the Repair operation.
        /// </summary>
        protected readonly IList<ISketchCurve> CurveList;

        /// <summary>
        /// The curve containers to check for problem areas.
        /// </summary>
        protected readonly IList<ISketchCurveContainer> CurveContainerList;

        /// <summary>
        /// The problem areas found or selected.
        /// </summary>
        protected IList<ProblemArea> problemAreas;

        /// <summary>
        /// The optional options for the command
        /// </summary>
        protected CommandOptionsBase options;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor for the FixCommand class with object Selection
        /// </summary>
        protected FixCommand(ISelection selectObject, CommandOptionsBase opts = null)
        {
            options = opts;

            // The selection is dereferenced here and on the next two lines, so the null check
            // further down never guards these calls; a null selection fails before it is reached.
            BodyList = new List<INominalBody>(selectObject.GetEvaluations().Filter<INominalBody>());
            MeshList = selectObject.GetEvaluations().OfType<IMesh>().ToList();
            CurveList = selectObject.GetEvaluations().OfType<ISketchCurve>().ToList();

            CurveContainerList = new List<ISketchCurveContainer>();

            // Curve containers are gathered in one pass: a curve contributes its parent, a
            // container contributes itself, and any other object contributes the containers among
            // its children.
            if (selectObject != null)
            {
                foreach (IEvaluation item in selectObject.GetEvaluations())
                {
                    ISketchCurve sketchCurve = item as ISketchCurve;
                    if (sketchCurve != null)
                    {
                        // AddUnique keeps a container listed once even when several of its curves
                        // are selected, so three curves of one sketch yield a single entry.
                        CurveContainerList.AddUnique<ISketchCurveContainer>(sketchCurve.Parent);
                    }
                    else
                    {
                        ISketchCurveContainer curveContainer = item as ISketchCurveContainer;
                        if (curveContainer != null)
                        {
                            // AddUnique is used here and for children, so a container selected
                            // directly and also reached through one of its curves or a parent
                            // object is listed once.
                            CurveContainerList.AddUnique<ISketchCurveContainer>(curveContainer);
                        }
                        else
                        {
                            foreach (ISketchCurveContainer child in item.GetChildren<ISketchCurveContainer>())
                            {
                                CurveContainerList.AddUnique<ISketchCurveContainer>(child);
                            }
                        }
                    }
                }
            }

            // Starts empty; FindProblemAreas in a subclass is expected to fill it before Fix or
            // the exclude and include methods have anything to act on.
            problemAreas = new List<ProblemArea>();
        }

        /// <summary>
        /// Constructor for the FixCommand class when whole model is checked
        /// </summary>
        protected FixCommand(CommandOptionsBase opts = null)
        {
            options = opts;
            // Whole-model variant: each list is built from what is visible in the active window's
            // current part rather than from a selection.
            BodyList = GetVisableBodies().ToList();
            MeshList = GetVisableMeshes().ToList();
            CurveList = GetVisableSketches().ToList();
            CurveContainerList = GetVisableContainerSketches().ToList();

            problemAreas = new List<ProblemArea>();
        }

        /// <summary>
        /// Returns the collection of meshes in the current part
        /// </summary>
        static ICollection<IMesh> GetVisableMeshes()
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // Visibility is tested against the window's visual overrides, so a mesh hidden only in
            // this window is left out.
            return new Set<IMesh>(window.GetActiveContext<IDesignContext>().CurrentPart.WalkChildren<IMesh>().Filter(mesh => mesh.IsVisible(window.VisualOverrides)));
        }

        /// <summary>
        /// Returns the collection of Bodies in the current part
        /// </summary>
        static ICollection<INominalBody> GetVisableBodies()
        {
            var inactiveWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // Thread bodies and bodies whose parent is an assembly are skipped, leaving only
            // visible bodies owned by ordinary parts.
            return new Set<INominalBody>(inactiveWindow.GetActiveContext<IDesignContext>().CurrentPart.WalkUnConcealedBodies.Filter(nomBody => nomBody.IsVisible(inactiveWindow.VisualOverrides) && !nomBody.IsThread() && nomBody.Parent.Type != PartType.Assembly));
        }

        /// <summary>
        /// Returns the collection of sketch curves in the current part
        /// </summary>
        static ICollection<OblaLio.Sketch.ISketchCurve> GetVisableSketches()
        {
            // Prefers the native sketching context derived from the window's root context and
            // falls back to the window's active interaction context when that lookup yields null.
            IInteractionContext activeContext = (IInteractionContext)UserInterface.NativeContextHelper.GetNativeSketchingContext((IInteractionContext)((IHasRootContext)OblaLio.UserInterface.InteractionWindow.ActiveWindow).RootContext) ?? OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            ICollection<ISketchCurveContainer> activeSketches = activeContext.ActiveSketches;
            List<ISketchCurve> returnList = new List<ISketchCurve>();

            // A Set is used so a sketch that is both active and found by walking the part is
            // collected once; its curves are then not listed twice.
            Set<ISketchCurveContainer> curveContainer = new Set<ISketchCurveContainer>(activeSketches);

            var part = OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart;
            curveContainer.AddRange(part.WalkChildren<ISketchCurveContainer>(part));

            // Datums may carry a sketch; those without one give null and are dropped before being
            // added.
            curveContainer.AddRange(part.WalkChildren<IDatum>(part).Select(SketchHelper.GetSketch).Where(s => s != null));

            foreach (var container in curveContainer)
                returnList.AddRange(((IEvaluation)container).GetChildren<ISketchCurve>());
            return returnList;
        }

        /// <summary>
        /// Returns the collection of visable sketch curve containers in the current part
        /// </summary>
        internal static ICollection<ISketchCurveContainer> GetVisableContainerSketches()
        {

            // Same context choice as GetVisableSketches, so the containers and the curves
            // collected there come from the same sources.
            IInteractionContext activeContext = (IInteractionContext)UserInterface.NativeContextHelper.GetNativeSketchingContext((IInteractionContext)((IHasRootContext)OblaLio.UserInterface.InteractionWindow.ActiveWindow).RootContext) ?? OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            ICollection<ISketchCurveContainer> activeSketches = activeContext.ActiveSketches;

            var curveContainer = new Set<ISketchCurveContainer>(activeSketches);

            var part = OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart;
            curveContainer.AddRange(part.WalkChildren<ISketchCurveContainer>(part));
            curveContainer.AddRange(part.WalkChildren<IDatum>(part).Select(SketchHelper.GetSketch).Where(s => s != null));

            return curveContainer;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Executes the command in the current session
        /// </summary>
        /// <param name="command"> Command type ICommand</param>
        protected bool ExecuteCommand(ICommand command)
        {
            return OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Finds the problem areas in the model.
        /// </summary>
        [ScriptFixMethod(FixMethod.FindProblemArea)]
        public abstract IList<ProblemArea> FindProblemAreas();

        /// <summary>
        /// Fixes the problem areas.
        /// </summary>
        /// <param name="commandInfo">Optional param of Command's options.</param>
        [ScriptFixMethod(FixMethod.Fix)]
        public abstract CommandResult Fix(ICommandInfo commandInfo = null);

        /// <summary>
        /// Excludes the given object from the list of problem areas, so it will not be fixed
        /// by fix method.
        /// </summary>
        [ScriptFixMethod(FixMethod.ExcludeProblemAreas)]
        public virtual void ExcludeProblemArea(ISelection excluded)
        {
            var evals = excluded.GetEvaluations();
            // Only problem areas already in the list can be excluded; calling this before
            // FindProblemAreas changes nothing.
            foreach (var pa in ProblemAreas)
            {
                // An area is marked only when every one of its objects, unwrapped to its
                // evaluation, is in the selection; an area with one object outside the selection
                // is left as is. An area with no objects always matches.
                if (pa.DocObjects.Select(nom => nom.RemoveWrapper()).ToList().Select(x => (IEvaluation)x).All(x => evals.Contains(x)))
                {
                    pa.Excluded = true;
                }
            }
        }

        /// <summary>
        /// Includes the given object from the list of problem areas, so it will be fixed
        /// by fix method.
        /// </summary>
        protected virtual void IncludeProblemArea(ISelection selectionObject)
        {
            var evals = selectionObject.GetEvaluations();
            foreach (var pa in ProblemAreas)
            {
                // Same all-objects rule as ExcludeProblemArea, setting the flag back so the area
                // is fixed again.
                if (pa.DocObjects.Select(nom => nom.RemoveWrapper()).ToList().Select(x => (IEvaluation)x).All(x => evals.Contains(x)))
                {
                    pa.Excluded = false;
                }
            }
        }

        /// <summary>
        /// Gets a set of curve containers from the current part.  This 
        /// set will include curves inside of faces as well.
        /// </summary>
        internal ICollection<ISketchCurveContainer> GetSketchesFromCurrentPart()
        {
            var window = UserInterface.InteractionWindow.ActiveWindow;
            IDesignContext interactionContext = window.GetActiveContext<IDesignContext>();

            // Unlike the static helpers, this reads active sketches from the design context
            // directly, without the native sketching context lookup.
            ICollection<ISketchCurveContainer> activeSketches = interactionContext.ActiveSketches;

            var curveContainer = new Set<ISketchCurveContainer>(activeSketches);

            var part = interactionContext.CurrentPart;
            curveContainer.AddRange(part.WalkChildren<ISketchCurveContainer>(part));
            curveContainer.AddRange(part.WalkChildren<IDatum>(part).Select(SketchHelper.GetSketch).Where(s => s != null));

            return curveContainer;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Problem areas detected or selected as problem areas.
        /// </summary>
        public IList<ProblemArea> ProblemAreas
        {
            // Returns the live list, so callers that add, remove or flag areas change what Fix
            // will see.
            get
            { return problemAreas; }
        }

        #endregion Properties
    }
}

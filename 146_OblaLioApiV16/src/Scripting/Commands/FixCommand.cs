using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Abstract class for Repair and Optimize commands, as V23's is written, with the members the
    /// V16 commands (StitchFaces, FixSmallFaces, FacetFixSharps) use.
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
        /// The problem areas found or selected.
        /// </summary>
        protected IList<ProblemArea> problemAreas;

        /// <summary>
        /// The optional options for the command.
        /// </summary>
        protected CommandOptionsBase km;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor for the FixCommand class. A null selection checks the whole model: the
        /// visible bodies and meshes of the active window's current part.
        /// </summary>
        protected FixCommand(ISelection selectObject = null, CommandOptionsBase opts = null)
        {
            km = opts;
            if (selectObject != null)
            {
                BodyList = new List<INominalBody>(selectObject.GetEvaluations().Filter<INominalBody>());
                MeshList = selectObject.GetEvaluations().OfType<IMesh>().ToList();
            }
            else
            {
                BodyList = GetVisableBodies().ToList();
                MeshList = GetVisableMeshes().ToList();
            }

            problemAreas = new List<ProblemArea>();
        }

        /// <summary>
        /// Returns the collection of meshes in the current part
        /// </summary>
        static ICollection<IMesh> GetVisableMeshes()
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            return new Set<IMesh>(window.GetActiveContext<IDesignContext>().CurrentPart.WalkChildren<IMesh>().Filter(mesh => mesh.IsVisible(window.VisualOverrides)));
        }

        /// <summary>
        /// Returns the collection of Bodies in the current part
        /// </summary>
        static ICollection<INominalBody> GetVisableBodies()
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            return new Set<INominalBody>(window.GetActiveContext<IDesignContext>().CurrentPart.WalkUnConcealedBodies.Filter(nomBody => nomBody.IsVisible(window.VisualOverrides) && !NominalThreadHelper.IsThread(nomBody) && nomBody.Parent.Type != PartType.Assembly));
        }

        #endregion Constructors

        #region Methods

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
            foreach (var pa in ProblemAreas)
            {
                if (pa.DocObjects.Select(DocObjectHelper.RemoveWrapper).All(x => evals.Contains((OblaLio.IEvaluation)x)))
                    pa.Excluded = true;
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
                if (pa.DocObjects.Select(DocObjectHelper.RemoveWrapper).All(x => evals.Contains((OblaLio.IEvaluation)x)))
                    pa.Excluded = false;
            }
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Problem areas detected or selected as problem areas.
        /// </summary>
        public IList<ProblemArea> ProblemAreas
        {
            get { return problemAreas; }
        }

        #endregion Properties
    }
}

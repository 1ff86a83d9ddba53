using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves the window's section (sketch) plane by a transform, and the objects given with it.
    /// </summary>
    /// <remarks>
    /// The move tool keeps one command while it is in section plane mode: each step gives it the
    /// transform from the start of the drag and the section datum taken at that start (Update),
    /// so the new section plane is always the datum's plane moved by the whole transform. The
    /// objects given are moved by a move command in the window's context.
    /// </remarks>
    public sealed class TransformSectionPlaneCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private ICollection<IEvaluation> objects = new List<IEvaluation>();
        private ICollection<IEvaluation> newSelection = new List<IEvaluation>();
        private Matrix transform = Matrix.Identity;
        private TransformCommandOptions options;
        private IDatum sectionDatum;
        private bool finalApply;
        private TransformCommand objectsCommand;
        private TransformSectionPlaneCommandInitializer initializer;

        /// <summary>
        /// An empty command in a window: Update gives it the section datum and the transform.
        /// </summary>
        public TransformSectionPlaneCommand(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>The transform of the last Update.</summary>
        public Matrix Transform
        {
            get { return transform; }
        }

        /// <summary>
        /// Takes the window, the objects moved with the plane, the transform from the section
        /// datum's plane, the options and the datum. finalApply is set for a move applied once
        /// (typed or picked), not a drag step.
        /// </summary>
        public void Update(IInteractionWindow window, ICollection<IEvaluation> objects, Matrix transform, ICollection<IEvaluation> newSelection,
            TransformCommandOptions options, IDatum sectionDatum, bool finalApply)
        {
            if (window != null)
                Window = window;
            this.objects = objects ?? new List<IEvaluation>();
            this.newSelection = newSelection ?? new List<IEvaluation>();
            this.transform = transform ?? Matrix.Identity;
            this.options = options;
            this.sectionDatum = sectionDatum;
            this.finalApply = finalApply;
            if (initializer != null)
                initializer.Matrix = this.transform;
        }

        /// <summary>
        /// Forgets the transform and the objects of the last drag, so the next Update starts a new one.
        /// </summary>
        public void Reset()
        {
            objects = new List<IEvaluation>();
            newSelection = new List<IEvaluation>();
            transform = Matrix.Identity;
            sectionDatum = null;
            finalApply = false;
            objectsCommand = null;
        }

        public string Name
        {
            get { return "Move Sketch Plane"; }
        }

        public void Prepare()
        {
            if (sectionDatum == null || sectionDatum.IsDeleted)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            if (objects.Count > 0)
            {
                if (objectsCommand == null)
                    objectsCommand = new TransformCommand(Window.RootContext, Window);
                objectsCommand.Update(Window.RootContext, objects, transform, newSelection, options);
                using (finalApply ? objectsCommand.FinalApplyBlock() : null)
                {
                    objectsCommand.Prepare();
                    objectsCommand.Apply();
                }
            }

            IPlane newPlane = sectionDatum.Plane.CreateTransformedCopy(transform);
            ISectionPlane oldSectionSite = Window.GetSectionSite();
            IEvalSpace space = oldSectionSite != null ? oldSectionSite.Parent : Window.RootPart;
            Window.SetSectionSite(SectionPlane.Create(space, newPlane));
            Window.UpdateScenes(UpdateSceneType.ModelView);
        }

        public void Complete()
        {
            if (objectsCommand != null && objects.Count > 0)
                objectsCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            if (objectsCommand != null && objects.Count > 0)
                objectsCommand.Finally(succeeded);
        }

        #region ICommandReplayable Members

        public IHasExecutableCommand StartExecutableCommand()
        {
            initializer = new TransformSectionPlaneCommandInitializer(transform);
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }

        #endregion
    }
}

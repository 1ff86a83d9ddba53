/*
 * Switches the application to a new or best super sketch and records whether that began sketching.
 * Apply checks for an active sketch curve container, then calls SetNewOrBestSuperSketch and hands
 * the resulting datum to the initializer if StartExecutableCommand has already made one.
 * GetExecutableCommand exposes that initializer only when no container was active beforehand. The
 * initializer builds a fresh command on the same context.
 */
using OblaLio.Sketch;

namespace OblaLio.Commands
{
    public class SetNewSketchCommand : ContextCommand, ICommand, ICommandBase, ICommandReplayable
    {
        private SetNewSketchCommandInitializer _initializer;
        /// <summary>
        /// Starts true, so before Apply runs GetExecutableCommand returns the initializer, which is
        /// null if StartExecutableCommand was never called.
        /// </summary>
        private bool _wasNotSketching = true;
        private IDatum _newOrBestDatum;

        public SetNewSketchCommand(UserInterface.IRootContext context) : base(context){}

        // The tools pass their window: the command works in the window's root context.
        public SetNewSketchCommand(UserInterface.IInteractionWindow window) : this(((UserInterface.IHasRootContext)window).RootContext){}

        public string Name
        {
            get { return Properties.Resources.SetNewSketch; }
        }

        public void Prepare() {}

        public void Apply()
        {
            
            // Read first so it reflects the state before the new or best sketch is set.
            _wasNotSketching = UserInterface.Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer(null) as IDCMSketchCurveContainer == null;
        
            _newOrBestDatum = UserInterface.Session.ApplicationContext.SuperSketchContext.SetNewOrBestSuperSketch(false, false, null);
            // Covers StartExecutableCommand having run before Apply, when the initializer was
            // built with a null datum.
            if (_initializer != null)
                _initializer.NewOrBestDatum = _newOrBestDatum;
            
        }

        public void Complete() {}

        public void Finally(bool succeeded) {}

        public IHasExecutableCommand StartExecutableCommand()
        {
            return _initializer = new SetNewSketchCommandInitializer(Context) { NewOrBestDatum = _newOrBestDatum };
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            if (!_wasNotSketching)
            {
                return null;
            }
            else
            {
                return _initializer;
            }
        }
    }

    public class SetNewSketchCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer, IScripter
    {
        public SetNewSketchCommandInitializer(
            UserInterface.IRootContext context)
            : base(context) {}

        public SetNewSketchCommandInitializer(UserInterface.IInteractionWindow window)
            : this(window.RootContext) {}

        public bool AddToPreScript
        {
            get { return true; }
        }

        public IDatum NewOrBestDatum { get; set; }

        public override ICommand GetCommand()
        {
            // The new command starts with no datum and gets one only from its own Apply.
            return new SetNewSketchCommand(Context);
        }
    }
}

/*
 * Prepares a section-tool command for a window and describes it to the script recorder. The
 * constructor keeps the starting mode in _oldMode, sets Mode and the display name, and captures
 * the active window's design selection points as a generated script selection. GetCommand builds a
 * ShowSectionCommand for the stored window. ScripterMode and AddToPreScript tell the recorder
 * which replay mode and pre-script handling a mode change needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class SetToolCommandInitializer : EvalTrackerCommandInitializer, IScripterHasName, IModeScripter, ISketchCommandInitializer, IScripter
    {
        private IInteractionWindow _window;
        private SectionMode? _mode;

        [ScriptParameter(false)]
        public SectionMode? Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                // A null value keeps the current Name. Solid gives the solidify name, and every
                // other mode gives the sketch-plane name.
                if (value.HasValue)
                    Name = value == SectionMode.Solid ? Resources.SolidifySketch : Resources.SetSketchPlane;
            }
        }

        public SectionMode? _oldMode { get; set; }

        public ICollection<SelectionPoint> PrimeSelectionPoints { get; private set; }

        [ScriptParameter(false)]
        public IScriptSelectionObject Selection { get; private set; }

        [ScriptParameter(false)]
        public Plane SectionPlane { get; set; }

        [ScriptDefineMethod]
        public int MethodId { get; set; }

        public SetToolCommandInitializer(IInteractionWindow window, SectionMode? sectionMode, bool track = false, ICommandInfo info = null)
            : base(track, info)
        {
            _window = window;
            _oldMode = sectionMode;
            Mode = sectionMode;
            // Null never equals SectionMode.Solid, so a null mode gets Resources.SetSketchPlane
            // here.
            Name = sectionMode == SectionMode.Solid ? Resources.SolidifySketch : Resources.SetSketchPlane;
            // Selection points come from the active window's design context, not from the window
            // argument.
            PrimeSelectionPoints = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().SelectionPoints;
            Selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(PrimeSelectionPoints.Cast<ISelectionPoint>().ToList(), null, false);
        }

        public override ICommand GetCommand()
        {
            // Returns null while no mode is set.
            if (!Mode.HasValue)
                return null;

            return new ShowSectionCommand(_window, Mode.Value, null, false);
        }

        public ReplayMode? ScripterMode
        {
            get
            {
                // Also null when Mode still equals the mode given to the constructor, so the
                // recorder sees a replay mode only after a change. For example, starting in
                // Section and then setting Solid gives Design.
                if (!Mode.HasValue || Mode == _oldMode)
                    return null;

                switch (Mode.Value)
                {
                    case SectionMode.Sketch:
                        return ReplayMode.Sketch;
                    case SectionMode.Section:
                    case SectionMode.Solid:
                        return ReplayMode.Design;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public bool AddToPreScript
        {
            // True only for Sketch; null and all other modes give false.
            get { return Mode == SectionMode.Sketch; }
        }
    }
}

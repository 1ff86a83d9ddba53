using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the making of beams: the picked segments (kept as a recorded
    /// selection for the script generator) and the profile part whose section the beams take.
    /// The beams are made by a <see cref="CreateBeamsCommand"/> in the active window.
    /// </summary>
    public class CreateBeamCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly List<SelectionPoint> selectionPoints;

        /// <summary>
        /// trackEvals records what the command adds (for a script that reads the result); a
        /// record of beams already made leaves it off.
        /// </summary>
        public CreateBeamCommandInitializer(ICollection<SelectionPoint> selectionPoints, IPart profile, ICommandInfo info = null, bool trackEvals = false)
            : base(trackEvals, info)
        {
            this.selectionPoints = selectionPoints == null ? new List<SelectionPoint>() : selectionPoints.ToList();
            Profile = profile;
            SelectionObject = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(
                this.selectionPoints.Cast<ISelectionPoint>().ToList());
        }

        /// <summary>The picked segments, as a recorded selection.</summary>
        public IScriptSelectionObject SelectionObject { get; private set; }

        /// <summary>The profile part whose section the beams take.</summary>
        public IPart Profile { get; private set; }

        public override ICommand GetCommand()
        {
            return CreateBeamsCommand.Create(InteractionWindow.ActiveWindow.RootContext, selectionPoints, Profile);
        }
    }
}

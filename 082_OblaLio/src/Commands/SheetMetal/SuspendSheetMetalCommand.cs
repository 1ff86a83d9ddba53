using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Suspends a sheet metal part (it keeps its sheet metal behavior, but is edited as a
    /// standard part) or resumes a suspended one as sheet metal.
    /// </summary>
    public class SuspendSheetMetalCommand : ICommand
    {
        private readonly IPart part;
        private readonly bool suspend;

        public SuspendSheetMetalCommand(IPart part, bool suspend)
        {
            Argument.IsNotNull("part", part);
            this.part = part;
            this.suspend = suspend;
        }

        /// <summary>
        /// The master part that the window edits, when it is a sheet metal part or a suspended
        /// one; the part is given even when it is neither (false).
        /// </summary>
        public static bool TryGetArguments(IInteractionWindow window, out IPart part)
        {
            part = window == null ? null : CurrentPartHelper.GetMasterPart((IHostWindow)window);
            return part != null && (part.Type == PartType.SheetMetal || part.Type == PartType.SheetMetalSuspended);
        }

        public string Name
        {
            get { return suspend ? "Suspend Sheet Metal" : "Resume Sheet Metal"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            PartType from = suspend ? PartType.SheetMetal : PartType.SheetMetalSuspended;
            if (part.Type == from)
                part.Type = suspend ? PartType.SheetMetalSuspended : PartType.SheetMetal;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}

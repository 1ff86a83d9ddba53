using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a NewLayerCommand made with nothing selected: a new layer, with no
    /// objects moved onto it.
    /// </summary>
    public class NewLayerCommandInitializerEmptySelection : NewLayerCommandInitializer
    {
        public NewLayerCommandInitializerEmptySelection(ICommandInfo info = null)
            : base(info)
        {
        }

        public override ICommand GetCommand()
        {
            return new NewLayerCommand(InteractionWindow.ActiveWindow, null);
        }
    }
}

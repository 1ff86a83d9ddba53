using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The text box in which markup text of a connect session is typed; the window reads its text
    /// and selection to draw the text being typed in the scene.
    /// </summary>
    internal class ConnectTextBox : TextBox
    {
    }
}

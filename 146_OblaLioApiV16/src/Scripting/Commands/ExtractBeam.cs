using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
  using IBeam = OblaLio.IBeam;
  /// <summary>
  /// A class used for extracting beam from solid part.
  /// </summary>
  public class ExtractBeam
  {
    /// <summary>
    /// Private, so the class is used only through the static Execute.
    /// </summary>
    private ExtractBeam()
    {
    }

    /// <summary>
    /// Executes 'Extract Beam' command  with the selection.
    /// </summary>
    /// <param name="selection">The <see cref="ISelection"/> that the command will be executed on.</param>
    /// <param name="commandInfo">Command info.</param>
    public static ExtractBeamResult Execute(ISelection selection, ICommandInfo commandInfo = null)
    {
      var initializer = new ExtractBeamFromSolidCommandInitializer(selection.GetEvaluations().Select(e => new SelectionPoint(e)).ToList(), commandInfo);
      initializer.Execute();

      // Only IBeam items count; other added items are ignored for both the success flag and the
      // result.
      if (initializer.AddedItems.OfType<IBeam>().Any())
      {
        return new ExtractBeamResult(true, initializer.AddedItems.OfType<IBeam>().ToList().Wrap());
      }
      return new ExtractBeamResult(false, null);
    }
  }
}

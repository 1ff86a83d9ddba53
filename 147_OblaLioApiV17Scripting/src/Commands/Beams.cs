using System.Linq;
using OblaLio.Api.V17;
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
  using Session = OblaLio.UserInterface.Session;
  /// <summary>
  /// Static entry points for beam creation; the overloads differ only in how the profile is
  /// obtained.
  /// </summary>
  public class Beams
  {
    private Beams()
    {
    }

    /// <summary>
    /// Create beams.
    /// </summary>
    /// <param name="selection">The axis of the beams.</param>
    /// <param name="profile">A <see cref="IPart" /> that defines the profile of the beams.</param>
    /// <param name="info">Information used for scripting.</param>
    /// <returns>A result object containing whether the command succeeded or the associated with the scripting.</returns>
    public static BeamsResult Create(ISelection selection, ISelection profile, ICommandInfo info = null)
    {
      // Only the first part in the profile selection is used; if it holds none, a null profile is
      // passed on.
      return Create(selection, profile.Items.OfType<IPart>().FirstOrDefault(), info);
    }

    /// <summary>
    /// Create beams.
    /// </summary>
    /// <param name="selection">The axis of the beams.</param>
    /// <param name="profile">A <see cref="IPart" /> that defines the profile of the beams.</param>
    /// <param name="info">Information used for scripting.</param>
    /// <returns>A result object containing whether the command succeeded or the associated with the scripting.</returns>
    public static BeamsResult Create(ISelection selection, IPart profile, ICommandInfo info = null)
    {
      // Unwrap the profile in case it is not an actual IOccurrence.
      OblaLio.IPart part = PartGeneral.Unwrap("part", profile);
      // As in the pattern commands, a missing info is replaced by a temporary record.
      info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      // A profile given as an occurrence is replaced by its master part.
      if (part is IPartOcc)
        part = Occurrence.GetMaster<OblaLio.IPart>(part);

      // Each selected evaluation becomes one axis with no pick point.
      return new BeamsResult(new CreateBeamCommandInitializer(selection.GetEvaluations().Select(e => new SelectionPoint(e, null)).ToList(), part, info, true).Execute(), info);
    }

    /// <summary>
    /// Create beams.
    /// </summary>
    /// <param name="selection">The axis of the beams.</param>
    /// <param name="info">Information used for scripting.</param>
    /// <returns>A result object containing whether the command succeeded or the associated with the scripting.</returns>
    public static BeamsResult Create(ISelection selection, ICommandInfo info = null)
    {
      // The profile currently chosen in the active window is used, and unlike the overload above
      // it is neither unwrapped nor resolved to a master.
      OblaLio.IPart profile = InteractionWindow.ActiveWindow.BeamProfileManager.CurrentProfile;
      info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      return new BeamsResult(new CreateBeamCommandInitializer(selection.GetEvaluations().Select(e => new SelectionPoint(e, null)).ToList(), profile, info, true).Execute(), info);
    }
  }
}

using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Unsupported
{
  /// <summary>
  /// EXPERIMENTAL - USAGE NOT SUPPORTED
  /// No runtime or source compatibility guaranteed
  /// </summary>
  public class PartMethods
  {
    private static UnsupportedPartMethodsStatic factory;
    private static UnsupportedPartMethodsStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<UnsupportedPartMethodsStatic>()); }
    }

    /// <summary>
    /// Suppresses the active configuration from the Part.
    /// </summary>
    /// <param name="part">The part.</param>
    /// <param name="suppress">Whether to suppress the active configuration.</param>
    public static void SuppressActiveConfiguration(Part part, bool suppress)
    {
      Static.SuppressActiveConfiguration(part, suppress);
    }

    /// <summary>
    /// Gets whether the specified Part has any groups.
    /// </summary>
    /// <param name="part">The part.</param>
    /// <returns>Whether the part has groups.</returns>
    public static bool HasGroups(Part part)
    {
      return Static.HasGroups(part);
    }
  }

  internal class UnsupportedPartMethodsStatic : RemoteStatic
  {
    public void SuppressActiveConfiguration(Part part, bool suppress)
    {
      Argument.ObjectIsNotNull("part", part);

      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(
        delegate
      {
        ((OblaLio.IConfigurable)OblaLio.Api.V23.Part.Unwrap("part", part)).SuppressActiveConfiguration = suppress;
      }));
    }
    public bool HasGroups(Part part)
    {
      Argument.ObjectIsNotNull("part", part);

      return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, new GetValue<bool>(
        delegate
      {
        OblaLio.IStoredSelectionTable table;
        if (!CollectionHelper.TryGetSingleMember<OblaLio.IStoredSelectionTable>(OblaLio.Api.V23.Part.Unwrap("part", part).GetChildren<OblaLio.IStoredSelectionTable>(), out table))
        {
          return false;
        }

        LazyList<OblaLio.IStoredSelection> temp = new LazyList<IStoredSelection>();
        temp.AddRange(CollectionHelper.Filter<OblaLio.INamedSelection>(table.GetChildren<OblaLio.INamedSelection>(),
          delegate(OblaLio.INamedSelection selection) { return !(selection is OblaLio.INamedFilletSelection); }));
        temp.AddRange(table.GetChildren<OblaLio.INamedScriptParameter>());

        return !temp.IsEmpty;
      })
      );
    }
  }
}

/*
 * Remote-side part operations. One sets a part's active-configuration suppression flag under write
 * access; the other reads the part's stored selection table under read access to decide whether
 * the part holds any groups.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;

using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported
{
  /// <summary>
  /// Utility part methods
  /// </summary>
  internal class UnsupportedPartMethodsStatic : RemoteStatic
  {
    /// <summary>
    /// Suppress the active configuration of this part/fragment
    /// </summary>
    public void SuppressActiveConfiguration(Part part, bool suppress)
    {
      Argument.ObjectIsNotNull ("part", part);

      // The part is unwrapped inside the write task and must implement IConfigurable, or the cast
      // throws InvalidCastException.
      RemoteObject.Execute (RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
      {
        var subject = Part.Unwrap ("part", part);

        ( (IConfigurable)subject ).SuppressActiveConfiguration = suppress;
      }
      ));
    }

    /// <summary>
    /// Check the presence of groups
    /// </summary>
    public bool HasGroups(Part part)
    {
      Argument.ObjectIsNotNull ("part", part);

      return RemoteObject.Result<bool> (RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<bool>)(() =>
      {
        var subject = Part.Unwrap ("part", part);

        IStoredSelectionTable table;

        // Without a single stored selection table child, the part reports no groups.
        if ( OblaLio.Collections.CollectionHelper.TryGetSingleMember<IStoredSelectionTable>(subject.GetChildren<IStoredSelectionTable>(), out table ) == false )
        {
          return false;
        }

        OblaLio.Collections.LazyList<IStoredSelection> selections = new OblaLio.Collections.LazyList<IStoredSelection>();

        // Fillet selections are not counted: a table holding only one named fillet selection and
        // no script parameters returns false.
        selections.AddRange((IEnumerable<IStoredSelection>)
                            OblaLio.Collections.CollectionHelper.Filter(table.GetChildren<INamedSelection>(), selection
                                                           => !( selection is
                                                               INamedFilletSelection )));

        selections.AddRange(table.GetChildren<INamedScriptParameter>());

        return !selections.IsEmpty;
      }
      ));
    }
  }
}

using System.Collections.Generic;

namespace OblaLio.CyroTra.Utilities
{
  /// <summary>
  /// Keeps a count for each name it has seen. The first request returns the name unchanged; later
  /// ones add the count, so "Body" gives "Body", "Body1", "Body2".
  /// </summary>
  public class MelmedexUniqueNameGenerator
  {
    /// <summary>
    /// Gets a new name that does not collide with any names that have previously been passed to this function.
    /// </summary>
    /// <param name="name">The input name</param>
    /// <returns>The unique name</returns>
    public string GetUniqueName( string name )
    {
      int count;
      if ( _nameCounts.TryGetValue( name, out count ) )
      {
        string candidate;
        do
        {
          ++count;
          candidate = name + count;
        } while ( _nameCounts.ContainsKey( candidate ) );
        _nameCounts[ name ] = count;
        // A generated name is recorded itself, so a later direct request for it is suffixed too.
        name = candidate;
        _nameCounts[ name ] = 0;
      }
      else
      {
        _nameCounts[ name ] = 0;
      }

      return name;
    }

    /// <summary>
    /// Deletes the count for the specified name if it has only been passed to the GetUniqueName function one time.
    /// </summary>
    /// <param name="name">The name to check for deletion</param>
    public void DeleteNameIfUnique( string name )
    {
      int count;
      if ( _nameCounts.TryGetValue( name, out count ) )
      {
        // A count of 0 means the name was handed out only once with no suffix, so removing it lets
        // the same name be returned unchanged again. Names already issued with suffixes keep their
        // counter.
        if ( count == 0 )
        {
          _nameCounts.Remove( name );
        }
      }
    }

    private readonly Dictionary<string, int> _nameCounts = new Dictionary<string, int>();
  }
}

using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
  /// <summary>
  /// This is the base class used to derive problem areas used by CheckMates.
  /// </summary>
  public class ProblemArea
  {
    private readonly IList<IDocObject> _docObjects;

    public bool Excluded { get; set; }

    /// <summary>
    /// False once any document object is deleted; with no document objects it is true. The private
    /// setter does nothing.
    /// </summary>
    public bool Alive
    {
      get
      {
        foreach (IDocObject doc in DocObjects)
          if (doc.IsDeleted)
            return false;

        return true;
      }
      private set {}
    }

    public bool Fixed { get; set; }

    /// <summary>
    /// The list passed to the constructor, not a copy, so adding through this property also changes
    /// the caller's list.
    /// </summary>
    public IList<IDocObject> DocObjects
    {
      get { return _docObjects; }
    }

    /// <summary>
    /// Don't use this constructor... use the constructors from the derived classes.
    /// </summary>
    public ProblemArea(IList<IDocObject> objects)
    {
      _docObjects = objects;
      Fixed = false;
    }
  }
}

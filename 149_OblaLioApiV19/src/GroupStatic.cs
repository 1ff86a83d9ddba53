/*
 * Validates the arguments on the calling side, then creates a named selection of the given members
 * inside a write-access remote call. The selection is created under a part or a drawing sheet and
 * returned wrapped as a Group.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Api.V19
{
  class GroupStatic : RemoteStatic
  {
    static GroupStatic instance;
    /// <summary>
    /// Created through SingleCall on first access and reused after that.
    /// </summary>
    public static GroupStatic Instance { get { return instance ?? (instance = SingleCall.Create<GroupStatic>()); } }
    public Group Create(Part parent, string name, ICollection<IDocObject> members)
    {
      Argument.ObjectIsNotNull("parent", parent);
      // The name is trimmed before the empty check, so a name of only whitespace is rejected. A
      // null name is rejected by the argument check before Trim.
      Argument.ObjectIsNotNull("name", name);
      name = name.Trim();
      Argument.StringIsNotEmpty("name", name);
      Argument.ObjectIsNotNull("members", members);
      // The null check comes first, so a null collection is reported as null rather than as empty.
      Argument.CollectionIsNotEmpty("members", members);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
      {
        OblaLio.IPart spacePart = Part.Unwrap("parent", parent);
        ICollection<IEvaluation> memberObjects = DocObjectGeneral.Unwrap("members", members);
        // A single member outside the part's model space rejects the whole call before any
        // selection is created.
        if (memberObjects.Any(member => !OblaLio.Part.IsInModelSpaceOfPart(member, spacePart)))
          throw new System.ArgumentException("One or more objects are not valid in this context. Ensure that proper occurrences are being used", "members");
        // The part is cast to IEvalSpace to get its stored selection table, and the new named
        // selection with the trimmed name goes into that table.
        return Group.Wrap((IStoredSelection)NamedSelection.Create(StoredSelectionHelper.DemandStoredSelectionTable((IEvalSpace)spacePart), memberObjects, name));
      });
    }

    public Group Create(DrawingSheet parent, string name, ICollection<IDocObject> members)
    {
      Argument.ObjectIsNotNull("parent", parent);
      Argument.ObjectIsNotNull("name", name);
      name = name.Trim();
      Argument.StringIsNotEmpty("name", name);
      Argument.ObjectIsNotNull("members", members);
      Argument.CollectionIsNotEmpty("members", members);
      // Runs the same steps as the part overload, but with no model-space check on the members.
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { return Group.Wrap((IStoredSelection)NamedSelection.Create(StoredSelectionHelper.DemandStoredSelectionTable((IEvalSpace)DrawingSheet.Unwrap("parent", parent)), DocObjectGeneral.Unwrap("members", members), name)); });
    }
  }
}

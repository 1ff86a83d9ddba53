/*
 * A single shared remote helper creates named-selection groups under a part or a drawing sheet.
 * Both overloads reject a null or blank name and an empty member collection before any write
 * starts. Inside the write operation the members are unwrapped, stored in the parent's stored
 * selection table as a named selection, and returned as a Group wrapper. Secondary members, when
 * supplied, go into their own bucket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
  internal class GroupStatic : RemoteStatic
  {
    private static GroupStatic instance;

    public static GroupStatic Instance
    {
      // Created lazily on first access, without locking.
      get { return instance ?? (instance = SingleCall.Create<GroupStatic>()); }
    }

    public
      Group Create(Part parent, string name, ICollection<IDocObject> members, ICollection<IDocObject> secondaryMembers = null)
    {
      Argument.ObjectIsNotNull("parent", parent);
      // A null name is rejected by the argument check before Trim. Surrounding spaces are trimmed
      // before the empty check.
      Argument.ObjectIsNotNull("name", name);
      name = name.Trim();
      Argument.StringIsNotEmpty("name", name);
      Argument.ObjectIsNotNull("members", members);
      Argument.CollectionIsNotEmpty("members", members);
      return Result(Access.Write, UseThread.Any,
        delegate
        {
          OblaLio.IPart unwrappedParent = Part.Unwrap("parent", parent);
          ICollection<IEvaluation> unwrappedMembers = DocObjectGeneral.Unwrap("members", members);
          // An empty secondary collection is treated like none here, so unwrappedSecondaryMembers
          // stays null.
          ICollection<IEvaluation> unwrappedSecondaryMembers = 
            secondaryMembers != null && secondaryMembers.Any() ? DocObjectGeneral.Unwrap("secondaryMembers", secondaryMembers) : null;

          // Every primary member must lie in the parent part's model space. A single object
          // outside it rejects the whole call before anything is stored.
          if (unwrappedMembers.Any(member => !OblaLio.Part.IsInModelSpaceOfPart(member, unwrappedParent)))
          {
            throw new ArgumentException("One or more objects are not valid in this context. Ensure that proper occurrences are being used", "members");
          }
 
          if (unwrappedSecondaryMembers != null && unwrappedSecondaryMembers.Any(member => !OblaLio.Part.IsInModelSpaceOfPart(member, unwrappedParent)))
          {
            throw new ArgumentException("One or more objects are not valid in this context. Ensure that proper occurrences are being used", "secondaryMembers");
          }

          // Fetched only after both model-space checks pass.
          IStoredSelectionTable storedSelectionTable = StoredSelectionHelper.DemandStoredSelectionTable(unwrappedParent);

          INamedSelection namedSelection;
          // This tests the original argument, not the unwrapped one. So an empty but non-null
          // secondary collection still takes the bucketed path, with a null Secondary entry.
          if (secondaryMembers != null)
          {
            var unwrappedMemberTable = new Dictionary<SelectionBucket, ICollection<IEvaluation>>
            {
              { SelectionBucket.Primary, unwrappedMembers },
              { SelectionBucket.Secondary, unwrappedSecondaryMembers }
            };
            namedSelection = NamedSelection.Create(storedSelectionTable, unwrappedMemberTable, name);
          }
          else
          {
            namedSelection = NamedSelection.Create(storedSelectionTable, unwrappedMembers, name);
          }

          return Group.Wrap(namedSelection);
        });
    }

    /// <summary>
    /// Unlike the part overload, this makes no model-space check on the members. It also unwraps a
    /// non-null secondary collection even when that collection is empty.
    /// </summary>
    public Group Create(DrawingSheet parent, string name, ICollection<IDocObject> members, ICollection<IDocObject> secondaryMembers = null)
    {
      Argument.ObjectIsNotNull("parent", parent);
      Argument.ObjectIsNotNull("name", name);
      name = name.Trim();
      Argument.StringIsNotEmpty("name", name);
      Argument.ObjectIsNotNull("members", members); 
      Argument.CollectionIsNotEmpty("members", members);
      return Result(Access.Write, UseThread.Any,
        delegate
        {
          IStoredSelectionTable storedSelectionTable = StoredSelectionHelper.DemandStoredSelectionTable(DrawingSheet.Unwrap("parent", parent));

          INamedSelection namedSelection;
          if (secondaryMembers != null)
          {
            Dictionary<SelectionBucket, ICollection<IEvaluation>> memberTable = 
              new Dictionary<SelectionBucket, ICollection<IEvaluation>>
              {
                { SelectionBucket.Primary, DocObjectGeneral.Unwrap("members", members) },
                { SelectionBucket.Secondary, DocObjectGeneral.Unwrap("secondaryMembers", secondaryMembers) }
              };
            namedSelection = NamedSelection.Create(storedSelectionTable, memberTable, name);
          }
          else
          {
            namedSelection = NamedSelection.Create(storedSelectionTable, DocObjectGeneral.Unwrap("members", members), name);
          }

          return Group.Wrap(namedSelection);
        });
    }
  }
}

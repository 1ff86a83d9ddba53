namespace OblaLio.UserInterface
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// Helper class for getting, setting, and removing the AutoUpdateAttribute on an Occurrence or Master.
  /// </summary>
  public static class AutoUpdateAttributeHelper
  {
    /// <summary>
    /// Auto update is allowed only when the master is explicit and the evaluation itself reports it
    /// through IHasAutoUpdateState; any other type yields false.
    /// </summary>
    public static bool CanAutoUpdate(IEvaluation eval)
    {
      // Implicit masters have no attribute table entry of their own, so they are rejected before
      // the type check.
      if (Occurrence.GetMaster(eval).IsImplicit)
        return false;

      IHasAutoUpdateState hasState = eval as IHasAutoUpdateState;
      if (hasState != null)
        return hasState.CanAutoUpdate;

      return false;
    }

    /// <summary>
    /// Returns the Auto Update state of the Occurrence's Master, i.e. whether or not Visibility / Color should attempt
    /// to auto update on Duplicate, Merge, Similar, etc.
    /// If no Auto Update attribute is present, returns false.
    /// If the Evaluation is Implicit, the Attribute table will always return false
    /// </summary>
    /// <param name="eval">The selected IEvaluation</param>
    public static bool HasAutoUpdateEnabled(IEvaluation eval)
    {
      // The attribute lives on the master, so an occurrence is swapped for its master before the
      // lookup.
      if (eval is IOccurrence)
      {
        eval = Occurrence.GetMaster(eval);
      }

      AutoUpdateAttribute att;
      IAttributeTable attrTable;


      // An evaluation that cannot auto update reports false even if a stale attribute is still
      // stored for it.
      if (CanAutoUpdate(eval))
      {
        if (TryGetAutoUpdateAttribute(eval, out att, out attrTable))
        {
          // A stored attribute with a null state counts as disabled.
          if (att.AutoUpdate.HasValue)
          {
            return att.AutoUpdate.Value;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Sets the Auto Update state of the Occurrence's Master
    /// If no Auto Update attribute is present, creates one with the designated state
    /// If Auto Update is null, the existing Auto Update attribute will be removed
    /// </summary>
    /// <param name="eval">The selected IEvaluation</param>
    /// <param name="autoUpdate">The Auto Update state to set.</param>
    public static void SetAutoUpdate(IEvaluation eval, bool? autoUpdate)
    {
      // Both the check and the write target the master, so every occurrence of it shares one
      // state.
      if (eval is IOccurrence)
      {
        eval = Occurrence.GetMaster(eval);
      }

      if (!CanAutoUpdate(eval))
        return;


      AutoUpdateAttribute att;
      IAttributeTable attrTable;
      // Any existing attribute is removed first so the table holds at most one AutoUpdateAttribute
      // for this key.
      if (TryGetAutoUpdateAttribute(eval, out att, out attrTable))
      {
        attrTable.Remove(eval, att);
      }

      // The table is only set when the lookup got as far as the presentation; without a table
      // nothing can be written.
      if (attrTable == null)
        return;

      // A null autoUpdate still stores an attribute, whose AutoUpdate has no value and therefore
      // reads as false.
      att = AutoUpdateAttribute.Create(autoUpdate);
      attrTable.SetAttribute(eval, att);
    }

    /// <summary>
    /// Removes the Auto Update attribute on the Occurrence's Master.
    /// </summary>
    /// <param name="eval">The selected IEvaluation</param>
    public static void RemoveAutoUpdateAttribute(IEvaluation eval)
    {
      // Like the getter and setter, this maps an occurrence to its master, so the key is the
      // master.
      if (eval is IOccurrence)
      {
        eval = Occurrence.GetMaster(eval);
      }

      if (!CanAutoUpdate(eval))
        return;

      AutoUpdateAttribute att;
      IAttributeTable attrTable;

      if (TryGetAutoUpdateAttribute(eval, out att, out attrTable))
      {
        attrTable.Remove(eval, att);
      }
    }

    /// <summary>
    /// Gets the Auto Update Attribute from the Master evaluation's Attribute Table, if possible.
    /// Also returns the attribute table in case the caller desires to set the State.
    /// </summary>
    private static bool TryGetAutoUpdateAttribute(IEvaluation eval, out AutoUpdateAttribute att, out IAttributeTable attrTable)
    {
      att = null;
      attrTable = null;

      // Null and implicit masters return false with both outputs null, which callers use to skip
      // the write.
      if (eval != null && !Occurrence.GetMaster(eval).IsImplicit)
      {
        attrTable = GetAttributeTable(eval);
        if (attrTable != null)
        {
          att = attrTable.GetAttribute<AutoUpdateAttribute>(eval);
        }
      }

      // The table can be returned even when no attribute was found, so callers can still add one.
      return att != null;
    }

    /// <summary>
    /// Helper method that just pulls the attribute table out of a given evaluation.
    /// </summary>
    private static IAttributeTable GetAttributeTable(IEvaluation eval)
    {
      return AppearanceHelper.GetPresentation(eval.Context).AttributeTable;
    }
  }
}

/*
 * Builds a body's context menu by inserting items at the top, counting up from position zero,
 * based on whether the body is lightweight, whether its master's form holds a subdivision body,
 * and which menu is open. One position counter is passed by reference through
 * AddSpecialResultsBodyMenuItems and the FaceContextMenuExtension helpers, so each call continues
 * where the last stopped and items keep their order. AddSpecialResultsBodyMenuItems is public and
 * static and accepts faces, mesh points, meshes and components as well as bodies; it adds
 * simulation-body, cut-attribute and material items only while a special-results solution is
 * current.
 */
using System.Collections.Generic;

using OblaLio.Modeler;
using OblaLio.SpecialResultsFoundation.Materials;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using SRBodyManager = OblaLio.SrBodyManagerHelper;

namespace OblaLio.ContextMenu
{
  [Extension(typeof(INominalBody))]
  internal class BodyContextMenuExtension : BaseContextMenuExtension
  {
    /// <summary>
    /// Targets that are not an INominalBody add nothing; for bodies, newIndex is bumped after every
    /// insert so later items land below earlier ones.
    /// </summary>
    public override void MenuOpening(MenuEventArgs e)
    {
      if (e.Target == null)
        return;
      INominalBody iNominalBody = e.Target as INominalBody;
      if (iNominalBody != null)
      {
        int newIndex = 0;
        // At most one conversion appears: a lightweight body gets the Parasolid conversion, and
        // any other body gets the reverse one only when the incubator option is on.
        if (iNominalBody.IsLightweight)
        {
          e.InsertMenuItem(newIndex++, "ConvertToParasolid");
        }
        else if (IncubatorOptions.EnableStrideBackToLightweight)
        {
          e.InsertMenuItem(newIndex++, "ConvertToStride");
        }

        // Requires the master's Form to be an IBodyForm, since the direct cast throws otherwise.
        if (((IBodyForm)iNominalBody.GetMaster().Form).Body is ISubDivBody)
        {
          e.InsertMenuItem(newIndex++, "SubDConvertToSolid");
          e.InsertMenuItem(newIndex++, "SubDCageConvertToSolid");
        }

        // The helper returns false only on paths where it has inserted nothing, so this separator
        // appears exactly when a special-results block was added.
        if (AddSpecialResultsBodyMenuItems(iNominalBody, e, ref newIndex))
        {
          e.InsertMenuSeparator(newIndex++);
        }

        e.InsertMenuItem(newIndex++, "DetachAllFaces");

        if (e.MenuInfo.Id == MenuId.Main)
        {
          e.InsertMenuItem(newIndex++, "MakeIndependent");
        }
        // GetMenuItemIndex gives -1 when the select submenu is absent, and then no separator is
        // added.
        if (UICommandHelper.GetMenuItemIndex(e.MenuInfo.ContextMenu, "SelectSubmenu") != -1)
        {
          e.InsertMenuSeparator(newIndex++);
        }
        if (e.MenuInfo.Id == MenuId.Main)
        {
          FaceContextMenuExtension.AddComponentMenuItems(e, ref newIndex);
          if (InteractionWindow.ActiveWindow is DesignWindow)
          {
            FaceContextMenuExtension.AddFaceMenuItems(e, ref newIndex);
          }
        }
      }
    }

    /// <summary>
    /// Returns true exactly when it inserted items, leaving index just past them. Example: called
    /// with index 3 for a closed body with a solution current, it puts a separator at 3, the
    /// set-simulation item at 4 and the next item at 5.
    /// </summary>
    public static bool AddSpecialResultsBodyMenuItems(IEvaluation eval, MenuEventArgs e, ref int index)
    {
      if (!ApplicationHelper.Instance.SpecialResultsActive || MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution == null)
      {
        return false;
      }

      bool matches = false;

      if (eval is INominalBody
        || (eval is IMesh)
        || (eval is INominalFace)
        || (eval is IMeshPoint)
        || (eval is IComponent))
      {
        matches = true;
      }

      if (!matches)
      {
        return false;
      }

      // A face or mesh point is replaced by its parent, so the closed-body, membership and
      // material checks below run on the owner.
      if ((eval is INominalFace) || (eval is IMeshPoint))
      {
        eval = eval.Parent;
      }

      //if statement can be false without bodies (surface bodies) only if allowed (imports) or if volume body
      if (!BodyManagerHelper.AllowSurfaceBodiesForAnalysis)
      {
        // Only an INominalBody is tested here; meshes and components pass regardless of closure.
        INominalBody iBody = eval as INominalBody;
        if (iBody != null && !((IBodyWithFacesInternal)((IBodyForm)iBody.Form).Body).IsClosedBody)
        {
          return false;
        }
      }

      bool anyActiveBodies = SRBodyManager.AnyActiveBodies;
      ICollection<IEvaluation> activeBodies = SRBodyManager.ActiveSolutionBodies;
      IComponent occComponent = eval as IComponent;
      bool shouldShowAddMenu = false;
      bool shouldShowRemoveMenu = false;
      // For a component, the flags come from its source occurrence's body-like descendants: add if
      // any is not active, remove if any is. Example: with child A active and B not, both become
      // true and the walk stops.
      if (occComponent != null)
      {
        if (occComponent.SourceOccurrence == null)
          return false;
        IEvaluation firstItem = null;
        foreach (IEvaluation item in occComponent.SourceOccurrence.WalkChildren<IEvaluation>())
        {
          if (shouldShowAddMenu && shouldShowRemoveMenu)
            break;   // no need to test more once both are known.
          if (item is INominalBody
              || item is IMesh
              || item is INominalFace
              || item is IMeshPoint)
          {
            if (firstItem == null)
              firstItem = item;

            if (!anyActiveBodies || !activeBodies.Contains(item))
              shouldShowAddMenu = true;
            if (anyActiveBodies && activeBodies.Contains(item))
              shouldShowRemoveMenu = true;
          }
        }
        if (firstItem != null)
          eval = firstItem;   // don't try to set components as simulation bodies
      }

      // The separator is skipped only when this block starts at the very top of the menu.
      if (index != 0)
      {
        e.InsertMenuSeparator(index++);
      }

      e.InsertMenuItem(index++, "SpecialResultsSetSimulationBody");

      // For a non-component both flags stay false, so only eval's own membership decides; for a
      // component, eval is now its first descendant, whose membership can also add an item.
      if (shouldShowAddMenu || !anyActiveBodies || !activeBodies.Contains(eval))
      {
        e.InsertMenuItem(index++, "SpecialResultsAddSimulationBody");
      }
      if (shouldShowRemoveMenu || (anyActiveBodies && activeBodies.Contains(eval)))
      {
        e.InsertMenuItem(index++, "SpecialResultsRemoveSimulationBody");
      }

      // After the set-simulation item index is at least one, so each attribute command shown gets
      // its own separator before it.
      if (MainForm.Instance.SpecialResults.ShowSetCutTargetBodyAttrCommand)
      {
        if (index != 0)
        {
          e.InsertMenuSeparator(index++);
        }
        e.InsertMenuItem(index++, "SpecialResultsSetAsFluidBody");
      }
      if (MainForm.Instance.SpecialResults.ShowUnsetCutTargetBodyAttrCommand)
      {
        if (index != 0)
        {
          e.InsertMenuSeparator(index++);
        }
        e.InsertMenuItem(index++, "SpecialResultsUnsetFluidBody");
      }

      if (MainForm.Instance.SpecialResults.ShowSetCutterBodyAttrCommand)
      {
        if (index != 0)
        {
          e.InsertMenuSeparator(index++);
        }
        e.InsertMenuItem(index++, "SpecialResultsSetCutterBody");
      }
      if (MainForm.Instance.SpecialResults.ShowUnsetCutterBodyAttrCommand)
      {
        if (index != 0)
        {
          e.InsertMenuSeparator(index++);
        }
        e.InsertMenuItem(index++, "SpecialResultsUnsetCutterBody");
      }

      // SetNewMaterial is always offered, SetExistingMaterial only when the solution has more than
      // the default material, and RemoveMaterial only when eval already has a material assignment.
      e.InsertMenuSeparator(index++);

      var specialResultsSolutionManager = MainForm.Instance.SpecialResults.SolutionManager;
      if (!SpecialResultsMaterialHelper.SolutionHasOnlyDefaultMaterial(specialResultsSolutionManager.CurrentSolution))
      {
        e.InsertMenuItem(index++, "SpecialResultsSetExistingMaterial");
      }
      e.InsertMenuItem(index++, "SpecialResultsSetNewMaterial");
      IApolloMaterialAssignment materialAssignment;
      if (SpecialResultsMaterialHelper.TryGetBodyMaterialWrapper(specialResultsSolutionManager.CurrentSolution, eval, out materialAssignment))
      {
        e.InsertMenuItem(index++, "SpecialResultsRemoveMaterial");
      }
      return true;
    }


    protected override bool CanDelete
    {
      get { return true; }
    }
  }
}

/*
 * Click handler that turns picked solid bodies into beams by running ExtractBeamFromSolidCommand.
 * Enabling it hooks a preselection listener that upselects faces to bodies. Unless undo is
 * rolling, enabling also queues a command for the current selection and clears that selection if
 * the command succeeds. A click on a preselected nominal body extracts that one point, a click on
 * nothing falls back to normal selection, and Select runs the command for a given collection.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
  internal class ExtractBeamFromSolidHandler : AbstractClickInteractionHandler
  {
    public ExtractBeamFromSolidHandler(IInteractionWindow window)
      : base(window)
    {
    }

    public string Hint()
    {
      return Resources.CaeExtractBeamStatusMessage;
    }

    public void Select(ICollection<SelectionPoint> nomBodies)
    {
      Session.Current.ExecuteCommand(ExtractBeamFromSolidCommand.Create(Window.RootContext, nomBodies));
    }

    public override bool IsEnabled
    {
      get { return base.IsEnabled; }
      set 
      { 
        // Setting the same value returns early, which keeps the preselection handler from being
        // subscribed twice.
        if (value == IsEnabled)
        {
          return;
        }
        if (value)
        {
          Window.PreselectionHitListChanged += window_PreselectionHitListChanged;
        }
        else
        {
          Window.PreselectionHitListChanged -= window_PreselectionHitListChanged;
        }

        // No extraction is queued while UndoManagerBase reports IsRolling.
        if (value && !UndoManagerBase.Instance.IsRolling)
        {
          ExtractBeamFromSolidCommand command = ExtractBeamFromSolidCommand.Create(Window.RootContext, CurrentContext.SelectionPoints);

          if (command != null)
          {
            // BeginInvoke runs the command later on the view's message loop, after this setter,
            // including base.IsEnabled, has finished.
            Window.ActiveView.BeginInvoke(new System.Windows.Forms.MethodInvoker(
              delegate
              {
                if (Session.Current.ExecuteCommand(command))
                {
                  CurrentContext.ClearSelection();
                }
              }));
          }
        }
        base.IsEnabled = value; 
      }
    }

    public override void StartClick(Geometry.ILine cursorRay)
    {
      IEvaluation preselection = CurrentContext.Preselection;
      // With no preselection the click goes to normal selection handling; a preselection that is
      // not a nominal body is ignored.
      if (preselection == null)
      {
        Window.HandleSelection();
        return;
      }
      if (!(preselection is INominalBody))
      {
        return;
      }
      Session.Current.ExecuteCommand(ExtractBeamFromSolidCommand.Create(Window.RootContext, ListHelper.List<SelectionPoint>(CurrentContext.PreselectionPoint)));
    }

    public bool ProcessEscape()
    {
      return false;
    }

    /// <summary>
    /// Accepts only nominal bodies, matching the filter used in StartClick.
    /// </summary>
    public bool IsValid(IEvaluation selection)
    {
      if (selection is INominalBody)
        return true;

      return false;
    }

    public bool TreeClicked(IEvaluation obj)
    {
      return false;
    }
    
    void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
    {
      ToolHelper.UpselectFacesToBodies(e);
    }
  }
}

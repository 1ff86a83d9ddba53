/*
 * Reports element and node counts for the selected nominal bodies. The constructor clears the
 * window selection; enabling subscribes to the window's preselection and selection events and
 * disabling unsubscribes. Preselected faces are upselected to their bodies, and every selection
 * change recomputes the counts into the public fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
  internal class AmiMeshStatisticsHandler : BaseToolHandler
  {
    public int numElements = 0;
    public int numNodes = 0;

    public AmiMeshStatisticsHandler(IInteractionWindow window)
      : base(window)
    {
      window.RootContext.ClearSelection();
    }

    public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
    {
      return target is INominalBody;
    }

    public override bool IsEnabled 
    { 
      set
      {
        // Ignoring a repeated value keeps the handlers from being subscribed twice or removed when
        // not attached.
        if (value == base.IsEnabled)
          return;
        
        base.IsEnabled = value;

        if (value)
          this.Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(this.Window_PreselectionHitListChanged);
        else
          this.Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(this.Window_PreselectionHitListChanged);

        if (value)
          this.Window.SelectionChanged += new SelectionEventHandler(this.Window_SelectionChanged);
        else
          this.Window.SelectionChanged -= new SelectionEventHandler(this.Window_SelectionChanged);
      }
      get => base.IsEnabled;
    }
    private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
    {
      ToolHelper.UpselectFacesToBodies(e);
    }

    private void Window_SelectionChanged(object sender, SelectionEventArgs args)
    {
      GetMeshStatistics();
    }

    public override void StartClick(ILine cursorRay)
    {
      this.Window.HandleSelection();
    }

    public void GetMeshStatistics()
    {
      ICollection<INominalBody> nominalBodies = CurrentContext.FilterSelection<INominalBody>();

      // With no nominal body selected, the counts keep their previous values.
      if (nominalBodies.Count() == 0)
        return;

      AmiMeshHelper.GetMeshStatisticsOnBody(nominalBodies, out int numElems, out int numNds);
      numElements = numElems;
      numNodes = numNds;
    }

    public MiniToolbarBase CreateMiniToolbar()
    {
      // The created toolbar is kept in MiniToolbar as well as returned.
      MiniToolbar = new AmiMeshStatisticsMiniToolbar(this);
      return MiniToolbar;
    }

    private MiniToolbarBase MiniToolbar { get; set; }
  }
}

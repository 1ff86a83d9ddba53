/*
 * Options page with no settings of its own: a runtime load only disables controls where needed,
 * and saving defers to the base panel.
 */
using System;
using System.Windows.Forms;

namespace OblaLio
{
  partial class CustomizeHudOptionsControl : BaseOptionsPanelControl
  {
    public CustomizeHudOptionsControl()
    {
      InitializeComponent();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (DesignMode)
        return;

      DisableControlsIfNecessary();
    }

    public override bool SaveChanges()
    {
      return base.SaveChanges();
    }
  }
}

/*
 * Changes the default modeler's active target for a using block: the constructor saves the current
 * target before setting the new one, and Dispose puts the saved target back.
 */
using System;

using IModeler = OblaLio.Modeler.IModeler;

namespace OblaLio.Modeler
{
  public class ModelerActiveTargetGuard : IDisposable
  {
    private int _prevTarget;
    public ModelerActiveTargetGuard(int target)
    {
      _prevTarget = DefaultModeler.Modeler.ActiveTarget;
      DefaultModeler.Modeler.ActiveTarget = target;
    }
    public void Dispose()
    {
      DefaultModeler.Modeler.ActiveTarget = _prevTarget;
    }
  }
}

/*
 * Tracks the use count for one UseLimit, shared through License.RuntimeState so every copy of that
 * limit sees one count. The count is loaded from the limit on construction and on Connect, and
 * AddUse and RemoveUse write it back only for the Cumulative type. Other types keep the count in
 * memory for the monitor's lifetime.
 */
using System;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
  internal sealed class UseMonitor
  {
    private UseLimit _useLimit;
    private int _useCount;

    public event EventHandler UseExpired;

    private void OnUseExpired(EventArgs e)
    {
      var evt = UseExpired;
      if (evt != null)
        evt(this, e);
    }

    internal UseMonitor(UseLimit limit)
    {
      _useLimit = limit;
      _useCount = limit.GetStoredUses();
    }

    public UseLimit UseLimit
    {
      get { return _useLimit; }
    }

    public int UseCount
    {
      get { return _useCount; }
    }

    public int UsesRemaining
    {
      get { return Math.Max(0, _useLimit.Uses - _useCount); }
    }

    public bool AddUse()
    {
      // A use is refused once the count reaches the extendable value, raising UseExpired; with a
      // cap of 3 and 3 uses, the call returns false.
      if (_useCount >= ((IExtendableLimit) _useLimit).ExtendableValue)
      {
        OnUseExpired(EventArgs.Empty);
        return (false);
      }

      _useCount++;

      if (_useLimit.UseLimitType == UseLimitType.Cumulative)
        _useLimit.SetStoredUses(_useCount);

      return (true);
    }

    public void RemoveUse()
    {
      // Removing uses must be enabled on the limit, otherwise an exception is thrown.
      if (!_useLimit.AllowUseRemove)
        throw new SecureLicenseException("E_CannotReduceUsage");

      _useCount--;

      // The count is clamped so repeated removals never go below zero.
      if (_useCount < 0)
        _useCount = 0;

      if (_useLimit.UseLimitType == UseLimitType.Cumulative)
        _useLimit.SetStoredUses(_useCount);
    }

    public bool CheckLimitReached(int max)
    {
      // A max of -1 means the limit's current extendable value is used as the threshold.
      return (_useCount >= (max == -1 ? ((IExtendableLimit) _useLimit).ExtendableValue : max));
    }

    internal void Connect(UseLimit limit)
    {
      _useLimit = limit;
      _useCount = limit.GetStoredUses();
    }

    public SecureLicense ShowExtensionForm(object instance, Type licensedType, LicenseValidationRequestInfo info)
    {
      return SecureLicenseManager.ShowForm(_useLimit, "EXTEND", instance, licensedType, 
        info, null);
    }
  }
}

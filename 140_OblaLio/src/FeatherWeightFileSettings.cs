/*
 * Holds a single import flag, off by default, whose setter passes its property name to the
 * inherited NotifyPropertyChanged only when the stored value actually changes.
 */
using System.Windows.Forms;

namespace OblaLio
{
  public class FeatherWeightFileSettings : SettingsBase
  {
    #region Interface
    public bool ImportFeatherWeight
    {
      get { return importFeatherWeight; }
      set
      {
        if (importFeatherWeight == value) return;
        importFeatherWeight = value;
        NotifyPropertyChanged("ImportFeatherWeight");
      }
    }
    #endregion

    #region Non-Public Interface
    private bool importFeatherWeight = false;
    #endregion
  }
}

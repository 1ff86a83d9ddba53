/*
 * Holds two import flags, ImportQuilts and ImportPmiData, each raising NotifyPropertyChanged only
 * when its value actually changes.
 */
namespace OblaLio
{
  public class ProEngineerFileSettings : SettingsBase
  {
    #region Interface
    public bool ImportQuilts
    {
      get { return importQuilts; }
      set
      {
        if (importQuilts == value) return;
        importQuilts = value;
        NotifyPropertyChanged("ImportQuilts");
      }
    }

    public bool ImportPmiData
    {
      get { return importPmiData; }
      set
      {
        if (importPmiData == value) return;
        importPmiData = value;
        NotifyPropertyChanged("ImportPmiData");
      }
    }
    /// <summary>
    /// Quilts are imported by default while PMI data is not.
    /// </summary>
    private bool importQuilts = true;
    private bool importPmiData = false;
    #endregion
  }
}

namespace OblaLio
{
    /// <summary>
    /// The XAML export options.
    /// </summary>
    public class XamlFileSettings : SettingsBase
    {
        private bool overrideUnits;
        public bool OverrideUnits
        {
            get { return overrideUnits; }
            set
            {
                if (overrideUnits == value) return;
                overrideUnits = value;
                NotifyPropertyChanged(nameof(OverrideUnits));
            }
        }

        private Numeric.LengthType newUnits = Numeric.LengthType.Millimeter;
        public Numeric.LengthType NewUnits
        {
            get { return newUnits; }
            set
            {
                if (newUnits == value) return;
                newUnits = value;
                NotifyPropertyChanged(nameof(NewUnits));
            }
        }
    }
}

namespace OblaLio
{
    /// <summary>
    /// The parameters can be set by the AIM and were used to store the values after the parameters are set.
    /// </summary>
    public class DrivenParameter
    {
        /// <summary>
        /// Name is fixed at construction, while Value can be updated in place.
        /// </summary>
        public DrivenParameter(string name, double value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public double Value { get; set; }
    }
}

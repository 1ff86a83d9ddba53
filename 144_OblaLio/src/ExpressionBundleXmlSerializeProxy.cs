namespace OblaLio
{
    using OblaLio.Geometry;

    /// <summary>
    /// The public fields and parameterless constructors match what XmlSerializer needs. With
    /// default settings it uses field names as element names, so renaming a field changes the
    /// stored format.
    /// </summary>
    public class ExpressionBundleXmlSerializeProxy
    {
        public string _name;
        public ExtensibleEnum<EquationType> _type;
        public int _space;
        public double[] _limitT;
        public double[] _limitU;
        public double[] _limitV;
        public double _scale;
        public string[] _equations;
        public ParamDefaults[] _parameterDefaults;

        public class ParamDefaults
        {
            public string _name;
            public double _value;

            public ParamDefaults() { }
            public ParamDefaults(string name, double value)
            {
                this._name = name;
                this._value = value;
            }
        }
    }
}

/*
 * Holds an expression bundle in public fields with parameterless constructors, which is the shape
 * XmlSerializer needs to write and read it. The bundle constructor copies the name, type, space, T
 * limits, unit scale and equations. It also turns each parameter default pair into a ParamDefaults
 * entry.
 */
namespace OblaLio
{
    using System.Linq;
    using OblaLio.Geometry;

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

        public ExpressionBundleXmlSerializeProxy() { }
        public ExpressionBundleXmlSerializeProxy(Numeric.ExpressionBundle bundle)
        {
            this._name = bundle.Name;
            this._type = bundle.Type;
            this._space = bundle.Space;
            this._limitT = bundle.LimitT;
            this._scale = bundle.UnitScale;
            this._equations = bundle.Equations;
            // Each key/value pair becomes a name/value object, so the defaults serialize as a
            // plain array of elements.
            this._parameterDefaults = bundle.ParameterDefaults.Select(p => new ParamDefaults(p.Key, p.Value)).ToArray();
        }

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

/*
 * Proxy that reads four Units values: a primary and an alternate unit, plus a secondary
 * counterpart for each. It gives them to a single OverrideUnitsDef, which is built from the proxy
 * on the first GetRealObject call and cached for later calls.
 */
using System.Runtime.Serialization;
using OblaLio.Numeric;

namespace OblaLio.Serialization
{
  internal class OverrideUnitsDef_v1: DeserializationProxy, IDeserializationProxy
  {
            OblaLio.OverrideUnitsDef def;
   internal OblaLio.Numeric.Units units;
   internal OblaLio.Numeric.Units alternateUnits;
            /// <summary>
            /// The secondary pair mirrors units and alternateUnits and is read after them under its
            /// own keys.
            /// </summary>
            internal  OblaLio.Numeric.Units unitsSecondary;
            internal  OblaLio.Numeric.Units alternateUnitsSecondary;
            override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "units", out units);
     GetValue(info, "alternateUnits", out alternateUnits);
     GetValue(info, "unitsSecondary", out unitsSecondary);
     GetValue(info, "alternateUnitsSecondary", out alternateUnitsSecondary);
    }
   public override void SetObjectData(object obj)
   {
    ((OverrideUnitsDef)obj).SetObjectData(this);
   }
   public override object GetRealObject()
   {
    if (object.ReferenceEquals(def, null))
    {
     def = new OverrideUnitsDef(this);
    }
    return def;
   }
  }
}

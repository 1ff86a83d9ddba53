/*
 * Exposes one replay parameter item by name, dimension type and numeric value. Type and Value
 * first check whether the item's value is an IReplayNumericParameterValue, and fall back to
 * Unitless, 0 or doing nothing when it is not. DimensionTypeHelper maps the script value type to
 * the public DimensionType.
 */
namespace OblaLio.Api.V17
{
    using OblaLio.Numeric;
    using OblaLio.Scripting;

    public class ReplayParameter : RemoteObject
    {
        /// <summary>
        /// Set once by the internal constructor; every property reads through this item.
        /// </summary>
        readonly IReplayParameterItem item;

        internal ReplayParameter(IReplayParameterItem item)
        {
            this.item = item;
        }

        public string Name
        {
            get
            { return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return item.Name; }); }
        }

        public DimensionType Type
        {
            get
            {
                IReplayNumericParameterValue prim = item.Value as IReplayNumericParameterValue;
                // Non-numeric parameters, and numeric ones whose ValueType is null, both report
                // Unitless.
                if (prim == null) return DimensionType.Unitless;

                ScriptValueType? type =
                    RemoteObject.Result<ScriptValueType?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate { return prim.ValueType; });

                if (!type.HasValue) return DimensionType.Unitless;
                return type.Value.GetExternal();
            }
        }

        public double Value
        {
            get
            {
                IReplayNumericParameterValue prim = item.Value as IReplayNumericParameterValue;
                // The value must be a boxed double; a boxed int or any other type fails the is
                // check and yields 0, as does a non-numeric parameter.
                if (prim == null || !(prim.Value is double)) return 0;
                double value = (double)prim.Value;
                return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return value; });
            }
            set
            {
                IReplayNumericParameterValue prim = item.Value as IReplayNumericParameterValue;
                if (prim == null) return;
                // Writes use PermittedWrite access rather than the Write access used by the other
                // wrappers, and setting a non-numeric parameter is silently ignored.
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
                { prim.Value = value; });
            }
        }
    }

    internal static class DimensionTypeHelper
    {
        public static DimensionType GetExternal(this ScriptValueType type)
        {
            // Dimension-free value types such as Boolean, Integer and Plane all map to Unitless;
            // any value not listed throws ArgumentOutOfRangeException carrying that value.
            switch (type)
            {
                case ScriptValueType.Angle:
                    return DimensionType.Angular;
                case ScriptValueType.Area:
                    return DimensionType.Area;
                case ScriptValueType.ArcLength:
                    return DimensionType.Arc;
                case ScriptValueType.BinaryResult2:
                case ScriptValueType.Boolean:
                case ScriptValueType.Complex:
                case ScriptValueType.Double:
                case ScriptValueType.DoubleArray:
                case ScriptValueType.Enumeration:
                case ScriptValueType.Integer:
                case ScriptValueType.Plane:
                case ScriptValueType.Unknown:
                    return DimensionType.Unitless;
                case ScriptValueType.Length:
                    return DimensionType.Linear;
                case ScriptValueType.Volume:
                    return DimensionType.Volume;
                default:
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}

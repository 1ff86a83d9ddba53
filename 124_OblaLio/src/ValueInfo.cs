/*
 * Defines the base for value descriptors as three layers: an untyped object-based API, an
 * IValueInfo implementation on top of it, and a generic subclass that routes the untyped calls to
 * typed abstract members. Calls through IValueInfo receive an IEvalSpace, turn it into IUnits via
 * DocumentUnitHelper.GetUnits, and reach the object overloads. ValueInfo<TValue> seals those
 * overloads; it checks the runtime type, casts, and calls the typed versions that concrete classes
 * implement. Two static helpers map a descriptor's concrete class to dimension enum values through
 * ordered type tests.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
    namespace Numeric
    {
        public abstract class ValueInfo : IValueInfo
        {
            // value info support
            public abstract string LongName { get; }
            public abstract string ShortName { get; }
            public abstract string Format(object value, IUnits units);
            public abstract bool TryParse(string valueString, IUnits units, out object value);
            public abstract object ConvertTo(object systemValue, IUnits units);
            public abstract object ConvertFrom(object userValue, IUnits units);
            public abstract int Compare(object valueA, object valueB);
            public abstract bool IsValid(object value);
            /// <summary>
            /// Base defaults are a null type converter, a null editor type and empty error text,
            /// and derived classes may override them.
            /// </summary>
            public virtual Type TypeConverterType { get { return null; } }
            public virtual Type TypeEditorType { get { return null; } }
            public virtual string ErrorText { get { return string.Empty; } }
            /// <summary>
            /// Auto-property with no initial value, so it is null until set.
            /// </summary>
            public virtual string NewShortName { get; set; }
            #region IValueInfo Members
            /// <summary>
            /// These are explicit implementations, reachable only through an IValueInfo reference.
            /// Each of the four resolves units from the evaluation context and forwards to the
            /// matching abstract overload.
            /// </summary>
            string IValueInfo.Format(object value, IEvalSpace valueContext)
            {
                return Format(value, DocumentUnitHelper.GetUnits(valueContext));
            }
            bool IValueInfo.TryParse(string valueString, IEvalSpace valueContext, out object value)
            {
                return TryParse(valueString, DocumentUnitHelper.GetUnits(valueContext), out value);
            }
            object IValueInfo.ConvertTo(object systemValue, IEvalSpace valueContext)
            {
                return ConvertTo(systemValue, DocumentUnitHelper.GetUnits(valueContext));
            }
            object IValueInfo.ConvertFrom(object userValue, IEvalSpace valueContext)
            {
                return ConvertFrom(userValue, DocumentUnitHelper.GetUnits(valueContext));
            }
            #endregion
            /// <summary>
            /// The tests run in order and the first match wins. Any other class, and null, fall
            /// back to Length.
            /// </summary>
            public static DimensionValueType GetDimensionValueType(ValueInfo info)
            {
                if (info is LengthValueInfo) return DimensionValueType.Length;
                if (info is AngleValueInfo) return DimensionValueType.Angle;
                if (info is CountValueInfo) return DimensionValueType.Count;
                if (info is PercentageValueInfo) return DimensionValueType.Percentage;
                if (info is AreaValueInfo) return DimensionValueType.Area;
                if (info is VolumeValueInfo) return DimensionValueType.Volume;
                if (info is MassValueInfo) return DimensionValueType.Mass;
                return DimensionValueType.Length;
            }
            /// <summary>
            /// Radius and Diameter are tested only inside the LengthValueInfo branch, so a
            /// RadiusValueInfo that is not a LengthValueInfo ends up Linear. Count, Percentage,
            /// unknown and null input also give Linear.
            /// </summary>
            public static DimensionType GetDimensionType(ValueInfo info)
            {
                if (info is LengthValueInfo)
                {
                    if (info is RadiusValueInfo) return DimensionType.Radius;
                    if (info is DiameterValueInfo) return DimensionType.Diameter;
                    return DimensionType.Linear;
                }
                if (info is AngleValueInfo) return DimensionType.Angular;
                if (info is AreaValueInfo) return DimensionType.Area;
                if (info is VolumeValueInfo) return DimensionType.Volume;
                if (info is MassValueInfo) return DimensionType.Mass;
                return DimensionType.Linear;
            }
        }
        /// <summary>
        /// Provides common value info support, such as converting to and from internal and user
        /// units systems, validates the value, formats the value and sends it to the ui,
        /// parses the value from the ui, compares values and gathers the value type.
        /// </summary>
        /// <typeparam name="TValue"> The data type of value being represented by the value info </typeparam>
        public abstract class ValueInfo<TValue> : ValueInfo
        {
            // value info support
            public abstract string Format(TValue value, IUnits units);
            public abstract bool TryParse(string valueString, IUnits units, out TValue value);
            public abstract int Compare(TValue valueA, TValue valueB);
            public abstract bool IsValid(TValue value);
            public abstract TValue ConvertTo(TValue systemValue, IUnits units);
            public abstract TValue ConvertFrom(TValue userValue, IUnits units);
            // implement the non-typed api on top of the strongly typed api.
            public sealed override object ConvertTo(object systemValue, IUnits units)
            {
                // An 'is' test is false for null, so a null argument throws ArgumentException here
                // even when TValue is a reference type. The same holds for Format, Compare and
                // IsValid.
                if (!(systemValue is TValue)) throw new ArgumentException();
                return ConvertTo((TValue)systemValue, units);
            }
            public sealed override object ConvertFrom(object userValue, IUnits units)
            {
                if (!(userValue is TValue)) throw new ArgumentException();
                return ConvertFrom((TValue)userValue, units);
            }
            public sealed override string Format(object value, IUnits units)
            {
                if (!(value is TValue)) throw new ArgumentException();
                return Format((TValue)value, units);
            }
            public sealed override bool TryParse(string valueString, IUnits units, out object value)
            {
                TValue tValue;
                // There is no type check here, unlike the other overloads. The typed result is
                // boxed into value even when parsing fails, so the caller gets whatever the typed
                // TryParse assigned.
                bool success = TryParse(valueString, units, out tValue);
                value = tValue;
                return success;
            }
            public sealed override int Compare(object valueA, object valueB)
            {
                // Both arguments must be TValue, and a mismatch in either one throws before any
                // comparison runs.
                if (!(valueA is TValue) || !(valueB is TValue)) throw new ArgumentException();
                return Compare((TValue)valueA, (TValue)valueB);
            }
            public sealed override bool IsValid(object value)
            {
                if (!(value is TValue)) throw new ArgumentException();
                return IsValid((TValue)value);
            }
        }
    }
}

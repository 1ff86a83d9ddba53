/*
 * Wraps one parameter block from the scripting feature track and exposes its id, display name,
 * dimension type, value and read-only state. The constructor keeps the item only when it is an
 * IParameterBlock, stores the given read-only flag and refreshes it through GetReadonlyChanged
 * when the flag is allowed to change. The value is read by running the block and then asking the
 * interpreter for the value stored under the block's name. It is written by generating code for
 * the new value and replacing the parameter's expression on the main thread. DimensionTypeHelper
 * maps internal units to the public DimensionType.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Interface to a parameter in the replay service.
    /// </summary>
    public class ReplayParameter : RemoteObject
    {
        private readonly IFeatureTrackBlockViewBase _vm;
        private readonly IExpressionBlock item;
        /// <summary>
        /// When this is false, GetReadonlyChanged always returns false, so _isReadonly keeps its
        /// constructor value.
        /// </summary>
        private bool _canReadonlyChange;

        internal ReplayParameter(IBlockBase item, IFeatureTrackBlockViewBase vm, bool isReadonly, bool canReadonlyChange)
        {
            _vm = vm;
            // Yields null when the block is not an IParameterBlock.
            this.item = item as IParameterBlock;
            _canReadonlyChange = canReadonlyChange;
            _isReadonly = isReadonly;
            // Refreshes _isReadonly from the dependency tracker. The changed flag it returns is
            // not used here.
            if (this.item != null && _canReadonlyChange)
                GetReadonlyChanged();
        }

        /// <summary>
        /// Gets the internal identifier of this parameter
        /// </summary>
        public string Id => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
            () =>
                item.__Name);

        /// <summary>
        /// Gets the display name of this parameter
        /// </summary>
        public string Name => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
            () =>
                $"({_vm.Block.__Name}) {_vm.BlockTitle}");

        public bool GetReadonlyChanged()
        {
            // Uses PermittedWrite because the call may update the cached _isReadonly.
            return Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, () =>
            {
                if (!_canReadonlyChange)
                    return false;
                var param = item as IParameterBlock;
                if (param == null)
                    return false;
                // The parameter counts as read-only when WalkDown from its moniker returns a
                // non-empty collection.
                var isReadonly = UserInterface.Session.Current.ScriptingContext.ActiveContext.BlockDependencyTracker.WalkDown(param.__Parameter.Moniker).Count > 0;
                // Returns true only when the flag flips. For example, if the cached value is false
                // and the walk finds 2 entries, the flag becomes true and the call returns true;
                // the next call returns false.
                if (isReadonly == _isReadonly)
                    return false;
                _isReadonly = isReadonly;
                return true;

            });
        }

        private bool _isReadonly;

        /// <summary>
        /// Returns the cached flag without recomputing it. GetReadonlyChanged refreshes it.
        /// </summary>
        public bool IsReadonly => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => _isReadonly);

        /// <summary>
        /// Gets the dimension type (angular, linear, etc) of a parameter
        /// </summary>
        public DimensionType Type => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
            () =>
            {
                var value = item.__Parameter.Parameter.Value;
                var prim = value as INumericalExpressionValue;
                // Values that are not numeric expressions are treated as Unitless.
                if (prim == null)
                    return DimensionType.Unitless;
                var valueltype = Result(Access.Read, UseThread.Any, () => prim.ValueType);
                // A numeric value with no value type is also treated as Unitless. Otherwise the
                // unit is mapped through GetExternal.
                if (valueltype == null)
                    return DimensionType.Unitless;
                return valueltype.Value.GetExternal();
            });

        /// <summary>
        /// Holds the last value returned by GetValue. It starts at 0.
        /// </summary>
        private double _value;

        public double GetValue(out bool changed)
        {
            // Compares with Accuracy.EqualDoubles rather than ==. For example, if the cache holds
            // 2.0 and Value is 2.5, the cache becomes 2.5 and changed is true; a later call that
            // sees 2.5 reports false.
            if(Accuracy.EqualDoubles(_value,Value))
            {
                changed = false;
                return _value;
            }
            _value = Value;
            changed = true;
            return _value;
        }

        /// <summary>
        /// Gives public read access to the private Value getter without touching the cached value
        /// or the changed flag.
        /// </summary>
        public double GetValueNoCheck()
        {
            return Value;
        }

        /// <summary>
        /// Gets and sets the value of a parameter
        /// </summary>
        public double Value
        {
            // The getter returns 0 when the value is not a numeric double expression, when the
            // item is not a parameter block, or when the interpreter has no usable value.
            private get => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () =>
                {
                    var value = item.__Parameter.Parameter.Value as INumericalExpressionValue;
                    if (value == null)
                        return 0;
                    if (value.Type != typeof (double))
                        return 0;
                    var paramterBlock = item as IParameterBlock;
                    if(paramterBlock != null)
                    {
                        // Runs the block before the interpreter lookup by the block's name.
                        paramterBlock.__Run();
                        object objValue;
                        if( UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext
                            .TryGetValueFromInterpreter(paramterBlock.__Name, out objValue))
                        {
                            double value2;
                            if(objValue is double)
                                return (double) objValue;
                            // A value that is not a double is parsed from its string form with the
                            // current culture. For example, an int 3 becomes "3" and then 3.0.
                            if(double.TryParse(objValue.ToString(), out value2))
                                return value2;
                        }
                        return 0;
                    }
                    return 0;
                });
            // Writes run on the main thread. The write does nothing when the cached flag says the
            // parameter is read-only or when there is no parameter.
            set => Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
                () =>
                {
                    if(_isReadonly)
                        return;
                    var param = item.__Parameter.Parameter;
                    if (param == null)
                        return;
                    // Generates code for the new value, using the current value's internal unit
                    // type (null when it is not numeric), and passes it to TryReplaceValue in the
                    // active scripting context.
                    param.TryReplaceValue(UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateCodeForParameter(value, (param.Value as INumericalExpressionValue)?.ValueType?.GetInternal()),
                        UserInterface.Session.Current.ScriptingContext.ActiveContext);
                });
        }
    }

    static class DimensionTypeHelper
    {
        /// <summary>
        /// Converts an internal value (the type used internally in OblaLio) into an external (API) value.
        /// </summary>
        public static DimensionType GetExternal(this PublishedUnits type)
        {
            // Only Angle, Area and Length have their own mapping. Every other unit becomes
            // Unitless.
            switch (type)
            {
                case PublishedUnits.Angle:
                    return DimensionType.Angular;
                case PublishedUnits.Area:
                    return DimensionType.Area;
                case PublishedUnits.Length:
                    return DimensionType.Linear;
                default:
                    return DimensionType.Unitless;
            }
        }
    }
}

using OblaLio.Scripting;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Interface to a parameter in the replay service: a parameter block of the document's feature
    /// track and the view that shows it (Document.GetReplayParameterById).
    /// </summary>
    public class ReplayParameter : RemoteObject
    {
        private readonly IFeatureTrackBlockViewBase _vm;
        private readonly IBlockBase item;
        private bool _isReadonly;
        private readonly bool _canReadonlyChange;

        /// <summary>
        /// A parameter is read-only when other blocks depend on it; the flag is given once, when
        /// DocumentStatic first wraps the block.
        /// </summary>
        internal ReplayParameter(IBlockBase item, IFeatureTrackBlockViewBase vm, bool isReadonly, bool canReadonlyChange)
        {
            _vm = vm;
            this.item = item;
            _isReadonly = isReadonly;
            _canReadonlyChange = canReadonlyChange;
        }

        /// <summary>
        /// Gets the internal identifier of this parameter
        /// </summary>
        public string Id => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => item.__Name);

        /// <summary>
        /// Gets the display name of this parameter
        /// </summary>
        public string Name => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => $"({_vm.Block.__Name}) {_vm.BlockTitle}");

        public bool IsReadonly => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => _isReadonly);

        /// <summary>
        /// Gets the dimension type (angular, linear, etc) of a parameter: from the unit the parameter
        /// is published in, as V19's; a block with no unit, or a unit of another kind, is unitless.
        /// </summary>
        public DimensionType Type => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
            switch ((item as IParameterBlock)?.__ValueType)
            {
                case global::OblaLio.ViewModels.Script.PublishedUnits.Angle:
                    return DimensionType.Angular;
                case global::OblaLio.ViewModels.Script.PublishedUnits.Area:
                    return DimensionType.Area;
                case global::OblaLio.ViewModels.Script.PublishedUnits.Length:
                    return DimensionType.Linear;
                default:
                    return DimensionType.Unitless;
            }
        });

        /// <summary>
        /// As V19's: true only when the read-only flag, recomputed from the blocks that depend on the
        /// parameter, differs from the cached one, which then takes the new value; false when the flag
        /// may not change or the block is no parameter.
        /// </summary>
        public bool GetReadonlyChanged()
        {
            return Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, () =>
            {
                if (!_canReadonlyChange || !(item is IParameterBlock param))
                    return false;
                var isReadonly = global::OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveContext.BlockDependencyTracker.WalkDown(param.__Parameter.Moniker).Count > 0;
                if (isReadonly == _isReadonly)
                    return false;
                _isReadonly = isReadonly;
                return true;
            });
        }

        /// <summary>
        /// Last value handed out by GetValue, to tell callers whether the value moved since the previous call.
        /// </summary>
        private double _value;

        /// <summary>
        /// As V19's: changed is false, and the cached value is returned, when the value is within
        /// Accuracy.EqualDoubles of the last one handed out.
        /// </summary>
        public double GetValue(out bool changed)
        {
            double value = Value;
            changed = !global::OblaLio.Geometry.Accuracy.EqualDoubles(_value, value);
            if (changed)
                _value = value;
            return _value;
        }

        public double GetValueNoCheck()
        {
            return Value;
        }

        /// <summary>
        /// Gets and sets the value of a parameter. The block is run before its value is read, so the
        /// value reflects the current expression; a block that gives no number reads 0. A write to a
        /// read-only parameter (one other blocks depend on) is dropped, as in V19; otherwise the value
        /// replaces the parameter's expression, in the parameter's unit.
        /// </summary>
        public double Value
        {
            private get => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                if (!(item is IParameterBlock parameterBlock))
                    return 0.0;
                parameterBlock.__Run();
                return parameterBlock.TryGetValue(global::OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveContext, out double value) ? value : 0.0;
            });
            set => Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
            {
                if (_isReadonly)
                    return;
                var parameterBlock = item as IParameterBlock;
                var parameter = parameterBlock?.__Parameter?.Parameter;
                if (parameter == null)
                    return;
                var units = parameterBlock.__ValueType;
                var scripting = global::OblaLio.UserInterface.Session.Current.ScriptingContext;
                string code = scripting.ScriptRecordManager.GeneratorManger.GenerateCodeForParameter(value,
                    units.HasValue ? global::OblaLio.ViewModels.Script.ScriptValueTypeHelper.GetInternal(units.Value) : null);
                parameter.TryReplaceValue(code, scripting.ActiveContext);
            });
        }
    }
}

/*
 * Exposes one parameter of a replay to the API: its name, readonly state, dimension type and
 * numeric value, backed by a scripting parameter block. The constructor keeps the block only when
 * it is an IParameterBlock, so any other block leaves item null and each member falls back to
 * Unitless, 0, a setter that does nothing, or no readonly change. Reading Value runs the block and
 * fetches its result from the active scripting context's interpreter on the main thread. Writing
 * it generates code for the new value and replaces the parameter's value with it.
 */
#pragma warning disable 1591 // do not require xml doc comments
using System;
using OblaLio.Numeric;
using OblaLio.Commands.FeatureTracking;
using OblaLio.UserInterface;
using OblaLio.Scripting;

namespace OblaLio.Api.V18
{
  /// <summary>
  /// Represents the parameter of a <see cref="Replay"/>.
  /// </summary>
  public class ReplayParameter : RemoteObject
  {
    private readonly string _name;
    private readonly IExpressionBlock item;
    /// <summary>
    /// Fixed at construction; when false, the readonly state never moves from its constructor
    /// value.
    /// </summary>
    private bool _canReadonlyChange;
    /// <summary>
    /// Cached state, updated only by GetReadonlyChanged.
    /// </summary>
    private bool _isReadonly;

    internal ReplayParameter(OblaLio.Scripting.IBlockBase item, string name, bool isReadonly, bool canReadonlyChange)
    {
      this._name = name;
      this.item = item as IParameterBlock;
      this._canReadonlyChange = canReadonlyChange;
      this._isReadonly = isReadonly;
    }

    /// <summary>
    /// Gets the name of the parameter.
    /// </summary>
    /// <value>The name.</value>
    public string Name
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, ()
          => _name);
      }
    }

    /// <summary>
    /// Returns true only when the readonly state changed since the last call, and stores the new
    /// state; always false when _canReadonlyChange is not set.
    /// </summary>
    public bool GetReadonlyChanged()
    {
      if (!_canReadonlyChange)
        return false;

      IParameterBlock block = item as IParameterBlock;
      if (block == null)
        return false;

      // The parameter counts as readonly when the dependency tracker's WalkDown from its moniker
      // returns at least one entry.
      bool isReadonly = (OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveContext.BlockDependencyTracker
          .WalkDown(block.__Parameter.Moniker).Count > 0);

      if (isReadonly == _isReadonly)
        return false;

      _isReadonly = isReadonly;
      return true;
    }

    /// <summary>
    /// Gets a value indicating whether this instance is readonly.
    /// </summary>
    /// <value><c>true</c> if this instance is readonly; otherwise, <c>false</c>.</value>
    public bool IsReadonly
    {
      get 
      {
        // Returns the cached state; call GetReadonlyChanged first to refresh it.
        return this._isReadonly;
      }
    }

    /// <summary>
    /// Type of this parameter.
    /// </summary>
    public DimensionType Type
    {
      get
      {
        if (item == null)
          return DimensionType.Unitless;
        INumericalExpressionValue prim = item.__Parameter.Parameter.Value
          as INumericalExpressionValue;
        if (prim == null)
          return DimensionType.Unitless;

        // Only the ValueType read goes through RemoteObject; the value lookup above runs on the
        // calling thread.
        OblaLio.ViewModels.Script.PublishedUnits? type = RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, ()
          => prim.ValueType);

        return type.HasValue ? type.Value.GetExternal() : DimensionType.Unitless;
      }
    }

    /// <summary>
    /// Gets or sets the value of this parameter.
    /// </summary>
    public double Value
    {
      get
      {
        // Doesn't work for non-doubles
        if (item == null)
          return 0;
        INumericalExpressionValue numericValue = item.__Parameter.Parameter.Value
          as INumericalExpressionValue;

        if (numericValue == null)
          return 0;

        if (numericValue.Type != typeof(double))
          return 0;
        
        IExpressionBlock block = item;
        IParameterBlock pBlock = block as IParameterBlock;
        if (pBlock != null)
        {
          return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, ()
            =>
            {
              // The block is run before its value is looked up by name in the interpreter; a
              // missing name gives 0.
              pBlock.__Run();
              object val;
              if (!OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveContext.TryGetValueFromInterpreter(pBlock.__Name, out val))
                return 0.0;
              if (val is double)
                return (double)val;
              double temp;
              // A non-double result is parsed from its ToString text under the current culture, so
              // text such as "2.5" gives 2.5 and unparsable text gives 0.
              return double.TryParse(val.ToString(), out temp) ? temp : 0.0;
            });
        }
        return 0;
      }
      set
      {
        if (item == null)
          return;
        IScriptParameter scriptParameter = item.__Parameter.Parameter;
        if (scriptParameter == null)
          return;
        
        RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, ()
          =>
          {
            INumericalExpressionValue numerical = scriptParameter.Value as INumericalExpressionValue;
            // A value that is not numerical gives a null unit kind, and null is then passed to the
            // code generator as the value type.
            OblaLio.ViewModels.Script.PublishedUnits? optionType = numerical == null ? null : numerical.ValueType;
            ScriptValueType? valueType = optionType.HasValue
              ? OblaLio.ViewModels.Script.ScriptValueTypeHelper.GetInternal(optionType.Value)
              : (ScriptValueType?)null;
            // Code generated for the new double, typed by the parameter's current unit kind,
            // replaces the parameter's value within the active context.
            scriptParameter.TryReplaceValue(OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger
              .GenerateCodeForParameter(value, valueType),
              OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveContext);
          });
      }
    }
  }
}

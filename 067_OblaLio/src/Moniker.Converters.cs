/*
 * Lets the TypeDescriptor machinery turn an untyped moniker into a typed one for a requested
 * evaluation type. MonikerConverter targets the open IMoniker<> interface and
 * BasicMonikerConverter the open BasicMoniker<> class. Each converter tries its own target first
 * and then defers to its base, so BasicMonikerConverter still handles IMoniker<> requests before
 * reaching plain TypeConverter behaviour. Both pass the work to MonikerConverterHelper, which
 * either returns the value as it is or calls the moniker's ConvertToTypedMoniker<T> through
 * reflection.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using OblaLio.Collections;

namespace OblaLio
{
  internal class MonikerConverter : TypeConverter
  {
    /// <summary>
    /// Open generic IMoniker&lt;&gt;, taken from a closed form because it is compared against
    /// destinationType.GetGenericTypeDefinition(), which is always an open definition.
    /// </summary>
    private static readonly Type monikerInterfaceType = typeof(IMoniker<IEvaluation>).GetGenericTypeDefinition();
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      if (MonikerConverterHelper.CanConvertToMonikerType(context, destinationType, monikerInterfaceType))
      {
        return true;
      }
      return base.CanConvertTo(context, destinationType);

    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      // On failure TypeConverter.ConvertTo takes over; it converts to string through ToString and
      // otherwise throws NotSupportedException.
      if (TryConvertTo(value, destinationType, out object result)) { return result; }
      return base.ConvertTo(context, culture, value, destinationType);
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Error dumping")]
    private static bool TryConvertTo(object value, Type destinationType, out object result)
    {
      return MonikerConverterHelper.TryConvertTo<IMoniker>(value, destinationType, monikerInterfaceType, out result);
    }
  }

  internal class BasicMonikerConverter : MonikerConverter
  {
    /// <summary>
    /// Open generic BasicMoniker&lt;&gt;, compared the same way as the interface type in
    /// MonikerConverter.
    /// </summary>
    private static readonly Type basicMonikerType = typeof(BasicMoniker<IEvaluation>).GetGenericTypeDefinition();

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      if(MonikerConverterHelper.CanConvertToMonikerType(context, destinationType, basicMonikerType))
      {
        return true;
      }
      return base.CanConvertTo(context, destinationType);

    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (TryConvertTo(value, destinationType, out object result)) { return result; }
      // Falling back to MonikerConverter.ConvertTo means an IMoniker<T> destination is still tried
      // when the BasicMoniker<T> attempt fails.
      return base.ConvertTo(context, culture, value, destinationType);
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Error dumping")]
    private static bool TryConvertTo(object value, Type destinationType, out object result)
    {
      return MonikerConverterHelper.TryConvertTo<BasicMoniker>(value, destinationType, basicMonikerType, out result);
    }
  }

  internal static class MonikerConverterHelper
  {
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Error dumping")]
    internal static bool TryConvertTo<TMonikerBaseType>(object value, Type destinationType, Type monikerGenericType, out object result)  where TMonikerBaseType : class, IMoniker
    {
      Argument.IsNotNull(nameof(destinationType), destinationType);
      // Values of any other type are refused here, so the caller's base conversion runs.
      if (!(value is TMonikerBaseType typedMoniker))
      {
        return TryGetHelper.Failed(out result);
      }
      var monikerType = typedMoniker.GetType();
      // A value already of the requested type is returned unchanged without reflection, e.g. a
      // moniker implementing IMoniker<Foo> asked for as IMoniker<Foo>.
      if (destinationType.IsAssignableFrom(monikerType))
      {
        result = value;
        return true;
      }
      if (!destinationType.IsGenericType)
      {
        return TryGetHelper.Failed(out result);
      }
      // Only a destination built from monikerGenericType with a single IEvaluation-derived
      // argument is accepted: IMoniker<Foo> with Foo : IEvaluation gives evaluationType Foo, while
      // another generic definition or a non-evaluation argument ends in failure.
      var genericMonikerType = destinationType.GetGenericTypeDefinition();
      Type evaluationType = null;
      if (genericMonikerType == monikerGenericType)
      {
        if (value == null)
        {
          result = null;
          return true;
        }
        var args = destinationType.GetGenericArguments();
        if (args.Length == 1 && typeof(IEvaluation).IsAssignableFrom(args[0]))
        {
          evaluationType = args[0];
        }
      }
      if (evaluationType == null)
      {
        return TryGetHelper.Failed(out result);
      }
      try
      {
        // Looks up ConvertToTypedMoniker on the runtime type, including non-public and inherited
        // members, closes it over evaluationType and invokes it with no arguments; the returned
        // typed moniker becomes the result.
        var method = monikerType.GetMethod(nameof(Moniker.ConvertToTypedMoniker), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy).MakeGenericMethod(evaluationType);
        result = method.Invoke(value, EmptyArray<object>.Default);
      }
      catch (Exception e)
      {
        // Any exception, including the one raised when the lookup finds no such method, is logged
        // and turned into a false return so the converter can fall back to its base.
        Error.DumpException(e, $"Failed to create instance of type {destinationType}.");
        return TryGetHelper.Failed(out result);
      }
      return true;
    }

    /// <summary>
    /// Ignores context and returns true only for a non-null generic destination whose open
    /// definition equals monikerGenericType; the type argument is checked only later, by
    /// TryConvertTo.
    /// </summary>
    internal static bool CanConvertToMonikerType(ITypeDescriptorContext context, Type destinationType, Type monikerGenericType)
    {
      if (destinationType != null && destinationType.IsGenericType && destinationType.GetGenericTypeDefinition() == monikerGenericType)
      {
        return true;
      }
      return false;
    }
  }
}

/*
 * Wraps a MaterialFromXML library entry as a Material that the API can read but that cannot change
 * the library. Wrap and Unwrap convert between raw entries and wrappers, one at a time or as whole
 * collections. Name and Properties are read under RemoteObject read access. Density is parsed from
 * the "General.Density.Mass" property when that property exists. Library gives a fresh dictionary
 * through a LibraryMaterialStatic created on first use.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// Represents a material from the library that cannot edit the library
  /// </summary>
  [Wrapper(typeof(MaterialFromXML))]
  public class LibraryMaterial : Material
  {
    #region Wrapper and unwrappers

    [Extension(typeof(MaterialFromXML))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        // A subject of any other type makes the cast throw.
        return new LibraryMaterial((MaterialFromXML)subject);
      }
    }

    internal LibraryMaterial(MaterialFromXML subject)
      : base(subject)
    { }

    MaterialFromXML RawSubject
    {
      get { return (MaterialFromXML)base.RawSubject; }
    }

    MaterialFromXML Subject
    {
      get { return Unwrap("this", this); }
    }

    [return: NoSNWrapper(typeof(MaterialFromXML))]
    internal static LibraryMaterial Wrap(MaterialFromXML subject)
    {
      // Unlike DocumentMaterial.Wrap, no subject is replaced with null before wrapping.
      return (LibraryMaterial)Base.CreateWrapper(subject);
    }

    [return: NoSNWrapper(typeof(MaterialFromXML))]
    internal static ICollection<LibraryMaterial> Wrap(ICollection<MaterialFromXML> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    [return: NoSNWrapper(typeof(MaterialFromXML))]
    internal static IList<LibraryMaterial> Wrap(IList<MaterialFromXML> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    [return: NoSNWrapper(typeof(MaterialFromXML))]
    internal static MaterialFromXML Unwrap(string argName, [NoSNWrapper(typeof(MaterialFromXML))] 
        LibraryMaterial wrapper)
    {
      // A null wrapper yields null; otherwise the raw subject comes back with no deleted check.
      if (wrapper == null)
        return null;
      return wrapper.RawSubject;
    }

    [return: NoSNWrapper(typeof(MaterialFromXML))]
    internal static ICollection<MaterialFromXML> Unwrap(string argName,[NoSNWrapper(typeof(MaterialFromXML))] ICollection<LibraryMaterial> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    [return: NoSNWrapper(typeof(MaterialFromXML))]
    internal static IList<MaterialFromXML> Unwrap(string argName,[NoSNWrapper(typeof(MaterialFromXML))] IList<LibraryMaterial> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    #endregion

    #region Statics
    static LibraryMaterialStatic factory;
    static LibraryMaterialStatic Static
    {
      // Created on first access and reused afterwards.
      get { return factory ?? (factory = SingleCall.Create<LibraryMaterialStatic>()); }
    }
    #endregion

    #region StaticMethods

    /// <summary>
    /// Returns the user library
    /// </summary>
    public static LibraryMaterialDictionary Library
    {
      // Each read builds a new LibraryMaterialDictionary, so callers should keep the result rather
      // than read this repeatedly.
      get { return Static.Library; }
    }
    #endregion


    internal override MaterialProperties InternalProperties
    {
      get { return Subject.MaterialProperties; }
    }

    internal override bool TryGetDensity(out double density)
    {
      // Parses the property's value with its unit string. Without that property the method fails,
      // and DocumentMaterialStatic.CreateCopy then falls back to
      // BodyMaterial.UnknownMaterialDensity.
      var densityProperty = Subject.MaterialProperties.GetProperty("General.Density.Mass");
      if (densityProperty != null)
        return TryParseDensity(densityProperty.Value, densityProperty.UnitString, out density);
      else
        return TryGetHelper.Failed(out density);
    }

    internal override string MaterialName
    {
      [return: NoSNNominal()]
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Name); }
    }
    /// <summary>
    /// WARNING!
    /// Accessing this property fetches a remoted copy of the library's materials properties
    /// and thus should not be done if it would be possible to access the original
    /// in the current context. This is inefficient and uses more memory.
    /// </summary>
    public override MaterialPropertyDictionary Properties
    {
      [return: NoSNRemoteValue()]
      get
      {
        // Each access builds a new dictionary from the subject's current properties.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new MaterialPropertyDictionary(Subject.MaterialProperties));
      }
    }
  }
}

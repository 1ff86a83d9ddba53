using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Api.V19.Display;
using OblaLio.Collections;
using OblaLio.Display;
using OblaLio.Numeric;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// Represents a material in the document that is editable
  /// </summary>
  [Wrapper(typeof(IMaterial))]
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public class DocumentMaterial : Material, IHasDocument, IDeletable
  {
    #region "Wrappers and unwrappers"

    /// <summary>
    /// Registered as the wrapper factory for IMaterial, so document materials are wrapped as
    /// DocumentMaterial.
    /// </summary>
    [Extension(typeof(IMaterial))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new DocumentMaterial((IMaterial)subject);
      }
    }

    internal DocumentMaterial(IMaterial subject)
      : base(subject)
    { }

    IMaterial RawSubject
    {
      get { return (IMaterial)base.RawSubject; }
    }

    IMaterial Subject
    {
      // Goes through Unwrap, so any member using Subject throws once the material is deleted.
      // RawSubject does not check this.
      get { return Unwrap("this", this); }
    }

    [return: NoSNWrapper(typeof(OblaLio.IMaterial))]
    [return: NoSNNominal]
    internal static DocumentMaterial Wrap(OblaLio.IMaterial subject)
    {
      // Implicit materials are wrapped as null, so callers never receive a wrapper for them.
      if (subject != null && subject.IsImplicit)
        subject = null;
      return (DocumentMaterial)Base.CreateWrapper(subject);
    }

    [return: NoSNWrapper(typeof(OblaLio.IMaterial))]
    internal static ICollection<DocumentMaterial> Wrap(ICollection<OblaLio.IMaterial> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    [return: NoSNWrapper(typeof(OblaLio.IMaterial))]
    internal static IList<DocumentMaterial> Wrap(IList<OblaLio.IMaterial> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    [return: NoSNWrapper(typeof(OblaLio.IMaterial))]
    internal static IMaterial Unwrap(string argName,[NoSNWrapper(typeof(OblaLio.IMaterial))] DocumentMaterial wrapper)
    {
      if (wrapper == null)
        return null;
      IMaterial nominal = wrapper.RawSubject;
      // A deleted material is rejected with an argument error naming argName.
      if (nominal.IsDeleted)
        throw Argument.ObjectIsNotDeletedViolation(argName);
      return nominal;
    }

    [return: NoSNWrapper(typeof(OblaLio.IMaterial))]
    internal static ICollection<IMaterial> Unwrap(string argName,[NoSNWrapper(typeof(OblaLio.IMaterial))] ICollection<DocumentMaterial> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    [return: NoSNWrapper(typeof(OblaLio.IMaterial))]
    internal static IList<IMaterial> Unwrap(string argName,[NoSNWrapper(typeof(OblaLio.IMaterial))] IList<DocumentMaterial> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }
    #endregion "Wrappers and unwrappers"

    #region Material properties
    static OblaLio.MaterialProperty materialModel;

    static OblaLio.MaterialProperty MaterialModel
    {
      // The default "General.Model" entry is created lazily and shared. Callers clone it before
      // storing it.
      get { return materialModel ?? (materialModel = new OblaLio.MaterialProperty("General.Model", "Material Model", null, "Standard", false)); }
    }
    #endregion

    #region Statics 

    static DocumentMaterialStatic factory;

    static DocumentMaterialStatic Static
    {
      // The static helper is created once on first use.
      get { return factory ?? (factory = SingleCall.Create<DocumentMaterialStatic>()); }
    }
    #endregion

    #region Static Methods

    /// <summary>
    /// Creates a material in the document with the specified name and density
    /// </summary>
    /// <param name="doc"></param>
    /// <param name="name"></param>
    /// <exception cref="OblaLio.ArgumentStringIsEmptyException"><paramref name="name"/> is empty.</exception>
    /// <exception cref="OblaLio.ArgumentStringIsNotTrimmedException"><paramref name="name"/> contains leading or trailing whitespace.</exception>
    /// <exception cref="System.ArgumentException">A material with name <paramref name="name"/> already exists in <paramref name="doc"/>.</exception>
    /// <exception cref="System.ArgumentException">The density <paramref name="density"/> is not positive.</exception>
    public static DocumentMaterial Create(Document doc, string name, double density)
    {
      return Static.Create(doc, name, density);
    }
    /// <summary>
    /// Copies a Material into a new material document with the same name, non-transfer properties, and sets the material property "General.Density.Mass" to the same value as Material.Density property
    /// </summary>
    /// <param name="doc">The document to add the material to</param>
    /// <param name="material">The library material to copy</param>
    /// <exception cref="System.ArgumentNullException"><paramref name="doc"/> is null</exception>
    /// <exception cref="System.ArgumentNullException"><paramref name="material"/> is null</exception>
    /// <exception cref="System.ArgumentException">A material with name <paramref name="material"/>.name already exists in <paramref name="doc"/>.</exception>
    public static DocumentMaterial Copy(Document doc, Material material)
    {
      return Static.CreateCopy(doc, material);
    }
    #endregion

    internal override MaterialProperties InternalProperties
    {
      get { return Subject.MaterialProperties; }
    }


    internal override bool TryGetDensity(out double density)
    {
      // Material.Density is never going to fail
      density = Density;
      return true;
    }
    /// <summary>
    /// Gets or sets the name of the material
    /// </summary>
    /// <exception cref="System.ArgumentException">A material with name <paramref name="value"/> already exists in the document.</exception>
    public string Name
    {
      get { return MaterialName; }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
        {
          // The name is checked against the document's materials inside the same write access as
          // the rename. A name already in use throws, including the material's own current name.
          if (Document.Materials.ContainsKey(value))
            throw NameAlreadyExists("value", value);
          Subject.Name = value;
        });
      }
    }
    /// <summary>
    /// A material with name already exists in 
    /// </summary>
    /// <param name="name">The name that already exists</param>
    /// <returns>An exception</returns>
    internal static Exception NameAlreadyExists(string argName, string name)
    {
      return new ArgumentException(string.Format("A material already exists with the name {0}.", StringHelper.Quote(name)), argName);
    }
    internal override string MaterialName
    {
      [return: NoSNNominal()]
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Name); }
    }

    /// <summary>
    /// Indicates whether the material represents a fluid
    /// </summary>
    public bool IsFluid
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsFluid); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Subject.IsFluid = value); }
    }
    /// <summary>
    /// Gets or sets the density of the material using the document units
    /// </summary>
    /// <exception cref="System.ArgumentException">value is not positive.</exception>
    public double Density
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Density); }
      set
      {
        // Validation runs before any write, so a non-positive value leaves the material unchanged.
        ValidateDensity("value", value);
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
        {
          Subject.Density = value;
          var property = Subject.MaterialProperties.GetProperty("General.Density.Mass");
          // The mass-density property is updated only if the material already has it. The value is
          // converted with the default units' density factor and stored as text.
          if (property != null)
          {
            var units = OblaLio.Numeric.Units.Default;
            double str = value * units.DensityFactor;
            SetProperty(new OblaLio.MaterialProperty(property.Prop, property.Name, units.DensitySymbol, str.ToString(), true));
          }
        });
      }
    }
    /// <summary>
    /// Validates the density
    /// </summary>
    /// <param name="arg">the density</param>
    /// <exception cref="System.ArgumentException">The value of <paramref name="arg"/> was not greater than zero.</exception>
    internal static void ValidateDensity(string argName, double arg)
    {
      // NaN fails this comparison, so it is rejected along with zero and negative values.
      if (arg > 0)
        return;
      throw new ArgumentException("Density must be positive.", argName);
    }
    /// <summary>
    /// WARNING!
    /// Accessing this property fetches a remoted copy of the document's properties
    /// and thus should not be done if it would be possible to access the original
    /// in the current context. This is inefficient and uses more memory.
    /// </summary>
    public override MaterialPropertyDictionary Properties
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new MaterialPropertyDictionary(Subject.MaterialProperties));
      }
    }

    /// <summary>
    /// Sets the material property given
    /// </summary>
    /// <param name="property">The <see cref="MaterialProperty"/> to change</param>    
    /// <exception cref="System.ArgumentException">The value of <paramref name="property"/>.Value could not be parsed to a double.</exception>
    public void SetProperty(MaterialProperty property)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        // For the mass-density entry, the value is parsed with its units into the Density field
        // before the property is stored. A parse failure throws before anything changes.
        if (property.Id == "General.Density.Mass")
        {
          double density;
          if (!TryParseDensity(property.Value.ToString(), property.Units, out density))
            throw new ArgumentException("Could not parse density.", "property");
          Subject.Density = density;
        }
        SetProperty(new global::OblaLio.MaterialProperty(property.Id, property.DisplayName, property.Units, property.Value.ToString(), true));
      });
    }
    /// <summary>
    /// Must run inside a write access. Works on a copy, so the material's properties are replaced
    /// in one assignment.
    /// </summary>
    void SetProperty(OblaLio.MaterialProperty property)
    {
      IMaterial str = Subject;
      MaterialProperties materialProperty = new MaterialProperties(str.MaterialProperties);
      // A material with no properties first gets the default model entry, so a stored list is
      // never just the one new property.
      if (materialProperty.ListCopy.Count == 0)
        materialProperty.SetProperty(MaterialModel.Clone(), true);
      materialProperty.SetProperty(property, true);
      str.MaterialProperties = materialProperty;
    }
    /// <summary>
    /// Removes a material property by Id from a document.
    /// </summary>
    /// <param name="id">the Id of the property to be removed</param>
    /// <exception cref="System.ArgumentNullException"><paramref name="id"/> is null</exception>    
    /// <returns>true if the material had the property</returns>
    public bool RemoveProperty(string id)
    {
      // Null and empty ids are rejected before the write access is taken.
      Argument.StringIsNotEmpty("id", id);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        IMaterial material = Subject;
        MaterialProperties materialPropertyList = material.MaterialProperties;
        OblaLio.MaterialProperty tokenNamed = materialPropertyList.GetProperty(id);
        if (tokenNamed == null)
          return false;
        List<OblaLio.MaterialProperty> materialProperties = materialPropertyList.ListCopy;
        materialProperties.Remove(tokenNamed);
        // When only the model entry is left, the whole list is cleared. This pairs with SetProperty
        // adding the model entry to an empty list, so no lone model entry is kept.
        if (materialProperties.Count == 1 && materialProperties[0].Prop == MaterialModel.Prop)
          materialProperties.Clear();
        material.MaterialProperties = new MaterialProperties(materialProperties.ToArray());
        return true;
      });
    }

    /// <summary>
    /// Returns the document containing this material
    /// </summary>
    public Document Document
    {
      [return: NoSNWrapper(typeof(Document))]
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V19.Document.Wrap(RawSubject.Context.Document)); }
    }

    /// <summary>
    /// Marks a material as deleted
    /// This should not be done if the parts, bodies, or components to which this material belongs are not also deleted
    /// Gets the IsDeleted status
    /// Retrieving the DocumentMaterial from Document.Materials will be null if it has been deleted
    /// cached versions will not have deleted populated correctly
    /// </summary>
    public void Delete()
    {
      // Deleting makes the wrapper unusable. Members that go through Subject throw, while
      // IsDeleted reads RawSubject and still works.
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Subject.Delete());
    }

    /// <summary>
    /// Returns whether the object has been deleted.
    /// </summary>
    public new bool IsDeleted
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => RawSubject.IsDeleted); }
    }
  }
}

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Api.V23.Display;
using OblaLio.Collections;
using OblaLio.Display;
using OblaLio.Numeric;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Represents a material in the document that is editable
  /// </summary>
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

    internal static DocumentMaterial Wrap(OblaLio.IMaterial subject)
    {
      // Implicit materials are wrapped as null, so callers never receive a wrapper for them.
      if (subject != null && subject.IsImplicit)
        subject = null;
      return (DocumentMaterial)Base.CreateWrapper(subject);
    }

    internal static IMaterial Unwrap(string argName,DocumentMaterial wrapper)
    {
      if (wrapper == null)
        return null;
      IMaterial nominal = wrapper.RawSubject;
      // A deleted material is rejected with an argument error naming argName.
      if (nominal.IsDeleted)
        throw Argument.ObjectIsNotDeletedViolation(argName);
      return nominal;
    }

    #endregion "Wrappers and unwrappers"
    #region Material properties
    #endregion
    #region Statics 
    #endregion
    #region Static Methods
    #endregion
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
    /// <summary>
    /// Whether the material is a fluid.
    /// </summary>
    public bool IsFluid
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsFluid); }
    }

    internal override string MaterialName
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Name); }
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
    /// Returns the document containing this material
    /// </summary>
    public Document Document
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.Document.Wrap(RawSubject.Context.Document)); }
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

using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Represents a modifiable material in a document.
    /// </summary>
    public class DocumentMaterial : Material, IHasDocument, IDeletable
    {
        /// <summary>
        /// Lazily created once and shared by all instances; it is cloned before each insertion.
        /// </summary>
        private static global::OblaLio.MaterialProperty materialModel;
        private static DocumentMaterialStatic factory;

        internal DocumentMaterial(IMaterial subject)
            : base(subject)
        {
        }


        /// <summary>
        /// The wrapped material without the deletion check, for members that must still work after
        /// Delete.
        /// </summary>
        private IMaterial RawSubject
        {
            get
            {
                return (IMaterial)base.RawSubject;
            }
        }


        /// <summary>
        /// Throws if the material has been deleted.
        /// </summary>
        private IMaterial Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }

        #region Implementation

        internal static DocumentMaterial Wrap(IMaterial subject)
        {
            // Implicit materials are wrapped as null, so callers never get a wrapper for them.
            if (subject != null && subject.IsImplicit)
                subject = null;
            return (DocumentMaterial)CreateWrapper(subject);
        }


        internal static ICollection<DocumentMaterial> Wrap(ICollection<IMaterial> subjects)
        {
            return subjects.ToArray(delegate (IMaterial subject) { return Wrap(subject); });
        }


        internal static IList<DocumentMaterial> Wrap(IList<IMaterial> subjects)
        {
            return CollectionHelper.ToArray(subjects, delegate (IMaterial subject) { return Wrap(subject); });
        }


        /// <summary>
        /// A null wrapper gives null, while a wrapper for a deleted material throws with the given
        /// argument name.
        /// </summary>
        internal static IMaterial Unwrap(string argName, DocumentMaterial wrapper)
        {
            if (wrapper == null)
                return default(IMaterial);
            var subject = wrapper.RawSubject;
            if (subject.IsDeleted)
                throw Argument.ObjectIsNotDeletedViolation(argName);
            return subject;
        }


        internal static ICollection<IMaterial> Unwrap(string argName, ICollection<DocumentMaterial> wrappers)
        {
            return wrappers.ToArray(delegate (DocumentMaterial wrapper) { return Unwrap(argName, wrapper); });
        }


        internal static IList<IMaterial> Unwrap(string argName, IList<DocumentMaterial> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate (DocumentMaterial wrapper) { return Unwrap(argName, wrapper); });
        }


        private static global::OblaLio.MaterialProperty MaterialModel
        {
            get
            {
                return materialModel ?? (materialModel = new global::OblaLio.MaterialProperty("General.Model", "Material Model", null, "Standard", false));
            }
        }

        #endregion

        private static DocumentMaterialStatic Static
        {
            get
            {
                return factory ?? (factory = SingleCall.Create<DocumentMaterialStatic>());
            }
        }

        #region Static Methods

        /// <summary>
        /// Creates a new material with the supplied name and density.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="density"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException">The name is not unique within the document.</exception>
        /// <exception cref="ArgumentException">The density is not positive.</exception>
        public static DocumentMaterial Create(Document doc, string name, double density)
        {
            return Static.Create(doc, name, density);
        }


        /// <summary>
        /// Creates a new material that is a copy of the supplied material. The name of the new material must not be the name of another new material.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="material"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException">The name of the new material is not unique within the document.</exception>
        public static DocumentMaterial Copy(Document doc, Material material)
        {
            return Static.CreateCopy(doc, material);
        }

        #endregion
        internal override MaterialProperties InternalProperties
        {
            get
            {
                return Subject.MaterialProperties;
            }
        }

        /// <summary>
        /// A document material always has a density, so this never fails.
        /// </summary>
        internal override bool TryGetDensity(out double density)
        {
            density = Density;
            return true;
        }

        #region Instance
        #region Metadata

        /// <summary>
        /// Gets or sets the name of the material.
        /// </summary>
        /// <exception cref="ArgumentException">The name is not unique within the document.</exception>
        public string Name
        {
            get
            {
                return MaterialName;
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                                                                                              {
                                                                                                  // The check runs inside the write access, so the
                                                                                                  // uniqueness test and the rename happen together;
                                                                                                  // renaming to the material's own current name also
                                                                                                  // throws.
                                                                                                  if (Document.Materials.ContainsKey(value))
                                                                                                      throw NameAlreadyExists("value", value);
                                                                                                  Subject.Name = value;
                                                                                              });
            }
        }

        /// <summary>
        /// Exception thrown when a new material with an existing name is created
        /// </summary>
        /// <param name="argName"></param>
        /// <param name="name"></param>
        internal static System.Exception NameAlreadyExists(string argName, string name)
        {
            return new System.ArgumentException($"A material already exists with the name {StringHelper.Quote(name)}.", argName);
        }

        internal override string MaterialName
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Name; });
            }
        }

        /// <summary>
        /// Gets or sets whether the material is a Fluid
        /// </summary>
        public bool IsFluid
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsFluid; });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.IsFluid = value; });
            }
        }

        /// <summary>
        /// Gets or sets the density of the material.
        /// </summary>
        /// <exception cref="ArgumentException">The density is not positive.</exception>
        public double Density
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           delegate { return Subject.Density; });
            }
            set
            {
                // Validated before the write access is taken, so a bad value never reaches the
                // document.
                ValidateDensity("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                                     delegate
                                     {
                                         Subject.Density = value;
                                         // The stored density property is updated only when it
                                         // already exists; it is written in the default display
                                         // units, for example 1 multiplied by DensityFactor.
                                         var mp = Subject.MaterialProperties.GetProperty("General.Density.Mass");
                                         if (mp != null)
                                         {
                                             var convertedValue = value * Numeric.Units.Default.DensityFactor;
                                             SetProperty(new global::OblaLio.MaterialProperty(mp.Prop, mp.Name,
                                                 Numeric.Units.Default.DensitySymbol, convertedValue.ToString(),
                                                 true));
                                         }
                                     });
            }
        }


        internal static void ValidateDensity(string argName, double arg)
        {
            // Written as not greater than zero so that NaN is also rejected.
            if (!(arg > 0))
                throw new System.ArgumentException("Density must be positive.", argName);
        }

        #region Properties

        /// <summary>
        /// Gets a dictionary mapping string IDs to the corresponding properties of the material.
        /// </summary>
        public override MaterialPropertyDictionary Properties
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           delegate { return new MaterialPropertyDictionary(Subject.MaterialProperties); });
            }
        }

        /// <summary>
        /// Sets the specified property. To remove a property use <see cref="RemoveProperty"/>.
        /// </summary>
        /// <param name="property"></param>
        public void SetProperty(MaterialProperty property)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                                                                                         {
                                                                                             // A density property sets the material's density
                                                                                             // from its parsed value first, so the numeric field
                                                                                             // and the property list stay in step; an unparsable
                                                                                             // value throws before anything changes.
                                                                                             if (property.Id == "General.Density.Mass")
                                                                                             {
                                                                                                 double value;
                                                                                                 if (!TryParseDensity(property.Value.ToString(), property.Units, out value))
                                                                                                     throw new System.ArgumentException("Could not parse density.", nameof(property));

                                                                                                 Subject.Density = value;
                                                                                             }

                                                                                             SetProperty(new global::OblaLio.MaterialProperty(property.Id, property.DisplayName, property.Units, property.Value.ToString(), true));
                                                                                         });
        }


        /// <summary>
        /// Works on a copy and assigns it back, so the material sees a single replacement; an empty
        /// list first gets the read-only material model entry.
        /// </summary>
        private void SetProperty(global::OblaLio.MaterialProperty property)
        {
            var subject = Subject;
            var properties = new MaterialProperties(subject.MaterialProperties);
            if( properties.ListCopy.Count == 0 )
                properties.SetProperty( MaterialModel.Clone(), true );
            properties.SetProperty(property, true);

            subject.MaterialProperties = properties;
        }

        /// <summary>
        /// Removes a user-defined property from the material. The properties defined in the material library cannot be removed.
        /// </summary>
        /// <returns>true if the specifed property was removed, false if the specified property is not a member of the properties.</returns>
        /// <param name="id">The identifier of the property to remove.</param>
        public bool RemoveProperty(string id)
        {
            // Empty ids are rejected before taking write access.
            Argument.StringIsNotEmpty(nameof(id), id);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                                                                                              {
                                                                                                  var subject = Subject;
                                                                                                  var properties = subject.MaterialProperties;

                                                                                                  var mp = properties.GetProperty(id);
                                                                                                  if (mp == null)
                                                                                                      return false;

                                                                                                  var list = properties.ListCopy;
                                                                                                  list.Remove(mp);

                                                                                                  // When only the material-model entry added by
                                                                                                  // SetProperty remains after removal, the list is
                                                                                                  // emptied; a later SetProperty adds that entry again.
                                                                                                  if (list.Count == 1 && list[0].Prop == MaterialModel.Prop)
                                                                                                      list.Clear();

                                                                                                  subject.MaterialProperties = new MaterialProperties(list.ToArray());
                                                                                                  return true;
                                                                                              });
        }
        #endregion

        #endregion
        #region Resources

        /// <summary>
        /// Gets the document where this material lives.
        /// </summary>
        public Document Document
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           delegate { return Document.Wrap(RawSubject.Context.Document); });
            }
        }

        #endregion

        #region Deletable

        /// <summary>
        /// Deletes this object from the document.
        /// Contents that are subordinate to the object are also deleted.
        /// </summary>
        public void Delete()
        {
            RemoteObject.Execute(RemoteObject.Access.Write,
                                 RemoteObject.UseThread.Any, delegate { Subject.Delete(); });
        }


        /// <summary>
        /// Indicates whether this object has been deleted from the document.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           delegate { return RawSubject.IsDeleted; });
            }
        }
        #endregion
        #region Wrapper Creator

        /// <summary>
        /// Registered for IMaterial so that CreateWrapper builds a DocumentMaterial for document
        /// materials.
        /// </summary>
        [Extension(typeof(IMaterial))]
        internal class Creator : WrapperCreator<object, Base>
        {
            #region WrapperCreator<IMaterial,DocumentMaterial> Members

            public override Base CreateWrapper(object subject)
            {
                return new DocumentMaterial((IMaterial)subject);
            }

            #endregion
        }
        #endregion
    }

    #endregion
    #region MaterialHelper

    internal static class MaterialHelper
    {
        /// <summary>
        /// A null material passes, and any other material must share the subject's context.
        /// </summary>
        public static void CheckContext(global::OblaLio.IHasMaterial subject, IMaterial material, string argName)
        {
            if (material != null && material.Context != subject.Context)
                throw new System.ArgumentException("The material does belong to the correct document.", argName);
        }
    }

    #endregion
}

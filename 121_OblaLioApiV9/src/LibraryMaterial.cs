/*
 * Exposes a read-only material from an installed library by wrapping a MaterialFromXML. Reads go
 * through Subject, which unwraps without any deleted check, and the name and property reads run
 * under RemoteObject read access. TryGetDensity derives a density from the General.Density.Mass
 * property; DocumentMaterialStatic.CreateCopy relies on it when copying a library material into a
 * document. Wrappers are built by the nested Creator, which is registered for MaterialFromXML
 * subjects.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Numeric;


namespace OblaLio.Api.V9
{
    /// <summary>
    /// Represents a read-only material in the Material Library.
    /// They are defined in libraries installed with the application.
    /// </summary>
    public class LibraryMaterial : Material
    {
        /// <summary>
        /// Created lazily by the Static property, then shared by every LibraryMaterial.
        /// </summary>
        private static LibraryMaterialStatic factory;

        internal LibraryMaterial(MaterialFromXML subject)
            : base(subject)
        {
        }


        private MaterialFromXML RawSubject
        {
            get
            {
                return (MaterialFromXML)base.RawSubject;
            }
        }


        private MaterialFromXML Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }

        #region Implementation

        /// <summary>
        /// The wrapper comes from CreateWrapper, which uses the registered Creator. Unlike
        /// DocumentMaterial.Wrap, no subject is replaced by null here.
        /// </summary>
        internal static LibraryMaterial Wrap(MaterialFromXML subject)
        {
            return (LibraryMaterial)CreateWrapper(subject);
        }


        internal static ICollection<LibraryMaterial> Wrap(ICollection<MaterialFromXML> subjects)
        {
            return subjects.ToArray(delegate (MaterialFromXML subject) { return Wrap(subject); });
        }


        internal static IList<LibraryMaterial> Wrap(IList<MaterialFromXML> subjects)
        {
            return CollectionHelper.ToArray(subjects, delegate (MaterialFromXML subject) { return Wrap(subject); });
        }


        /// <summary>
        /// Returns null for a null wrapper and otherwise returns the raw subject directly, because
        /// library materials are not checked for deletion.
        /// </summary>
        internal static MaterialFromXML Unwrap(string argName, LibraryMaterial wrapper)
        {
            if (wrapper == null)
                return default(MaterialFromXML);
            var subject = wrapper.RawSubject;
            return subject;
        }


        internal static ICollection<MaterialFromXML> Unwrap(string argName, ICollection<LibraryMaterial> wrappers)
        {
            return wrappers.ToArray(delegate (LibraryMaterial wrapper) { return Unwrap(argName, wrapper); });
        }


        internal static IList<MaterialFromXML> Unwrap(string argName, IList<LibraryMaterial> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate (LibraryMaterial wrapper) { return Unwrap(argName, wrapper); });
        }

        #endregion
        /// <summary>
        /// The first access creates the LibraryMaterialStatic through SingleCall.Create and caches
        /// it in factory.
        /// </summary>
        private static LibraryMaterialStatic Static
        {
            get
            {
                return factory ?? (factory = SingleCall.Create<LibraryMaterialStatic>());
            }
        }

        #region Static Methods

        /// <summary>
        /// A dictionary of materials in the library.
        /// </summary>
        public static LibraryMaterialDictionary Library
        {
            get
            {
                // Each read yields a new LibraryMaterialDictionary from LibraryMaterialStatic.
                return Static.Library;
            }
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
        /// Parses the value and unit string of General.Density.Mass through TryParseDensity.
        /// Without that property it reports failure, and CreateCopy then falls back to
        /// BodyMaterial.UnknownMaterialDensity.
        /// </summary>
        internal override bool TryGetDensity(out double density)
        {
            var mp = Subject.MaterialProperties.GetProperty("General.Density.Mass");
            if (mp != null)
                return TryParseDensity(mp.Value, mp.UnitString, out density);
            return TryGetHelper.Failed(out density);
        }

        internal override string MaterialName
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Name; });
            }
        }

        #region Properties
        /// <summary>
        /// Gets a dictionary of material properties.
        /// </summary>
        public override MaterialPropertyDictionary Properties
        {
            get
            {
                // A new dictionary is built over the subject's properties on each read, under read
                // access.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           delegate { return new MaterialPropertyDictionary(Subject.MaterialProperties); });
            }
        }
        #endregion

        #region Wrapper Creator

        /// <summary>
        /// The Extension attribute ties this creator to MaterialFromXML subjects, which is how
        /// CreateWrapper produces LibraryMaterial wrappers.
        /// </summary>
        [Extension(typeof(MaterialFromXML))]
        internal class Creator : WrapperCreator<object, Base>
        {
            #region WrapperCreator<MaterialFromXML,LibraryMaterial> Members

            public override Base CreateWrapper(object subject)
            {
                return new LibraryMaterial((MaterialFromXML)subject);
            }

            #endregion
        }
        #endregion
    }
}

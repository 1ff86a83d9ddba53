using System;
using System.Collections.Generic;
using System.Reflection;

namespace OblaLio
{
    /// <summary>
    /// THe purpose of the Extension Manager is to handle type-safe subtyping relationships for the OblaLio object graph.
    /// E.g.:  suggestions are an Extension of an entity rule for an IREntity.
    /// </summary>
    /// <typeparam name="TSubject"></typeparam>
    /// <typeparam name="TExtension"></typeparam>
    public class ExtensionManager<TSubject, TExtension> where TSubject : class
    {
        private readonly Dictionary<System.Type, TExtension> typeToExtension = new Dictionary<System.Type, TExtension>();
        private readonly Dictionary<System.Type, TExtension> cachedExtensions = new Dictionary<System.Type, TExtension>();

        //Contract:  must do these.
        /// <summary>
        /// the person subscribing to the extension must tag the extension declaration
        /// with the type of the subject, i.e. [Extension(typeof(Array2))]
        /// </summary>
        /// <param name="extension"></param>
        public void AddExtension( TExtension extension )
        {
            // The extension class must carry ExtensionAttribute; its SubjectType becomes the key.
            ExtensionAttribute att = extension.GetType().GetCustomAttribute<ExtensionAttribute>();
            this.AddExtension( att.SubjectType,	extension );
        }

        public void AddExtension( System.Type subjectType, TExtension extension )
        {
            // Setting the same subject type again replaces the earlier extension.
            lock( this.typeToExtension )
            {
                this.typeToExtension[subjectType] = extension;
                this.cachedExtensions.Clear();
            }
        }

        public void AddExtension<TType>( TExtension extension ) where TType : TSubject
        {
            AddExtension( typeof( TType ), extension );
        }

        /// <summary>
        /// Finds the first extension from the array that matches the supplied subject
        /// </summary>
        /// <param name="subject">sujbect to match</param>
        /// <returns>first match in the array else null</returns>
        public TExtension GetExtension( TSubject subject )
        {
            return this.GetExtension( subject.GetType() );
        }

        /// <summary>
        /// Finds the first extension from the array that matches the supplied subject
        /// </summary>
        /// <param name="subject">sujbect to match</param>
        /// <returns>first match in the array else null</returns>
        public TExtension GetExtension( System.Type subjectType )
        {
            // Lookups can write to the cache, so the whole lookup runs under the lock.
            lock( this.typeToExtension )
            {
                TExtension extension;
                if( !this.typeToExtension.TryGetValue( subjectType, out extension ) && !this.cachedExtensions.TryGetValue( subjectType, out extension ) )
                {
                    // find the first assignable type
                    System.Type tMatch = null;
                    foreach( KeyValuePair<System.Type, TExtension> kvp in this.typeToExtension )
                    {
                        // Among keys assignable from the subject, the most derived one wins. For
                        // example, with keys for a base class and a subclass, a sub-subclass gets
                        // the subclass's extension.
                        if( kvp.Key.IsAssignableFrom( subjectType ) )
                        {
                            if( tMatch == null || tMatch.IsAssignableFrom( kvp.Key ) )
                            {
                                tMatch = kvp.Key;
                                extension = kvp.Value;
                            }
                        }
                    }

                    // cache this type
                    this.cachedExtensions[subjectType] = extension;
                }

                return extension;
            }
        }
    }

    /// <summary>
    /// Use this extension to tag the extension with the subject type of the extension.
    /// This allows for clean casting for extensions.
    /// E.g.:  Extension.GetExtension(surface) could return the extension for either an object3 or an IRSurface whichever was closer in the class hierarchy.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class )]
    public class ExtensionAttribute : Attribute
    {
        readonly System.Type subjectType;

        public ExtensionAttribute( System.Type subjectType )
        {
            this.subjectType = subjectType;
        }

        public System.Type SubjectType
        {
            get
            {
                return this.subjectType;
            }
        }
    }
}

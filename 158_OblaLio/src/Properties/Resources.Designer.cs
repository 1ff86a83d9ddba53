namespace OblaLio.Properties {
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to The abstract member {0} was called on {1}; the derived type must implement it..
        /// </summary>
        internal static string AbstractMemberCalledException {
            get {
                return ResourceManager.GetString("AbstractMemberCalledException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The collection is empty..
        /// </summary>
        internal static string CollectionIsEmptyException {
            get {
                return ResourceManager.GetString("CollectionIsEmptyException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The path name is not valid..
        /// </summary>
        internal static string InvalidPathNameException {
            get {
                return ResourceManager.GetString("InvalidPathNameException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items in this list cannot be modified directly..
        /// </summary>
        internal static string ItemsInThisListCannotBeModifiedDirectlyException {
            get {
                return ResourceManager.GetString("ItemsInThisListCannotBeModifiedDirectlyException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The collection has more than one member..
        /// </summary>
        internal static string MoreThanOneMemberException {
            get {
                return ResourceManager.GetString("MoreThanOneMemberException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document was not completely loaded..
        /// </summary>
        internal static string NotCompletelyLoaded {
            get {
                return ResourceManager.GetString("NotCompletelyLoaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document was not completely loaded when it was saved..
        /// </summary>
        internal static string NotCompletelyLoadedSaved {
            get {
                return ResourceManager.GetString("NotCompletelyLoadedSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is not implemented for {1}..
        /// </summary>
        internal static string NotImplementedException {
            get {
                return ResourceManager.GetString("NotImplementedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is not supported for {1}..
        /// </summary>
        internal static string NotSupportedException {
            get {
                return ResourceManager.GetString("NotSupportedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} cannot be called on a read-only object..
        /// </summary>
        internal static string ReadOnlyMemberCalledException {
            get {
                return ResourceManager.GetString("ReadOnlyMemberCalledException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The string must not be empty or null..
        /// </summary>
        internal static string StringEmptyOrNullException {
            get {
                return ResourceManager.GetString("StringEmptyOrNullException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected case in {0}..
        /// </summary>
        internal static string UnexpectedCaseException {
            get {
                return ResourceManager.GetString("UnexpectedCaseException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected case in {0}: {1}.
        /// </summary>
        internal static string UnexpectedCaseExceptionFormatString {
            get {
                return ResourceManager.GetString("UnexpectedCaseExceptionFormatString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} must be different than {1}..
        /// </summary>
        internal static string ValueMustBeDifferentThanException {
            get {
                return ResourceManager.GetString("ValueMustBeDifferentThanException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value must be greater than {0}..
        /// </summary>
        internal static string ValueMustBeGreaterThanException {
            get {
                return ResourceManager.GetString("ValueMustBeGreaterThanException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The type {0} cannot be serialized to XML: it has no parameterless constructor..
        /// </summary>
        internal static string XmlParameterlessConstructorException {
            get {
                return ResourceManager.GetString("XmlParameterlessConstructorException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The type {0} in assembly {1} cannot be serialized to XML: it is not marked serializable..
        /// </summary>
        internal static string XmlSerializableTypeException {
            get {
                return ResourceManager.GetString("XmlSerializableTypeException", resourceCulture);
            }
        }
    }
}

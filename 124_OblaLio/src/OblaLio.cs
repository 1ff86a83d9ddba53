namespace OblaLio {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using OblaLio.Collections;

    #region Nom\Bom\Column\BomColumnProperty.cs
    /// <summary>
    /// Holds exactly one source for a column value: a built-in document property or a custom
    /// property by name. Each constructor sets at most one of the two, and the parameterless
    /// constructor leaves both unset.
    /// </summary>
    [Serializable]
    public class BomColumnProperty : ExtensibleData, IBomColumnProperty, ICloneable<IBomColumnProperty>, System.ICloneable
    {
        public BomColumnProperty(DocumentPropertyName documentPropertyName)
        {
            this.documentPropertyName = documentPropertyName;
        }

        public BomColumnProperty(string customDocumentPropertyName)
        {
            this.customDocumentPropertyName = customDocumentPropertyName;
        }

        public BomColumnProperty()
        {
        }

        /// <summary>
        /// Only item number, part number and quantity count as standard. An unknown enum value is
        /// never standard, even if it would compare equal to one of them.
        /// </summary>
        public static bool IsStandardColumnType(ExtensibleEnum<BomColumnType> type)
        {
            if (type.HasUnknownValue) return false;
            if (type == BomColumnType.ItemNumber || type == BomColumnType.PartNumber || type == BomColumnType.Qty)
                return true;
            return false;
        }

        public bool IsUnknownProperty
        {
            get { return false; }
        }

        /// <summary>
        /// Standard columns take their values from the column type itself, so any property assigned
        /// to such a column is ignored.
        /// </summary>
        public bool IsIgnoredForThisColumnType(ExtensibleEnum<BomColumnType> type)
        {
            return IsStandardColumnType(type);
        }

        /// <summary>
        /// Copies both names, so a copy keeps whichever source the original had.
        /// </summary>
        public BomColumnProperty(BomColumnProperty other)
        {
            this.documentPropertyName = other.documentPropertyName;
            this.customDocumentPropertyName = other.customDocumentPropertyName;
        }

        /// <summary>
        /// The document property name takes precedence over the custom name. When neither is set
        /// this returns null, while UserVisibleTitle returns an empty string.
        /// </summary>
        public string Name
        {
            get
            {
                if (documentPropertyName != null)
                    return documentPropertyName.Value.ToString();
                return customDocumentPropertyName;
            }
        }

        public string UserVisibleTitle
        {
            get
            {
                if (documentPropertyName != null)
                    return DocumentPropertyHelper.GetDocumentPropertyTitle(documentPropertyName.Value);
                if (customDocumentPropertyName != null)
                    return customDocumentPropertyName;
                return string.Empty;
            }
        }

        public ICollection<string> AlternateUserVisibleTitles
        {
            get { return EmptyCollection<string>.Default; }
        }

        /// <summary>
        /// A property with neither name set reports the document property category, the same as one
        /// with a document property name.
        /// </summary>
        public BomColumnCategoryProxy CategoryProxy
        {
            get
            {
                if (documentPropertyName != null)
                    return BomColumnDocumentPropertyCategory.Instance.CategoryProxy;
                if (customDocumentPropertyName != null)
                    return BomColumnCustomPropertyCategory.Instance.CategoryProxy;
                return BomColumnDocumentPropertyCategory.Instance.CategoryProxy;
            }
        }

        public BomColumnPropertyProxy PropertyProxy
        {
            get { return new BomColumnPropertyProxy(CategoryProxy, Name); }
        }

        /// <summary>
        /// Only use when CategoryName is DocumentPropertyCategory.Name.
        /// </summary>
        public DocumentPropertyName? DocumentPropertyName
        {
            get { return this.documentPropertyName; }
        }

        /// <summary>
        /// Only use when CategoryName is CustomDocumentPropertyCategory.Name.
        /// Always use this property to retrieve the custom document property name.
        /// </summary>
        public string CustomDocumentPropertyName
        {
            get { return this.customDocumentPropertyName; }
        }

        public IBomValue GetIntrinsicValue(IPart part)
        {
            return this.GetIntrinsicValue(part, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Returns null, not an empty value, for a null part, an unset document property or a
        /// custom name that matches nothing.
        /// </summary>
        public IBomValue GetIntrinsicValue(IPart part, IFormatProvider formatProvider)
        {
            if (part == null)
                return null;

            // Assumes every part passed in also implements IEvaluation. Any other part makes this
            // cast throw InvalidCastException.
            IDocument document = ((IEvaluation)part).Context.Document;
            // A document property name takes precedence. When it is set, the custom name is never
            // consulted, even if both happen to be set.
            if (this.DocumentPropertyName != null) {
                // A document property with no value yields a null result rather than an empty
                // string.
                object value = document.Properties.GetValue(this.DocumentPropertyName.Value);
                if (value == null)
                    return null;
                return new BomStringValue(value.ToString());
            }
            // A non-null but empty custom name yields no value, so a column created from the
            // custom category's default proxy shows blank.
            if (this.CustomDocumentPropertyName != null) {
                if (string.IsNullOrEmpty(this.CustomDocumentPropertyName))
                    return null;

                // Custom user attributes on the part are searched before the document's custom
                // properties. When both hold the same name, the attribute's value wins.
                foreach (ICustomUserAttribute attribute in ((IEvaluation)part).GetChildren<ICustomUserAttribute>()) {
                    if (this.CustomDocumentPropertyName == attribute.Name)
                        return new BomStringValue(((IStringValueProvider)attribute).StringValue(formatProvider));
                }
                foreach (CustomDocumentProperty customProperty in document.CustomProperties.Properties) {
                    if (this.CustomDocumentPropertyName == customProperty.Name)
                        return new BomStringValue(customProperty.StringValue(formatProvider));
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Writes a value typed into a column back to its source. A document property is set only
        /// if it is user-editable. A custom property is deleted on an empty value, retyped when the
        /// parsed type changes, edited when the type matches, and created when missing. newValue
        /// returns the resulting text for the caller to display.
        /// </summary>
        public SetColumnIntrinsicValueStatus TrySetSourceIntrinsicValue(IPart part, string value, out string newValue)
        {
            // With no part there is no document to write to, so the caller is told to set an
            // override value instead.
            if (part == null)
            {
                newValue = null;
                return SetColumnIntrinsicValueStatus.SetOverrideValueInstead;
            }
            IDocument document = ((IEvaluation)part).Context.Document;

            if (this.DocumentPropertyName != null)
            {
                var prop = this.DocumentPropertyName.Value;
                // Properties the helper reports as not user-editable are never written. ReadOnly
                // is returned with an empty newValue, not null.
                if (!DocumentPropertyHelper.IsDocumentPropertyUserEditable(prop))
                {
                    newValue = string.Empty;
                    return SetColumnIntrinsicValueStatus.ReadOnly;
                }
                // The value is read back after the set because the write can be rejected or
                // altered. Any read-back that is not a string exactly equal to the input is
                // reported as BadUserInput, while newValue still carries what was actually stored.
                DocumentSettingsPropertyHelper.ExecuteSetDocumentPropertyValue(part, prop, value);
                object newValueAfterSet = document.Properties.GetValue(prop);
                newValue = newValueAfterSet as string;
                if (newValue == null || newValue != value)
                {
                    return SetColumnIntrinsicValueStatus.BadUserInput;
                }
                return SetColumnIntrinsicValueStatus.ChangedSuccessfully;
            }

            if (!string.IsNullOrEmpty(this.CustomDocumentPropertyName))
            {
                // The custom-property branch below picks one of two stores based on this flag:
                // when it is true the value is written as a custom user attribute on the part,
                // otherwise as a custom property of the part's document.
                bool isRootPart = !Part.IsRootPart(part);
                bool valueIsEmpty = string.IsNullOrEmpty(value);
                // String is the fallback when the value is empty or fits no other type. An empty
                // value never reaches a type-specific write, because it either deletes the entry
                // or does nothing.
                Type propertyType = typeof(string); // Use string as default
                DateTime convertedDateProp = DateTime.MinValue;
                double convertedNumberProp = 0;
                if (!valueIsEmpty)
                {
                    // The value is classified by trying the current culture's date and time
                    // patterns first and a number second, so text that parses as both a date and a
                    // number is stored as a DateTime. Anything that parses as neither stays a
                    // string.
                    if (DateTime.TryParseExact(value, DateTimeFormatInfo.CurrentInfo.GetAllDateTimePatterns(), null, DateTimeStyles.None, out convertedDateProp))
                    {
                        propertyType = typeof(DateTime);
                    }
                    else if (double.TryParse(value, out convertedNumberProp))
                    {
                        propertyType = typeof(double);
                    }
                }

                if(isRootPart)
                {
                    foreach (ICustomUserAttribute attribute in ((IEvaluation)part).GetChildren<ICustomUserAttribute>())
                    {
                        if (this.CustomDocumentPropertyName == attribute.Name)
                        {
                            // An empty value deletes the matching attribute rather than storing an
                            // empty string, and the call still reports success with an empty
                            // newValue.
                            if (valueIsEmpty)
                            {
                                CustomUserAttributeHelper.ExecuteDelete(attribute);
                                newValue = string.Empty;
                                return SetColumnIntrinsicValueStatus.ChangedSuccessfully;
                            }

                            // When the parsed type differs from the attribute's stored type, the
                            // type change is requested with the typed value. For example, typing
                            // 12.5 into a text attribute turns it into a number attribute. Only a
                            // type match edits the value in place.
                            if (attribute.Type != propertyType)
                            {
                                if (propertyType == typeof(DateTime))
                                {
                                    CustomUserAttributeHelper.ExecuteChangeType(attribute, convertedDateProp);
                                }
                                else if (propertyType == typeof(double))
                                {
                                    CustomUserAttributeHelper.ExecuteChangeType(attribute, convertedNumberProp);
                                }
                                else
                                {
                                    CustomUserAttributeHelper.ExecuteChangeType(attribute, value);
                                }
                            }
                            else
                            {
                                if (propertyType == typeof(DateTime))
                                {
                                    CustomUserAttributeHelper.ExecuteTryChangeValue(attribute, convertedDateProp);
                                }
                                else if (propertyType == typeof(double))
                                {
                                    CustomUserAttributeHelper.ExecuteTryChangeValue(attribute, convertedNumberProp);
                                }
                                else
                                {
                                    CustomUserAttributeHelper.ExecuteTryChangeValue(attribute, value);
                                }
                            }
                            // newValue echoes the input rather than reading it back. Unlike the
                            // document-property branch, this path never reports BadUserInput.
                            newValue = value;
                            return SetColumnIntrinsicValueStatus.ChangedSuccessfully;
                        }
                    }

                    // No attribute matched. An empty value then has nothing to delete, so this is
                    // a successful no-op and nothing is created.
                    if (valueIsEmpty)
                    {
                        newValue = string.Empty;
                        return SetColumnIntrinsicValueStatus.ChangedSuccessfully;
                    }
                    // A missing attribute is created with the parsed type, so the first value
                    // typed into a column decides the new attribute's type.
                    if (propertyType == typeof(DateTime))
                    {
                        CustomUserAttributeHelper.ExecuteCreate(part, this.CustomDocumentPropertyName, convertedDateProp);
                    }
                    else if (propertyType == typeof(double))
                    {
                        CustomUserAttributeHelper.ExecuteCreate(part, this.CustomDocumentPropertyName, convertedNumberProp);
                    }
                    else
                    {
                        CustomUserAttributeHelper.ExecuteCreate(part, this.CustomDocumentPropertyName, value);
                    }
                    newValue = value;
                    return SetColumnIntrinsicValueStatus.ChangedSuccessfully;
                }
                else
                {
                    // Matching is by exact, case-sensitive name, and only the first document
                    // custom property with that name is acted on.
                    foreach (CustomDocumentProperty customProperty in document.CustomProperties.Properties)
                    {
                        if (this.CustomDocumentPropertyName == customProperty.Name)
                        {
                            if (valueIsEmpty)
                            {
                                DocumentSettingsPropertyHelper.ExecuteDeleteCustomProperty(part, customProperty.Name);
                                newValue = String.Empty;
                                return SetColumnIntrinsicValueStatus.ChangedSuccessfully;
                            }

                            // If type is different, we need to change the type
                            if (customProperty.Type != propertyType)
                            {
                                CustomDocumentProperty newProp = null;
                                if (propertyType == typeof(DateTime))
                                {
                                    newProp = new CustomDocumentDateProperty(customProperty.Name) { Value = convertedDateProp };
                                }
                                else if (propertyType == typeof(double))
                                {
                                    newProp = new CustomDocumentNumberProperty(customProperty.Name) { Value = convertedNumberProp };
                                }
                                else
                                {
                                    newProp = new CustomDocumentTextProperty(customProperty.Name) { Value = value };
                                }

                                DocumentSettingsPropertyHelper.ExecuteSetCustomDocumentPropertyType(part, customProperty, newProp);
                            }
                            else // Same type
                            {
                                if (propertyType == typeof(DateTime))
                                {
                                    DocumentSettingsPropertyHelper.ExecuteEditCustomProperty(part, customProperty, convertedDateProp);
                                }
                                else if (propertyType == typeof(double))
                                {
                                    DocumentSettingsPropertyHelper.ExecuteEditCustomProperty(part, customProperty, convertedNumberProp);
                                }
                                else
                                {
                                    DocumentSettingsPropertyHelper.ExecuteEditCustomProperty(part, customProperty, value);
                                }
                            }

                            newValue = value;
                            return SetColumnIntrinsicValueStatus.ChangedSuccessfully;
                        }
                    }

                    // Same as the attribute path: an empty value for a property that does not
                    // exist succeeds without creating anything.
                    if (valueIsEmpty)
                    {
                        newValue = String.Empty;
                        return SetColumnIntrinsicValueStatus.ChangedSuccessfully;
                    }

                    if (propertyType == typeof(DateTime))
                    {
                        // The parsed type is passed along with the value so the new document
                        // property gets the same type the value was classified as.
                        DocumentSettingsPropertyHelper.ExecuteCreateCustomProperty(part, this.CustomDocumentPropertyName, convertedDateProp, propertyType);
                    }
                    else if (propertyType == typeof(double))
                    {
                        DocumentSettingsPropertyHelper.ExecuteCreateCustomProperty(part, this.CustomDocumentPropertyName, convertedNumberProp, propertyType);
                    }
                    else
                    {
                        DocumentSettingsPropertyHelper.ExecuteCreateCustomProperty(part, this.CustomDocumentPropertyName, value, propertyType);
                    }
                    newValue = value;
                    return SetColumnIntrinsicValueStatus.ChangedSuccessfully;
                }
            }
            // Reached only when neither a document property name nor a non-empty custom name is
            // set. Callers are told to store an override value instead.
            newValue = null;

            return SetColumnIntrinsicValueStatus.SetOverrideValueInstead;
        }

        public BomColumnProperty Clone()
        {
            return this;
        }

        IBomColumnProperty ICloneable<IBomColumnProperty>.Clone()
        {
            return this.Clone();
        }

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// The catch keeps ToString from throwing while it builds the text, so a failure shows up
        /// as the base text followed by the exception message.
        /// </summary>
        public override string ToString()
        {
            try
            {
                if (documentPropertyName != null)
                    return string.Format("documentPropertyName={0}", documentPropertyName.Value.ToString());
                else
                    return string.Format("customDocumentPropertyName=\"{0}\"", customDocumentPropertyName);
            }
            catch (Exception e)
            {
                return base.ToString() + e.Message;
            }
        }

        /// <summary>
        /// Values come from the document or from custom attributes, not from evaluated parts, so no
        /// determinants are reported.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IPart part)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        private DocumentPropertyName? documentPropertyName = null;
        private string customDocumentPropertyName = null;
    }
    #endregion

    #region Nom\Bom\Column\BomColumnCategory.cs
    /// <summary>
    /// Base class for all bom column category definitions.
    /// </summary>
    /// <remarks>
    /// This class serves two main purposes:
    /// a) pluggable framework to extend and manage the standard bom column types
    /// b) source independent notion of predicted value.
    /// 
    /// For a) just notice that this class itself offers the defaults, so a bom column type
    /// that doesn't really have value providers and so on is just the base class.
    /// </remarks>
    public abstract class BomColumnCategory : IComparable<BomColumnCategory>
    {
        protected BomColumnCategory(string name, string userVisibleTitle, BomColumnType type)
            : this(name, userVisibleTitle, type, true, false)
        {
        }

        protected BomColumnCategory(string name, string userVisibleTitle, BomColumnType type, bool isVisible, bool isSingleton)
        {
            this.name = name;
            this.userVisibleTitle = userVisibleTitle;
            this.type = type;
            this.isVisible = isVisible;
            this.isSingleton = isSingleton;
        }

        /// <summary>
        /// Gets whether the category is a singleton or may contain multiple columns.
        /// </summary>

        public bool IsSingleton
        {
            get { return this.isSingleton; }
        }

        /// <summary>
        /// Gets whether a default column with the category should be visible in a new document.
        /// </summary>
        /// <remarks>
        /// This flag will have no impact on column already added to a BOM.
        /// </remarks>
        public bool IsVisible
        {
            get { return this.isVisible; }
        }

        /// <summary>
        /// Gets the type of the column.
        /// </summary>
        public BomColumnType Type
        {
            get { return this.type; }
        }

        /// <summary>
        /// Gets the machine readable name of the column category.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets the user visible title of the column category.
        /// </summary>
        public string UserVisibleTitle
        {
            get { return this.userVisibleTitle; }
        }

        /// <summary>
        /// Callers get a read-only view, and touching it triggers construction of the table
        /// singleton and so the initialization event.
        /// </summary>
        public static IDictionary<string, BomColumnCategory> Categories {
            get { return DictionaryHelper.AsReadOnly(BomColumnCategoryTable.Instance.Categories); }
        }

        public virtual bool ArePropertyValuesExclusive
        {
            get { return true; }
        }

        /// <summary>
        /// Gets an object which can be used to persist the category.
        /// </summary>
        public BomColumnCategoryProxy CategoryProxy
        {
            get { return new BomColumnCategoryProxy(Name); }
        }

        public abstract BomColumnPropertyProxy DefaultPropertyProxy { get; }

        /// <summary>
        /// Get all the bom column properties that this category can offer.
        /// </summary>
        /// <param name="bom">The bom for which the selected properties should apply.</param>
        /// <returns>The available properties.</returns>
        /// <remarks>
        /// Should not return null.
        /// Should never return properties that belong to a different category, although
        /// not all properties need to belong to the category for which <see cref="GetAvailableBomColumnPropertyProxies"/> is called.
        /// Should not return duplicates.
        /// A caller should however be able to handle duplicates.
        /// </remarks>
        public abstract IList<BomColumnPropertyProxy> GetAvailableBomColumnPropertyProxies(IBillOfMaterials bom);

        /// <summary>
        /// Allows for this Category to translate old documents which specify a user visible title in the file
        /// rather than the new property identifier.
        /// </summary>
        /// <param name="userVisibleTitle">The user visible title to lookup.</param>
        /// <param name="name">The name that corresponds to the supplied user visible title.</param>
        /// <returns>true if the user visible title is found in this category otherwise false.</returns>
        public abstract bool TryGetColumnNameByUserVisibleTitle(string userVisibleTitle, out string name);

        /// <summary>
        /// Allows for translating from a column name to the corresponding user visible title.
        /// </summary>
        /// <param name="name">The name of the column.</param>
        /// <param name="userVisibleTitle">The user visible title of the column.</param>
        /// <returns>true if the name is valid and if so the userVisibleTitle is assigned to the correct value otherwise false and
        /// the out parameter should be ignored as it will be assigned null.</returns>
        public abstract bool TryGetColumnUserVisibleTitleByName(string name, out string userVisibleTitle);

        /// <summary>
        /// Sets the specified properties to the column with id columnId.
        /// </summary>
        /// <param name="bom"></param>
        /// <param name="columnId"></param>
        /// <param name="propertyProxy"></param>
        /// <returns>returns false if the designated supplied properties are no longer valid.</returns>
        public abstract bool TrySetColumnPropertyProxy(IBillOfMaterials bom, ulong columnId, BomColumnPropertyProxy propertyProxy);

        /// <summary>
        /// Attempts to set the column with the specified columnId.
        /// </summary>
        /// <param name="bom"></param>
        /// <param name="columnId"></param>
        /// <returns>returns false if the column doesn't belong to this category.</returns>
        public abstract bool TrySetColumnCategory(IBillOfMaterials bom, ulong columnId);

        /// <summary>
        /// Returns false only when there is no BOM or the column does not exist. An existing column
        /// always ends up with this category's type, and it is written only when it differs.
        /// </summary>
        protected bool TrySetColumnType(IBillOfMaterials bom, ulong columnId)
        {
            if (bom == null) return false;

            ExtensibleEnum<BomColumnType> type;
            if (!bom.TryGetColumnType(columnId, out type))
                return false;

            if (type != this.Type)
                bom.SetColumnType(columnId, this.Type);

            return true;
        }

        /// <summary>
        /// Membership is decided purely by the proxy's category name matching this category's Name,
        /// an exact and case-sensitive comparison.
        /// </summary>
        protected bool BelongsToThisCategory(BomColumnPropertyProxy propertyProxy)
        {
            if (propertyProxy == null) return false;
            return propertyProxy.CategoryName == this.name;
        }

        /// <summary>
        /// Allows for this Category to translate old documents which specify a user visible title for the property page in the file
        /// rather than the new property identifier.
        /// </summary>
        /// <param name="userVisibleTitle">The user visible title to lookup in the property page.</param>
        /// <param name="name">The name that corresponds to the supplied user visible title.</param>
        /// <returns>true if the user visible title is found in this category otherwise false.</returns>
        /// <remarks>
        /// This exists only to not break existing SCDOC files (without requiring to read and write them).
        /// </remarks>
        public virtual bool TryGetColumnNameByPropertyPageVisibleTitle(string userVisibleTitle, out string name)
        {
            return this.TryGetColumnNameByUserVisibleTitle(userVisibleTitle, out name);
        }

        /// <summary>
        /// Allows for translating from a column name to the corresponding property page user visible title.
        /// </summary>
        /// <param name="name">The name of the column.</param>
        /// <param name="userVisibleTitle">The user visible title of the property page.</param>
        /// <returns>true if the name is valid and if so the userVisibleTitle is assigned to the correct value otherwise false and
        /// the out parameter should be ignored as it will be assigned null.</returns>
        /// <remarks>
        /// This exists only to not break existing SCDOC files (without requiring to read and write them).
        /// </remarks>
        public virtual bool TryGetColumnPropertyPageVisibleTitleByName(string name, out string userVisibleTitle)
        {
            return this.TryGetColumnUserVisibleTitleByName(name, out userVisibleTitle);
        }

        /// <summary>
        /// Raised once upon the population of <see cref="BomColumnCategory.Categories">Categories</see> hashtable is complete.
        /// If the table is already populated when a handler is added
        /// then the handler will be invoked immediately.
        /// </summary>
        public static event EventHandler BomColumnPropertyCategoriesInitialized
        {
            // Handlers added after initialization run at once on the caller's thread instead of
            // being queued. The check and the subscription share one lock with the table
            // constructor, so a handler is never lost between the two.
            add
            {
                if (value == null)
                    return;
                ThreadHelper.Monitor.Enter(BomColumnCategory.initializationPadlock);
                try
                {
                    if (tablesInitialized)
                    {
                        value(typeof(BomColumnCategory), EventArgs.Empty);
                    }
                    else
                    {
                        bomColumnCategoriesInitialized += value;
                    }
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(BomColumnCategory.initializationPadlock);
                }
            }
            // Removal is a no-op. A queued handler cannot be unsubscribed and runs once when the
            // table is built.
            remove
            { }
        }

        private static event EventHandler bomColumnCategoriesInitialized;

        private readonly string name;
        private readonly string userVisibleTitle;
        private readonly BomColumnType type;
        private readonly bool isVisible;
        private readonly bool isSingleton;

        #region InitializationMechanism

        /// <summary>
        ///  This object is used as a padlock in a singleton pattern to prevent multiple initialization 
        /// </summary>
        private static object initializationPadlock = new object();
        /// <summary>
        /// Used to shortcut the lock in singleton pattern
        /// </summary>
        private static bool tablesInitialized = false;

        /// <summary>
        /// Holds the static singleton instance of the <see cref="BomColumnCategory"/> table.
        /// </summary>
        private class BomColumnCategoryTable
        {
            private readonly Dictionary<string, BomColumnCategory> categories = new Dictionary<string, BomColumnCategory>();

            /// <summary>
            /// The table is filled, pending handlers are raised, and the flag is set while the
            /// shared padlock is held. Handlers therefore run inside the lock and see a fully
            /// filled table.
            /// </summary>
            private BomColumnCategoryTable()
            {
                ThreadHelper.Monitor.Enter(BomColumnCategory.initializationPadlock);
                try
                {
                    foreach (BomColumnCategory category in WalkWellKnownCategories)
                    {
                        // Categories are keyed by their Name, so a later category with the same
                        // name would replace an earlier one.
                        categories[category.name] = category;
                    }
                    if (BomColumnCategory.bomColumnCategoriesInitialized != null)
                        BomColumnCategory.bomColumnCategoriesInitialized(typeof(BomColumnCategory), EventArgs.Empty);
                    // The event is cleared before the flag is set. Queued handlers run only once,
                    // and later subscribers take the immediate path instead.
                    BomColumnCategory.bomColumnCategoriesInitialized = null;
                    BomColumnCategory.tablesInitialized = true;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(BomColumnCategory.initializationPadlock);
                }
            }

            public static BomColumnCategoryTable Instance
            {
                get { return Singleton<BomColumnCategoryTable>.Instance; }
            }

            public IDictionary<string, BomColumnCategory> Categories
            {
                get { return this.categories; }
            }

            public object SyncRoot
            {
                get { return this; }
            }

            /// <summary>
            /// This is the fixed set of categories in the table. A new category type has to be
            /// listed here to appear in Categories.
            /// </summary>
            private static IEnumerable<BomColumnCategory> WalkWellKnownCategories
            {
                get
                {
                    yield return BomColumnPartNumberCategory.Instance;
                    yield return BomColumnItemNumberCategory.Instance;
                    yield return BomColumnQtyCategory.Instance;
                    yield return BomColumnDocumentPropertyCategory.Instance;
                    yield return BomColumnCustomPropertyCategory.Instance;
                    yield return BomColumnMaterialPropertyCategory.Instance;
                    yield return BomColumnExtentPropertyCategory.Instance;
                    yield return BomColumnSheetMetalPropertyCategory.Instance;
                    yield return BomColumnUnknownCategory.Instance;
                }
            }
        }

        #endregion //#Initialization
        #region IComparable<BomColumnCategory> Members

        /// <summary>
        /// Null sorts after every category, which matches CompareTo returning -1 when the other
        /// value is null.
        /// </summary>
        public static int Compare(BomColumnCategory first, BomColumnCategory second)
        {
            if (object.ReferenceEquals(first, second))
                return 0;
            if (first == null)
                return 1;
            return first.CompareTo(second);
        }

        /// <summary>
        /// Categories sort by column type, then by user-visible title, then by machine name. Two
        /// categories differing in all three are therefore ordered by type alone. Both string
        /// comparisons use String.CompareTo, which is culture-sensitive.
        /// </summary>
        public int CompareTo(BomColumnCategory other)
        {
            if (object.ReferenceEquals(this, other))
                return 0;
            if (other == null)
                return -1;
            // SP#62060.
            // this is a fast approximation for better initial sorting of properties in the drop down list.
            int ret;
            BomColumnType type = this.Type;
            BomColumnType otherType = other.Type;
            if ((ret = type.CompareTo(otherType)) != 0)
                return ret;
            if ((ret = this.UserVisibleTitle.CompareTo(other.UserVisibleTitle)) != 0)
                return ret;
            if ((ret = this.Name.CompareTo(other.Name)) != 0)
                return ret;
            return 0;
        }

        #endregion
    }
    #endregion

    #region Nom\Bom\Column\BomColumnCategoryUnknown.cs
    /// <summary>
    /// Provides a means by which the bom can be loaded correctly if configured with a column in a category not
    /// available when the application is deployed.
    /// </summary>
    /// <remarks>
    /// This class does not follow the normal design of this system.  The Name member is now a user visible
    /// title since we don't know what the column id was.
    /// </remarks>
    public sealed class BomColumnUnknownCategory : BomColumnCategory
    {
        /// <summary>
        /// The unknown category is hidden from new documents and is not a singleton. It reports the
        /// Custom type, so it sorts among the custom categories.
        /// </summary>
        private BomColumnUnknownCategory()
            : base("UnknownCategory", BillOfMaterialsResources.BomColumnTypeUnknown, BomColumnType.Custom, false, false)
        {
        }

        internal static BomColumnUnknownCategory Instance
        {
            get { return Singleton<BomColumnUnknownCategory>.Instance; }
        }

        public override BomColumnPropertyProxy DefaultPropertyProxy
        {
            get { return null; }
        }

        public override IList<BomColumnPropertyProxy> GetAvailableBomColumnPropertyProxies(IBillOfMaterials bom)
        {
            return EmptyList<BomColumnPropertyProxy>.Default;
        }

        /// <summary>
        /// Any name is accepted and shown as its own title, because for this category the stored
        /// name already is a title.
        /// </summary>
        public override bool TryGetColumnUserVisibleTitleByName(string name, out string userVisibleTitle)
        {
            userVisibleTitle = name;
            return true;
        }

        /// <summary>
        /// Always reports no match, so old files are never mapped to the unknown category by title,
        /// even though name receives the title.
        /// </summary>
        public override bool TryGetColumnNameByUserVisibleTitle(string userVisibleTitle, out string name)
        {
            name = userVisibleTitle;
            return false;
        }

        /// <summary>
        /// Columns can never be assigned to or moved into the unknown category.
        /// </summary>
        public override bool TrySetColumnPropertyProxy(IBillOfMaterials bom, ulong columnId, BomColumnPropertyProxy propertyProxy)
        {
            return false;
        }

        public override bool TrySetColumnCategory(IBillOfMaterials bom, ulong columnId)
        {
            return false;
        }
    }
    #endregion

    #region Nom\Bom\Column\BomColumnCategoryStandard.cs
    /// <summary>
    /// Base class for standard bom column category definitions.
    /// </summary>
    public abstract class BomColumnStandardCategory : BomColumnCategory
    {
        /// <summary>
        /// A standard category's Name is the enum text of its type. Standard categories are visible
        /// and singleton, so a BOM holds at most one column of each.
        /// </summary>
        protected BomColumnStandardCategory(BomColumnType type)
            : base(type.ToString(), BillOfMaterialsResources.GetBomColumnTypeUserName(type), type, true, true)
        {
        }

        /// <summary>
        /// A standard category offers exactly one property, named after the category itself.
        /// </summary>
        public override IList<BomColumnPropertyProxy> GetAvailableBomColumnPropertyProxies(IBillOfMaterials bom)
        {
            return new BomColumnPropertyProxy[]
            {
                new BomColumnPropertyProxy(Name, Name)
            };
        }

        public override bool TryGetColumnUserVisibleTitleByName(string name, out string userVisibleTitle)
        {
            if (name == Name)
            {
                userVisibleTitle = this.UserVisibleTitle;
                return true;
            }
            return TryGetHelper.Failed(out userVisibleTitle);
        }

        public override bool TryGetColumnNameByUserVisibleTitle(string userVisibleTitle, out string name)
        {
            if (userVisibleTitle == this.UserVisibleTitle)
            {
                name = Name;
                return true;
            }
            return TryGetHelper.Failed(out name);
        }

        public override bool TrySetColumnCategory(IBillOfMaterials bom, ulong columnId)
        {
            return TrySetColumnType(bom, columnId);
        }

        /// <summary>
        /// The property only has to belong here. It carries no value to store, so setting it just
        /// fixes the column type.
        /// </summary>
        public override bool TrySetColumnPropertyProxy(IBillOfMaterials bom, ulong columnId, BomColumnPropertyProxy propertyProxy)
        {
            if (!BelongsToThisCategory(propertyProxy)) return false;

            return TrySetColumnType(bom, columnId);
        }

        public override BomColumnPropertyProxy DefaultPropertyProxy
        {
            get
            {
                return new BomColumnPropertyProxy(this.CategoryProxy, this.Type.ToString());
            }
        }
    }
    #endregion

    #region Nom\Bom\Column\BomColumnPartNumberCategory.cs
    /// <summary>
    /// Represents a concrete standard sub class of <see cref="BomColumnStandardCategory"/>.
    /// </summary>
    public sealed class BomColumnPartNumberCategory : BomColumnStandardCategory
    {
        private BomColumnPartNumberCategory()
            : base(BomColumnType.PartNumber)
        {
        }

        /// <summary>
        /// Gets the singleton instance of this column category definition.
        /// </summary>
        public static BomColumnPartNumberCategory Instance
        {
            get { return Singleton<BomColumnPartNumberCategory>.Instance; }
        }
    }
    #endregion

    #region Nom\Bom\Column\BomColumnItemNumberCategory.cs
    /// <summary>
    /// Represents a concrete standard sub class of <see cref="BomColumnStandardCategory"/>.
    /// </summary>
    public sealed class BomColumnItemNumberCategory : BomColumnStandardCategory
    {
        private BomColumnItemNumberCategory()
            : base(BomColumnType.ItemNumber)
        {
        }

        /// <summary>
        /// Gets the singleton instance of this column category definition.
        /// </summary>
        public static BomColumnItemNumberCategory Instance
        {
            get { return Singleton<BomColumnItemNumberCategory>.Instance; }
        }
    }
    #endregion

    #region Nom\Bom\Column\BomColumnQtyCategory.cs
    /// <summary>
    /// Represents a concrete standard sub class of <see cref="BomColumnStandardCategory"/>.
    /// </summary>
    public sealed class BomColumnQtyCategory : BomColumnStandardCategory
    {
        private BomColumnQtyCategory()
            : base(BomColumnType.Qty)
        {
        }

        /// <summary>
        /// Gets the singleton instance of this column category definition.
        /// </summary>
        public static BomColumnQtyCategory Instance
        {
            get { return Singleton<BomColumnQtyCategory>.Instance; }
        }
    }
    #endregion

    #region Nom\Bom\Column\BomColumnCategoryDocumentCustom.cs
    /// <summary>
    /// Common base class of bom column categories associated with document and custom properties.
    /// </summary>
    public abstract class BomColumnDocumentCustomCategoryBase : BomColumnCategory
    {
        protected BomColumnDocumentCustomCategoryBase(string name, string userVisibleTitle)
            : base(name, userVisibleTitle, BomColumnType.Custom)
        {
        }

        /// <summary>
        /// The column type is set first. The property is then kept if it already belongs here, and
        /// otherwise replaced with the default proxy. A missing property is replaced the same way.
        /// </summary>
        public override bool TrySetColumnCategory(IBillOfMaterials bom, ulong columnId)
        {
            if (!TrySetColumnType(bom, columnId)) return false;

            BomColumnPropertyProxy propertyProxy;
            if (!bom.TryGetColumnPropertyProxy(columnId, out propertyProxy))
                return TrySetColumnPropertyProxy(bom, columnId, this.DefaultPropertyProxy);
            if (BelongsToThisCategory(propertyProxy))
                return true;
            return TrySetColumnPropertyProxy(bom, columnId, this.DefaultPropertyProxy);
        }

        /// <summary>
        /// A null default makes TrySetColumnPropertyProxy clear the column's property.
        /// </summary>
        public override BomColumnPropertyProxy DefaultPropertyProxy
        {
            get
            {
                return null;
            }
        }
    }
    #endregion

    #region Nom\Bom\Column\BomColumnCategoryDocumentProperty.cs
    /// <summary>
    /// Represents a concrete, singleton sub class of <see cref="BomColumnDocumentCustomCategoryBase"/>.
    /// </summary>
    public sealed class BomColumnDocumentPropertyCategory : BomColumnDocumentCustomCategoryBase
    {
        /// <summary>
        /// File-related standard fields are offered in addition to every document property, and
        /// they are stored as BomColumnStandardProperty values.
        /// </summary>
        private static readonly StandardFieldName[] standardFieldNamesToUseInBom =
            new StandardFieldName[]
            {
                StandardFieldName.FileName,
                StandardFieldName.FileLocation,
                StandardFieldName.FileNameAndExtension,
                StandardFieldName.FileLocationAndNameAndExtension,
            };

        private BomColumnDocumentPropertyCategory()
            : base("DocumentProperty", DocumentPropertyHelper.DocumentProperty)
        {
        }

        /// <summary>
        /// Gets the singleton instance of this column category definition.
        /// </summary>
        public static BomColumnDocumentPropertyCategory Instance
        {
            get { return Singleton<BomColumnDocumentPropertyCategory>.Instance; }
        }

        /// <summary>
        /// Document properties are listed first, in enum order, followed by the file fields. That
        /// order is the one presented to callers.
        /// </summary>
        public override IList<BomColumnPropertyProxy> GetAvailableBomColumnPropertyProxies(IBillOfMaterials bom)
        {
            Array documentPropertyNames = Enum.GetValues(typeof(DocumentPropertyName));
            List<BomColumnPropertyProxy> proxies = new List<BomColumnPropertyProxy>(documentPropertyNames.Length + standardFieldNamesToUseInBom.Length);
            foreach (DocumentPropertyName documentPropertyName in documentPropertyNames)
            {
                BomColumnPropertyProxy proxy = new BomColumnPropertyProxy(Name, documentPropertyName.ToString());
                proxies.Add(proxy);
            }
            foreach (StandardFieldName standardFieldName in standardFieldNamesToUseInBom)
            {
                BomColumnPropertyProxy proxy = new BomColumnPropertyProxy(Name, standardFieldName.ToString());
                proxies.Add(proxy);
            }
            return proxies;
        }

        public override bool TryGetColumnUserVisibleTitleByName(string name, out string userVisibleTitle)
        {
            // The Invalid name maps to an empty title, which mirrors
            // TryGetColumnNameByUserVisibleTitle mapping an empty title back to Invalid.
            if (name == DocumentPropertyName.None.ToString())
            {
                userVisibleTitle = String.Empty;
                return true;
            }
            foreach (DocumentPropertyName documentPropertyName in Enum.GetValues(typeof(DocumentPropertyName)))
            {
                if (documentPropertyName.ToString() == name)
                {
                    userVisibleTitle = DocumentPropertyHelper.GetDocumentPropertyTitle(documentPropertyName);
                    return true;
                }
            }
            foreach (StandardFieldName fieldName in standardFieldNamesToUseInBom)
            {
                if (fieldName.ToString() == name)
                {
                    userVisibleTitle = StandardFieldNameHelper.GetFieldNameTitle(fieldName);
                    return true;
                }
            }
            return TryGetHelper.Failed(out userVisibleTitle);
        }

        public override bool TryGetColumnNameByUserVisibleTitle(string userVisibleTitle, out string name)
        {
            // Null or empty titles map to the Invalid name, so a column saved without a title
            // still loads.
            if (string.IsNullOrEmpty(userVisibleTitle))
            {
                name = DocumentPropertyName.None.ToString();
                return true;
            }
            DocumentPropertyName documentPropertyName;
            // Document properties are tried before standard fields. A title shared by both
            // resolves to the document property, which is why AssertNoDuplicates checks for
            // overlaps.
            if (DocumentPropertyHelper.TryGetDocumentPropertyFromTitle(userVisibleTitle, out documentPropertyName))
            {
                name = documentPropertyName.ToString();
                return true;
            }
            StandardFieldName standardFieldName;
            if (StandardFieldNameHelper.TryGetFieldNameFromTitle(userVisibleTitle, out standardFieldName))
            {
                name = standardFieldName.ToString();
                return true;
            }
            return TryGetHelper.Failed(out name);
        }

        public override bool TrySetColumnPropertyProxy(IBillOfMaterials bom, ulong columnId, BomColumnPropertyProxy propertyProxy)
        {
            if (propertyProxy != null)
            {
                if (!BelongsToThisCategory(propertyProxy))
                    return false;

                // The proxy name is tried as a document property first and as a standard field
                // second. A name matching neither fails, and the column is then left unchanged.
                DocumentPropertyName? documentPropertyName = EnumHelper<DocumentPropertyName>.Deserialize(propertyProxy.Name, false);
                if (documentPropertyName != null)
                {
                    bom.SetColumnProperty(columnId, new BomColumnProperty(documentPropertyName.Value));
                }
                else
                {
                    StandardFieldName? standardFieldName = EnumHelper<StandardFieldName>.Deserialize(propertyProxy.Name, false);
                    if (standardFieldName != null)
                    {
                        bom.SetColumnProperty(columnId, new BomColumnStandardProperty(standardFieldName.Value));
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                // A null proxy clears the column's property but still sets the column type.
                bom.SetColumnProperty(columnId, null);
            }

            if (!TrySetColumnType(bom, columnId))
                return false;

            return true;
        }

        /// <summary>
        /// Looks up the title of every standard field name among the document properties and vice versa,
        /// so that duplicate titles can be spotted in debug builds.
        /// </summary>
        /// <remarks>
        /// In order for OblaLio to work correcty all predicted string values must be distinct.
        /// </remarks>
        [System.Diagnostics.Conditional("DEBUG")]
        private static void AssertNoDuplicates()
        {
            foreach (StandardFieldName standardFieldName in standardFieldNamesToUseInBom)
            {
                if (standardFieldName != StandardFieldName.None)
                {
                    DocumentPropertyName documentPropertyName;
                    DocumentPropertyHelper.TryGetDocumentPropertyFromTitle(
                        StandardFieldNameHelper.GetFieldNameTitle(standardFieldName),
                        out documentPropertyName);
                }
            }
            foreach (DocumentPropertyName documentPropertyName in Enum.GetValues(typeof(DocumentPropertyName)))
            {
                if (documentPropertyName != DocumentPropertyName.None)
                {
                    StandardFieldName standardFieldName;
                    StandardFieldNameHelper.TryGetFieldNameFromTitle(
                        DocumentPropertyHelper.GetDocumentPropertyTitle(documentPropertyName),
                        out standardFieldName);
                }
            }
        }
    }
    #endregion

    #region Nom\Bom\Column\BomColumnCategoryCustomProperty.cs
    /// <summary>
    /// Represents a concrete, singleton sub class of <see cref="BomColumnDocumentCustomCategoryBase"/>.
    /// </summary>
    public sealed class BomColumnCustomPropertyCategory : BomColumnDocumentCustomCategoryBase
    {
        private BomColumnCustomPropertyCategory()
            : base("CustomProperty", CustomUserAttributeHelper.CustomProperty)
        {
        }

        /// <summary>
        /// Gets the singleton instance of this column category definition.
        /// </summary>
        public static BomColumnCustomPropertyCategory Instance
        {
            get { return Singleton<BomColumnCustomPropertyCategory>.Instance; }
        }

        /// <summary>
        /// Names are collected from the attributes of every part row and from each part's document
        /// custom properties. The set removes duplicates, and the result is sorted by
        /// BomColumnPropertyProxy's own ordering. A missing or deleted BOM gives an empty list.
        /// </summary>
        public override IList<BomColumnPropertyProxy> GetAvailableBomColumnPropertyProxies(IBillOfMaterials bom)
        {
            if (bom == null || bom.IsDeleted)
                return EmptyList<BomColumnPropertyProxy>.Default;
            Set<string> names = new Set<string>();
            foreach (IPart part in bom.PartsByRow)
            {
                // Rows without a part are skipped.
                if (part == null)
                    continue;
                foreach (ICustomUserAttribute customUserAttribute in part.GetChildren<ICustomUserAttribute>())
                {
                    names.Add(customUserAttribute.Name);
                }
                foreach (CustomDocumentProperty customProperty in part.Context.Document.CustomProperties.Properties)
                {
                    names.Add(customProperty.Name);
                }
            }
            List<BomColumnPropertyProxy> proxies = new List<BomColumnPropertyProxy>(names.Count);
            foreach (string name in names)
            {
                proxies.Add(new BomColumnPropertyProxy(Name, name));
            }
            proxies.Sort();
            return proxies;
        }

        /// <summary>
        /// A custom property's name is its title, so any non-null name translates and only null
        /// fails.
        /// </summary>
        public override bool TryGetColumnUserVisibleTitleByName(string name, out string userVisibleTitle)
        {
            userVisibleTitle = name;
            return name != null;
        }

        public override bool TryGetColumnNameByUserVisibleTitle(string userVisibleTitle, out string name)
        {
            name = userVisibleTitle;
            return name != null;
        }

        public override bool TrySetColumnCategory(IBillOfMaterials bom, ulong columnId)
        {
            if (!TrySetColumnType(bom, columnId)) return false;

            BomColumnPropertyProxy propertyProxy;
            if (!bom.TryGetColumnPropertyProxy(columnId, out propertyProxy))
                return TrySetColumnPropertyProxy(bom, columnId, this.DefaultPropertyProxy);
            if (BelongsToThisCategory(propertyProxy))
                return true;
            return TrySetColumnPropertyProxy(bom, columnId, this.DefaultPropertyProxy);
        }

        public override BomColumnPropertyProxy DefaultPropertyProxy
        {
            get
            {
                // The default has an empty name, which gives a custom column that shows no value
                // until a name is chosen.
                return new BomColumnPropertyProxy(Name, string.Empty);
            }
        }

        public override bool TrySetColumnPropertyProxy(IBillOfMaterials bom, ulong columnId, BomColumnPropertyProxy propertyProxy)
        {
            if (propertyProxy != null)
            {
                if (!BelongsToThisCategory(propertyProxy))
                    return false;

                // A null name is rejected, but an empty name is stored as is.
                string name = propertyProxy.Name;
                if (name == null)
                    return false;
                bom.SetColumnProperty(columnId, new BomColumnProperty(name));
            }
            else
            {
                bom.SetColumnProperty(columnId, null);
            }

            if (!TrySetColumnType(bom, columnId))
                return false;

            return true;
        }

        /// <summary>
        /// Custom properties can repeat across columns, unlike the base category's default of
        /// exclusive values.
        /// </summary>
        public override bool ArePropertyValuesExclusive
        {
            get { return false; }
        }
    }
    #endregion
}

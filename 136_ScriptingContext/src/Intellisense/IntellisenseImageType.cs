namespace ScriptingContext.Intellisense
{
    /// <summary>
    /// Defines the image types for intellisense.
    /// </summary>
    public enum IntellisenseImageType
    {
        /// <summary>
        /// IntelliSense Icon: Assembly
        /// </summary>
        Assembly,
        /// <summary>
        /// IntelliSense Icon: Class (private)
        /// </summary>
        ClassPrivate,
        /// <summary>
        /// IntelliSense Icon: Class (internal)
        /// </summary>
        ClassInternal,
        /// <summary>
        /// IntelliSense Icon: Class (protected)
        /// </summary>
        ClassProtected,
        /// <summary>
        /// IntelliSense Icon: Class (public)
        /// </summary>
        ClassPublic,
        /// <summary>
        /// IntelliSense Icon: CodeSnippet (code snippet).
        /// </summary>
        CodeSnippet,
        /// <summary>
        /// IntelliSense Icon: Constant (private)
        /// </summary>
        ConstantPrivate,
        /// <summary>
        /// IntelliSense Icon: Constant (internal)
        /// </summary>
        ConstantInternal,
        /// <summary>
        /// IntelliSense Icon: constant (protected)
        /// </summary>
        ConstantProtected,
        /// <summary>
        /// IntelliSense Icon: constant (public)
        /// </summary>
        ConstantPublic,
        /// <summary>
        /// IntelliSense Icon: Delegate (private)
        /// </summary>
        DelegatePrivate,
        /// <summary>
        /// IntelliSense Icon: Delegate (internal)
        /// </summary>
        DelegateInternal,
        /// <summary>
        /// IntelliSense Icon: Delegate (protected)
        /// </summary>
        DelegateProtected,
        /// <summary>
        /// IntelliSense Icon: Delegate (public)
        /// </summary>
        DelegatePublic,
        /// <summary>
        /// IntelliSense Icon: EnumeraterMember (an item in an enumeration)
        /// </summary>
        EnumerationItem,
        /// <summary>
        /// IntelliSense Icon: Enumeration (private)
        /// </summary>
        EnumerationPrivate,
        /// <summary>
        /// IntelliSense Icon: Enumeration (internal)
        /// </summary>
        EnumerationInternal,
        /// <summary>
        /// IntelliSense Icon: Enumeration (protected)
        /// </summary>
        EnumerationProtected,
        /// <summary>
        /// IntelliSense Icon: Enumeration (public)
        /// </summary>
        EnumerationPublic,
        /// <summary>
        /// IntelliSense Icon: Event (private)
        /// </summary>
        EventPrivate,
        /// <summary>
        /// IntelliSense Icon: Event (internal)
        /// </summary>
        EventInternal,
        /// <summary>
        /// IntelliSense Icon: Event (protected)
        /// </summary>
        EventProtected,
        /// <summary>
        /// IntelliSense Icon: Event (public)
        /// </summary>
        EventPublic,
        /// <summary>
        /// IntelliSense Icon: ExtensionMethod (private)
        /// </summary>
        ExtensionMethodPrivate,
        /// <summary>
        /// IntelliSense Icon: ExtensionMethod (internal)
        /// </summary>
        ExtensionMethodInternal,
        /// <summary>
        /// IntelliSense Icon: ExtensionMethod (protected)
        /// </summary>
        ExtensionMethodProtected,
        /// <summary>
        /// IntelliSense Icon: ExtensionMethod (public)
        /// </summary>
        ExtensionMethodPublic,
        /// <summary>
        /// IntelliSense Icon: Field (private)
        /// </summary>
        FieldPrivate,
        /// <summary>
        /// IntelliSense Icon: Field (internal)
        /// </summary>
        FieldInternal,
        /// <summary>
        /// IntelliSense Icon: Field (protected)
        /// </summary>
        FieldProtected,
        /// <summary>
        /// IntelliSense Icon: Field (public)
        /// </summary>
        FieldPublic,
        /// <summary>
        /// IntelliSense Icon: FolderClosed (folder closed)
        /// </summary>
        FolderClosed,
        /// <summary>
        /// IntelliSense Icon: GenericArgument (generic argument)
        /// </summary>
        GenericArgument,
        /// <summary>
        /// IntelliSense Icon: Interface (private)
        /// </summary>
        InterfacePrivate,
        /// <summary>
        /// IntelliSense Icon: Interface (internal)
        /// </summary>
        InterfaceInternal,
        /// <summary>
        /// IntelliSense Icon: Interface (protected)
        /// </summary>
        InterfaceProtected,
        /// <summary>
        /// IntelliSense Icon: Interface (public)
        /// </summary>
        InterfacePublic,
        /// <summary>
        /// IntelliSense Icon: Keyword (keyword)
        /// </summary>
        Keyword,
        /// <summary>
        /// IntelliSense Icon: Method (private)
        /// </summary>
        MethodPrivate,
        /// <summary>
        /// IntelliSense Icon: Method (internal)
        /// </summary>
        MethodInternal,
        /// <summary>
        /// IntelliSense Icon: Method (protected)
        /// </summary>
        MethodProtected,
        /// <summary>
        /// IntelliSense Icon: Method (public)
        /// </summary>
        MethodPublic,
        /// <summary>
        /// IntelliSense Icon: Namespace (namespace)
        /// </summary>
        Namespace,
        /// <summary>
        /// IntelliSense Icon: Operator (operator)
        /// </summary>
        Operator,
        /// <summary>
        /// IntelliSense Icon: Property (private)
        /// </summary>
        PropertyPrivate,
        /// <summary>
        /// IntelliSense Icon: Property (internal)
        /// </summary>
        PropertyInternal,
        /// <summary>
        /// IntelliSense Icon: Property (protected)
        /// </summary>
        PropertyProtected,
        /// <summary>
        /// IntelliSense Icon: Property (public)
        /// </summary>
        PropertyPublic,
        /// <summary>
        /// IntelliSense Icon: StandardModuleInternal
        /// </summary>
        StandardModuleInternal,
        /// <summary>
        /// IntelliSense Icon: StandardModulePublic
        /// </summary>
        StandardModulePublic,
        /// <summary>
        /// IntelliSense Icon: Structure (private)
        /// </summary>
        StructurePrivate,
        /// <summary>
        /// IntelliSense Icon: Structure (internal)
        /// </summary>
        StructureInternal,
        /// <summary>
        /// IntelliSense Icon: Structure (protected)
        /// </summary>
        StructureProtected,
        /// <summary>
        /// IntelliSense Icon: Structure (public)
        /// </summary>
        StructurePublic,
        /// <summary>
        /// IntelliSense Icon: XmlAttribute (attribute in an XML tag)
        /// </summary>
        XmlAttribute,
        /// <summary>
        /// IntelliSense Icon: XmlCDataSection (CDATA section in an XML file).
        /// </summary>
        XmlCDataSection,
        /// <summary>
        /// IntelliSense Icon: XmlComment
        /// </summary>
        XmlComment,
        /// <summary>
        /// IntelliSense Icon: XmlDeclaration (schema or DTD declaration in an XML file)
        /// </summary>
        XmlDeclaration,
        /// <summary>
        /// IntelliSense Icon: XmlProcessingInstruction (instruction to the XML processor)
        /// </summary>
        XmlProcessingInstruction,
        /// <summary>
        /// IntelliSense Icon: XmlTag (XML tag)
        /// </summary>
        XmlTag,
        /// <summary>
        /// IntelliSense Icon: Warning
        /// </summary>
        Warning,

        // The names the IronPython scripting context gives its members. ToActipro maps only the
        // values above (0 to 60), so each of these stands for the image above that shows it.
        /// <summary>
        /// A loaded class.
        /// </summary>
        Class = ClassPublic,
        /// <summary>
        /// A class whose assembly is not loaded yet (the internal variant of the icon).
        /// </summary>
        ClassUnloaded = ClassInternal,
        /// <summary>
        /// A loaded interface.
        /// </summary>
        Interface = InterfacePublic,
        /// <summary>
        /// An interface whose assembly is not loaded yet.
        /// </summary>
        InterfaceUnloaded = InterfaceInternal,
        /// <summary>
        /// A loaded enumeration.
        /// </summary>
        Enumerator = EnumerationPublic,
        /// <summary>
        /// An enumeration whose assembly is not loaded yet.
        /// </summary>
        EnumeratorUnloaded = EnumerationInternal,
        /// <summary>
        /// A method.
        /// </summary>
        Method = MethodPublic,
        /// <summary>
        /// A script function.
        /// </summary>
        Function = MethodPublic,
        /// <summary>
        /// A property.
        /// </summary>
        Property = PropertyPublic,
        /// <summary>
        /// A field.
        /// </summary>
        Field = FieldPublic,
        /// <summary>
        /// A script variable (kept apart from Field: completing a variable inserts nothing).
        /// </summary>
        Variable = FieldPrivate,
        /// <summary>
        /// A macro.
        /// </summary>
        Macro = ConstantPublic,
        /// <summary>
        /// A code snippet.
        /// </summary>
        Snippet = CodeSnippet,
        /// <summary>
        /// A name that stands for a module or type (import ... as ...).
        /// </summary>
        Alias = StandardModulePublic,
    }
}

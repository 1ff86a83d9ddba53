using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Text;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Collections;
using OblaLio.Serialization;
using System.Runtime.Serialization;
using System.CodeDom;
using System.Linq;
using OblaLio.Xml.Serialization;
using OblaLio.Xml;

namespace OblaLio
{
    public class XmlFieldSerializer
    {
        static private class UnspecifiedType
        {
            public static bool Is(Type type)
            {
                return type == null || type == typeof(UnspecifiedType);
            }
        }

        public static readonly int CurrentFormatVersion = BuildVersion.Instance.MajorReleaseVersionNumber;

        #region Positioning
        private readonly Stack<DataAddress> currentDataAddress = new Stack<DataAddress>();

        private DynamicProxy.TypeGenerator proxyTypeGenerator;

        /// <summary>
        /// Sets an optional deserialization constructor.
        /// </summary>
        public DynamicProxy.TypeGenerator TypeGenerator
        {
            get { return proxyTypeGenerator; }
            set { proxyTypeGenerator = value; }
        }

        private bool CreateDynamicProxies
        {
            get { return proxyTypeGenerator != null; }
        }

        /// <summary>
        /// Determines legacy status only - not whether the field will be serialized during save.
        /// Important to allow for load from older formats.
        /// </summary>
        static public bool CheckSerializableType(Type type, out string error)
        {
            return SerializationHelper.CheckSerializableType(type, out error);
        }

        /// <summary>
        /// Determines legacy status only - not whether the field will be serialized during save.
        /// Important to allow for load from older formats.
        /// </summary>
        static public bool CheckSerializableObject(object obj, out string error)
        {
            return CheckSerializableType(obj == null ? null : obj.GetType(), out error);
        }

        event EventHandler ObjectTrackingEvent;

        /// <summary>
        /// Expedite the reestablishment of common object references.
        /// </summary>
        public void TrackObjects<T>(XmlSerializationTracker<T> tracker) where T : class
        {
            Argument.IsNotNull("tracker", tracker);
            ObjectTrackingEvent += tracker.ObjectHandler;
        }

        private void OnObjectTracking(object obj)
        {
            Pinger.Ping();
            var handler = ObjectTrackingEvent;
            if (handler != null && obj != null)
                handler(obj, EventArgs.Empty);
        }

        public event EventHandler ElementIdEvent;

        /// <returns>true for skip</returns>
        private bool SkipReportDataField(Type fieldType, object fieldValue)
        {
            if (fieldType == null || fieldValue == null)
                return true;
            cacheSkipReportDataField = ElementIdEvent == null && !UnknownDataSupport;
            return cacheSkipReportDataField.Value;
        }

        private void ReportUnknownData()
        {
            DataAddress data = GetCurrentAddress();
            if (data != null)
                data.UnknownDataPending = true;
        }

        private void OnDataField(Type fieldType, object fieldValue, XmlFieldData fieldData)
        {
            if (SkipReportDataField(fieldType, fieldValue))
                return;

            if (ElementIdEvent != null && XmlTypeData.IsElementIdType(fieldType))
                ElementIdEvent(fieldValue, EventArgs.Empty);
            if (UnknownDataSupport && fieldValue is IXmlUnknownDataEventProvider && (fieldValue as IXmlUnknownDataEventProvider).HasXmlUnknownData)
            {
                if (fieldData == null || !fieldData.IsUnknownDataInFieldIgnored)
                {
                    try
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        stringBuilder.Append(StringHelper.SafeToString(fieldValue));
                        IHasXmlUnknownData dataProvider = fieldValue as IHasXmlUnknownData;
                        if (dataProvider != null)
                        {
                            stringBuilder.Append(": ");
                            stringBuilder.Append(XmlUnknownData.XmlDataString(dataProvider));
                        }
                    }
                    catch (Exception)
                    {
                    }
                    ReportUnknownData();
                }
            }
        }

        private static XmlTypeData.Repository XmlTypeDataRepository
        {
            get { return XmlTypeData.Repository.Instance; }
        }

        [Conditional("DEBUG")]
        static private void SkippedField(string skipped, string typeName, string fieldTypeName, string fieldName)
        {
            if (skipped.Contains("XmlIgnore"))
            {
                // This field was not serialized in the first place, so don't complain.
                return;
            }
        }

        bool IsSerializingOtherType(Type type)
        {
            return currentElementType != null && currentElementType != type;
        }

        private int DataDepth
        {
            get { return currentDataAddress.Count; }
        }

        private DataAddress GetCurrentAddress()
        {
            return currentDataAddress.Count == 0 ? null : currentDataAddress.Peek();
        }

        /// <summary>
        /// <para>This writer skips the list contents, so it is externally responsible
        /// to track the position in the list and update it when the targets
        /// are written or read.</para>
        /// </summary>
        /// <param name="position"></param>
        void SetDataPosition(string position)
        {
            DataAddress head = GetCurrentAddress();
            if (head != null)
                head.Position = position;
        }

        private void OnUnknownNode(XmlNode node)
        {
            DataAddress head = GetCurrentAddress();
            if (head != null)
                head.AddUnknownNode(node);
        }

        /// <summary>
        /// If this is being called within the context of a deserialize.
        /// </summary>
        public T GetSerializationObject<T>()
        {
            foreach (DataAddress item in currentDataAddress)
            {
                if (TypeHelper.IsType<T>(item.Type) && !(item.Source is Type))
                    return (T)item.Source;
            }
            return default(T);
        }

        /// <summary>
        /// If we are in the deserialization process, this returns true if there is a scope entry above the one currently being deserialized.
        /// </summary>
        public bool IsDeserializingParent<T>()
        {
            bool parentIsDeserialized = false;
            foreach (DataAddress item in currentDataAddress)
            {
                if (TypeHelper.IsType<T>(item.Type))
                {
                    if (parentIsDeserialized)
                        return true;
                    parentIsDeserialized = true;
                }
            }
            return false;
        }

        string GetDataTrace()
        {
            StringBuilder result = new StringBuilder();
            foreach (DataAddress item in currentDataAddress)
                result.AppendLine("\t" + item.DisplayName);
            result.AppendLine("\t...Data Trace...");
            return result.ToString();
        }


        /// <summary>
        /// Represents the element node in XML as a string.
        /// </summary>
        static public string XmlElementDebugString(System.Xml.XmlElement element)
        {
            StringBuilder result = new StringBuilder();
            try
            {
                if (element == null)
                    return string.Empty;

                result.Append("Element: <");

                if (element.Name != null)
                    result.Append(element.Name);

                XmlAttributeCollection attributes = element.Attributes;
                if (attributes != null)
                    foreach (XmlAttribute attr in attributes)
                        if (attr != null)
                        {
                            string name = attr.Name;
                            string value = attr.Value;
                            result.Append(string.Format(" {0}=\"{1}\" ", name, value));
                        }

                result.Append(">");
                result.AppendLine();

                return result.ToString();
            }
            catch (Exception)
            {
                result.AppendLine();
                return result.ToString();
            }
        }

        private XmlSerializerException WrapException(Exception e)
        {
            return WrapException(e, null);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1")]
        private XmlSerializerException WrapException(Exception e, System.Xml.XmlElement element)
        {
            if (e == null)
                return null;

            XmlSerializerException converted = e as XmlSerializerException;
            if (converted == null)
            {
                converted = new XmlSerializerException(GetDataTrace(), XmlElementDebugString(element), e);
            }
            return converted;
        }
        #endregion

        private static void SerializeSimpleElements(TypedObject typedObject, XmlWriter writer)
        {
            bool firstPass = false;
            foreach (object element in typedObject.Elements)
            {
                if (firstPass)
                    writer.WriteWhitespace(" ");
                else
                    firstPass = true;
                var stringToWrite = SerializationHelper.ConvertSimpleValueToString(element);
                // Cannot put the "~!@!~" into a static property because it needs to be deobfuscated.
                stringToWrite = SerializationHelper.ConvertSimpleValueToString(element)?.Replace(" ", "~!@!~") ?? string.Empty;
                writer.WriteString(stringToWrite);
            }
        }

        private void SerializeElements(TypedObject typedObject, XmlWriter writer, bool skipOnCreate = false)
        {
            Type elementType = typedObject.GetElementType();
            if (elementType.IsPrimitive || elementType.IsEnum || TypeHelper.IsString(elementType))
            {
                SerializeSimpleElements(typedObject, writer);
                return;
            }

            using (new ElementTypeScope(this, elementType))
            {
                int index = -1;
                foreach (Object element in typedObject.Elements)
                {
                    SetDataPosition((++index).ToString());
                    Serialize(element, "item", false, writer, skipOnCreate);
                }
            }
        }

        /// <summary>
        /// Set the ChangeValue flag to true
        /// to notify the caller that the FieldValue
        /// should be used instead of the original.
        /// </summary>
        public event EventHandler<SerializingFieldEventArgs> SerializingField;

        /// <summary>
        /// Set the ChangeValue flag to true
        /// to notify the caller that the FieldValue
        /// should be used instead of the original.
        /// </summary>
        public class SerializingFieldEventArgs : EventArgs
        {
            readonly object parent;
            readonly string fieldName;

            public SerializingFieldEventArgs(object parent, string fieldName, object fieldValue)
            {
                this.parent = parent;
                this.fieldName = fieldName;
                FieldValue = fieldValue;
            }

            public object Parent { get { return parent; } }

            public string FieldName { get { return fieldName; } }

            public bool ChangeValue { get; set; }

            public object FieldValue { get; set; }
        }

        private bool OnSerializingField(object parent, string fieldName, object fieldValue, out object newValue)
        {
            newValue = fieldValue;
            if (SerializingField != null)
            {
                SerializingFieldEventArgs e = new SerializingFieldEventArgs(parent, fieldName, fieldValue);
                SerializingField(this, e);
                if (e.ChangeValue)
                {
                    newValue = e.FieldValue;
                    return true;
                }
            }
            return false;
        }

        private void Serialize(TypedObject typedObject, XmlWriter writer, bool skipOnCreate = false)
        {
            if (typedObject.HasElements)
            {
                SerializeElements(typedObject, writer, skipOnCreate);
                return;
            }

            foreach (var attrFieldPair in typedObject.WalkAttributeFieldsAndValues)
            {
                KeyValuePair<string, XmlFieldData> field = attrFieldPair.FieldEntry;
                object value = attrFieldPair.Value;

                object valueChange;
                // Field substitution facility - client may choose to change field values
                if (OnSerializingField(typedObject.Source, field.Key, value, out valueChange))
                    value = valueChange;

                XmlFieldData data = FieldEntryHelper.GetXmlFieldData(field);
                MemberInfo memberInfo = data.MemberInfo;
                Type fieldType = data.MemberType;
                if (typedObject.TestIsSimpleValue(field, value))
                {
                    if (value != null)
                    {
                        writer.WriteAttributeString(data.Name, value.ToString());
                        // Fields serialized as attributes are simple, so there is no recursion to be done.
                        OnDataField(fieldType, value, field.Value);
                    }
                }
            }

            var unknownData = GetUnknownData(typedObject);
            if (unknownData != null)
            {
                unknownData.WriteAttributes(writer);
            }

            // Special case for a CLR class we serialize with simple values.
            if (Predicates.IsSimpleType(typedObject.Source.GetType()))
            {
                var typeConverter = typedObject.Type.GetSimpleTypeConverterToStringToUse(typedObject.Source.GetType());
                writer.WriteString(SerializationHelper.ConvertSimpleValueToString(typedObject.Source, typeConverter));
            }
            else
            {
                foreach (var fieldVaulePair in typedObject.WalkNonAttributeFieldsAndValues)
                {
                    var field = fieldVaulePair.FieldEntry;
                    object value = fieldVaulePair.Value;

                    object valueChange;
                    // Field substitution facility - client may choose to change field values
                    if (OnSerializingField(typedObject.Source, field.Key, value, out valueChange))
                        value = valueChange;

                    XmlFieldData fieldData = FieldEntryHelper.GetXmlFieldData(field);
                    MemberInfo memberInfo = fieldData.MemberInfo;
                    Type fieldType = fieldData.MemberType;
                    bool isSimpleField = typedObject.TestIsSimpleValue(field, value);

                    if (value != null || fieldData.IsNullableSpecified)
                    {
                        string elementName = RuntimeHelper.SerializationOptions == SerializationOptions.UseXmlElementAttribute ? fieldData.ElementName : memberInfo.Name;
                        writer.WriteStartElement(elementName);
                        int obsoleteVal;
                        if (fieldData.IsObsolete(out obsoleteVal))
                            XmlFormatHelper.WriteObsoleteAttribute(obsoleteVal, writer);

                        bool skipCreation = skipOnCreate || fieldData.IsSkippedOnCreate(); // Propagates formerly skipped objects
                        if (skipCreation) // For skipping on create
                            writer.WriteAttributeString("SkipCreation", "SkipCreation");

                        if (fieldData.TryGetExplicitVersion(out int version))
                            XmlFormatHelper.WriteVersionAttribute(version, writer);

                        if (isSimpleField)
                        {
                            if (value == null)
                                XmlFormatHelper.WriteNullAttribute(writer);
                            else
                            {
                                TypeConverterToUse typeConverter = field.Value.GetSimpleTypeConverterToStringToUse(value.GetType());
                                writer.WriteString(SerializationHelper.ConvertSimpleValueToString(value, typeConverter));
                                // Anything but nulls and strings requires further Serialization.
                                OnDataField(fieldType, value, field.Value);
                            }
                        }
                        else if (SerializationHelper.IsKnownType(fieldType))
                            SerializationHelper.WriteValueOfKnownType(value, writer);
                        else
                        {
                            Type valueType = value.GetType();
                            var fieldTypedObject = CreateTypedObject(SerializationHelper.GetRealObject(value));
                            if (fieldData.RequireTypeAttribute(valueType))
                                WriteTypeAttribute(fieldTypedObject, writer);
                            if (valueType.IsPrimitive || TypeHelper.IsString(valueType))
                                writer.WriteString(SerializationHelper.ConvertSimpleValueToString(value));
                            else
                            {
                                SetDataPosition(elementName);
                                SerializeContent(fieldTypedObject, writer, skipCreation);
                            }
                        }

                        writer.WriteEndElement();
                    }
                }
            }

            // Unknown data is always serialized last
            if (unknownData != null)
                unknownData.WriteElements(writer);
        }

        private XmlUnknownData GetUnknownData(TypedObject typedObject)
        {
            if (!UnknownDataSupport)
                return null;
            return typedObject.GetUnknownData();
        }

        private static TypedObject CreateTypedObject(Object obj)
        {
            Type objType;
            Type proxyType;
            SerializationInfo serializationInfo = SerializationHelper.GetSerializationInfo(obj, out objType, true, out proxyType);
            XmlTypeData type = XmlTypeDataRepository[objType];
            XmlTypeData proxyTypeData = null;
            if (serializationInfo != null)
                proxyTypeData = proxyType == null ? type : XmlTypeDataRepository[proxyType];
            return new TypedObject(type, obj, proxyTypeData, serializationInfo);
        }

        private void WriteTypeAttribute(TypedObject typedObject, XmlWriter writer)
        {
            var unknownData = GetUnknownData(typedObject);
            if (!XmlUnknownData.IsEmpty(unknownData))
            {
                foreach (var attr in unknownData.Attributes)
                {
                    if (attr.Name == "sctype")
                    {
                        return;
                    }
                }
            }
            XmlFormatHelper.WriteTypeAttribute(typedObject.Type, writer);
        }

        /// <summary>
        /// Serializes xml content without beginning or ending the element.
        /// </summary>
        /// <param name="obj">Object to be serialized.</param>
        /// <param name="writer">Xml data writer.</param>
        public void SerializeContent(object obj, System.Xml.XmlWriter writer, bool skipOnCreate = false)
        {
            Argument.IsNotNull("obj", obj);

            obj = SerializationHelper.GetRealObject(obj);
            using (new DataObjectScope(this, obj))
            {
                try
                {
                    OnObjectTracking(obj);
                    Serialize(CreateTypedObject(obj), writer, skipOnCreate);
                }
                catch (Exception e)
                {
                    throw WrapException(e);
                }
            }
        }

        private void SerializeContent(TypedObject typedObj, XmlWriter writer, bool skipOnCreate = false)
        {
            object obj = typedObj.Source;
            using (new DataObjectScope(this, obj))
            {
                try
                {
                    OnObjectTracking(obj);
                    Serialize(typedObj, writer, skipOnCreate);
                }
                catch (Exception e)
                {
                    throw WrapException(e);
                }
            }
        }

        private void Serialize(object obj, string name, bool forceTypeAttribute, XmlWriter writer, bool skipOnCreate = false)
        {
            obj = SerializationHelper.GetRealObject(obj);
            if (string.IsNullOrEmpty(name))
                name = SerializationHelper.GetLocalName(obj);
            writer.WriteStartElement(name);

            if (obj == null)
                XmlFormatHelper.WriteNullAttribute(writer);
            else
            {
                Type type = obj.GetType();
                if (forceTypeAttribute || IsSerializingOtherType(type))
                    XmlFormatHelper.WriteTypeAttribute(type, writer);

                SerializeContent(obj, writer, skipOnCreate);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Use for serializing a stand-alone object within a Serialize/Deserialize context
        /// where the object to serialize stands on its own, but the Serialization context
        /// is needed.  Not intended for use in the middle of handwritten Serialize code.
        /// </summary>
        public void SerializeSingleObject(object obj, string name, XmlWriter writer)
        {
            Serialize(obj, name, true, writer, false);
        }

        public void Serialize(object obj, XmlWriter writer)
        {
            Argument.IsNotNull("obj", obj);
            Argument.IsNotNull("writer", writer);

            Serialize(obj, null, false, writer);
        }

        #region Deserialization
        private TypedObject CreateTypedObject(Type type)
        {
            return CreateTypedObject(type, null);
        }

        private TypedObject CreateTypedObject(Type type, XmlTypeData knownTypeDataForType)
        {
            XmlTypeData serializedType;
            if (knownTypeDataForType != null)
                serializedType = knownTypeDataForType;
            else
                serializedType = XmlTypeDataRepository[type];

            Type proxyType;
            SerializationInfo serializationInfo = SerializationHelper.GetSerializationInfo(type, serializedType, out proxyType);
            XmlTypeData deserializedType = serializationInfo == null ? null : (proxyType == null || proxyType == type) ? serializedType : XmlTypeDataRepository[proxyType];
            return new TypedObject(serializedType, (object)null, deserializedType, serializationInfo, proxyType);
        }

        static bool TryGetSimpleContext(XmlElement element, out string value)
        {
            XmlNode contextNode = null;
            if (element == null)
                contextNode = element;
            else if (!element.HasChildNodes)
                contextNode = element;
            else
            {
                XmlNode child = element.FirstChild;
                if (object.ReferenceEquals(child, element.LastChild))
                    switch (child.NodeType)
                    {
                        case XmlNodeType.Text:
                        case XmlNodeType.Whitespace:
                            contextNode = child;
                            break;
                    }
            }
            if (contextNode == null)
            {
                value = string.Empty;
                return false;
            }
            else
            {
                value = contextNode.InnerText; // Returns empty for empty node
                return true;
            }
        }

        private static void LoadSimpleElements(TypedObject obj, string list)
        {
            Type type = obj.GetElementType();
            foreach (string item in list.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
            {
                // Cannot put the "~!@!~" into a static property because it needs to be deobfuscated.
                obj.AddElement(SerializationHelper.FormatterConverter.Convert(item.Replace("~!@!~", " "), type));
            }
        }

        /// <summary>
        /// Loads serialized data for lists and array types into the object provided.
        /// </summary>
        private void LoadElements(TypedObject obj, XmlElement element)
        {
            string simpleList;
            if (TryGetSimpleContext(element, out simpleList))
                LoadSimpleElements(obj, simpleList);
            else
            {
                Debug.Assert(element.ChildNodes.Count >= 0, "Unexpected child node count.");
                Type type = obj.GetElementType();
                bool isArray = type.IsArray;
                foreach (XmlElement item in element.WalkChildNodes<XmlElement>())
                {
                    object created;
                    if (isArray)
                    {
                        TypedObject typedObj = CreateTypedObject(type);
                        LoadElements(typedObj, item);
                        created = GetRealObject(typedObj, item, false);
                    }
                    else
                        created = CreateObject(type, item);
                    obj.AddElement(created);
                }
            }
        }

        private void LoadAttributes(TypedObject obj, XmlElement element)
        {
            if (!element.HasAttributes)
                return;
            foreach (KeyValuePair<string, XmlFieldData> field in obj.TypeAttributeFields)
            {
                XmlFieldData xmlFieldData = field.Value;
                string name = xmlFieldData.Name;
                string attr = element.GetAttribute(name);
                if (!string.IsNullOrEmpty(attr))
                {
                    object converted;
                    obj.SetValue(field, attr, out converted);
                    OnDataField(field.GetFieldType(), converted, field.Value);
                }
            }
        }

        /// <summary>
        /// Returns a descendent XmlElement in the event the current element did not
        /// match any existing fields.  This is used in preprocessing passes where the
        /// field data is discarded because we only need a single object of a given type.
        /// By doing this, we can load up the preprocess data sets with all of the text
        /// from the xml document so that our text lookup tables can be fully populated.
        /// </summary>
        private XmlElement LoadFields(TypedObject obj, XmlElement element)
        {
            // note: this is where we intentionally want to use the XmlNode's
            // ChildNodes collection property and lose the insertion order preservation
            // of walking the whole document tree.
            foreach (XmlElement childElement in element.WalkChildNodes<XmlElement>().Filter(IsEffectiveElement))
            {
                var elementName = childElement.Name;
                KeyValuePair<string, XmlFieldData>? fieldEntry = obj.GetFieldEntry(elementName);
                if (!fieldEntry.HasValue)
                {
                    // This condition is true if the current node is only a place holder for
                    // identifiers that we need to preload before loading existing documents.
                    if (HasElementId(childElement))
                        return childElement;

                    if (!obj.Type.IgnoredFieldNames.Contains(elementName))
                        OnUnknownNode(childElement);
                }
                else
                {
                    KeyValuePair<string, XmlFieldData> field = fieldEntry.Value;
                    Type fieldType = field.GetFieldType();
                    object fieldValue;

                    if (IsNullElement(childElement))
                        fieldValue = null;
                    else
                    {
                        string result;
                        if (Predicates.IsSimpleEntry(field) && TryGetSimpleContext(childElement, out result))
                            fieldValue = result;
                        else if (SerializationHelper.IsKnownType(fieldType))
                        {
                            var needNotify = RegisterLoading(fieldType, childElement);
                            fieldValue = SerializationHelper.GetValueOfKnownType(fieldType, childElement);
                            if (needNotify && fieldValue != null)
                                OnObjectCreated(fieldType, fieldValue);
                        }
                        else
                            fieldValue = CreateObject(fieldType, childElement);
                    }
                    object converted;
                    obj.SetValue(field, fieldValue, out converted);
                    OnDataField(fieldType, converted, field.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first element descendant that could not be serliazed into an object
        /// or null if all fields loaded.
        /// </summary>
        XmlElement LoadToDescendant(TypedObject obj, XmlElement element)
        {
            LoadAttributes(obj, element);
            if (element.IsEmpty)
                return null;

            if (obj.HasElements)
                LoadElements(obj, element);
            else
                return LoadFields(obj, element);
            return null;
        }

        private object GetRealObject(TypedObject obj, XmlElement element, bool isFallback)
        {
            object realObj = obj.GetRealObject();

            // Simple context disregards internal subfields completely.
            // Useful for objects where we handle all serialization.
            // Resets all previously assigned values.
            // This comes before the contents - can't be used in conjunction with contents.
            foreach (XmlText text in element.WalkChildNodes<XmlText>())
            {
                var typeConverter = obj.Type.GetSimpleTypeConverterFromStringToUse(realObj.GetType());
                object converted;
                if (SerializationHelper.TryConvertTo(text.Value, realObj.GetType(), typeConverter, out converted))
                    realObj = converted;
            }

            XmlUnknownData unknownNodes = null;
            DataAddress address = GetCurrentAddress();
            if (isFallback)
            {
                // Calling CreateFromContent will lose all of the attributes on the element,
                // however they were already loaded by LoadAttributes and assigned to the unknown data
                // if the fields were found.
                unknownNodes = XmlUnknownData.CreateFromContents(element);
            }
            else if (address != null && address.HasUnknownNodes)
            {
                // Any unknown data at the current data position is assigned as unknown data to the created object.
                unknownNodes = new XmlUnknownData(address.UnknownNodes);
            }

            if (!XmlUnknownData.IsEmpty(unknownNodes))
            {
                XmlTypeData typeData = obj.Type;
                XmlFieldData field = typeData == null ? null : typeData.UnknownFieldData;
                FieldInfo unknownDataField = field == null ? null : field.FieldInfo;
                if (unknownDataField == null)
                {
                    var unknownElementNames = CollectionHelper.Create(unknownNodes.Nodes.Convert(XmlDomHelper.GetNodeName));
                }
                else
                {
                    if (realObj != null)
                    {
                        unknownDataField.SetValue(realObj, (object)unknownNodes);
                        IEnumerable<XmlElement> elements = isFallback ? element.Over() : unknownNodes.Elements;
                        address.OnUnknownDataAssigned(elements);
                    }
                }

            }

            if (realObj != null)
            {
                address.TryReportUnknownDataToConsumer(realObj);
            }

            if (CreateDynamicProxies)
            {
                XmlUnknownData xmlUnknownData = null;
                var proxiedObject = TypeGenerator.CreateProxy(realObj.GetType(), realObj, xmlUnknownData);
                if (proxiedObject != null)
                    realObj = proxiedObject;
            }
            return realObj;
        }

        /// <summary>
        /// Set RegisterObject to true to be notified when this object finishes loading.
        /// </summary>
        public event EventHandler<LoadObjectEventArgs> StartLoadingEvent;

        /// <summary>
        /// Examples:
        /// <code>
        /// void OnStartLoading(object sender, LoadObjectEventArgs e)
        /// {
        /// 	Type type = (Type)sender;
        ///		if (type == typeof(THREE_D_REGION))
        ///		{
        ///			// Just check IDs and obj properties here, to expedite object creation.
        ///			// No need to create a chain of Target class objects.
        ///		}
        ///		e.RegisterObject = true;
        /// }
        /// void OnObjectCreated(object sender, CreateObjectEventArgs e)
        /// {
        ///		if (e.ObjectValue.GetType() == typeof(THREE_D_REGION))
        ///		{
        ///			THREE_D_REGION region = (THREE_D_REGION)e.ObjectValue;
        ///			// Do something to set up region
        ///		}
        /// }
        /// </code>
        /// </summary>
        private bool RegisterLoading(Type type, XmlElement element)
        {
            var handler = StartLoadingEvent;
            if (handler != null && type != null)
            {
                LoadObjectEventArgs args = new LoadObjectEventArgs(element);
                handler(type, args);
                return args.RegisterObject;
            }
            return false;
        }

        /// <summary>
        /// Fires synchronously; set CreateObjectEventArgs.NotifyAction
        /// to be handed the created object.
        /// </summary>
        public event EventHandler<CreateObjectEventArgs> CreateObjectEvent;

        private void InvokeCreateObjectEvent(Type type, CreateObjectEventArgs e)
        {
            var eventHandler = CreateObjectEvent;
            if (eventHandler == null || type == null)
                return;
            eventHandler(type, e);
        }

        /// <summary>
        /// Set CreateObjectEventArgs.SkipObject to prevent the deserializer from creating.
        /// </summary>
        private bool SkipLoading(Type type, out Action<object> notify)
        {
            notify = null;
            if (CreateObjectEvent != null && type != null)
            {
                CreateObjectEventArgs e = new CreateObjectEventArgs(null);
                InvokeCreateObjectEvent(type, e);
                notify = e.NotifyAction;
                return e.SkipObject;
            }
            return false;
        }

        private void OnObjectCreated(Type type, object value)
        {
            if (CreateObjectEvent != null && type != null)
            {
                InvokeCreateObjectEvent(type, new CreateObjectEventArgs(value));
            }
        }

        object CreateObject(Type type, bool isFallback, XmlElement element, out XmlElement descendant)
        {
            return CreateObject(type, (XmlTypeData)null, isFallback, element, out descendant);
        }

        private object CreateObject(Type type, XmlTypeData optionalKnownTypeData, bool isFallback, XmlElement element, out XmlElement descendant)
        {
            if (type.IsPrimitive || TypeHelper.IsString(type))
            {
                string simpleContext;
                object converted;
                if (TryGetSimpleContext(element, out simpleContext) && SerializationHelper.TryConvertTo(simpleContext, type, out converted))
                {
                    descendant = null;
                    return converted;
                }
            }
            var needNotify = RegisterLoading(type, element);

            TypedObject typedObj = CreateTypedObject(type, optionalKnownTypeData);
            if (pingerStepSize > 0)
            {
                skipedCreateObjects += 1;
                if (skipedCreateObjects == skipCreateObjectsBeforePing)
                {
                    skipedCreateObjects = 0;
                    Pinger.Ping(true, pingerStepSize);
                }
            }
            descendant = LoadToDescendant(typedObj, element);

            Action<object> notify = null;
            if (needNotify && SkipLoading(type, out notify))
                return null;

            typedObj.OnDeserialization(null);

            var result = GetRealObject(typedObj, element, isFallback);
            if (notify != null)
                notify(result);

            if (!SkipCreation(element))
                OnObjectTracking(result);
            return result;
        }

        private static bool SkipCreation(Type type, out XmlTypeData typeDataForType)
        {
            typeDataForType = XmlTypeData.FromType(type);
            return typeDataForType != null && typeDataForType.IsObsolete;
        }

        private static bool SkipCreation(XmlElement element)
        {
            if (element == null || element.Attributes.Count == 0)
                return false;
            for (int i = 0; i < element.Attributes.Count; i++)
            {
                if (element.Attributes[i].Name == "SkipCreation")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts a null type, which results in searching for the type attribute.
        /// </summary>
        private object CreateObject(Type type, XmlElement element)
        {
            if (IsNullElement(element))
                return null;

            bool isRoot = type == null;
            if (type == null)
            {
                if (element.StripDown())
                    return null;
                type = GetTypeFromElement(element);
            }
            else
            {
                Type result = GetPolymorphicType(element);
                if (!UnspecifiedType.Is(result))
                    type = result;
            }
            if (type == null)
                return null;
            if (type.StripDown())
                return null;

            bool isFallback = false;
            while (!TypeHelper.IsCreatableType(type))
            {
                Type fallback = XmlTypeData.GetFallbackType(type);
                if (fallback == null || fallback == type)
                    return null;
                type = fallback;
                isFallback = true;
            }

            if (isRoot && !Predicates.Evaluate(createFilter, type))
                return null;

            // Do not create obsolete objects whose element strings are inlined in a subfield recursion.
            XmlTypeData typeDataForType;
            if (SkipCreation(type, out typeDataForType))
                return null;

            using (new DataObjectScope(this, type))
            {
                try
                {
                    XmlElement descendant;
                    object value = CreateObject(type, typeDataForType, isFallback, element, out descendant);
                    if (!SkipCreation(element))
                    {
                        foreach (XmlElement child in XmlDomHelper.WalkNodeAndSiblings<XmlElement>(descendant))
                            CreateObject(child);
                    }
                    return value;
                }
                catch (Exception e)
                {
                    throw WrapException(e, element);
                }
            }
        }

        /// <summary>
        /// Nil element in <say xsi:nil="true"/> is also line break, so test for it.
        /// </summary>
        private static bool IsNullElement(XmlElement element)
        {
            return element == null || (element.HasAttributes && element.GetAttribute("xsi:nil") == "true");
        }

        private static bool HasElementId(XmlElement element)
        {
            return element != null && element.HasAttribute("Id");
        }

        /// <summary>
        /// Passes through 'false' if there are no attributes or no version attribute is set.
        /// </summary>
        private static bool TryGetVersionFromAttribute(XmlElement element, string name, out int version)
        {
            version = 0;
            if (element == null || !element.HasAttributes)
                return false;
            string explicitVersion = element.GetAttribute(name);
            return string.IsNullOrEmpty(explicitVersion) ? false : int.TryParse(explicitVersion, out version);
        }

        static private bool IsEffectiveElement(XmlElement element)
        {
            int obsoleteVersionNumber;
            if (!TryGetVersionFromAttribute(element, "obsolete", out obsoleteVersionNumber))
                return true;
            return obsoleteVersionNumber > CurrentFormatVersion;
        }

        static private bool IsUnknownElement(XmlElement element)
        {
            int explicitVersionNumber;
            if (!TryGetVersionFromAttribute(element, "version", out explicitVersionNumber))
                return true;
            return explicitVersionNumber > CurrentFormatVersion;
        }

        /// <summary>
        /// Gets type from element, before null check.
        /// </summary>
        private Type GetTypeFromElement(XmlElement element)
        {
            Type result = GetPolymorphicType(element);
            if (UnspecifiedType.Is(result))
                result = currentElementType;
            if (result == null)
                result = SerializationHelper.GetType(element.Name, element.NamespaceURI);
            return result ?? GetDefaultType(element);
        }

        static private Type GetPolymorphicType(XmlElement element)
        {
            string fullyQualifiedTypeName = GetPolymorphicTypeName(element);
            if (string.IsNullOrEmpty(fullyQualifiedTypeName))
                return typeof(UnspecifiedType);
            fullyQualifiedTypeName = SerializationHelper.SimplifyTypeName(fullyQualifiedTypeName);
            return SerializationHelper.DeserializeType(fullyQualifiedTypeName);
        }

        /// <summary>
        /// Returns string.Empty when the polymorphic type attribute is not found.
        /// </summary>
        static private string GetPolymorphicTypeName(XmlElement element)
        {
            if (element == null || !element.HasAttributes)
                return string.Empty;
            string value = element.GetAttribute("sctype");
            if (string.IsNullOrEmpty(value))
                value = element.GetAttribute("xsi:type");
            return value ?? string.Empty;
        }

        /// <summary>
        /// The default type for unknown data elements - used by hybrid file format.
        /// </summary>
        public System.Type ElementTypeDefault
        {
            get
            {
                return UnknownDataSupport ? defaultElementType : null;
            }
            set
            {
                defaultElementType = value;
            }
        }

        /// <summary>
        /// Many files are saved with XmlUnknownData support, but loading those in lightweight mode causes the file to be useless.
        /// </summary>
        public bool UnknownDataSupport
        {
            get { return supportUnknownData; }
            set { supportUnknownData = value; }
        }

        private Type GetDefaultType(XmlElement element)
        {
            if (!UnknownDataSupport)
                return null;
            return HasElementId(element) ? defaultElementType : typeof(UnspecifiedType);
        }

        /// <summary>
        /// Disable full load by turning off optional inputs, thus only
        /// references currently instantiated will be recreated and no new objects
        /// will be created under any circumstances when this mode is enabled.
        /// This has no effect to objects that are created and disposed while
        /// returning information about the file.
        /// </summary>
        public void SetLightweightMode()
        {
            createFilter = XmlTypeData.IsLightweightType;
            UnknownDataSupport = false;
        }

        /// <summary>
        /// Special type to instantiate root object whose type may not
        /// be known, found in the object type attribute.
        /// </summary>
        public object CreateObject(XmlElement element)
        {
            Argument.IsNotNull("element", element);
            return this.CreateObject(null, element);
        }

        public T CreateObject<T>(XmlElement element)
        {
            return (T)this.CreateObject(typeof(T), element);
        }
        #endregion

        public void StartCreateObjectPings(double pingerStepSize, int skipCreateObjectsBeforePing)
        {
            if (pingerStepSize > 0 && skipCreateObjectsBeforePing > 0)
            {
                this.pingerStepSize = pingerStepSize;
                this.skipCreateObjectsBeforePing = skipCreateObjectsBeforePing;
            }
            else
            {
                this.pingerStepSize = 0;
                this.skipCreateObjectsBeforePing = 0;
            }
            skipedCreateObjects = 0;
        }

        public void StopCreateObjectPings()
        {
            pingerStepSize = 0;
            skipCreateObjectsBeforePing = 0;
            skipedCreateObjects = 0;
        }

        /// <summary>
        /// Used only to update a strongly typed list with weakly typed XML content - the XML won't maintain polymorphic type.
        /// </summary>
        private Type currentElementType;

        /// <summary>
        /// Unknown data will return a null object to be inserted in the deserialized object.
        /// This causes a problem with some strongly typed lists at this time (such as Autopilot Recipes).
        /// </summary>
        private Type defaultElementType;


        /// <summary>
        /// Set to true when we are going to populate the unknown data collection - false otherwise for improved deserialize performance.
        /// </summary>
        private bool supportUnknownData;

        /// <summary>
        /// Predicate that decides whether a root object of the given type is created;
        /// root objects of other types are skipped.
        /// </summary>
        private Predicate<Type> createFilter;

        private double pingerStepSize;
        private int skipCreateObjectsBeforePing;
        private int skipedCreateObjects;

        private bool? cacheSkipReportDataField;

        /// <summary>
        /// This class is used to track the path used to read or write the document, including indexed list positions.
        /// </summary>
        private class DataAddress
        {
            private readonly object source;
            private string position;
            LazyList<System.Xml.XmlNode> unknown;
            XmlUnknownDataEventType unknownEventType = XmlUnknownDataEventType.None;

            public object Source
            {
                get { return source; }
            }

            /// <summary>
            /// Only used to get info about the lists.
            /// </summary>
            public string Position
            {
                get { return position ?? string.Empty; }
                set { position = value; }
            }

            public DataAddress(object source)
            {
                this.source = source;
            }

            public Type Type
            {
                get
                {
                    return source as Type ?? XmlTypeData.FromObject(source);
                }
            }

            public string DisplayName
            {
                get
                {
                    Type dataType = Type;
                    if (dataType.IsArray)
                        return string.Format("sequence[{0}]", Position);

                    string msg = string.Format("{0}.{1}", dataType.Assembly.GetName().Name, dataType.Name);
                    if (Predicates.IsToStringOverridden(dataType))
                        msg = string.Format("{0} = '{1}'", msg, source);

                    if (!string.IsNullOrEmpty(position))
                        msg += " @ ." + position;
                    return msg;
                }
            }

            /// <summary>
            /// True if unknown nodes were recorded at this address.
            /// </summary>
            public bool HasUnknownNodes
            {
                get { return unknown.Count > 0; }
            }

            public IList<XmlNode> UnknownNodes
            {
                get { return unknown.List; }
            }

            internal void AddUnknownNode(XmlNode node)
            {
                unknown.Add(node);
                UnknownDataPending = true;
            }

            public bool UnknownDataPending
            {
                get { return unknownEventType != XmlUnknownDataEventType.None; }
                internal set
                {
                    if (value)
                        unknownEventType |= XmlUnknownDataEventType.UnknownDataInSelf;
                    else
                        unknownEventType = XmlUnknownDataEventType.None;
                }
            }

            static private bool ReportUnknownData(IEnumerable<XmlElement> data)
            {
                if (data != null)
                    foreach (XmlElement element in data)
                        if (IsUnknownElement(element))
                            return true;
                return false;
            }

            static private bool ReportUnknownDataToConsumer(IXmlUnknownDataEventConsumer consumer, XmlUnknownDataEventType eventType)
            {
                if (consumer == null)
                    return false;
                if (eventType == XmlUnknownDataEventType.None)
                    return true; // nothing to report : report success
                return consumer.OnUnknownDataInSelfOrChildren(eventType) == XmlUnknownDataEventStatus.EventConsumed;
            }

            internal void OnUnknownDataAssigned(IEnumerable<XmlElement> data)
            {
                if (ReportUnknownData(data))
                    UnknownDataPending = true;
            }

            internal void MergeUnknownDataPending(DataAddress other)
            {
                if (other == null || !other.UnknownDataPending)
                    return;
                unknownEventType |= XmlUnknownDataEventType.UnknownDataInChildren;
            }

            internal void TryReportUnknownDataToConsumer(object realObj)
            {
                if (!UnknownDataPending)
                    return;
                if (ReportUnknownDataToConsumer(realObj as IXmlUnknownDataEventConsumer, unknownEventType))
                    UnknownDataPending = false;
            }
        }

        /// <summary>
        /// Push/Pop - Scopes an element type so that generic lists know their element types
        /// when serialized.
        /// </summary>
        private class ElementTypeScope : IDisposable
        {
            XmlFieldSerializer serializer;
            readonly Type lastElementType;

            public ElementTypeScope(XmlFieldSerializer serializer, Type type)
            {
                this.serializer = serializer;
                this.lastElementType = serializer.currentElementType;
                serializer.currentElementType = type;
            }

            public void Dispose()
            {
                if (serializer != null)
                {
                    serializer.currentElementType = lastElementType;
                    serializer = null;
                }
            }
        }


        /// <summary>
        /// Push/Pop - Scopes a data context.
        /// </summary>
        private class DataObjectScope : IDisposable
        {
            XmlFieldSerializer serializer;

            private Stack<DataAddress> Stack
            {
                get
                {
                    if (serializer != null)
                        return serializer.currentDataAddress;
                    else
                        return new Stack<DataAddress>();
                }
            }

            public DataObjectScope(XmlFieldSerializer serializer, object obj)
            {
                this.serializer = serializer;
                Stack.Push(new DataAddress(obj));
            }

            public void Dispose()
            {
                if (serializer == null)
                    return;
                try
                {
                    DataAddress current = Stack.Pop();
                    DataAddress parent = serializer.DataDepth > 0 ? serializer.GetCurrentAddress() : null;
                    if (parent != null)
                        parent.MergeUnknownDataPending(current);
                }
                finally
                {
                    serializer = null;
                }
            }
        }

        /// <summary>
        /// Passed to StartLoadingEvent handlers with the element about to be loaded.
        /// </summary>
        public class LoadObjectEventArgs : EventArgs
        {
            private bool register;
            private readonly XmlElement element;

            public LoadObjectEventArgs(XmlElement element)
            {
                this.element = element;
            }

            public XmlElement Source { get { return element; } }

            public bool RegisterObject
            {
                get { return register; }
                set { register = value; }
            }
        }

        /// <summary>
        /// Passed to CreateObjectEvent handlers.
        /// </summary>
        public class CreateObjectEventArgs : EventArgs
        {
            private readonly object obj;
            private bool cancel;
            private Action<object> notify;

            public CreateObjectEventArgs(object obj)
            {
                this.obj = obj;
            }

            public object ObjectValue { get { return obj; } }

            public bool SkipObject
            {
                get { return cancel; }
                set
                {
                    // An object that has already been created can no longer be skipped.
                    if (value && obj != null)
                        return;
                    cancel = value;
                }
            }

            public Action<object> NotifyAction
            {
                get { return notify; }
                set { notify = value; }
            }
        }

        /// <summary>
        /// Pairs an object and its type together.
        /// </summary>
        private struct TypedObject : IEquatable<TypedObject>, IDeserializationCallback
        {
            private readonly XmlTypeData typeData; // cached for performance - can use the object's type
            private readonly object source;

            // Proxy Types
            private readonly XmlTypeData proxyTypeData; // cached for performance - can use the object's type
            private readonly SerializationInfo serializationInfo;

            private Type serializationInfoType;

            private Type SerializationInfoType
            {
                get
                {
                    if (serializationInfo == null)
                        return null;
                    if (serializationInfoType == null)
                        serializationInfoType = SerializationHelper.GetSerializingType(serializationInfo);
                    return serializationInfoType;
                }
            }

            /// <summary>
            /// Not Null.
            /// </summary>
            public XmlTypeData Type
            {
                get { return typeData; }
            }

            internal object Source
            {
                get { return source; }
            }

            private object GetOrCreateRealObject()
            {
                object result = null;
                if (source == null)
                {
                    var deserializationType = SerializationInfoType;
                    var constructor = XmlConstructionHelper.GetDeserializationConstructor(deserializationType);
                    if (constructor != null)
                        result = constructor(serializationInfo, default(StreamingContext));
                    else
                    {
                        object[] args = new object[] { serializationInfo, null };
                        result = SerializationHelper.CreateInstance(deserializationType, args);
                    }
                }
                else
                {
                    if (HasElements && typeData.IsArray)
                    {
                        // This is an array of lists.  We modify it
                        // to become an actual array of the correct type.
                        var collection = (ICollection)source;
                        Array array = SerializationHelper.CreateArray(GetElementType(), Type.GetArrayRank(), collection.Count);
                        int index = 0;
                        foreach (var element in collection)
                        {
                            array.SetValue(element, index++);
                        }
                        result = array;
                    }
                    if (result == null)
                        result = source;
                }
                return result;
            }

            public object GetRealObject()
            {
                var realObj = GetOrCreateRealObject();
                SerializationHelper.InvokeDeserializationCallback(realObj);
                if (realObj is IDeserializationProxy proxy)
                    return proxy.GetRealObject();
                return realObj;
            }

            private bool HasProxy
            {
                get { return proxyTypeData != null && proxyTypeData != typeData; }
            }

            public bool HasSerializationInfo
            {
                get { return serializationInfo != null; }
            }

            private bool IsCollection
            {
                get { return source is System.Collections.ICollection; }
            }

            public bool HasElements
            {
                get { return !HasSerializationInfo && typeData.HasElementType; }
            }

            public Type GetElementType()
            {
                Type type = this.SerializingType.GetElementType();
                Type superType = XmlTypeData.GetExtensibleEnumType(type);
                if (superType != null)
                    type = superType;
                return type;
            }

            public IEnumerable<object> Elements
            {
                get
                {
                    // Deserialized members are read-only, so we'll override which elements are serialized and how.
                    ICollection collection = (ICollection)source;
                    foreach (object element in collection)
                        yield return element;
                }
            }

            XmlUnknownData DebugGetUnknownDataThroughReflection()
            {
                var field = typeData.UnknownFieldData;
                FieldInfo unknownDataField = field == null ? null : field.FieldInfo;
                if (unknownDataField == null || source == null)
                    return null;
                return (XmlUnknownData)unknownDataField.GetValue(source);
            }

            public XmlUnknownData GetUnknownData()
            {
                XmlUnknownData unknownData;
                if (source is IHasXmlUnknownData unknownDataProvider)
                    unknownData = unknownDataProvider.XmlUnknownData;
                else
                    unknownData = null;

                return unknownData;
            }

            internal XmlTypeData SerializingType
            {
                get { return !HasSerializationInfo ? typeData : proxyTypeData; }
            }

            /// <summary>
            /// This function returns the field entry for the field name specified.
            /// If the type does not have the requested field, it will return null.
            /// For proxy objects, we actually look at the proxy object fields and the desired object fields
            /// to see if the proxy is being used to construct a field we are no longer using.
            /// If so, we return null.  If the desired field is part of the proxy, we return that so the
            /// the proxy can load it.
            /// </summary>
            internal KeyValuePair<string, XmlFieldData>? GetFieldEntry(string name)
            {
                var typeField = typeData.GetFieldEntry(name);
                if (!HasProxy)
                    return typeField ?? (HasSerializationInfo ? SerializationHelper.GetFieldEntryOfKnownType(name) : default);

                var proxyField = proxyTypeData.GetFieldEntry(name);
                var fieldEntry = proxyField ?? typeField;

                if (typeField == null || proxyField == null)
                {
                    return fieldEntry;
                }
                else
                {
                    return FieldEntryHelper.MergeFieldEntries(fieldEntry.Value, typeField.Value);
                }
            }

            /// <summary>
            /// A struct to pair an entry and value together.
            /// </summary>
            public struct SerializationEntryAndValue
            {
                private KeyValuePair<string, XmlFieldData> fieldEntry;
                private object value;

                public SerializationEntryAndValue(KeyValuePair<string, XmlFieldData> fieldEntry, object value)
                {
                    this.fieldEntry = fieldEntry;
                    this.value = value;
                }

                public object Value { get { return value; } }

                public KeyValuePair<string, XmlFieldData> FieldEntry { get { return fieldEntry; } }
            }

            private IEnumerable<SerializationEntryAndValue> WalkFieldsAndValues(Predicate<KeyValuePair<string, XmlFieldData>> pred)
            {
                if (serializationInfo == null)
                {
                    foreach (KeyValuePair<string, XmlFieldData> item in typeData.WalkXmlFields(pred))
                    {
                        MemberInfo field = item.GetFieldMemberInfo();
                        object value = GetValue(field);
                        yield return new SerializationEntryAndValue(item, value);
                    }
                }
                else
                {
                    // We can't use the typeData because the serializationInfo came from an unconventional source.
                    foreach (SerializationEntry item in serializationInfo)
                    {
                        KeyValuePair<string, XmlFieldData>? fieldEntry = GetFieldEntry(item.Name);
                        if (!fieldEntry.HasValue)
                            continue;
                        KeyValuePair<string, XmlFieldData> field = fieldEntry.Value;

                        if (!Predicates.XmlFieldPredicate(field))
                            continue;
                        // Have to match the predicate filter here,
                        // because we needed to get the field definition of the source type
                        // which doesn't exist in the serializationInfo data.
                        if (pred == null || !pred(field))
                            continue;
                        yield return new SerializationEntryAndValue(field, item.Value);
                    }
                }
            }

            private IEnumerable<KeyValuePair<string, XmlFieldData>> WalkSerializationInfoFields(Predicate<KeyValuePair<string, XmlFieldData>> pred)
            {
                // We can't use the typeData because the serializationInfo came from an unconventional source.
                foreach (SerializationEntry item in serializationInfo)
                {
                    KeyValuePair<string, XmlFieldData>? fieldEntry = GetFieldEntry(item.Name);
                    if (!fieldEntry.HasValue)
                        continue;
                    KeyValuePair<string, XmlFieldData> field = fieldEntry.Value;

                    if (!Predicates.XmlFieldPredicate(field))
                        continue;
                    // Have to match the predicate filter here,
                    // because we needed to get the field definition of the source type
                    // which doesn't exist in the serializationInfo data.
                    if (pred == null || !pred(field))
                        continue;
                    yield return field;
                }
            }

            /// <summary>
            /// Used in deserialization constructor.
            /// </summary>
            private TypedObject(XmlTypeData type, object o)
                : this(type, o, null, null)
            {
            }

            /// <summary>
            /// used for proxy objects.
            /// </summary>
            public TypedObject(XmlTypeData type, object o, XmlTypeData proxy, SerializationInfo info, Type serializationInfoType) : this(type, o, proxy, info)
            {
                this.serializationInfoType = serializationInfoType;
            }

            /// <summary>
            /// Used by serializers
            /// </summary>
            public TypedObject(XmlTypeData type, object o, XmlTypeData proxy, SerializationInfo info)
            {
                this.typeData = type;
                this.proxyTypeData = proxy;
                this.serializationInfo = info;
                this.source = o;
                this.serializationInfoType = null;

                if (this.source == null)
                {
                    // Since the object will later be created with a dynamic type,
                    // we exchange nullable types for their known backing types at compile
                    // time rather than at run time.
                    XmlTypeData realType = XmlTypeData.GetTypeData(typeData.NullableType);
                    if (realType != null)
                        this.typeData = realType;

                    if (!HasSerializationInfo)
                    {
                        Type sourceType = typeData;
                        if (sourceType.HasElementType)
                        {
                            sourceType = typeof(System.Collections.Generic.List<>).MakeGenericType(typeData.GetElementType());
                        }
                        this.source = SerializationHelper.CreateInstance(sourceType, default(StreamingContext));
                    }
                }
            }

            private object GetValue(MemberInfo field)
            {
                if (!HasSerializationInfo)
                    return Xml.Serialization.MemberHelper.GetValue(source, field);
                else
                    return serializationInfo.GetValue(field.Name, typeof(object));
            }

            public bool TestIsSimpleValue(KeyValuePair<string, XmlFieldData> entry, object result)
            {
                return result == null || Predicates.IsSimpleEntry(entry);
            }

            /// <summary>
            /// Expects the MemberInfo from a tuple derived from XmlTypeData,
            /// or a field passed through XmlTypeData.
            /// </summary>
            public bool TryGetSimpleValue(KeyValuePair<string, XmlFieldData> entry, out object result)
            {
                Debug.Assert(TypeHelper.DoesMemberMatchType(entry.Value.InstanceType, source.GetType()), "Types didn't match!");
                var memberInfo = entry.GetFieldMemberInfo();
                result = GetValue(memberInfo);
                return TestIsSimpleValue(entry, result);
            }


            [Conditional("CACHED_TYPE_CONVERTER_DEBUG")]
            private void AssertCachedTypeConverterWorked(object valueToConvert, Type resultType, bool wasOk, object convertedResult)
            {
                object standardConvertedResult;
                if (SerializationHelper.TryConvertTo(valueToConvert, resultType, out standardConvertedResult) && standardConvertedResult != null && convertedResult != null)
                    Debug.Assert(standardConvertedResult.GetType().IsValueType, "Assert this because we stopped using 'using' statements to free any disposable value types and this may cause a problem if one of these 4 sites is not treating things the same.");
            }

            /// <summary>
            /// Returns null on failure to convert.
            /// </summary>
            public void SetValue(KeyValuePair<string, XmlFieldData> entry, object value, out object converted)
            {
                converted = null;
                Debug.Assert(TypeHelper.DoesMemberMatchType(entry.Value.InstanceType, source.GetType()), "Types didn't match!");
                var memberInfo = entry.GetFieldMemberInfo();
                Type type = Xml.Serialization.MemberHelper.GetType(memberInfo);
                if (type == null)
                    return;

                if (value != null)
                {
                    if (value is string)
                    {
                        if (type.IsAssignableFrom(value.GetType()))
                        {
                            converted = value;
                        }
                        else
                        {
                            TypeConverterToUse typeConverter = entry.Value.GetSimpleTypeConverterFromStringToUse(type);
                            if (SerializationHelper.TryConvertTo(value, type, typeConverter, out converted))
                                value = converted;
                        }
                    }
                    else if (SerializationHelper.TryConvertTo(value, type, out converted))
                        value = converted;
                }

                if (HasSerializationInfo)
                {
                    try
                    {
                        // This probably provides a mismatch between the type of the deserialized type and the type of the field, but it is OK if it is assignable.
                        SerializationHelper.AddSerializationEntry(serializationInfo, Xml.Serialization.MemberHelper.GetName(entry.Value), value);
                    }
                    catch (SerializationException)
                    {
                        // This may happen when the class previously serialized did not really have this field, and does not have the field now.
                        // its OK to not serialize this, once we rewrite this file it will lose the old field
                    }
                }
                else
                    Xml.Serialization.MemberHelper.SetValue(source, memberInfo, value);
            }

            public void AddElement(object value)
            {
                ((IList)source).Add(value);
            }

            public IEnumerable<KeyValuePair<string, XmlFieldData>> WalkTypeFields(Predicate<KeyValuePair<string, XmlFieldData>> pred)
            {
                XmlTypeData proxyType = SerializingType;
                XmlTypeData typeType = (proxyType == typeData) ? proxyTypeData : typeData;
                foreach (KeyValuePair<string, XmlFieldData> entry in proxyType.WalkEntries(pred))
                {
                    var optionalField = typeType == null ? null : typeType.GetFieldEntry(entry.GetName());
                    yield return optionalField == null ? entry : FieldEntryHelper.MergeFieldEntries(entry, optionalField.Value);
                }
                if (typeType == null || typeType == proxyType)
                    yield break;
                foreach (KeyValuePair<string, XmlFieldData> entry in typeType.WalkEntries(pred))
                {
                    var optionalField = proxyType.GetFieldEntry(entry.GetName());
                    yield return optionalField == null ? entry : FieldEntryHelper.MergeFieldEntries(entry, optionalField.Value);
                }
            }

            public IEnumerable<KeyValuePair<string, XmlFieldData>> TypeAttributeFields
            {
                get
                {
                    return WalkTypeFields(Predicates.IsXmlAttributeField);
                }
            }

            public IEnumerable<SerializationEntryAndValue> WalkAttributeFieldsAndValues
            {
                get
                {
                    return WalkFieldsAndValues(Predicates.IsXmlAttributeField);
                }
            }

            public IEnumerable<KeyValuePair<string, XmlFieldData>> AttributeFields
            {
                get
                {
                    if (!HasSerializationInfo)
                        return typeData.AttributeFields;
                    return WalkSerializationInfoFields(Predicates.IsXmlAttributeField);
                }
            }

            public IEnumerable<SerializationEntryAndValue> WalkNonAttributeFieldsAndValues
            {
                get
                {
                    return WalkFieldsAndValues(Predicates.IsNonXmlAttributeField);
                }
            }

            public IEnumerable<KeyValuePair<string, XmlFieldData>> NonAttributeFields
            {
                get
                {
                    if (!HasSerializationInfo)
                        return typeData.NonAttributeFields;
                    return WalkSerializationInfoFields(Predicates.IsNonXmlAttributeField);
                }
            }

            /// <summary>
            /// Assures that the objects derived from System.Runtime.SerializationInfo have been supplied with
            /// defaults for all contributing fields.  The runtime does this for our objects, but we need to manually
            /// initialize missing fields for classes derived from that type.
            /// Be sure to handle any special cases where missing field values are meaningful (that is, not just null).
            /// </summary>
            private void SetSerializationInfoDefaults(XmlTypeData typeData)
            {
                if (typeData.BaseTypeData != null)
                    SetSerializationInfoDefaults(typeData.BaseTypeData);
                // Needs to mirror all fields of the object to avoid selectively serializing.
                HashSet<string> serializedFieldNames = new HashSet<string>();
                // The caller can send a derived class to us, or the base class.
                // We always take care of the base class of the provided objects.
                var enumerator = serializationInfo.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    SerializationEntry entry = enumerator.Current;
                    serializedFieldNames.Add(entry.Name);
                }
                foreach (KeyValuePair<string, XmlFieldData> field in typeData.SerializedFields)
                {
                    XmlFieldData fieldData = field.Value;
                    string fieldName = fieldData.MemberInfo.Name;
                    if (!serializedFieldNames.Contains(fieldName))
                    {
                        object defaultValue = fieldData.GetDefaultValue();
                        SerializationHelper.AddSerializationEntry(serializationInfo, fieldName, defaultValue);
                    }
                }
            }

            // Deserialization events that allow us to initialize missing fields in our objects when deserializing.
            public void OnDeserialization(object sender)
            {
                //Kind of odd, but this is a deserialization callback, from a non-existant serialization, so there's no sender.
                if (HasSerializationInfo)
                    SetSerializationInfoDefaults(this.SerializingType);
            }

            public bool Equals(TypedObject other)
            {
                return this.source == other.source;
            }

            public override bool Equals(object obj)
            {
                return (obj is TypedObject) && this.Equals((TypedObject)obj);
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            public override string ToString()
            {
                string typeName = typeData.ToString();
                if (HasProxy)
                    typeName += "[Proxy " + proxyTypeData + "]";
                return typeName;
            }
        }
    }
}

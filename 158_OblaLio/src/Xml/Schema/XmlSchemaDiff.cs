/*
 * Provides member-by-member comparison of XML schema objects. Each nested generator is tagged with
 * the schema type it handles. Its constructor lists which members of that type are compared, and
 * which of them act as required or optional keys. The static constructor instantiates every nested
 * generator and registers it with ExtensionManager. Element collections are compared in order. A
 * schema set is compared through its global types with order ignored.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.Xml.Schema
{
    internal class XmlSchemaDiff : DifferenceGenerator
    {
        /// <summary>
        /// Runs once before XmlSchemaDiff is first used. BindingFlags.NonPublic is needed to reach
        /// the private nested classes.
        /// </summary>
        static XmlSchemaDiff()
        {
            foreach (var type in typeof(XmlSchemaDiff).GetNestedTypes(BindingFlags.NonPublic))
            {
                if (type.IsType<DifferenceGenerator>())
                    ExtensionManager.AddExtension((DifferenceGenerator)type.CreateInstance());
            }
        }

        [Extension(typeof(XmlQualifiedName))]
        private class XmlQualifiedNameDifferenceGenerator : TypeMemberDifferenceGenerator<XmlQualifiedName>
        {
            public XmlQualifiedNameDifferenceGenerator()
            {
                AddMember("Name");
                // A change to Namespace is recorded at Minor rank.
                AddMember("Namespace", DifferenceRank.Minor);
            }
        }

        [Extension(typeof(XmlSchemaType))]
        private class XmlSchemaTypeDifferenceGenerator : TypeMemberDifferenceGenerator<XmlSchemaType>
        {
            public XmlSchemaTypeDifferenceGenerator()
            {
                // Name is the required key: it names the type and, in Match mode, any difference
                // in it marks a mismatch. QualifiedName takes part in Match mode only as an
                // optional key.
                AddRequiredKey("Name");
                AddOptionalKey("QualifiedName");
                AddMembers("IsMixed");
            }
        }

        [Extension(typeof(XmlSchemaSimpleType))]
        private class XmlSchemaSimpleTypeDifferenceGenerator : TypeMemberDifferenceGenerator<XmlSchemaSimpleType>
        {
            public XmlSchemaSimpleTypeDifferenceGenerator()
            {
                // Copies the Name, QualifiedName and IsMixed registrations from the XmlSchemaType
                // generator. Nothing is copied if that generator cannot be found when this
                // constructor runs.
                IncludeMembers<XmlSchemaType>();
                AddMembers("Content");
            }
        }

        [Extension(typeof(XmlSchemaComplexType))]
        private class XmlSchemaComplexTypeDifferenceGenerator : TypeMemberDifferenceGenerator<XmlSchemaComplexType>
        {
            public XmlSchemaComplexTypeDifferenceGenerator()
            {
                IncludeMembers<XmlSchemaType>();
                AddMembers("ContentModel", "Particle", "Attributes");
            }
        }

        [Extension(typeof(XmlSchemaElement))]
        private class XmlSchemaElementDifferenceGenerator : TypeMemberDifferenceGenerator<XmlSchemaElement>
        {
            public XmlSchemaElementDifferenceGenerator()
            {
                AddRequiredKey("Name");
                // The occurrence bounds are compared in their string forms.
                AddMembers("MinOccursString", "MaxOccursString", "SchemaType", "SchemaTypeName");
            }
        }

        [Extension(typeof(XmlSchemaAttribute))]
        private class XmlSchemaAttributeDifferenceGenerator : TypeMemberDifferenceGenerator<XmlSchemaAttribute>
        {
            public XmlSchemaAttributeDifferenceGenerator()
            {
                AddRequiredKey("Name");
                AddMembers("AttributeSchemaType", "SchemaType", "SchemaTypeName");
            }
        }

        [Extension(typeof(XmlSchemaComplexContent))]
        private class XmlSchemaComplexContentDifferenceGenerator : TypeMemberDifferenceGenerator<XmlSchemaComplexContent>
        {
            public XmlSchemaComplexContentDifferenceGenerator()
            {
                AddMembers("Content", "IsMixed");
            }
        }

        [Extension(typeof(XmlSchemaComplexContentExtension))]
        private class XmlSchemaComplexContentExtensionDifferenceGenerator : TypeMemberDifferenceGenerator<XmlSchemaComplexContentExtension>
        {
            public XmlSchemaComplexContentExtensionDifferenceGenerator()
            {
                AddMembers("Attributes", "BaseTypeName", "Particle");
            }
        }

        [Extension(typeof(XmlSchemaSimpleTypeRestriction))]
        private class XmlSchemaSimpleTypeRestrictionDifferenceGenerator : TypeMemberDifferenceGenerator<XmlSchemaSimpleTypeRestriction>
        {
            public XmlSchemaSimpleTypeRestrictionDifferenceGenerator()
            {
                AddMembers("BaseTypeName", "Facets");
            }
        }

        [Extension(typeof(XmlSchemaFacet))]
        private class XmlSchemaFacetDifferenceGenerator : TypeMemberDifferenceGenerator<XmlSchemaFacet>
        {
            public XmlSchemaFacetDifferenceGenerator()
            {
                // Facets are identified by Value, so two facets pair only when their values agree.
                AddRequiredKey("Value");
                AddMembers("IsFixed");
            }
        }

        [Extension(typeof(XmlSchemaGroupBase))]
        private class XmlSchemaGroupBaseDifferenceGenerator : TypeMemberDifferenceGenerator<XmlSchemaGroupBase>
        {
            public XmlSchemaGroupBaseDifferenceGenerator()
            {
                AddMembers("Items"); 
            }
        }

        [Extension(typeof(XmlSchemaObjectCollection))]
        private class XmlSchemaObjectCollectionDifferenceGenerator : AggregateDifferenceGenerator<XmlSchemaObjectCollection, XmlSchemaObject>
        {
            protected override IEnumerable<XmlSchemaObject> WalkCollection(XmlSchemaObjectCollection collection)
            {
                // A null collection yields no elements.
                if (collection == null)
                    yield break;

                foreach (XmlSchemaObject obj in collection)
                    yield return obj;
            }
        }

        [Extension(typeof(XmlSchemaSet))]
        private class XmlSchemaSetDifferenceGenerator : AggregateDifferenceGenerator<XmlSchemaSet, XmlSchemaType>
        {
            /// <summary>
            /// Global types are read from a dictionary, so their positions carry no meaning, and
            /// reorder warnings are turned off.
            /// </summary>
            protected override bool IsOrdered
            {
                get { return false; }
            }

            protected override IEnumerable<XmlSchemaType> WalkCollection(XmlSchemaSet collection)
            {
                if (collection == null)
                    yield break;

                foreach (XmlSchemaType type in collection.GlobalTypes.Values)
                    yield return type;
            }
        }
    }
}

/*
 * Copies the PMI importer's custom user properties into a part in three ways:
 * ImportCustomDocumentProperties adds them as document settings properties,
 * ImportCustomComponentProperties adds them as component attributes, and ImportCustomMaterial
 * builds and assigns a material. The first two skip names that carry the material prefix and sort
 * the importer's shared list in place; the third reads only those prefixed names and keeps the
 * list in its current order. Bool, text, number and date properties are handled, and any other
 * property type is ignored. The nested DoubleComparer treats two doubles as equal within Accuracy
 * tolerance.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Pmi;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// Class PmiAnnotationsHelper.
    /// </summary>
    public partial class PmiAnnotationsHelper
    {
        #region public methods
        /// <summary>
        /// Imports the custom properties of the pmiImporter into the document settings of the part.
        /// </summary>
        /// <param name="part">The part to receive the properties.</param>
        /// <param name="pmiImporter">The PMI importer holding the properties.</param>
        public static void ImportCustomDocumentProperties(IPart part, PmiImporter pmiImporter)
        {
            // When the part has no document settings nothing is imported, and the property list is
            // left unsorted.
            IDocumentSettings documentSettings = DocumentSettings.GetDocumentSettings(part);
            if (documentSettings == null)
            {
                return;
            }
            // Sorts the importer's list in place by name, so the shared list stays in that order
            // for every later user. A null name sorts first and is skipped by the empty-name check.
            pmiImporter.CustomUserProperties.Sort((x, y) => string.Compare(x.Name, y.Name));
            // Each property type maps to the document property class of the same kind, and its
            // value is copied across; text properties are added even when their value is empty.
            foreach (var property in pmiImporter.CustomUserProperties)
            {
                if (string.IsNullOrEmpty(property.Name))
                {
                    continue;
                }
                else if (property.Name.StartsWith(PmiAnnotationsExportHelper.MaterialPrefix))
                {
                    continue;
                }
                else if (property is CustomUserBoolProperty)
                {
                    CustomUserBoolProperty bProperty = property as CustomUserBoolProperty;
                    CustomDocumentBoolProperty property2 = new CustomDocumentBoolProperty(bProperty.Name);
                    property2.Value = bProperty.Value;
                    documentSettings.AddCustomProperty(property2);
                }
                else if (property is CustomUserTextProperty)
                {
                    CustomUserTextProperty tProperty = property as CustomUserTextProperty;
                    CustomDocumentTextProperty property2 = new CustomDocumentTextProperty(tProperty.Name);
                    property2.Value = tProperty.Value;
                    documentSettings.AddCustomProperty(property2);
                }
                else if (property is CustomUserNumberProperty)
                {
                    CustomUserNumberProperty nProperty = property as CustomUserNumberProperty;
                    CustomDocumentNumberProperty property2 = new CustomDocumentNumberProperty(nProperty.Name);
                    property2.Value = nProperty.Value;
                    documentSettings.AddCustomProperty(property2);
                }
                else if (property is CustomUserDateProperty)
                {
                    CustomUserDateProperty dProperty = property as CustomUserDateProperty;
                    CustomDocumentDateProperty property2 = new CustomDocumentDateProperty(dProperty.Name);
                    property2.Value = dProperty.Value;
                    documentSettings.AddCustomProperty(property2);
                }
            }
        }

        /// <summary>
        /// Imports the custom properties of the pmiImporter as custom component attributes of the part.
        /// </summary>
        /// <param name="part">The part to receive the attributes.</param>
        /// <param name="pmiImporter">The PMI importer holding the properties.</param>
        public static void ImportCustomComponentProperties(IPart part, PmiImporter pmiImporter)
        {
            // Sorts the same shared list as the document import, so calling both methods leaves it
            // in name order either way.
            pmiImporter.CustomUserProperties.Sort((x, y) => string.Compare(x.Name, y.Name));
            foreach (var property in pmiImporter.CustomUserProperties)
            {
                if (string.IsNullOrEmpty(property.Name))
                {
                    continue;
                }
                else if (property.Name.StartsWith(PmiAnnotationsExportHelper.MaterialPrefix))
                {
                    continue;
                }
                else if (property is CustomUserBoolProperty)
                {
                    CustomUserBoolProperty bProperty = property as CustomUserBoolProperty;
                    CustomUserAttributeHelper.NewBoolAttribute(part, bProperty.Name, bProperty.Value);
                }
                else if (property is CustomUserTextProperty)
                {
                    CustomUserTextProperty tProperty = property as CustomUserTextProperty;
                    // Unlike the document import, a text property with a null or empty value
                    // creates no attribute; bool, number and date properties are always added.
                    if (!string.IsNullOrEmpty(tProperty.Value))
                    {
                        CustomUserAttributeHelper.NewTextAttribute(part, tProperty.Name, tProperty.Value);
                    }
                }
                else if (property is CustomUserNumberProperty)
                {
                    CustomUserNumberProperty nProperty = property as CustomUserNumberProperty;
                    CustomUserAttributeHelper.NewNumberAttribute(part, nProperty.Name, nProperty.Value);
                }
                else if (property is CustomUserDateProperty)
                {
                    CustomUserDateProperty dProperty = property as CustomUserDateProperty;
                    CustomUserAttributeHelper.NewDateAttribute(part, dProperty.Name, dProperty.Value);
                }
            }
        }

        /// <summary>
        /// Creates the custom material held by the pmiImporter and assigns it to the part.
        /// </summary>
        /// <param name="part">The part to receive the material.</param>
        /// <param name="pmiImporter">The PMI importer holding the material properties.</param>
        public static void ImportCustomMaterial(IPart part, PmiImporter pmiImporter)
        {
            // Without document settings there is nowhere to create the material, so the method
            // returns with nothing done.
            IDocumentSettings documentSettings = DocumentSettings.GetDocumentSettings(part);
            if (documentSettings == null)
            {
                return;
            }

            string materialReference = null;
            double materialDensity = 0;
            bool isMaterialReferenceFluid = false;

            MaterialProperties properties = new MaterialProperties();
            // The list is not sorted here, so when a name appears twice the later entry overwrites
            // the reference, density or fluid value.
            foreach (var property in pmiImporter.CustomUserProperties)
            {
                if (string.IsNullOrEmpty(property.Name))
                {
                    continue;
                }
                if (!property.Name.StartsWith(PmiAnnotationsExportHelper.MaterialPrefix))
                {
                    continue;
                }
                // The prefix is removed and the rest trimmed, so the remaining name can be
                // compared with an enum member name.
                string name = StringHelper.RemovePrefix(property.Name, PmiAnnotationsExportHelper.MaterialPrefix).Trim();

                //Fluid
                CustomUserBoolProperty bProperty = property as CustomUserBoolProperty;
                if (bProperty != null)
                {
                    // The fluid flag is read only from a bool property; any bool property then
                    // falls to the text check below and is skipped.
                    if (string.Compare(name, PmiAnnotationsExportHelper.MaterialFluid) == 0)
                    {
                        isMaterialReferenceFluid = bProperty.Value;
                    }
                }

                //MaterialReference
                CustomUserTextProperty tProperty = property as CustomUserTextProperty;
                if (tProperty == null)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(tProperty.Value))
                {
                    continue;
                }
                string value = tProperty.Value.Trim();

                // The comparison with the enum member name is case-sensitive, so a name in
                // different casing falls through to the generic loop and then matches nothing.
                if (string.Compare(name, Enum.GetName(typeof(MaterialPropertyType), MaterialPropertyType.ExternalReference)) == 0)
                {
                    materialReference = value;
                    continue;
                }

                //Get the number without its units
                int pos = value.IndexOf(" ");
                // Only the text before the first space is kept; "7.85 g/cm3" gives "7.85", while a
                // value with no space, or one starting with a space, is used whole.
                string number = (pos > 0) ? value.Substring(0, pos).Trim() : value;

                if (string.Compare(name, Enum.GetName(typeof(MaterialPropertyType), MaterialPropertyType.Density)) == 0)
                {
                    // Density is parsed here and skipped by the generic loop, so it goes to
                    // BodyMaterial.Create as a number instead of into the property list.
                    materialDensity = double.Parse(number);
                    continue;
                }

                //Material properties
                foreach (MaterialPropertyType materialInnerProperty in Enum.GetValues(typeof(MaterialPropertyType)))
                {
                    // Each remaining name is matched against every enum member name; the first
                    // match stores the number text under that member's technical property name,
                    // and names that match no member are dropped.
                    if (string.Compare(name, Enum.GetName(typeof(MaterialPropertyType), materialInnerProperty)) == 0)
                    {
                        properties.SetProperty(MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(materialInnerProperty), number);
                        break;
                    }
                }
            }
            // A material is created only when both an external reference and at least one other
            // property were found; a density alone is not enough.
            if (!string.IsNullOrEmpty(materialReference) && (properties.ListCopy.Count > 0))
            {
                IMaterial material = BodyMaterial.Create(documentSettings, materialReference, materialDensity, properties);
                // The fluid flag is set after creation because Create takes no such argument; it
                // stays false unless a matching bool property was read.
                material.IsFluid = isMaterialReferenceFluid;
                BodyMaterial.AssignMaterial(material, part);
            }
        }
        #endregion

        /// <summary>
        /// Equality goes through Accuracy.EqualDoubles, so two values within tolerance of each
        /// other compare as equal.
        /// </summary>
        private class DoubleComparer : IEqualityComparer<double>
        {
            public bool Equals(double x, double y)
            {
                return Accuracy.EqualDoubles(x, y);
            }
            public int GetHashCode(double obj)
            {
                // The hash is the exact bit-based hash of the double, so it is not tied to the
                // tolerance used in Equals.
                return obj.GetHashCode();
            }
        }
    }
}

/*
 * Holds a material's property entries in a list, each entry carrying a key (Prop) and a display
 * name (Name). The name-based setters find an entry, create one when it is missing and a value is
 * given, or remove it when the value is empty or null. They then hand a rebuilt entry to the
 * Prop-matching setter, which replaces the first entry with that key or appends. Lookups accept
 * either key or display name, and GetComplexProperties walks every property type through
 * MaterialLibraryPropertyList's technical names to build numeric values, with density run through
 * unit conversion. Clone and the copy constructor share entry objects, while the array constructor
 * copies each entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using OblaLio.Numeric;

namespace OblaLio
{
    [Serializable]
    public class MaterialProperties
    {
        /// <summary>
        /// Every constructor shown assigns this list.
        /// </summary>
        private List<MaterialProperty> propertyList;


        public MaterialProperties(MaterialProperties other)
        {
            if (other == null)
            {
                propertyList = new List<MaterialProperty>(0);
            }
            else
            {
                // The list is new but its elements are the same MaterialProperty objects as in
                // other.
                propertyList = other.ListCopy;
            }
        }

        public MaterialProperties(MaterialProperty[] newArray)
        {
            propertyList = new List<MaterialProperty>();
            foreach (MaterialProperty materialProperty in newArray)
            {
                // Unlike the copy constructor, each element is copied, so edits to the array's
                // items do not reach this object.
                propertyList.Add(new MaterialProperty(materialProperty));
            }
        }

        public MaterialProperties()
        {
            propertyList = new List<MaterialProperty>(0);
        }

        public bool Equals(MaterialProperties other)
        {
            if (other == null)
            {
                return false;
            }
            List<MaterialProperty> otherList = other.ListCopy;
            List<MaterialProperty> thisList = this.ListCopy;

            // Sorting both copies makes order irrelevant; the comparison below is by reference, so
            // a Clone equals its source while an array-built copy with identical values does not.
            otherList.Sort();
            thisList.Sort();
            if (otherList.Count != thisList.Count)
            {
                return false;
            }

            for (int i = 0; i < otherList.Count; i++)
            {
                if (!ReferenceEquals(thisList[i],otherList[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public bool SetProperty(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            MaterialProperty mp = GetProperty(name);

            // Three cases: missing name with a value creates an entry; an empty value removes the
            // entry (a no-op when missing) and returns false; an existing entry with a value falls
            // through to replacement.
            if (mp == null && !(string.IsNullOrEmpty(value)))
            {
                mp = new MaterialProperty(name);
            }
            else if (string.IsNullOrEmpty(value))
            {
                propertyList.Remove(mp);
                return false;
            }

            // The entry is rebuilt from mp's key and display name, so true means an existing entry
            // was replaced and false means a new one was appended.
            return SetProperty(new MaterialProperty(mp.Prop, mp.Name, value, true), true);
        }

        /// <summary>
        /// assumes mean SI units
        /// </summary>
        public bool SetProperty(string name, double? value)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            MaterialProperty mp = GetProperty(name);

            // Same three cases as the string overload, keyed on value.HasValue instead of
            // emptiness.
            if (mp == null && value.HasValue)
            {
                mp = new MaterialProperty(name);
            }
            else if (!value.HasValue)
            {
                propertyList.Remove(mp);
                return false;
            }
            return SetProperty(new MaterialProperty(mp.Prop, mp.Name, value, true), true);
        }

        public bool SetProperty(MaterialProperty newProperty, bool addIfNew)
        {
            if (newProperty == null)
            {
                return false;
            }

            if (propertyList == null)
            {
                return false;
            }

            for (int i = 0; i < propertyList.Count; i++)
            {
                // Only Prop is compared, and the first match is replaced in place.
                if (newProperty.Prop == propertyList[i].Prop)
                {
                    propertyList[i] = newProperty;
                    return true;
                }
            }

            if (addIfNew)
            {
                propertyList.Add(newProperty);
            }

            // False is returned even after appending, so callers can only tell replacement from
            // addition.
            return false;
        }

        /// <summary>
        /// Attempts to find the given property by internal name
        /// if it does not find it, then it tries by user visible name.
        /// </summary>
        public MaterialProperty GetProperty(string name)
        {
            // One pass tests each entry against both Prop and Name, so the earliest entry matching
            // either is returned.
            foreach (MaterialProperty mp in propertyList)
            {
                if (mp.Prop == name || mp.Name == name)
                {
                    return mp;
                }
            }

            return null;
        }

        public List<MaterialProperty> ListCopy
        {
            get
            {
                if (propertyList != null)
                {
                    return new List<MaterialProperty>(propertyList);
                }
                return null;
            }
        }

        public MaterialProperties Clone()
        {
            // Goes through the copy constructor, so the clone shares entry objects with this
            // instance.
            return new MaterialProperties(this);
        }

        #region conversion
        /// <summary>
        /// Builds a "value unit" string, falling back to the default density unit symbol when no
        /// unit is given, then parses it into Units.Default.
        /// </summary>
        private double? ConvertDensityValueToScDefaultUnits(double? densityValue, string densityUnits)
        {
            if (!densityValue.HasValue)
            {
                return null;
            }

            string resultingString = string.Empty;

            if (string.IsNullOrEmpty(densityUnits))
            {
                resultingString = densityValue + " " + MaterialProperty.UnitSymbols[MaterialUnitType.Density];
            }
            else
            {
                resultingString = densityValue + " " + densityUnits;
            }

            //we should use NumberFormats because the string will already be in a invariant format
            string currentCultureDelimeter = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string invariantCultureDelimeter = CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
            // The decimal separator is switched to the current culture's before Density.Parse
            // reads the string.
            resultingString = resultingString.Replace(invariantCultureDelimeter, currentCultureDelimeter);
            return Density.Parse(resultingString, Units.Default);
        }

        #endregion conversion

        /// <summary>
        /// Converts a list of complex properties to a dictionary with nulled out values
        /// where the property is not defined. Also converts density to scdefault units.
        /// </summary>
        /// <param name="complexProperties"></param>
        /// <param name="density"></param>
        public void GetComplexProperties(out Dictionary<MaterialPropertyType, double?> complexProperties, out double? density)
        {
            complexProperties = new Dictionary<MaterialPropertyType, double?>();
            density = null;

            // A type with no matching entry gets no key at all, while an entry without a numeric
            // value is stored as null.
            foreach (MaterialPropertyType type in Enum.GetValues(typeof (MaterialPropertyType)))
            {
                MaterialProperty mp = this.GetProperty(MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(type));

                if (mp != null)
                {
                    if (type == MaterialPropertyType.Density)
                    {
                        // Density goes to both the out parameter and the dictionary; density stays
                        // null when no density entry exists.
                        density = ConvertDensityValueToScDefaultUnits(mp.DoubleValue, mp.UnitString);
                        complexProperties.Add(MaterialPropertyType.Density, density);
                    }
                    else
                    {
                        complexProperties.Add(type, mp.DoubleValue);
                    }
                }
            }
        }
    }
}

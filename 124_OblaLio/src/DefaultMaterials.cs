
using OblaLio.Collections;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Material read from and written to XML.
    /// </summary>
    public class MaterialFromXMLProxy
    {
        #region Fields
        /// <summary>
        /// Property of MaterialFromXML.
        /// </summary>
        [XmlAttribute("name")]
        public string name;

        /// <summary>
        /// Property of MaterialPropertyFromXML.
        /// </summary>
        [XmlArray("Properties")]
        [XmlArrayItem("Property")]
        public MaterialPropertyFromXMLProxy[] properties;

        /// <summary>
        /// Property of MaterialGaugeTableFromXML.
        /// </summary>
        [XmlArray("GaugeTables")]
        [XmlArrayItem("GaugeTable")]
        public MaterialGaugeTableFromXMLProxy[] gaugeTables;

        /// <summary>
        /// Get Material From XML.
        /// </summary>
        /// <returns></returns>
        public MaterialFromXML GetMaterialFromXML()
        {
            // Every proxy property is converted, and any that GetProperty rejects is dropped, so
            // the result can hold fewer properties than the XML. A missing properties array is
            // treated as empty, as the gauge tables below tolerate a missing array.
            List<MaterialProperty> propertyList = new List<MaterialProperty>();
            foreach (MaterialPropertyFromXMLProxy materialPropertyFromXML in this.properties ?? new MaterialPropertyFromXMLProxy[0])
            {
                MaterialProperty property = materialPropertyFromXML.GetProperty();
                if (property != null)
                    propertyList.Add(property);
            }
            // The gauge table stays null when the XML has no GaugeTables element, or when every
            // entry in it is null.
            List<MaterialGaugeTable> materialGaugeTableList = null;
            if (this.gaugeTables != null)
            {
                materialGaugeTableList = new List<MaterialGaugeTable>(this.gaugeTables.Length);
                foreach (MaterialGaugeTableFromXMLProxy gaugeTable in this.gaugeTables)
                {
                    // A null entry is skipped rather than added, so it cannot become the first
                    // member picked below.
                    if (gaugeTable != null)
                        materialGaugeTableList.Add(gaugeTable.MaterialGaugeTable);
                }
                if (materialGaugeTableList.Count == 0)
                    materialGaugeTableList = (List<MaterialGaugeTable>)null;
            }
            // Only the first gauge table reaches the material, and any later tables are read but
            // discarded. For example, two GaugeTable elements give a material holding just the
            // first.
            return new MaterialFromXML(this.name, new MaterialProperties(propertyList.ToArray()), materialGaugeTableList == null ? (MaterialGaugeTable)null : OblaLio.Collections.CollectionHelper.GetFirstMember<MaterialGaugeTable>((IEnumerable<MaterialGaugeTable>)materialGaugeTableList));
        }

        /// <summary>
        /// Create Material From XMLProxy.
        /// </summary>
        /// <param name="materialFromXml"></param>
        /// <returns></returns>
        public static MaterialFromXMLProxy Create(MaterialFromXML materialFromXml)
        {
            MaterialPropertyFromXMLProxy[] propertyProxies = ((IEnumerable<MaterialProperty>)materialFromXml.MaterialProperties.ListCopy).Select<MaterialProperty, MaterialPropertyFromXMLProxy>((System.Func<MaterialProperty, MaterialPropertyFromXMLProxy>)(p => MaterialPropertyFromXMLProxy.Create(p))).ToArray<MaterialPropertyFromXMLProxy>();
            // This always builds a one-element array, even when GaugeTable is null, because Create
            // then returns null. XmlSerializer writes no item for a null array element, so reading
            // the XML back takes the empty-list path in GetMaterialFromXML.
            MaterialGaugeTableFromXMLProxy[] gaugeTableProxies = new MaterialGaugeTableFromXMLProxy[1] { MaterialGaugeTableFromXMLProxy.Create(materialFromXml.GaugeTable) };
            return new MaterialFromXMLProxy() { name = materialFromXml.Name, properties = propertyProxies, gaugeTables = gaugeTableProxies };
        }
        #endregion
    }

    /// <summary>
    /// Property of material xml proxy.
    /// </summary>
    public class MaterialPropertyFromXMLProxy
    {
        #region Fields
        /// <summary>
        /// Property of MaterialPropertyFromXML.
        /// </summary>
        [XmlAttribute("prop")]
        public string prop;

        /// <summary>
        /// Property of MaterialPropertyFromXML.
        /// </summary>
        [XmlAttribute("name")]
        public string name;

        /// <summary>
        /// Property of MaterialPropertyFromXML.
        /// </summary>
        [XmlAttribute("siunits")]
        public string siunits;

        /// <summary>
        /// Property of MaterialPropertyFromXML.
        /// </summary>
        [XmlArray("Values")]
        [XmlArrayItem("Value")]
        public string[] values;

        /// <summary>
        /// Get material property.
        /// </summary>
        /// <returns></returns>
        public MaterialProperty GetProperty()
        {
            // Properties whose prop key is not among the defaults are dropped; the caller filters
            // out the null.
            if (!MaterialProperty.DefaultNewMaterialProperties.ContainsKey(this.prop))
                return (MaterialProperty)null;
            MaterialUnitType unitType = MaterialProperty.DefaultNewMaterialProperties[this.prop].UnitType;
            // Spaces are removed from both unit strings before comparing, so "kg m^-3" and
            // "kgm^-3" count as the same unit.
            string defaultUnit = MaterialProperty.UnitSymbols[unitType].Replace(" ", string.Empty);
            string unit = this.siunits.Replace(" ", string.Empty);
            string value = this.values[0];
            double factor = 0.0;
            // ConvertToSIUnit rewrites unit to its SI form and sets factor to the scale factor.
            // Only the first value is scaled.
            MaterialProperty.ConvertToSIUnit(unit, out unit, out factor);
            double number;
            // A value that does not parse is kept as written and is not scaled. For example, with
            // a factor of 1000, "2.5" becomes "2500".
            if (double.TryParse(value, out number))
            {
                double scaled = factor * number;
                value = string.Format(string.Format("{0}", (object)scaled), Array.Empty<object>());
            }
            // The property is kept only if the converted unit matches the default unit for its
            // type, ignoring case. Otherwise it is dropped.
            return string.Equals(defaultUnit, unit, StringComparison.OrdinalIgnoreCase) ? new MaterialProperty(this.prop, this.name, value, false) : (MaterialProperty)null;
        }

        /// <summary>
        /// Create MaterialPropertyFromXMLProxy.
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public static MaterialPropertyFromXMLProxy Create(MaterialProperty property)
        {
            // When the property has no unit string of its own, the default symbol for its type is
            // written. That lookup needs Prop to be a known default key.
            return new MaterialPropertyFromXMLProxy()
            {
                name = property.Name,
                prop = property.Prop,
                siunits = property.UnitString ?? MaterialProperty.UnitSymbols[MaterialProperty.DefaultNewMaterialProperties[property.Prop].UnitType],
                values = new string[1] { property.Value }
            };
        }
        #endregion
    }

    /// <summary>
    /// Property of Material Gauge Table From XMLProxy.
    /// </summary>
    public class MaterialGaugeTableFromXMLProxy
    {
        #region Variables
        /// <summary>
        /// Property of MaterialGaugeTableFromXML.
        /// </summary>
        [XmlArray("Gauges")]
        [XmlArrayItem("Gauge")]
        public MaterialGaugeFromXMLProxy[] gauges;
        #endregion

        #region Methods

        /// <summary>
        /// Material Gauge Table.
        /// </summary>
        public MaterialGaugeTable MaterialGaugeTable 
        {
            get 
            {
                // Entries whose value fails to parse come back as null from GetEntry and are
                // passed through into the table unchanged.
                return new MaterialGaugeTable(((IEnumerable<MaterialGaugeFromXMLProxy>)(this.gauges ?? new MaterialGaugeFromXMLProxy[0])).Select<MaterialGaugeFromXMLProxy, MaterialGaugeTableEntry>((Func<MaterialGaugeFromXMLProxy, MaterialGaugeTableEntry>)(g => g.GetEntry())).ToArray<MaterialGaugeTableEntry>());
            }
        }

        /// <summary>
        /// Create MaterialGaugeTableFromXMLProxy.
        /// </summary>
        /// <param name="gaugeTable"></param>
        /// <returns></returns>
        public static MaterialGaugeTableFromXMLProxy Create(MaterialGaugeTable gaugeTable)
        {
            // A null table maps to a null proxy, and the caller relies on this.
            if (gaugeTable == null)
                return (MaterialGaugeTableFromXMLProxy)null;
            return new MaterialGaugeTableFromXMLProxy() { gauges = ((IEnumerable<MaterialGaugeTableEntry>)gaugeTable.Entries).Select<MaterialGaugeTableEntry, MaterialGaugeFromXMLProxy>((System.Func<MaterialGaugeTableEntry, MaterialGaugeFromXMLProxy>)(e => MaterialGaugeFromXMLProxy.Create(e))).ToArray<MaterialGaugeFromXMLProxy>() };
        }
        #endregion
    }

    /// <summary>
    /// Proerty of material gauge to XML.
    /// </summary>
    public class MaterialGaugeFromXMLProxy
    {
        #region Fields
        /// <summary>
        /// Property of MaterialGaugeFromXML.
        /// </summary>
        [XmlAttribute("name")]
        public string name;

        /// <summary>
        /// Property of MaterialGaugeFromXML.
        /// </summary>
        [XmlAttribute("value")]
        public string value;

        /// <summary>
        /// Get Entry.
        /// </summary>
        /// <returns></returns>
        public MaterialGaugeTableEntry GetEntry()
        {
            try
            {
                // The value is parsed with the invariant culture so it matches Create, which
                // writes it the same way. A missing or non-numeric value makes this throw.
                double gaugeValue = double.Parse(this.value, (IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
                return new MaterialGaugeTableEntry() { Name = this.name, Value = gaugeValue };
            }
            catch (System.Exception ex)
            {
                // A value that cannot be parsed gives a null entry instead of aborting the whole
                // material load.
                return (MaterialGaugeTableEntry)null;
            }
        }

        /// <summary>
        /// Create MaterialGaugeFromXMLProxy.
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public static MaterialGaugeFromXMLProxy Create(MaterialGaugeTableEntry entry)
        {
            return new MaterialGaugeFromXMLProxy()
            {
                name = entry.Name,
                value = entry.Value.ToString((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture)
            };
        }
        #endregion
    }

    /// <summary>
    /// Default material settings class.
    /// </summary>
    internal class DefaultMaterialUnits
    {
    }

    /// <summary>
    /// Material Sorter class.
    /// </summary>
    internal class MaterialSorter : IComparer<MaterialFromXML>
    {
        #region Methods
        /// <inheritdoc />
        public int Compare(MaterialFromXML x, MaterialFromXML y)
        {
            // The ordering ignores case by lowering both names first. A null name throws.
            return x.Name.ToLower().CompareTo(y.Name.ToLower());
        }
        #endregion
    }
}

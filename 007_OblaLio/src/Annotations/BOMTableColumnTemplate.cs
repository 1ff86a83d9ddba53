using System;
using System.Xml.Serialization;

namespace OblaLio.Annotations
{
  /// <summary>
  /// This is just a helper type/class to read/write the XML file
  /// to create a replica of Tools > Options > Save > BOM Template.xml file.
  /// </summary>
  [XmlType(TypeName = "BomColumnTemplate")]
  public class BOMTableColumnTemplate
  {
    private TextAlignType? horizontalAlignment;

    public BOMTableColumnTemplate()
    {
    }

    /// <summary>
    /// Constructor for writing a template. XmlSerializer itself uses the parameterless constructor.
    /// </summary>
    public BOMTableColumnTemplate(double width, TextAlignType? horizontalAlignment, string title, BomColumnType type,
                                  string bomColumnCategoryProxyName, string bomColumnPropertyProxyName)
    {
      Width = width;
      HorizontalAlignment = horizontalAlignment;
      Title = title;
      Type = type;
      BomColumnCategoryProxyName = bomColumnCategoryProxyName;
      BomColumnPropertyProxyName = bomColumnPropertyProxyName;
    }

    public double Width { get; set; }

    public TextAlignType? HorizontalAlignment
    {
      get
      {
        return this.horizontalAlignment;
      }
      set
      {
        this.horizontalAlignment = value;
      }
    }

    public string Title { get; set; }

    public BomColumnType Type { get; set; }

    //Changed this so it deserializes from ver 2.2.1 xml and v3.0+.
    //the issue (besides broken/null string values for "Category" and "Category") was that the
    //xml parameters were originally designed to be able to intersperse the AccessibleType, AccessibleName values,
    //At some point in time this was apparently deprecated and now Category and Property xml tags always show up
    //in the same order, and Category always shows up empty.  This is a hack to make it deserialize the
    //same way it is from 2.2.1 when reading the xml from 3.0+ .
    [System.Xml.Serialization.XmlElement(ElementName = "Categoty")]
    public string BomColumnCategoryProxyName_1_0
    {
      get
      {
        return null;
      }
      set
      {
        this.BomColumnCategoryProxyName = value;
      }
    }

    /// <summary>
    /// When a file holds both tags, the one read last wins, because both set the same property.
    /// </summary>
    [System.Xml.Serialization.XmlElement(ElementName = "Category")]
    public string BomColumnCategoryProxyName
    {
      get;
      set;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Property")]
    public string BomColumnPropertyProxyName
    {
      get;
      set;
    }
  }
}

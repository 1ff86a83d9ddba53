/*
 * XML payload types read with XmlSerializer. KeyShotInstances is a list of entries, each with a
 * window title, version numbers, a process id and two ports. KeyShotObjectList holds groups whose
 * walk fills an ObjectMaterialDictionary keyed by name. Both FromString methods return null for
 * empty input and for any input that fails to deserialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  [Serializable()]
  [XmlRoot("keyshot_instances")]
  [XmlType("keyshot_instances")]
  public class KeyShotInstances : List<KeyShotInstance>
  {
    /// <summary>
    /// There is no public constructor, so code outside the class gets instances from FromString.
    /// </summary>
    private KeyShotInstances()
    {}

    /// <summary>
    /// Returns null both for a null or empty string and for any exception during deserialization,
    /// so callers cannot tell malformed XML from missing XML.
    /// </summary>
    public static KeyShotInstances FromString(string s)
    {
      if (string.IsNullOrEmpty(s))
        return null;
      KeyShotInstances res;
      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(KeyShotInstances));
        using (StringReader reader = new StringReader(s))
        {
          res = (KeyShotInstances)serializer.Deserialize(reader);
        }
      }
      catch (Exception)
      {
        res = null; // wasn't valid
      }
      return res;
    }

    protected static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
    { }

    protected static void serializer_UnknownElement(object sender, XmlElementEventArgs e)
    { }

    protected static void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
    { }
  }

  [Serializable()]
  [XmlType("keyshot_instance")]
  public class KeyShotInstance
  {
    private KeyShotInstance()
    { }

    [XmlElement("title")]
    public string WindowTitle { get; set; }

    [XmlElement("version_major")]
    public int VersionMajor { get; set; }

    [XmlElement("version_minor")]
    public int VersionMinor { get; set; }

    [XmlElement("version_build")]
    public int VersionBuild { get; set; }

    [XmlElement("process_id")]
    public int ProcessId { get; set; }

    [XmlElement("livelink_port")]
    public int LiveLinkPort { get; set; }

    [XmlElement("query_port")]
    public int QueryPort { get; set; }
  }

  [Serializable()]
  [XmlType("objects")]
  [XmlRoot("objects")]
  public class KeyShotObjectList
  {
    [XmlElement("group")]
    public KeyShotGroups Groups { get; set; }

    [XmlIgnore]
    public bool HasObjects
    {
      get
      {
        // True when at least one group reports HasObjects; an empty group list gives false.
        return Groups.Any() && Groups.Any(group => group.HasObjects);
      }
    }

    /// <summary>
    /// The walk starts with an empty path. The same result and names dictionaries are passed by ref
    /// to every group, so entries accumulate across groups. Only the object map is returned; names
    /// is local to this walk.
    /// </summary>
    public ObjectMaterialDictionary GetObjectsAndMaterials(KeyShot keyShot)
    {
      var res = new ObjectMaterialDictionary();
      var names = new KeyShotMaterialDictionary();

      var path = String.Empty;
      foreach (var group in Groups)
      {
        group.GetObjectsAndMaterials(keyShot, path, ref res, ref names);
      }

      return res;
    }

    /// <summary>
    /// Same null rules as KeyShotInstances.FromString: empty input and failed deserialization both
    /// give null.
    /// </summary>
    public static KeyShotObjectList FromString(string s)
    {
      if (string.IsNullOrEmpty(s))
        return null;
      KeyShotObjectList res;
      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(KeyShotObjectList));
        using (StringReader reader = new StringReader(s))
        {
          res = (KeyShotObjectList)serializer.Deserialize(reader);
        }
      }
      catch (Exception)
      {
        res = null; // wasn't valid
      }
      return res;
    }

    protected static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
    { }

    protected static void serializer_UnknownElement(object sender, XmlElementEventArgs e)
    { }

    protected static void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
    { }
  }
}

/*
 * Builds comma-separated text keys that name pieces of a model. Each label subclass turns its
 * referenced object, an index and a prefix or flag into a string through the shared JoinString
 * helper, which writes document objects as their monikers and other items through ToString.
 * SimpleLabel covers objects and topology with an optional index and prefix.
 * VersionedStandardBodyLabel keys a design body by its master and picks an older text layout for
 * assemblies saved by earlier versions, and VertexLabel names one end of an edge. Equality and
 * hashing are overridden so labels can be used as dictionary keys.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Modeler;

namespace SyreNor
{
  public abstract class TopologyLabel
  {
    public abstract override string ToString();
    public static TopologyLabel FromString(Document doc, string text)
    {
      return null;
    }

    /// <summary>
    /// Document objects are written as their moniker text, other items go through ToString, and
    /// items whose text is empty are left out entirely. A comma follows every written item except
    /// the last one and the marker token. For example, (2, "ab", body) gives "2,ab,&lt;body
    /// moniker&gt;", while ("", body) gives only the moniker. An empty last item leaves the comma
    /// already written after the item before it, and a null item throws on ToString.
    /// </summary>
    public static string JoinString(params object[] items)
    {
      string result = string.Empty;
      for (int i = 0; i < items.Length; i++)
      {
        object item = items[i];
        IDocObject docObj = item as IDocObject;
        if (docObj != null)
        {
          string moniker = docObj.Moniker.ToString();
          result += moniker;
          if (i != items.Length - 1)
            result += ",";
          continue;
        }
        string itemStr = item.ToString();
        if (!string.IsNullOrEmpty(itemStr))
        {
          result += itemStr;
          if (itemStr != @"@#$%=" && i != items.Length - 1)
          {
            result += ",";
          }
        }
      }

      return result;
    }

    private static object ParseItem(string text, ref int i)
    {
      return null;
    }

    private static List<object> ParseItems(string text)
    {
      return null;
    }

    private static IDocObject GetDocObject(Document doc, object item)
    {
      return null;
    }

    private static TopologyLabel CreateLabel(Document doc, string text)
    {
      return null;
    }
  }

  class SimpleLabel : TopologyLabel
  {
    public object DocObjectOrProcessingBodyOrTopology;
    public int Index;
    public string Prefix;          // Prefix must be 0 to 2 characters long

    public SimpleLabel(IDocObject docObject, int index)
    {
      this.DocObjectOrProcessingBodyOrTopology = docObject;
      this.Index = index;
      this.Prefix = string.Empty;
    }

    public SimpleLabel(IDocObject docObject, string prefix, int index)
    {
      this.DocObjectOrProcessingBodyOrTopology = docObject;
      this.Index = index;
      this.Prefix = prefix;
    }

    public SimpleLabel(Topology topology, int index)
    {
      this.DocObjectOrProcessingBodyOrTopology = topology;
      this.Index = index;
      this.Prefix = string.Empty;
    }

    /// <summary>
    /// Copies only the referenced object from the other label. Its index and prefix are replaced by
    /// the arguments.
    /// </summary>
    public SimpleLabel(SimpleLabel label, string prefix, int index)
    {
      this.DocObjectOrProcessingBodyOrTopology = label.DocObjectOrProcessingBodyOrTopology;
      this.Index = index;
      this.Prefix = prefix;
    }

    public override string ToString()
    {
      // An index of 0 is left out of the text, so a label for x with index 0 and an empty prefix
      // gives just the moniker of x.
      if (this.Index == 0)
        return JoinString(this.Prefix, this.DocObjectOrProcessingBodyOrTopology);
      return JoinString(this.Index, this.Prefix, this.DocObjectOrProcessingBodyOrTopology);
    }

    public override bool Equals(object obj)
    {
      SimpleLabel label = obj as SimpleLabel;
      if (label == null)
        return false;
      // The prefix is ignored here, so labels with the same object and index are equal even when
      // their prefixes differ. The object field is typed object, so == compares references, not
      // Equals.
      return label.DocObjectOrProcessingBodyOrTopology == this.DocObjectOrProcessingBodyOrTopology && label.Index == this.Index;
    }

    public override int GetHashCode()
    {
      // The prefix is left out of the hash too, as in Equals. A null referenced object throws
      // here.
      return this.DocObjectOrProcessingBodyOrTopology.GetHashCode() ^ this.Index.GetHashCode();
    }
  }

  class VersionedStandardBodyLabel : SimpleLabel
  {
    private readonly int _assemblySavedVersion;
    private readonly int _assemblySavedBuildDate;

    public VersionedStandardBodyLabel(IDesignBody designBody, int index, int assemblySavedVersion, int assemblySavedBuildDate)
      : base(designBody, index)
    {
      _assemblySavedBuildDate = assemblySavedBuildDate;
      _assemblySavedVersion = assemblySavedVersion;
      DocObjectOrProcessingBodyOrTopology = designBody;
    }

    public override string ToString()
    {
      //this.DocObjectOrProcessingBodyOrTopology is IDesignBody
      if (_assemblySavedVersion < 180 || _assemblySavedBuildDate < 20160912)
      {
        // Assemblies saved by an older version or build use a layout with the body's master first,
        // then the marker and then the body. With a nonzero index, the index appears both at the
        // start and right after the marker. For example, index 3 gives
        // "3,<master>,<marker>3,<body>".
        var designBody = DocObjectOrProcessingBodyOrTopology as IDesignBody;
        if (Index == 0)
        {
          return JoinString(designBody.Master, @"@#$%=", DocObjectOrProcessingBodyOrTopology);
        }

        return JoinString(Index, designBody.Master, @"@#$%=", Index, DocObjectOrProcessingBodyOrTopology);
      }

      // Newer saves use the same layout as SimpleLabel.
      if (this.Index == 0)
        return JoinString(this.Prefix, this.DocObjectOrProcessingBodyOrTopology);
      return JoinString(this.Index, this.Prefix, this.DocObjectOrProcessingBodyOrTopology);
    }

    public override bool Equals(object obj)
    {
      VersionedStandardBodyLabel label = obj as VersionedStandardBodyLabel;

      if (label == null)
        return false;
      // Two labels are equal when their bodies have the same master and their indexes match, so
      // occurrences of one master body compare equal. A referenced object that isn't an
      // IDesignBody casts to null and throws on Master.
      var key = label.DocObjectOrProcessingBodyOrTopology as IDesignBody;
      var labelKey = DocObjectOrProcessingBodyOrTopology as IDesignBody;
      return key.Master == labelKey.Master && label.Index == this.Index;
    }

    public override int GetHashCode()
    {
      var key = DocObjectOrProcessingBodyOrTopology as IDesignBody;
      // We are ignoring whether the design is substituted
      return key.Master.Moniker.GetHashCode() ^ this.Index.GetHashCode();
    }
  }

  class VertexLabel : TopologyLabel
  {
    public IDesignEdge DesignEdge;
    public bool IsStart;

    public VertexLabel(IDesignEdge desEdge, bool start)
    {
      this.DesignEdge = desEdge;
      this.IsStart = start;
    }

    public override string ToString()
    {
      // A start vertex gets "S" and an end vertex gets "E", followed by the edge moniker.
      return JoinString((this.IsStart ? "S" : "E"), this.DesignEdge);
    }

    public override bool Equals(object obj)
    {
      VertexLabel label = obj as VertexLabel;
      if (label == null)
        return false;
      return label.DesignEdge == this.DesignEdge && label.IsStart == this.IsStart;
    }

    public override int GetHashCode()
    {
      // Only the edge is hashed, so the start and end labels of one edge share a hash code but are
      // not equal.
      return this.DesignEdge.GetHashCode();
    }
  }
}

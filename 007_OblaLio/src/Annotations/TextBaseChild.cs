/*
 * Links text objects into a tree through an untyped parent reference and answers tree queries from
 * it. It finds the nearest ancestor of a given type, the outermost Text and ReferenceTextRun, and
 * the IText whose layout should be refreshed. The two top lookups are cached per instance, with
 * the shared noTop instance marking an empty cache, and setting Parent clears this instance's
 * cache. Parent and caches are not serialized; serialization records only the TextBaseChild_v1
 * type.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
  [Serializable]
  public class TextBaseChild
    : ExtensibleData
    , ISerializable
    , IRowTextBaseChild
  {
    /// <summary>
    /// A sentinel distinct from any real result, including null, so a cached null result is not
    /// computed again.
    /// </summary>
    static readonly TextBaseChild noTop = new TextBaseChild();

    [NonSerialized]
    object parent;
    [NonSerialized]
    RunTimeUniqueID rtuid = RunTimeUniqueID.CreateRunTimeUniqueID();
    [NonSerialized]
    TextBaseChild topText = noTop;
    [NonSerialized]
    TextBaseChild topReferenceTextRun = noTop;

    protected internal TextBaseChild(IDeserializationProxy proxy)
    {
    }

    #region ISerializable Members

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      DeserializationProxy.SetType(info, typeof(TextBaseChild_v1));
    }

    internal void SetObjectData(TextBaseChild_v1 data)
    {
    }

    #endregion

    protected TextBaseChild()
    {
      this.parent = null;
    }

    protected TextBaseChild(object parent)
    {
      this.parent = parent;
    }

    protected TextBaseChild(TextBaseChild other)
    {
      this.parent = other.parent;
    }

    /// <summary>
    /// Takes the given parent instead of other's parent.
    /// </summary>
    protected TextBaseChild(TextBaseChild other, object parent)
    {
      this.parent = parent;
    }

    protected object Parent
    {
      get => parent;
      set
      {
        parent = value;
        topText = topReferenceTextRun = noTop;
      }
    }

    /// <summary>
    /// Starts from the parent, so this object itself is never returned even when it has the
    /// requested type.
    /// </summary>
    protected TTextBaseChild GetParent<TTextBaseChild>() where TTextBaseChild : TextBaseChild
    {
      // This is the standard recursive process of walking the tree and getting the first parent of a certain type.
      TextBaseChild current = parent as TextBaseChild;
      while (current is object)
      {
        if (current is TTextBaseChild textBaseChild)
          return textBaseChild;
        current = current.Parent as TextBaseChild;
      }
      return null;
    }

    /// <summary>
    /// Includes this object and overwrites top at each match while climbing, so the outermost match
    /// wins; returns null if nothing matches.
    /// </summary>
    TTextBaseChild GetTopParent<TTextBaseChild>() where TTextBaseChild : TextBaseChild
    {
      // Because this is an acyclic (we THINK it is...), we'll just walk until we get a null parent
      TTextBaseChild top = null;
      TextBaseChild current = this;
      while (current is object)
      {
        if (current is TTextBaseChild textBaseChild)
          top = textBaseChild;
        current = current.Parent as TextBaseChild;
      }
      return top;
   }

    public IText GetTopText()
    {
      if (topText == noTop)
      {
        topText = this.GetTopParent<Text>();
        // With no Text in the chain, the object caches itself, and the cast then returns null
        // unless this object implements IText.
        if (topText is null)
          topText = this;
      }

      return topText as IText;
    }

    //Really meant to be basically a clean of the many casts done to
    //RowParent for this, but its purpose is to look up the given parent.
    public IReferenceTextRun GetTopReferenceTextRun()
    {
      if (topReferenceTextRun == noTop)
        topReferenceTextRun = this.GetTopParent<ReferenceTextRun>();
      return topReferenceTextRun as IReferenceTextRun;
    }

    /// <summary>
    /// Starts at this object and climbs RowTextBaseChildParent until it reaches an IText; a parent
    /// that is not IRowTextBaseChild ends the walk without any update.
    /// </summary>
    protected void UpdateTextLayout()
    {
      IRowTextBaseChild parentTextObject = this;
      while (!(parentTextObject is IText))
      {
        parentTextObject = parentTextObject.RowTextBaseChildParent;
        if (parentTextObject == null)
          break;
      }
      if (parentTextObject != null)
        (parentTextObject as IText).UpdateLayout();
    }

    #region IRowTextBaseChild Members

    public IRowTextBaseChild RowTextBaseChildParent => parent as IRowTextBaseChild;
    public object RowParent => parent;

    #endregion

    public override string ToString()
    {
      // rtuid is created for each instance at construction, so each object shows its own ID here.
      return this.GetType().Name + " " + rtuid.ToString();
    }
  }
}

/*
 * Proxies that read version-1 serialized attribute records and turn each into its live attribute
 * object. Deserialize copies named values out of the SerializationInfo into the proxy's fields,
 * GetRealObject builds or returns the real attribute from them, and SetObjectData hands the proxy
 * to the real object's own SetObjectData. Apart from SkipClipAttribute_v1, each proxy reads one
 * nullable bool that reaches a Create factory unchanged, so a null value arrives at Create as
 * null.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using OblaLio.Xml.Serialization;


namespace OblaLio.Serialization
{
   internal class SkipClipAttribute_v1: DeserializationProxy
   {
    /// <summary>
    /// The record has no fields to read, so the result does not depend on anything serialized.
    /// </summary>
    override public void Deserialize(SerializationInfo info, StreamingContext context) {}
    /// <summary>
    /// The cast throws InvalidCastException if obj is not a SkipClipAttribute.
    /// </summary>
    override public void SetObjectData(object obj) { ((SkipClipAttribute)obj).SetObjectData(this); }
    override public object GetRealObject()
    {
     // Every record of this kind resolves to the one shared Instance rather than to a new object.
     return SkipClipAttribute.Instance;
    }
   }
   internal class SrBodyCutterAttribute_v1: DeserializationProxy
   {
    internal System.Nullable<bool> isCutter;
    override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "isCutter", out isCutter);
    }
    override public void SetObjectData(object obj) { ((SrBodyCutterAttribute)obj).SetObjectData(this); }
    override public object GetRealObject()
    {
     return SrBodyCutterAttribute.Create(isCutter);
    }
   }
   internal class SrBodyAttribute_v1: DeserializationProxy
   {
    public SrBodyAttribute_v1() {}
    /// <summary>
    /// Lets another proxy build this one straight from a value it has already read, without a
    /// SerializationInfo; SpecialResultsFluidBodyAttribute_v1 does this.
    /// </summary>
    public SrBodyAttribute_v1(System.Nullable<bool> isNonInvertTarget) {this.isCutTarget = isNonInvertTarget;}
    internal System.Nullable<bool> isCutTarget;
    override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "isCutTarget", out isCutTarget);
    }
    override public void SetObjectData(object obj) { ((SrBodyAttribute)obj).SetObjectData(this); }
    override public object GetRealObject()
    {
     return SrBodyAttribute.Create(isCutTarget);
    }
   }
   /// <summary>
   /// Reads a fluid-body record and forwards it as an SrBodyAttribute: isFluid becomes the
   /// isCutTarget of an SrBodyAttribute_v1, so GetRealObject yields whatever SrBodyAttribute.Create
   /// returns for that value.
   /// </summary>
   internal class SpecialResultsFluidBodyAttribute_v1: DeserializationProxy
   {
    internal SrBodyAttribute_v1 newVersion;
    internal System.Nullable<bool> isFluid;
    override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "isFluid", out isFluid);
     newVersion = new SrBodyAttribute_v1(isFluid);
    }
    /// <summary>
    /// Deserialize must run before SetObjectData or GetRealObject, because until then newVersion is
    /// null and both calls throw NullReferenceException.
    /// </summary>
    override public void SetObjectData(object obj) { newVersion.SetObjectData(obj); }
    override public object GetRealObject()
    {
     return newVersion.GetRealObject();
    }
   }
   internal class SmoothedAttribute_v1: DeserializationProxy
   {
    internal System.Nullable<bool> smoothed;
    override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "smoothed", out smoothed);
    }
    override public void SetObjectData(object obj) { ((SmoothedAttribute)obj).SetObjectData(this); }
    override public object GetRealObject()
    {
     return SmoothedAttribute.Create(smoothed);
    }
   }
   internal class SuppressedAttribute_v1: DeserializationProxy
   {
    internal System.Nullable<bool> suppressed;
    override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "suppressed", out suppressed);
    }
    override public void SetObjectData(object obj) { ((SuppressedAttribute)obj).SetObjectData(this); }
    override public object GetRealObject()
    {
     return SuppressedAttribute.Create(suppressed);
    }
   }
   internal class VisibilityAttribute_v1: DeserializationProxy
   {
    internal System.Nullable<bool> visible;
    override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "visible", out visible);
    }
    override public void SetObjectData(object obj) { ((VisibilityAttribute)obj).SetObjectData(this); }
    override public object GetRealObject()
    {
     return VisibilityAttribute.Create(visible);
    }
   }
}

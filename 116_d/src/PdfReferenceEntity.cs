/*
 * Bundles three unmanaged pointers and an entity-type value fixed at construction, exposing each
 * through a get-only property.
 */
using A3DCLEnumsExternal;

internal class PdfReferenceEntity
{   
    /// <summary>
    /// Stores the arguments as given, without null checks or copying, so any pointer may be null
    /// and the caller must keep the pointed-to memory alive while this object is used.
    /// </summary>
    public unsafe PdfReferenceEntity(void* pTargetProductOccurrence, void* pTopoBrepData, A3DEEntityType eTopoItemType, void* pEntity)
    {
        this.pTargetProductOccurrence = pTargetProductOccurrence;
        this.pTopoBrepData = pTopoBrepData;
        this.eTopoItemType = eTopoItemType;
        this.pEntity = pEntity;
    }

    public unsafe void* TargetProductOccurrencePtr
    {
        get
        {
            return pTargetProductOccurrence;
        }
    }
    public unsafe void* TopoBrepDataPtr
    {
        get
        {
            return pTopoBrepData;
        }
    }

    public A3DEEntityType TopoItemType
    {
        get
        {
            return eTopoItemType;
        }
    }

    public unsafe void* EntityPtr
    {
        get
        {
            return pEntity;
        }
    }

    private unsafe void* pTargetProductOccurrence;
    private unsafe void* pTopoBrepData;
    private A3DEEntityType eTopoItemType;
    private unsafe void* pEntity;
}

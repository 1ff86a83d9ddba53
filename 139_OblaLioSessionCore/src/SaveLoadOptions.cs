/*
 * Extends the archive save/load options so that the part manager for a document is built from
 * stored geometry serialization options. CreatePartManager calls the CreateOverride factory when
 * one is set and otherwise builds a SaveLoadManagerPartial, so callers can swap the manager
 * without subclassing.
 */
using System;


namespace OblaLio.SessionCore
{
    // ***************************************************************** >>>
    public class SaveLoadOptions : OblaLio.DocumentArchive.SaveLoadOptions
    {
        // ============================================================= >>>
        protected GeometrySerializationOptions serializationOptions;


        // ============================================================= >>>
        public SaveLoadOptions(GeometrySerializationOptions serializationOptions) : base() 
        {
            // Kept for later CreatePartManager calls; both the override and the default manager
            // receive it.
            this.serializationOptions = serializationOptions;
        }


        // ============================================================= >>>
        public Func<GeometrySerializationOptions, Document, PackagePartArchiverManager> CreateOverride
        { get; set; } = null; 


        // ============================================================= >>>
        public override PackagePartArchiverManager CreatePartManager(Document doc)
        {
            if (this.CreateOverride != null) { return this.CreateOverride(this.serializationOptions, doc); }
            else { return new SessionCore.SaveLoadManagerPartial(this.serializationOptions, doc); }
        }
    }
}

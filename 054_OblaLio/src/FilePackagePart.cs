/*
 * Each class maps one kind of document resource to a relationship type and a part path inside the
 * package, by overriding members of FilePackagePart. Single resources return one fixed path
 * whatever name is passed. Named resources put each name under a folder for that kind, and their
 * GetStorageName strips the folder again so a storage name fed back to GetPath rebuilds the same
 * path. The main document and version history parts override GetStorage to fetch their package
 * part from FilePackage. LockBoxPart and ForeignPart handle parts that fall outside the known set,
 * keyed by their full part path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using OblaLio.Collections;
using OblaLio.Xml;

#pragma warning disable 1591
namespace OblaLio
{
    #region Document Part

    // the document part is a very special part - it is the only one to expose its storage
    // based on a literal name and does not call any relationships references
    // if those ever change the logic of this part will need to be updated
    internal class MainDocumentPart : FilePackagePart
    {
        public MainDocumentPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.MainDocument; }
        }

        /// <summary>
        /// The name is not used to find the part: FilePackage.GetMainDocumentPart supplies the one
        /// main document part, and create is passed on to it. When creating, the part is wrapped in
        /// CreatePartStorage bound to this object and the given name; otherwise
        /// PackagePartStorage.Create builds the storage from the part and this relationship type.
        /// </summary>
        public override DocPackageStorage GetStorage(string name, bool create)
        {
            var part = FilePackage.GetMainDocumentPart(create);
            return create ? new CreatePartStorage(this, name, part) : PackagePartStorage.Create(part, RelationshipType);
        }
    }

    /// <summary>
    /// Reports the same relationship type as MainDocumentPart and resolves storage the same way,
    /// from the part FilePackage.GetMainDocumentPart returns.
    /// </summary>
    internal class LightweightDocumentPart : FilePackagePart
    {
        public LightweightDocumentPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.MainDocument; }
        }

        public override DocPackageStorage GetStorage(string name, bool create)
        {
            var part = FilePackage.GetMainDocumentPart(create);
            return create ? new CreatePartStorage(this, name, part) : PackagePartStorage.Create(part, RelationshipType);
        }
    }

    #endregion 

    #region Document Resources

    // This is the part that contains the version history
    internal class VersionHistoryPart : FilePackagePart
    {
        public VersionHistoryPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.VersionHistory; }
        }

        /// <summary>
        /// The version history is one resource, so the name is ignored and every call gives the
        /// same path.
        /// </summary>
        public override string GetPath(string name)
        {
            return "/OblaLio/versions.xml";
        }

        /// <summary>
        /// Uses the same create-or-open split as the main document part, but the package part comes
        /// from FilePackage.GetVersionHistoryPart.
        /// </summary>
        public override DocPackageStorage GetStorage(string name, bool create)
        {
            var part = FilePackage.GetVersionHistoryPart(create);
            return create ? new CreatePartStorage(this, name, part) : PackagePartStorage.Create(part, RelationshipType);
        }
    }

    internal class DocThumbnailPart : FilePackagePart
    {
        public DocThumbnailPart(FilePackage filePackage) : base(filePackage)
        {
        }

        /// <summary>
        /// Uses the standard Open Packaging Conventions thumbnail relationship URI rather than an
        /// internal type, with no GetStorage override, so storage lookup is left to the base class.
        /// </summary>
        public override string RelationshipType
        {
            get { return "http://schemas.openxmlformats.org/package/2006/relationships/metadata/thumbnail"; }
        }

        public override string GetPath(string name)
        {
            return "/docProps/thumbnail.png";
        }
    }

    internal class SheetImagePart : FilePackagePart 
    {
        public SheetImagePart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.SheetImage; }
        }

        public override string GetPath(string name)
        {
            // Appends ".xml", so "Sheet1" becomes "/OblaLio/Images/Sheet1.xml". An empty or null
            // name falls back to the base path.
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Images/" + name + ".xml";
        }
    }

    #endregion

    #region Geometry Resources

    /// <summary>
    /// Each non-empty name becomes its own part under the Geometry folder, so many bodies can be
    /// stored side by side.
    /// </summary>
    internal class BodyGeometryPart : FilePackagePart
    {
        public BodyGeometryPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.BodyGeometry; }
        }

        public override string GetPath(string name)
        {
            // "body1" maps to "/OblaLio/Geometry/body1". An empty or null name falls back to the
            // base path.
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Geometry/" + name;
        }

        /// <summary>
        /// The existing comment's round trip holds only for flat names: a name containing '/' would
        /// lose its leading folders here.
        /// </summary>
        protected override string GetStorageName(PackagePart part)
        {
            // Drops the folder so the storage name round-trips through GetPath:
            // "/OblaLio/Geometry/body1" gives "body1".
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    /// <summary>
    /// Shares the Geometry folder and the name-to-path mapping with BodyGeometryPart. Only the
    /// relationship type tells the two kinds apart, since a given name yields the same part path in
    /// each.
    /// </summary>
    internal class LightweightBodyGeometryPart : FilePackagePart
    {
        public LightweightBodyGeometryPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.LightweightBodyGeometry; }
        }

        public override string GetPath(string name)
        {
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Geometry/" + name;
        }

        /// <summary>
        /// Returns just the file name, for example "/OblaLio/Geometry/lw1" gives "lw1", which
        /// GetPath turns back into the same path.
        /// </summary>
        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    internal class SubDBodyGeometryPart : FilePackagePart
    {
        public SubDBodyGeometryPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            // Distinct relationship type, but the same "/OblaLio/Geometry/" folder as the other
            // body geometry parts.
            get { return InternalRelationshipType.SubDBodyGeometry; }
        }

        public override string GetPath(string name)
        {
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Geometry/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    /// <summary>
    /// Another body geometry kind in the shared Geometry folder; it differs from the others only by
    /// its relationship type.
    /// </summary>
    internal class PartBodyGeometryPart : FilePackagePart
    {
        public PartBodyGeometryPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.PartBodyGeometry; }
        }

        public override string GetPath(string name)
        {
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Geometry/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    /// <summary>
    /// Has its own Blockings folder but reports the main document relationship type. The same holds
    /// for the folder-based parts after it, up to ThreadBodyGeometryPart, so for them the folder is
    /// what separates one kind's parts from another's.
    /// </summary>
    internal class BlockingsPart : FilePackagePart
    {
        public BlockingsPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.MainDocument; }
        }

        public override string GetPath(string name)
        {
            // "b1" maps to "/OblaLio/Blockings/b1".
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Blockings/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    internal class SpecialResultsPart : FilePackagePart
    {
        public SpecialResultsPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.MainDocument; }
        }

        /// <summary>
        /// "s1" maps to "/OblaLio/SpecialResults/s1"; an empty or null name defers to the base
        /// class.
        /// </summary>
        public override string GetPath(string name)
        {
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/SpecialResults/" + name;
        }

        /// <summary>
        /// Strips the SpecialResults folder so the storage name is the bare name given to GetPath.
        /// </summary>
        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    internal class DiscoMetaDataPart : FilePackagePart
    {
        public DiscoMetaDataPart(FilePackage filePackage)
            : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.MainDocument; }
        }

        /// <summary>
        /// "d1" maps to "/OblaLio/Discovery/d1"; an empty or null name defers to the base class.
        /// </summary>
        public override string GetPath(string name)
        {
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Discovery/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    internal class MelmedexMeshingIntegrationPart : FilePackagePart
    {
        public MelmedexMeshingIntegrationPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.MainDocument; }
        }

        /// <summary>
        /// "m1" maps to "/OblaLio/MelmedexMeshingIntegration/m1"; the modeling part below uses its
        /// own sibling folder in the same way.
        /// </summary>
        public override string GetPath(string name)
        {
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/MelmedexMeshingIntegration/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    internal class MelmedexModelingIntegrationPart : FilePackagePart
    {
        public MelmedexModelingIntegrationPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.MainDocument; }
        }

        public override string GetPath(string name)
        {
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/MelmedexModelingIntegration/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    /// <summary>
    /// A single resource at a fixed path, yet it keeps the folder-stripping storage name, so its
    /// one storage is named "persistenceMap.bin".
    /// </summary>
    internal class PersistenceMapPart : FilePackagePart
    {
        public PersistenceMapPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.MainDocument; }
        }

        public override string GetPath(string name)
        {
            // The name is ignored; every call gives the same binary part.
            return "/OblaLio/persistenceMap.bin";
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    internal class AddinPart : FilePackagePart
    {
        public AddinPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.MainDocument; }
        }

        public override string GetPath(string name)
        {
            // "a1" maps to "/OblaLio/Addin/a1".
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Addin/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    internal class ReplayPart : FilePackagePart
    {
        public ReplayPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.MainDocument; }
        }

        public override string GetPath(string name)
        {
            // "r1" maps to "/OblaLio/Replay/r1".
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Replay/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    internal class ThreadBodyGeometryPart : FilePackagePart
    {
        public ThreadBodyGeometryPart(FilePackage filePackage) : base(filePackage)
        {
        }

        /// <summary>
        /// Has its own relationship type, though its parts share the Geometry folder.
        /// </summary>
        public override string RelationshipType
        {
            get { return InternalRelationshipType.ThreadBodyGeometry; }
        }

        public override string GetPath(string name)
        {
            // Thread body geometry also lives in "/OblaLio/Geometry/", next to the other body
            // geometry parts.
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Geometry/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    internal class PartThreadBodyGeometryPart : FilePackagePart
    {
        public PartThreadBodyGeometryPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            // Like ThreadBodyGeometryPart, this is a Geometry-folder kind distinguished only by
            // relationship type.
            get { return InternalRelationshipType.PartThreadBodyGeometry; }
        }

        public override string GetPath(string name)
        {
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Geometry/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    internal class ThreadShellGeometryPart : FilePackagePart
    {
        public ThreadShellGeometryPart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.ThreadShellGeometry; }
        }

        public override string GetPath(string name)
        {
            // Unlike the thread body kinds, shell geometry gets its own ThreadShellGeometry
            // folder, so "t1" maps to "/OblaLio/ThreadShellGeometry/t1".
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/ThreadShellGeometry/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    #endregion

    #region Graphics Resources

    // generic packagePart used for small, simple, scalar or perhaps temporary packageParts
    // these packageParts do not support multiple resources of the same type
    
    internal class BodyFacetsPart : FilePackagePart
    {
        public BodyFacetsPart(FilePackage filePackage)
            : base(filePackage)
        {
        }

        /// <summary>
        /// Each graphics part pairs its own internal relationship type with one fixed path.
        /// </summary>
        public override string RelationshipType
        {
            get { return InternalRelationshipType.BodyFacets; }
        }

        public override string GetPath(string name)
        {
            // The name is ignored, so every caller reads and writes the same facets part.
            return "/OblaLio/Graphics/facets.bin";
        }
    }

    internal class WindowsPart : FilePackagePart
    {
        public WindowsPart(FilePackage filePackage)
            : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.Windows; }
        }

        public override string GetPath(string name)
        {
            // Window layout is kept under the UI folder rather than Graphics, at one fixed XML
            // path.
            return "/OblaLio/UI/windows.xml";
        }
    }

    internal class HiddenLinePart : FilePackagePart
    {
        public HiddenLinePart(FilePackage filePackage)
            : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.HiddenLines; }
        }

        public override string GetPath(string name)
        {
            return "/OblaLio/Graphics/hlr.xml";
        }
    }

    internal class RenderListPart : FilePackagePart
    {
        public RenderListPart(FilePackage filePackage)
            : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.RenderLists; }
        }

        public override string GetPath(string name)
        {
            return "/OblaLio/Graphics/renderlist.xml";
        }
    }

    #endregion

    #region OPC Resources

    // lockbox is a collection of parts that are "not compatible with 2007/8 OblaLio"
    // prevent us from accessing unknown/unused storages back into OblaLio
    // however we track the storages that are part of the lockbox as we have to 
    // carry these storeages along to multi-file saves
    
    internal class LockBoxPart : FilePackagePart
    {
        public LockBoxPart(FilePackage filePackage)
            : base(filePackage)
        {
        }

        /// <summary>
        /// An empty relationship type, because lockbox parts are gathered through the relationship
        /// walks below rather than by one type.
        /// </summary>
        public override string RelationshipType
        {
            get { return string.Empty; }
        }

        public override string GetPath(string name)
        {
            // The name is already a full part path and is used unchanged.
            return name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            // Keeps the full part path as the storage name, the inverse of GetPath, so names
            // round-trip without any folder stripping.
            return GetPackagePartPath(part);
        }

        protected override IEnumerable<PackagePart> WalkWellKnownPackageParts()
        {
            // Turns each relationship from WalkWellKnownRelationships into its target part through
            // PackageRelationshipToPackagePart.
            return Walk.Convert(WalkWellKnownRelationships(), PackageRelationshipToPackagePart);
        }

        // must return a consistent enumerator of well known rels
        private IEnumerable<PackageRelationship> WalkWellKnownRelationships()
        {
            // a missing well known part could be meaningful since we must preserve this information into
            // our save
            var type = LockBoxRelationshipType.Current;
            // get the compatable ones manually
            return Walk.Over(WalkInternalRelationshipsToExistingParts(type, true), WalkInternalRelationshipsToExistingParts(type, false));
        }

        /// <summary>
        /// A relationship counts as compatible when it is present and its type is not one of the
        /// lockbox relationship types; null is never compatible.
        /// </summary>
        private static bool IsCompatibleRelationship(PackageRelationship rel)
        {
            return rel != null && !LockBoxRelationshipType.Contains(rel.RelationshipType);
        }

        private IEnumerable<PackageRelationship> WalkCompatibleRelationships()
        {
            var pred = new Predicate<PackageRelationship>(IsCompatibleRelationship);
            // Runs WalkInternalRelationshipsToExistingParts with true and then with false, joined
            // into one sequence. It filters with the compatibility predicate, where the well-known
            // walk filters with the current lockbox type.
            return Walk.Over(WalkInternalRelationshipsToExistingParts(pred, true),WalkInternalRelationshipsToExistingParts(pred,false));
        }

        /// <summary>
        /// Lockbox storages can only be opened: asking to create one always returns null.
        /// </summary>
        public override DocPackageStorage GetStorage(string name, bool create)
        {
            if (create) return null;

            // The name is looked up among the well-known parts, and an unknown name gives null.
            var part = GetWellKnownPackagePart(name);
            if (part == null)
                return null;

            // A storage is returned only when some compatible relationship targets this exact part
            // URI, and the first match wins. A part reached only through lockbox-typed
            // relationships gives null here.
            foreach (var rel in WalkCompatibleRelationships())
            {
                if (rel.TargetUri == part.Uri)
                    return CachedPartStorage.Create(part, rel);
            }
            
            return null;
        }
    }

    // a foreign is a part with no relationship.
    // this should really not be possible, but the software has
    // serialized this sort of part in the past, mostly on failed saves
    internal class ForeignPart : FilePackagePart
    {
        public ForeignPart(FilePackage filePackage)
            : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return string.Empty; }
        }

        public override string GetPath(string name)
        {
            return name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            return GetPackagePartPath(part);
        }

        public override ICollection<DocPackageStorage> Storages
        {
            // Foreign storages are listed straight from the underlying Package through
            // ForeignPartStorage, without going through relationships.
            get { return ForeignPartStorage.GetStorages(FilePackage.Package); }
        }

        public override DocPackageStorage GetStorage(string name, bool create)
        {
            // Both single-storage lookup and the well-known walk throw, so a caller reaches
            // foreign parts through Storages.
            throw Error.NotImplementedException(this);
        }

        protected override IEnumerable<PackagePart> WalkWellKnownPackageParts()
        {
            throw Error.NotImplementedException(this);
        }
    }
     
    #endregion

    #region Core and options

    internal class AppPropertiesPart : FilePackagePart
    {
        public AppPropertiesPart(FilePackage filePackage)
            : base(filePackage)
        {
        }
        
        public override string RelationshipType
        {
            get { return InternalRelationshipType.AppProperties; }
        }

        public override string GetPath(string name)
        {
            // The name is ignored; application properties always live at the docProps app.xml
            // path.
            return "/docProps/app.xml";
        }
    }

    // the CorePropertiesPart must follow some convention requirements
    // particularly the DublinCore vocabulary should be used
    internal class CorePropertiesPart : FilePackagePart
    {
        public CorePropertiesPart(FilePackage filePackage)
            : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            // Uses the standard core-properties relationship URI and does not override GetPath, so
            // the part path comes from the base class.
            get { return "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties"; }
        }
    }

    internal class CustomPropertiesPart : FilePackagePart
    {
        public CustomPropertiesPart(FilePackage filePackage)
            : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.CustomProperties; }
        }

        public override string GetPath(string name)
        {
            // The name is ignored; custom properties always live at the docProps custom.xml path.
            return "/docProps/custom.xml";
        }
    }

    // the DocumentCompletionPlaceholderPart is a proxy for content
    // that will not be availble until the Save is completed.
    // most notably the contents of this part object can not be
    // generated until after we have refreshed and created
    // new expired handles for handle based data
    
    internal class DocumentCompletionPlaceholderPart : FilePackagePart
    {
        public DocumentCompletionPlaceholderPart(FilePackage filePackage)
            : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            // Has no relationship type and no path or storage overrides, so only base class
            // behavior applies.
            get { return String.Empty; }
        }
    }

    // the SchemaPart is a part that stores a portion of a schema that
    // is to be stored in the package.  the schema part verifies that
    // the package can be read
    internal class SchemaPart : FilePackagePart
    {
        public SchemaPart(FilePackage filePackage)
            : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return String.Empty; }
        }

        public override string GetPath(string name)
        {
            // A fixed path paired with an empty relationship type, whatever name is passed.
            return "/OblaLio/Schemas/package.xsd";
        }
    }

    #endregion

    #region Custom Resources
    
    // this is the part that houses a reference (as opposed to custom) image
    // in the package, images in this part are consumable in the same way
    // custom images are, but they are candidates for being deleted upon save

    internal class RefImagePart : FilePackagePart
    {
        public RefImagePart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.RefImage; }
        }

        public override string GetPath(string name)
        {
            // "r.png" maps to "/OblaLio/Graphics/Images/r.png", a different folder from the one
            // CustomImagePart uses.
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Graphics/Images/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            // Strips the image folder, so the storage name is the file name passed to GetPath.
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }


    internal class CustomImagePart : FilePackagePart
    {
        public CustomImagePart(FilePackage filePackage) : base(filePackage)
        {
        }

        public override string RelationshipType
        {
            get { return InternalRelationshipType.CustomImage; }
        }

        public override string GetPath(string name)
        {
            // "logo.png" maps to "/OblaLio/Custom/Images/logo.png".
            return string.IsNullOrEmpty(name) ? base.GetPath(name) : "/OblaLio/Custom/Images/" + name;
        }

        protected override string GetStorageName(PackagePart part)
        {
            // Strips the custom image folder, so "/OblaLio/Custom/Images/logo.png" gives
            // "logo.png".
            return Path.GetFileName(GetPackagePartPath(part));
        }
    }

    #endregion
}
#pragma warning restore 1591

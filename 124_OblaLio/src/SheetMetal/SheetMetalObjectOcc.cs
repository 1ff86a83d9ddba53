/*
 * Shows a sheet-metal object through a transform instance. Reads go through Original, and their
 * results are mapped into this occurrence's context. Writes go to Master after the arguments are
 * mapped to their masters. Setting Parent throws, and so does copying.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
    public class SheetMetalObjectOcc : SheetMetalBaseOcc, ISheetMetalObjectOcc
    {
        public SheetMetalObjectOcc(ITransformInstance instance, ISheetMetalObject original)
            : base(instance, original)
        { }

        public new ISheetMetalObject Original { get { return (ISheetMetalObject)base.Original; } }
        public new ISheetMetalObject Master { get { return (ISheetMetalObject)base.Master; } }

        public IMoniker<ISheetMetalObject> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetMetalObject>(sourceContext);
        }

        public IMoniker<ISheetMetalObject> Moniker { get { return GetMoniker<ISheetMetalObject>(Context); } }

        public new ISheetMetalObjectDef Definition { get { return (ISheetMetalObjectDef)base.Definition; } }

        /// <summary>
        /// The parent is read-only on an occurrence; the setter always throws.
        /// </summary>
        public new IPart Parent { get { return (IPart)base.Parent; } set { throw Occurrence.ErrorNotSupported; } }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SheetMetalObjectOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// The original's faces are converted into this instance's occurrences on each access.
        /// </summary>
        public override ICollection<INominalFace> Faces { get { return GetOccurrences(Original.Faces); } }

        public void ReplaceFaces(ICollection<INominalFace> nomFaces)
        {
            // The edit is made on the master object, with the faces first mapped to their masters.
            this.Master.ReplaceFaces(Occurrence.GetMasters(nomFaces));
        }

        public INominalBody ParentBody { get { return GetOccurrence(Original.ParentBody); } }

        /// <summary>
        /// The body is mapped to its master before the check, since the master's faces are master
        /// faces.
        /// </summary>
        public bool IsParentBody(INominalBody body) { return Master.IsParentBody(Occurrence.GetMaster(body)); }

        public new IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            throw new System.NotSupportedException();
        }
    }
}

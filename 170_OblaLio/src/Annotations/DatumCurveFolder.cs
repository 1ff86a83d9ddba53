/*
 * Exposes the sketch curves of a datum through one implicit folder per master datum. Create caches
 * a folder under the datum's master and maps it back to the equivalent occurrence for the given
 * datum. Curves reads the datum's sketch on each access and returns a shared empty collection when
 * there is no sketch. GetDatumCurveFolder runs at update time. It yields a folder only when the
 * sketch has curves, and it resets the caller's update state whenever the folder reference
 * changes. Monikers rebuild the folder from the parent moniker, and instances get
 * DatumCurveFolderOcc wrappers.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.Annotations
{
    public class DatumCurveFolder : ImplicitEvaluation<IDatumCurveFolder>, IDatumCurveFolder
    {

        /// <summary>
        /// Shared by every call to Create, with at most one folder per master datum.
        /// </summary>
        private static readonly WeakDictionary<IEvaluation, IDatumCurveFolder> datumCurveFolders =
            new WeakDictionary<IEvaluation, IDatumCurveFolder>();

        public static IDatumCurveFolder Create(IDatum parent)
        {
            // The master is looked up as a datum, so the folder's parent is the master datum
            // rather than the occurrence passed in.
            IEvaluation master = parent.GetMaster<IDatum>();
            IDatumCurveFolder folder;
            if (!datumCurveFolders.TryGetValue(master, out folder))
                datumCurveFolders[master] = folder = new DatumCurveFolder(master);
            // The cached folder belongs to the master, and this maps it back into the context of
            // the datum that was passed in.
            return parent.GetEquivalentOccurrence(folder);
        }


        #region IDatumCurveFolder Implementation
        private DatumCurveFolder(IEvaluation parent)
            : base(parent)
        {
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new DatumCurveFolderMoniker<TEvaluation>(Parent.Moniker.ConvertToTypedMoniker<IEvaluation>());
        }

        public IMoniker<IDatumCurveFolder> Moniker
        {
            get { return GetMoniker<IDatumCurveFolder>(Context); }
        }

        public IMoniker<IDatumCurveFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumCurveFolder>(sourceContext);
        }

        public new IDatum Parent
        {
            // The cast relies on the folder having been built from a datum, which Create is the
            // only way to do.
            get { return (IDatum)base.Parent; }
        }

        public ICollection<ISketchCurve> Curves
        {
            // A datum without a sketch yields the shared empty collection rather than null.
            // GetSketch is called twice here.
            get { return (Parent.GetSketch() == null ? EmptyCollection<ISketchCurve>.Default : Parent.GetSketch().SketchCurves); }
        }

        public void Update()
        {
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumCurveFolderOcc((ITransformInstance)instance, this);
        }

        public override void Delete()
        {
            // Deleting the folder deletes every curve of the datum's current sketch.
            foreach (var curve in Curves)
                curve.Delete();
        }

        public bool IsDeleted
        {
            get { return Parent.IsDeleted; }
        }

        public static void GetDatumCurveFolder(IDatum parent, ref IDatumCurveFolder oldDatumCurveFolder, ref ObjectId lastDefUpdateStateForChildren)
        {
            // This repeats the lookup in Curves on the given datum. For example, no sketch, or a
            // sketch with zero curves, gives a count of 0 and a null folder.
            IDatumCurveFolder newFolder = (parent.GetSketch() == null
                                               ? EmptyCollection<ISketchCurve>.Default
                                               : parent.GetSketch().SketchCurves).Count > 0
                                              ? Create(parent)
                                              : null;
            // This is a reference comparison. A folder appearing, disappearing or being replaced
            // resets lastDefUpdateStateForChildren to ObjectId.Empty, and an unchanged folder
            // leaves it alone.
            if ((object)newFolder != oldDatumCurveFolder)
                lastDefUpdateStateForChildren = ObjectId.Empty;
            oldDatumCurveFolder = newFolder;
        }
        #endregion
    }
}

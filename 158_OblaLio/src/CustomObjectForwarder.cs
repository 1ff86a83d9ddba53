using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The answers for a custom object whose type no loaded add-in declares: the object stays
    /// alive and shown, has no determinants, updates as successful and does nothing else. The
    /// program's add-in forwarder derives from it and routes the declared types to their add-ins.
    /// </summary>
    public class CustomObjectForwarder : ICustomObjectForwarder
    {
        public virtual bool IsAddInLoaded(ICustomObjectDef customDef)
        {
            return false;
        }

        public virtual bool IsAlive(ICustomObjectDef customDef)
        {
            return true;
        }

        /// <summary>
        /// No add-in: there is no update to run asynchronously.
        /// </summary>
        public virtual bool SupportsAsync(ICustomObjectDef customDef)
        {
            return false;
        }

        public virtual bool ShowInDesignTree(ICustomObjectDef customDef)
        {
            return true;
        }

        public virtual ICollection<IEvaluation> GetDeterminants(ICustomObject custom)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        public virtual bool Update(ICustomObject custom)
        {
            return true;
        }

        public virtual void UpdateAsync(ICustomObject custom, CancellationToken token)
        {
        }

        public virtual void UpdateWrapperData(ICustomObject custom)
        {
        }

        public virtual void Refresh()
        {
        }

        public virtual void OldUpdate(ICustomObject custom)
        {
        }

        public virtual bool TryGetTransformFrame(ICustomObject custom, out IFrame frame, out Transformations transformations)
        {
            return TryGetHelper.Failed(out frame, out transformations);
        }

        public virtual bool TryGetPositionOrigin(ICustomObject custom, out Point3D origin)
        {
            return TryGetHelper.Failed(out origin);
        }

        public virtual void Transform(ICustomObject custom, Matrix trans, bool final)
        {
        }

        public virtual bool TryGetTransformPath(ICustomObject custom, out ITrimmedCurve trimmedCurve)
        {
            return TryGetHelper.Failed(out trimmedCurve);
        }

        public virtual IDictionary<string, object> GetValidationData(ICustomObject custom)
        {
            return EmptyDictionary<string, object>.Default;
        }

        /// <summary>
        /// No add-in accepts the value.
        /// </summary>
        public virtual bool Validate(ICustomObject custom, string name, object value)
        {
            return false;
        }

        /// <summary>
        /// -1: no pick-box filter of the add-in's own.
        /// </summary>
        public virtual int GetPickBoxFilter(ICustomObject custom)
        {
            return -1;
        }

        public virtual ICustomObject Copy(ICustomObject custom)
        {
            return null;
        }

        /// <summary>
        /// No name and no images, so the object is named and shown as a plain custom object.
        /// </summary>
        public virtual Decoration GetDecoration(string customType)
        {
            return new Decoration(string.Empty, string.Empty, new Image[0]);
        }
    }
}

#region Using directives

using System.Collections.Generic;
using OblaLio.Geometry;
using System.Xml.XPath;

#endregion Using directives

namespace OblaLio
{
    /// <summary>
    /// A representation of a component's GDT symbols
    /// </summary>
    public class GDTFolderOcc : TransformOcc, IGDTFolderOcc
    {
        #region Constructors
        /// <summary>
        /// GDTFolder occurrence constructor.
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="eval"></param>
        public GDTFolderOcc(ITransformInstance instance, IGDTFolder eval)
            : base(instance, eval)
        {
        }

        /// <summary/>
        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance is cast to ITransformInstance, so an occurrence can only be placed by a
            // transform instance; any other instance type throws InvalidCastException.
            return new GDTFolderOcc((ITransformInstance)instance, this);
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// The original GDT folder of this occurrence.
        /// </summary>
        public new IGDTFolder Original
        {
            get { return (IGDTFolder)base.Original; }
        }

        /// <summary>
        /// Get the occurrence in its normal position.
        /// </summary>
        public new IGDTFolder Master
        {
            get { return (IGDTFolder)base.Master; }
        }

        #region IHasMoniker<IGDTFolder> Members

        /// <summary>
        /// Returns a moniker that can be serialized, then used with
        /// <see cref="DocumentHelper.GetAccessor(IDocument,Moniker)">DocumentHelper.GetAccessor</see>
        /// to retrieve a occurrence.
        /// </summary>
        /// <remarks>
        /// This moniker will be resolved in the context of the design that this node is
        /// defined in.
        /// </remarks>
        public IMoniker<IGDTFolder> Moniker
        {
            // Resolved in this occurrence's own context, so a stored moniker finds the folder in
            // the design where the node is defined.
            get { return GetMoniker<IGDTFolder>(Context); }
        }

        /// <summary>
        /// Returns a moniker that can be used with
        /// <see cref="DocumentHelper.GetAccessor(IDocument,Moniker)">DocumentHelper.GetAccessor</see>
        /// to retrieve a occurrence.
        /// </summary>
        /// <remarks>
        /// This moniker will be resolved in <paramref name="sourceContext"/>.
        /// If this is an occurrence from one state no resolved in a newer state, then it will 
        /// return the occurrence updated for the newer state.
        /// </remarks>
        public IMoniker<IGDTFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGDTFolder>(sourceContext);
        }
        #endregion

        /// <summary>
        /// Returns this nodes parent.
        /// </summary>
        public new IPart Parent
        {
            // The parent of a GDT folder occurrence is always read as a part; the cast throws if
            // the base parent is anything else.
            get { return (IPart)base.Parent; }
        }

        #region IGDTFolder Members

        /// <summary>
        /// Returns the GD&amp;T instances in this node if they are still alive.
        /// </summary>
        public IEnumerable<IEvaluation> GDT
        {
            // The GDT list is copied first so that GetOccurrences maps a snapshot of the
            // original's symbols into this occurrence's placement.
            get { return GetOccurrences<IEvaluation>(new List<IEvaluation>(Original.GDT)); }
        }
        #endregion
        #endregion
    }
}

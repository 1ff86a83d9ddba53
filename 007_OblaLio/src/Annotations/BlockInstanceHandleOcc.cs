/*
 * Places a block-instance handle inside a transformed instance. It wraps a master handle and
 * passes most queries straight to it: evaluation index, linked visibility, color linkage. Only the
 * location points go through TransformFromMaster. The constructor hands the instance and original
 * to the layered-transform base, and the typed Parent, Original and Master properties narrow what
 * that base returns. CreateOccurrence builds a new occurrence whose original is this one, so
 * occurrences can nest, and ColorDeterminant maps the original's determinant into this
 * occurrence's context.
 */
#pragma warning disable 1591
 namespace OblaLio.Annotations
{
    internal class BlockInstanceHandleOcc: global::OblaLio.LayeredTransformOccWithModifiableMasterVisibility, global::OblaLio.Annotations.IBlockInstanceHandleOcc, global::OblaLio.IEvaluation, global::OblaLio.IDeleteStateProvider, global::OblaLio.IHasMoniker<global::OblaLio.IEvaluation>, global::OblaLio.IHasImplicitEvalIndex<global::OblaLio.Collections.Pair<bool, global::OblaLio.Collections.Pair<int, int>>>, global::OblaLio.Annotations.IBlockInstanceHandle, global::OblaLio.IHasVisibility, global::OblaLio.IHasModifiableMasterVisibility, global::OblaLio.IHasMasterVisibility, global::OblaLio.IHasLinkedVisibility, global::OblaLio.IHasLayer, global::OblaLio.IHasLinkedColor, global::OblaLio.IHasColor, global::OblaLio.IOccurrence<global::OblaLio.Annotations.IBlockInstanceHandle> {
		/// <summary>
		/// The original is cast to IHasModifiableMasterVisibility for the base, so a handle that
		/// does not implement it throws InvalidCastException here.
		/// </summary>
		public BlockInstanceHandleOcc( global::OblaLio.ITransformInstance instance, global::OblaLio.Annotations.IBlockInstanceHandle original)
            : base (instance,(global::OblaLio.IHasModifiableMasterVisibility)original)
		{
		}
        
        /// <summary>
        /// Asks the master for its location at the given pixel size and, only on success, maps both
        /// points into this occurrence's space; on failure the out values are left as the master
        /// set them and false is returned.
        /// </summary>
        public bool TryGetLocation(double pixelSize, out global::OblaLio.Geometry.Point3D pt, out global::OblaLio.Geometry.Point3D center)
        {
            if (Master.TryGetLocation(pixelSize, out pt, out center))
            {
                // Both points get the same transform, so the point and its center stay consistent
                // with each other after mapping.
                pt = this.TransformFromMaster*pt;
                center = this.TransformFromMaster * center;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Narrows the base parent, so a parent that is not an IBlockInstance throws
        /// InvalidCastException on read.
        /// </summary>
        public new global::OblaLio.IBlockInstance Parent
        {
            get
            {
                return (global::OblaLio.IBlockInstance)base.Parent;
            }
        }

        public new global::OblaLio.Annotations.IBlockInstanceHandle Original
        {
            get
            {
                return (global::OblaLio.Annotations.IBlockInstanceHandle)base.Original;
            }
        }

        public new global::OblaLio.Annotations.IBlockInstanceHandle Master
        {
            get
            {
                return (global::OblaLio.Annotations.IBlockInstanceHandle)base.Master;
            }
        }

        /// <summary>
        /// Read from the master, so every occurrence of a handle sorts in the same evaluation
        /// position as its master.
        /// </summary>
        public global::OblaLio.Collections.Pair<bool, global::OblaLio.Collections.Pair<int, int>> ImplicitEvalIndex
        {
            get
            {
                return ((global::OblaLio.IHasImplicitEvalIndex<global::OblaLio.Collections.Pair<bool, global::OblaLio.Collections.Pair<int, int>>>)Master).ImplicitEvalIndex;
            }
        }

        /// <summary>
        /// The untyped index returns the same master value as the typed one, so both views compare
        /// identically.
        /// </summary>
        System.IComparable global::OblaLio.IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get
            {
                return ((global::OblaLio.IHasImplicitEvalIndex<global::OblaLio.Collections.Pair<bool, global::OblaLio.Collections.Pair<int, int>>>)Master).ImplicitEvalIndex;
            }
        }

        /// <summary>
        /// Requires an ITransformInstance; any other instance type throws InvalidCastException.
        /// </summary>
        public sealed override global::OblaLio.IOccurrence CreateOccurrence(global::OblaLio.IInstance instance)
        {
            return new BlockInstanceHandleOcc((global::OblaLio.ITransformInstance)instance, this);
        }

        /// <summary>
        /// Linkage data is taken from the master unchanged, so all occurrences of one handle share
        /// its visibility linkage.
        /// </summary>
        global::OblaLio.VisibilityLinkageType global::OblaLio.IHasLinkedVisibility.LinkedVisibilityType
        {
            get
            {
                return ((global::OblaLio.IHasLinkedVisibility)Master).LinkedVisibilityType;
            }
        }

        bool global::OblaLio.IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get
            {
                return ((global::OblaLio.IHasLinkedVisibility)Master).HasSpecialVisibilityParent;
            }
        }

        global::OblaLio.IHasVisibility global::OblaLio.IHasLinkedVisibility.SpecialVisibilityParent
        {
            get
            {
                return ((global::OblaLio.IHasLinkedVisibility)Master).SpecialVisibilityParent;
            }
        }

        /// <summary>
        /// Starts from the original's determinant rather than the master's and resolves it through
        /// GetOccurrence, so the color source returned belongs to this occurrence's context; a
        /// determinant that is not an IEvaluation throws InvalidCastException.
        /// </summary>
        public global::OblaLio.IHasColor ColorDeterminant
        {
            get
            {
                return (global::OblaLio.IHasColor)GetOccurrence((global::OblaLio.IEvaluation)((global::OblaLio.IHasLinkedColor)Original).ColorDeterminant);
            }
        }

        public bool SetColorOnDeterminant
        {
            get
            {
                return ((global::OblaLio.IHasLinkedColor)Master).SetColorOnDeterminant;
            }
        }
	}
}
#pragma warning restore 1591

using OblaLio.Serialization;
using System;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using OblaLio.Drawing;
using OblaLio.SheetMetal;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Places a view at the location of its aligned section within the determinant sectioned view.
    /// </summary>
    [System.Serializable]
    public partial class AlignedSectionAlignedRelationship : AlignedPlacementRelationship, IAlignedSectionAlignedRelationship
    {
        /// <summary>
        /// Used for special cases only. Not for public use.
        /// </summary>
        protected AlignedSectionAlignedRelationship()
        {
        }

        /// <summary>
        /// Instances the relationship.
        /// </summary>
        /// <param name="determinantViewMoniker"></param>
        public AlignedSectionAlignedRelationship( IMoniker<IDrawingView> determinantViewMoniker )
            : base( determinantViewMoniker )
        {
        }

        /// <summary>
        /// Instances the relationship.
        /// </summary>
        /// <param name="determinantView"></param>
        public AlignedSectionAlignedRelationship( IDrawingView determinantView )
            : base( determinantView )
        {
        }

        /// <summary>
        /// Every failure path returns false and leaves the output values at their neutral defaults:
        /// the origin and a zero direction.
        /// </summary>
        private bool TryGetAlignedSectionedViewSheetLocationAndAlignmentDirection( IEvaluation parent,
                                                                                  out Point3D location,
                                                                                  out Direction alignmentDirection )
        {
            location = Point3D.Origin;
            alignmentDirection = Direction.Zero;
            if ( parent == null )
            {
                return false;
            }

            var aligningView = DeterminantView( parent.Context );
            if ( aligningView == null )
            {
                return false;
            }

            // The aligned section index comes from this view's own outer region, not from the
            // determinant view.
            var view = parent.GetParentOrSelf<IDrawingView>();
            if ( view == null )
            {
                return false;
            }

            IViewRegion region;
            if ( !view.TryGetOuterRegion( out region ) )
            {
                return false;
            }

            int? alignedSectionIndexNullable = region.Definition.AlignedSectionIndex;
            if ( !alignedSectionIndexNullable.HasValue )
            {
                return false;
            }

            var compositeCrossSection = region.CrossSection as ICompositeCrossSection;
            if ( compositeCrossSection == null )
            {
                return false;
            }

            // Combined transforms are used here, while the auxiliary relationship uses the
            // orientation-only transforms.
            var transforms = compositeCrossSection.CombinedAlignmentTransforms;
            if ( transforms == null )
            {
                return false;
            }

            Matrix transform;
            if ( !transforms.TryGetValue( alignedSectionIndexNullable.Value, out transform ) )
            {
                return false;
            }

            var modelViewSheetTransform = aligningView.TransformToSheet;
            // Applies the right-most transform first. The view origin is moved by the section
            // alignment, then mapped to the sheet using the determinant view's transform.
            location = modelViewSheetTransform * transform * view.ModelOrigin;
            var modelViewSheetOrigin = modelViewSheetTransform * aligningView.ModelOrigin;
            // The direction runs from the determinant view's sheet origin to the computed
            // location. If the two points coincide, the direction is degenerate.
            alignmentDirection = (location - modelViewSheetOrigin).Direction;
            return true;
        }

        /// <summary>
        /// Obtains the alignment direction in relation to the parent.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override Direction AlignmentDirection( IEvaluation parent )
        {
            Direction dir;
            Point3D loc;
            return TryGetAlignedSectionedViewSheetLocationAndAlignmentDirection( parent, out loc, out dir )
                       ? dir
                       : Direction.Zero;
        }

        /// <summary>
        /// Obtains the projection location in relation to the parent.
        /// </summary>
        /// <param name="parent">The pr.</param>
        /// <param name="throughPoint">The through pt.</param>
        /// <param name="userPoint">The user pt.</param>
        /// <returns></returns>
        public override Point3D ProjectPoint( IEvaluation parent, Point3D throughPoint, Point3D userPoint )
        {
            Direction dir;
            Point3D loc;
            // Both overloads ignore the user and through points, so the view always snaps to the
            // aligned section location, or to the origin on failure.
            return TryGetAlignedSectionedViewSheetLocationAndAlignmentDirection( parent, out loc, out dir ) ? loc : Point3D.Origin;
        }

        public override Point3D ProjectPoint( IEvaluation parent, Point3D userPoint )
        {
            Direction dir;
            Point3D loc;
            return TryGetAlignedSectionedViewSheetLocationAndAlignmentDirection( parent, out loc, out dir ) ? loc : Point3D.Origin;
        }

        /// <summary>
        /// Attempts to create a remapped copy of the current relationship object.
        /// </summary>
        /// <param name="parent">Parent of the relationship.</param>
        /// <param name="remapper">Remapper delegate, which when executed returns the remapped source designee for the affixment.</param>
        /// <param name="copy">The remapped copy.</param>
        /// <returns>True if the copy was valid, false if no valid remapping exists.</returns>
        public override bool TryCreateRemappedCopy( IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy )
        {
            copy = null;
            if ( !NominalHelper.IsAlive( parent ) || remapper == null )
            {
                return false;
            }

            IDrawingView thisDeterminantView = this.DeterminantView( parent.Context );
            if ( thisDeterminantView == null )
            {
                return false;
            }

            IDrawingView determinant = remapper( thisDeterminantView ) as IDrawingView;
            if ( determinant == null )
            {
                return false;
            }

            copy = new AlignedSectionAlignedRelationship( determinant );
            return true;
        }

        #region Serialization
        /// <summary>
        /// Proxy Constructor
        /// </summary>
        /// <param name="proxy"></param>
        protected internal AlignedSectionAlignedRelationship( IDeserializationProxy proxy )
            : base( proxy )
        {
            // Set default information here
        }

        /// <summary>
        /// This is the function that serializes the object. Only fields that are part of the serialized information go here.
        /// All other fields need to be set AFTER the Real object has been loaded.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public new void GetObjectData( System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context )
        {
            // Base fields are written first. SetType then replaces the proxy type with this
            // class's own _v1 proxy.
            base.GetObjectData( info, context );

            DeserializationProxy.SetType( info, typeof( OblaLio.Serialization.AlignedSectionAlignedRelationship_v1 ) );
        }

        /// <summary>
        /// This sets the object's data based on the proxy and is run after the real object is created.
        /// </summary>
        /// <param name="data"></param>
        internal void SetObjectData( OblaLio.Serialization.AlignedSectionAlignedRelationship_v1 data )
        {
        }
        #endregion
    }
}

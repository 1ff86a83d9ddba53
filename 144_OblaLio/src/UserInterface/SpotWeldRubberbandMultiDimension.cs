/*
 * Shows a preview dimension of all five spot weld fields from plain stored numbers rather than a
 * live weld. CreateAndActivate removes earlier instances under the root, builds a plane and
 * geometry from the start offset points of a weld geometry, and adds one dimension holding the
 * passed values. A missing count or increment is stored as -1. The class has no edit handler;
 * values change only through its properties.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Numeric;


namespace OblaLio.UserInterface
{
	public partial class SpotWeldRubberbandMultiDimension : MultiFieldUIDimension
	{
        /// <summary>
        /// Backing fields for the shown values; nothing here reads them from a weld.
        /// </summary>
        private DimensionAppearance appearance;
        private int offset;
        private Direction dimDirection;
        private bool showLinearDimension;
        private double startOffset;
        private double edgeOffset;
        private double endOffset;
        private double count;
        private double increment;
		
		/// <summary>
		/// A preview dimension of a weld's fields at the target point, offset from the weld by offset
		/// times the pixel line offset; the dimension line is drawn when showLinearDimension is set. The
		/// fields take their labels from ValueInfos, so the field name passed is not kept.
		/// </summary>
		public SpotWeldRubberbandMultiDimension(UIObject parent, int offset, IUIDimensionGeometry geometry, Point3D targetPoint, string fieldName, bool showLinearDimension)
			: base(parent, geometry)
		{
			this.offset = offset;
			this.showLinearDimension = showLinearDimension;
			this.appearance = DimensionAppearance.Length;
			TargetPoint = targetPoint;
		}

		/// <summary>
		/// The dimension line is drawn only when the constructor flag was set.
		/// </summary>
		public override bool DrawDimensionLine
		{
			get
			{
				return showLinearDimension;
			}
		}
		
		/// <summary>
		/// Returns false for invalid geometry, a null plane or an exception. startOffsetDim stays
		/// null on the early failures.
		/// </summary>
		public static bool CreateAndActivate(IInteractionWindow window, ISpotWeldGeometry spotWeldGeometry, double startOffset,
		                                     double endOffset, double edgeOffset,double? increment, int? count, out SpotWeldRubberbandMultiDimension startOffsetDim)
		{
			startOffsetDim = null;
			if (spotWeldGeometry == null || !spotWeldGeometry.IsValid)
				return false;
			
			try
			{
				// Clears earlier previews so a repeated call replaces the dimension.
				new UIObjectCollection<SpotWeldRubberbandMultiDimension>(window.RootUIObject).Clear();
			
				int startOffsetValue;
				int endOffsetValue;
                int edgeOffsetValue;
				int searchRangeValue;
				int incrementValue;
				
				SpotWeldRubberbandDimension.GetSpotWeldGeomOffsets(spotWeldGeometry, out startOffsetValue, out endOffsetValue, out searchRangeValue, out edgeOffsetValue, out incrementValue);
				
				// The plane comes from the start offset points and direction without forcing; a
				// null plane aborts.
				IPlane plane = SpotWeldRubberbandDimension.GetPlane(window, spotWeldGeometry.DimStartOffset_StartPt, spotWeldGeometry.DimStartOffset_EndPt, spotWeldGeometry.DimStartOffset_Direction, false);
				
				if (plane == null)
					return false;
				
				// Anchored at the start offset start point along +DirX, as SpotWeldDimension does
				// for its start offset.
				IUIDimensionGeometry geometry = new DirectedDistanceUIDimensionGeometry(spotWeldGeometry.DimStartOffset_StartPt, plane.DirX);
				
				// startOffsetValue becomes the pixel line multiplier, and the last argument turns
				// on the dimension line.
				startOffsetDim = new SpotWeldRubberbandMultiDimension(window.RootUIObject, startOffsetValue, geometry, spotWeldGeometry.DimStartOffset_StartPt, SpotWeldPropertiesProxy.StartOffsetResourceString, true);
				startOffsetDim.StartOffset = startOffset;
				startOffsetDim.EndOffset = endOffset;
				startOffsetDim.EdgeOffset = edgeOffset;
				// Null becomes -1; e.g. count null with increment 2.5 stores Count -1 and
				// Increment 2.5.
				startOffsetDim.Count = (count != null) ? (double)count : -1;
				startOffsetDim.Increment = (increment != null) ? (double)increment : -1;
				// Added to the root only after all values are set.
				window.RootUIObject.Add(startOffsetDim);
				            
				return true;
			}
			catch (Exception)
			{
				try
				{
					// Removes any preview left from the failed attempt; errors while clearing are
					// swallowed.
					new UIObjectCollection<SpotWeldRubberbandMultiDimension>(window.RootUIObject).Clear();
				}
				catch (Exception)
				{}
			}
			return false;
		}

        public override bool AllowChangingReferenceDirection
		{
			get { return false; }
		}
		
		public override bool AllowReanchoring
		{
			get { return false; }
		}
		
		public override DimensionAppearance DimensionAppearance
		{
			get { return appearance; }
		}

        /// <summary>
        /// Scales the base spacing by offset; e.g. offset 2 doubles it.
        /// </summary>
        public override double PixelLineOffset
        {
            get
            {
                return offset * base.PixelLineOffset;
            }
        }

        public double StartOffset
        {
            get
            {
                return startOffset;
            }
            set
            {
                startOffset = value;
            }
        }
        public double EdgeOffset
        {
            get
            {
                return edgeOffset;
            }
            set
            {
                edgeOffset = value;
            }
        }
        public double EndOffset
        {
            get
            {
                return endOffset;
            }
            set
            {
                endOffset = value;
            }
        }
        public double Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }
        public double Increment
        {
            get
            {
                return increment;
            }
            set
            {
                increment = value;
            }
        }

        /// <summary>
        /// This order must match ValueInfos, since each value is paired with the info at the same
        /// index.
        /// </summary>
        public override IList<object> Values
		{
			get { return new List<object>() {startOffset, edgeOffset, endOffset, count, increment}; }
		}
		
		public override IList<ValueInfo> ValueInfos
		{
			get
			{
				return new List<ValueInfo>()
                {
                    new SpotWeldValueInfo(SpotWeldPropertiesProxy.StartOffsetResourceString),
                    new SpotWeldValueInfo(SpotWeldPropertiesProxy.EdgeOffsetResourceString),
                    new SpotWeldValueInfo(SpotWeldPropertiesProxy.EndOffsetResourceString),
                    new NumberOfPointsValueInfo(),
                    new IncrementValueInfo(SpotWeldPropertiesProxy.IncrementResourceString)
                };
			}
		}
	}
}

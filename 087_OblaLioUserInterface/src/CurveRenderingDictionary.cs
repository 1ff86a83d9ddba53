/*
 * Caches, for each trimmed curve, the polylines that draw it in a given line style and weight,
 * already moved by the master transform. On a lookup, the stored entry is reused only when its
 * line style id is the same reference and its weight is exactly equal. Otherwise the curve is
 * tessellated at the fixed quality, styled by LineStyleHelper, transformed point by point through
 * the nested converter structs, and stored in place of the old entry. Clear drops every entry.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class CurveRenderingDictionary
    {
        /// <summary>
        /// Keeps the line style id and weight that a rendering was built with, so a lookup can tell
        /// whether that rendering still fits.
        /// </summary>
        private class CachedLineStyleRenderItem : LineStyleRenderItem
        {
            private readonly LineStyleId lineStyleId;
            private readonly double lineWeight;

            public CachedLineStyleRenderItem(
                ICollection<ICollection<Point3D[]>> realRendering,
                ICollection<ICollection<Point3D[]>> fastRendering,
                LineStyleId lineStyleId,
                double lineWeight)
                : base(realRendering, fastRendering)
            {
                this.lineStyleId = lineStyleId;
                this.lineWeight = lineWeight;
            }

            public LineStyleId LineStyleId
            {
                get { return lineStyleId; }
            }

            public double LineWeight
            {
                get { return lineWeight; }
            }
        }

        /// <summary>
        /// The converters are structs passed as generic arguments to CollectionHelper.ToArray. Each
        /// level maps the level below it, and every point ends up as trans * point.
        /// </summary>
        private struct TransformPointConverter : IValueProvider<Point3D, Point3D>
        {
            private readonly Matrix trans;

            public TransformPointConverter(Matrix trans)
            {
                this.trans = trans;
            }

            public Point3D GetValue(Point3D key)
            {
                return trans*key;
            }
        }

        private struct TransformPointArrayConverter : IValueProvider<Point3D[], Point3D[]>
        {
            private readonly Matrix trans;

            public TransformPointArrayConverter(Matrix trans)
            {
                this.trans = trans;
            }

            public Point3D[] GetValue(Point3D[] key)
            {
                return CollectionHelper.ToArray<Point3D, Point3D, TransformPointConverter>(key,
                    new TransformPointConverter(trans));
            }
        }

        private struct TransformPointArrayArrayConverter
            : IValueProvider<ICollection<Point3D[]>, Point3D[][]>
        {
            private readonly Matrix trans;

            public TransformPointArrayArrayConverter(Matrix trans)
            {
                this.trans = trans;
            }

            public Point3D[][] GetValue(ICollection<Point3D[]> key)
            {
                return CollectionHelper
                    .ToArray<Point3D[], Point3D[], TransformPointArrayConverter>(key,
                        new TransformPointArrayConverter(trans));
            }
        }

        private readonly int tessellationQuality;
        private readonly Matrix transFromMaster;

        /// <summary>
        /// Holds at most one entry per curve; requesting another style or weight for a curve
        /// replaces its earlier entry.
        /// </summary>
        private readonly Dictionary<ITrimmedCurve, CachedLineStyleRenderItem> cachedSection =
            new Dictionary<ITrimmedCurve, CachedLineStyleRenderItem>();

        public CurveRenderingDictionary(int tessellationQuality, Matrix transFromMaster)
        {
            this.tessellationQuality = tessellationQuality;
            this.transFromMaster = transFromMaster;
        }
        
        /// <summary>
        /// Returns null for a null curve. dirZ is used only when a rendering has to be built; a
        /// cache hit returns the stored rendering whatever dirZ is passed.
        /// </summary>
        internal ICollection<ICollection<Point3D[]>> GetPolylineRendering(
            Direction dirZ,
            LineStyleId lineStyleId,
            ITrimmedCurve trimCurve,
            bool useLineWeight,
            double lineWeight)
        {
            if (trimCurve == null)
            {
                return null;
            }

            CachedLineStyleRenderItem item;
            if (cachedSection.TryGetValue(trimCurve, out item))
            {
                // The style must be the identical LineStyleId object and the weight must match
                // exactly; for example, 0.5 against 0.5000001 leads to a rebuild.
                if (!ReferenceEquals(item.LineStyleId, lineStyleId) ||
                    !(item.LineWeight == lineWeight))
                {
                    item = null;
                }
            }
            else
            {
                item = null;
            }

            if (item == null)
            {
                IList<ICollection<Point3D[]>> polyLines = null;
                IList<ICollection<Point3D[]>> polyLines2 = null;
                // The first output is stored as the real rendering and the second as the fast one;
                // the tessellation accuracy comes from the integer quality given at construction.
                LineStyleHelper.TryGetRenderingForLineStyle(
                    dirZ,
                    lineStyleId,
                    lineWeight,
                    trimCurve.GetPolyline((PolylineAccuracy)tessellationQuality),
                    0.0,
                    lineWeight,
                    DashedLineEndType.None,
                    null,
                    ref polyLines,
                    ref polyLines2);

                var transformer = new TransformPointArrayArrayConverter(transFromMaster);
                // When both outputs compare equal, a single transformed array is built once and
                // used for both slots.
                if (CollectionHelper.Equals(polyLines, polyLines2))
                {
                    var array = CollectionHelper.ToArray<ICollection<Point3D[]>, Point3D[][], TransformPointArrayArrayConverter>(polyLines, transformer);
                    item = new CachedLineStyleRenderItem(array, array, lineStyleId, lineWeight);
                }
                else
                {
                    item = new CachedLineStyleRenderItem(
                        CollectionHelper.ToArray<ICollection<Point3D[]>, Point3D[][], TransformPointArrayArrayConverter>(polyLines, transformer),
                        CollectionHelper.ToArray<ICollection<Point3D[]>, Point3D[][], TransformPointArrayArrayConverter>(polyLines2, transformer),
                        lineStyleId,
                        lineWeight);
                }

                cachedSection[trimCurve] = item;
            }

            // The flag passed to the cached item is the inverse of useLineWeight.
            return item.GetRendering(!useLineWeight);
        }

        /// <summary>
        /// Uses the fixed Z direction, the same cache and the same null rule, and converts the
        /// polylines into a jagged array of DirectX vectors.
        /// </summary>
        internal DxWrapper.Vector3[][][] GetRendering(
            LineStyleId lineStyleId,
            ITrimmedCurve trimCurve,
            bool useLineWeight,
            double lineWeight)
        {
            var collection = GetPolylineRendering(Direction.DirZ, lineStyleId, trimCurve, useLineWeight, lineWeight);
            if (collection == null)
            {
                return null;
            }

            return ConvertPosition.ArrayCollectionCollectionToDirectX(collection);
        }

        public void Clear()
        {
            cachedSection.Clear();
        }

        internal Matrix TransFromMaster
        {
            get { return transFromMaster;  }
        }
    }
}

/*
 * Implements the surface finish interface by passing most properties through to the definition and
 * exposing fields through a read-only dictionary view. It also builds the symbol geometry from the
 * font size, the tail fields and the removal allowance. SymbolCurves and PlaneBox both call
 * GetLeftEdge and then GetSymbolCurves, the first in model space and the second in local space.
 * Bounding boxes combine the field text boxes with those curves. Deleting any child deletes the
 * whole finish.
 */
using Geo = OblaLio.Geometry;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

namespace OblaLio.Annotations
{
    partial class SurfaceFinish
    {
        /// <summary>
        /// Stays ObjectId.Empty until the first cache check or Update, so the first compare against
        /// a definition state differs unless that state is also Empty.
        /// </summary>
        private ObjectId updateStateAtLastCacheUpdate = ObjectId.Empty;

        #region ISurfaceFinish Members

        public ISurfaceFinishTemplate Template
        {
            get { return Definition.Template; }
            set { Definition.Template = value; }
        }

        public IDictionary<string, IText> Fields
        {
            // A new wrapper is made on each access; it stores nothing and reads the definition
            // live.
            get { return new FieldDictionary(this); }
        }

        public SurfaceFinishMaterialRemovalAllowance MaterialRemovalAllowance
        {
            get { return Definition.MaterialRemovalAllowance; }
            set { Definition.MaterialRemovalAllowance = value; }
        }

        public bool AllAroundSymbol
        {
            get { return Definition.AllAroundSymbol; }
            set { Definition.AllAroundSymbol = value; }
        }

        /// <summary>
        /// Searches PossibleChildren in order and returns the first note whose ImplicitEvalIndex
        /// equals the field type, or null if none matches.
        /// </summary>
        public ISurfaceFinishNote GetNote(string fieldType)
        {
            foreach (ISurfaceFinishNote child in noteCache.PossibleChildren)
            {
                if (child.ImplicitEvalIndex == fieldType)
                {
                    return child;
                }
            }
            return null;
        }

        public ICollection<Geo.ITrimmedCurve> SymbolCurves
        {
            get
            {
                double fontSize = this.FontSize;
                Geo.Matrix mtm = this.TransformToModel;
                SurfaceFinishMaterialRemovalAllowance allowance = this.MaterialRemovalAllowance;
                int rightSideFields;
                return GetSymbolCurves(GetLeftEdge(this, out rightSideFields), rightSideFields, fontSize, mtm, allowance, this.AllAroundSymbol);
            }
        }
        /// <summary>
        /// Returns the rightmost end (origin X plus width) of any non-empty field that the template
        /// marks ForceTail. Field keys missing from the template are skipped, and 0 comes back if
        /// none qualify. Tail fields with right ends of 4 and 7 give 7. RightSideFields is passed
        /// out unchanged from the template.
        /// </summary>
        public static double GetLeftEdge(ISurfaceFinish finish, out int rightSideFields)
        {
            double leftEdge = 0;
            ISurfaceFinishTemplate template = finish.Template;
            rightSideFields = template.RightSideFields;
            foreach (string fieldType in finish.Fields.Keys)
            {
                if (template.Fields.ContainsKey(fieldType))
                {
                    if (template.Fields[fieldType].ForceTail)
                    {
                        IText text = finish.Fields[fieldType];
                        double right = text.Origin.X + text.Width;
                        if (text.TextLength > 0 && right > leftEdge)
                        {
                            leftEdge = right;
                        }
                    }

                }
            }
            return leftEdge;
        }

        /// <summary>
        /// For textHeight 10: circleHeight is 13, halfWidth is 13·tan30° ≈ 7.51 and radius is about
        /// 4.33. The short leg runs from the origin to (−7.51, 13). With two right-side fields,
        /// pocketHeight is (2·1.3 + 0.3 + 0.1)·10 = 30, so the long leg mirrors the short one up to
        /// about (17.32, 30). The result holds 2 to 5 curves.
        /// </summary>
        public static List<Geo.ITrimmedCurve> GetSymbolCurves(double leftEdge, int rightSideFields, double textHeight, Geo.Matrix transform, SurfaceFinishMaterialRemovalAllowance allowance, bool allAroundSymbol)
        {
            List<Geo.ITrimmedCurve> result = new List<Geo.ITrimmedCurve>();

            const double spacingFactor = 0.3;
            const double backgroundSpace = 0.1;
            double circleHeight = (1 + spacingFactor) * textHeight;
            double halfWidth = circleHeight * Math.Tan(Math.PI / 6);
            double radius = circleHeight / 3;

            Geo.Point3D point1 = transform * Geo.Point3D.Origin;
            Geo.Point3D point2 = transform * new Geo.Point3D(-halfWidth, circleHeight, 0);

            double pocketHeight = (rightSideFields * (1 + spacingFactor) + spacingFactor + backgroundSpace) * textHeight;
            // X is scaled by the same halfWidth/circleHeight slope as the short leg, so this leg
            // is the mirror image of it extended to pocketHeight.
            Geo.Point3D point3 = transform * new Geo.Point3D(pocketHeight * halfWidth / circleHeight, pocketHeight, 0);

            result.Add(new Geo.LineSegment(point1, point2));
            result.Add(new Geo.LineSegment(point1, point3));
            // The top line is drawn only when a tail field reaches past x = 0.
            if (leftEdge > 0)
            {
                result.Add(new Geo.LineSegment(point3, transform * new Geo.Point3D(leftEdge, pocketHeight, 0)));
            }
            if (allowance == SurfaceFinishMaterialRemovalAllowance.Standard)
            {
                // Standard closes the two legs with a horizontal bar at circleHeight.
                result.Add(new Geo.LineSegment(point2, transform * new Geo.Point3D(halfWidth, circleHeight, 0)));
            }
            else if (allowance == SurfaceFinishMaterialRemovalAllowance.Precise)
            {
                // The circle is built with model-space values, so its local radius is multiplied
                // by transform.Scale; it is centred at (0, 2·radius) in local space.
                Geo.ICircle allowanceCircle = new Geo.Circle(transform * new Geo.Point3D(0, 2 * radius, 0), transform * Geo.Direction.DirZ, transform.Scale * radius);
                result.Add(Geo.TrimmedCurve.Create(allowanceCircle));
            }
            if (allAroundSymbol)
            {
                // The all-around circle is centred on the top corner of the long leg.
                Geo.ICircle allAroundCircle = new Geo.Circle(point3, transform * Geo.Direction.DirZ, transform.Scale * radius);
                result.Add(Geo.TrimmedCurve.Create(allAroundCircle));
            }

            return result;
        }

        public double FontSize
        {
            get { return this.Definition.FontSize; }
            set { this.Definition.FontSize = value; }
        }

        public IMoniker<ISurfaceFinish> Moniker
        {
            get { return GetMoniker<ISurfaceFinish>(this.Context); }
        }

        public IMoniker<ISurfaceFinish> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISurfaceFinish>(sourceContext);
        }

        /// <summary>
        /// Assumes the base definition is always an ISurfaceFinishDef.
        /// </summary>
        public ISurfaceFinishDef Definition
        {
            get
            {
                return (ISurfaceFinishDef)base.Definition;
            }
        }
        #endregion

        #region IBounded Members

        /// <summary>
        /// Text boxes are placed by TransformToModel and then transf, and the curves, already in
        /// model space, use the transf argument, so both parts end up in the same space.
        /// </summary>
        public override Geo.Box GetBoundingBox(Geo.Matrix transf, double @extension)
        {
            Geo.Box result = Geo.Box.Empty;
            foreach (IText text in this.Fields.Values)
            {
                // Each text box spans from the text origin to origin plus (width, height) in local
                // space before it is transformed.
                Geo.Box textBox = new Geo.Box(new Geo.Point3D[] { text.Origin, text.Origin + new Geo.Vector(text.Width, text.Height, 0) });
                result += transf * (this.TransformToModel * textBox);
            }
            foreach (Geo.ITrimmedCurve curve in SymbolCurves)
            {
                result += curve.GetBoundingBox(transf);
            }
            // Inflating happens last, so the extension is added once to the combined box.
            result = result.Inflate(@extension);
            return result;
        }

        public override Geo.Box GetSceneBox(Geo.Matrix transf)
        {
            return GetBoundingBox(transf, 0.0);
        }

        public override Geo.Box GetBoundingBox(Geo.Matrix transf)
        {
            return GetBoundingBox(transf, 0.0);
        }

        /// <summary>
        /// Builds the local UV box from the text rectangles and the symbol curves. The curves are
        /// made with the identity matrix so they stay local, and both parts are multiplied by
        /// TransformToModelScale.
        /// </summary>
        public override Geo.BoxUV PlaneBox
        {
            get
            {
                Geo.BoxUV result = Geo.BoxUV.Empty;
                double scale = this.TransformToModelScale;
                foreach (IText text in Fields.Values)
                {
                    double left = scale * text.Origin.X;
                    double bottom = scale * text.Origin.Y;
                    double width = scale * text.Width;
                    double height = scale * text.Height;
                    result = Geo.BoxUV.Unite(result, new Geo.BoxUV(new Geo.Interval(left, left + width), new Geo.Interval(bottom, bottom + height)));
                }
                int rightSideFields;
                foreach (Geo.ITrimmedCurve curve in GetSymbolCurves(GetLeftEdge(this, out rightSideFields), rightSideFields, this.FontSize, Geo.Matrix.Identity, this.MaterialRemovalAllowance, this.AllAroundSymbol))
                {
                    Geo.Box bounds = curve.GetBoundingBox(Geo.Matrix.Identity);

                    result = Geo.BoxUV.Unite(result, new Geo.BoxUV(
                        new Geo.Interval(scale * bounds.Min.X, scale * bounds.Max.X),
                        new Geo.Interval(scale * bounds.Min.Y, scale * bounds.Max.Y)));
                }
                return result;
            }
        }

        #endregion

        #region IHasScaledDetailSettings Members
        /// <summary>
        /// Font size is scaled before the base call so the base sees the new size.
        /// </summary>
        public override void ScaleViewSpaceValues(double scale, bool force)
        {
            this.FontSize *= scale;
            base.ScaleViewSpaceValues(scale, force);
        }

        public override bool AreViewSpaceValuesIndependent
        {
            get { return true; }
        }
        #endregion

        #region IDependent Members

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SurfaceFinishOcc((ITransformInstance)instance, this);
        }

        #endregion

        #region IDeleteParent Members

        /// <summary>
        /// Deleting any child deletes the whole finish and reports the deletion as handled.
        /// </summary>
        public bool HandleChildDeletion(IEvaluation child)
        {
            this.Delete();
            return true;
        }

        #endregion

        /// <summary>
        /// A live, read-only view of the definition's fields keyed by field type. Every write path
        /// throws ReadOnly, and Clear throws NotSupported.
        /// </summary>
        class FieldDictionary : IDictionary<string, IText>
        {
            private readonly ISurfaceFinish finish;

            public FieldDictionary(ISurfaceFinish finish)
            {
                this.finish = finish;
            }

            #region IDictionary<string,IText> Members

            public bool ContainsKey(string key)
            {
                return this.finish.Definition.GetFieldTypes().Contains(key);
            }

            public void Add(string key, IText value)
            {
                throw OblaLio.Error.ReadOnly;
            }

            public bool Remove(string key)
            {
                throw OblaLio.Error.ReadOnly;
            }

            public bool TryGetValue(string key, out IText value)
            {
                // Returns true only when the definition yields a non-null value for the key.
                value = finish.Definition.GetFieldValue(key);
                return value != null;
            }

            public IText this[string key]
            {
                get
                {
                    return finish.Definition.GetFieldValue(key);
                }
                set
                {
                    throw OblaLio.Error.ReadOnly;
                }
            }

            public ICollection<string> Keys
            {
                get { return this.finish.Definition.GetFieldTypes(); }
            }

            public ICollection<IText> Values
            {
                get { return this.finish.Definition.GetFieldValues(); }
            }

            #endregion

            #region ICollection<KeyValuePair<string,IText>> Members

            public void Add(KeyValuePair<string, IText> item)
            {
                // Goes through the indexer's setter, so it also throws ReadOnly.
                this[item.Key] = item.Value;
            }

            public void Clear()
            {
                throw OblaLio.Error.NotSupportedException(this);
            }

            public bool Contains(KeyValuePair<string, IText> item)
            {
                // Compares the stored value with the given one using ==; the key only selects
                // which value to read.
                return this.finish.Definition.GetFieldValue(item.Key) == item.Value;
            }

            public void CopyTo(KeyValuePair<string, IText>[] array, int arrayIndex)
            {
                // Writes one pair per field type from arrayIndex onward; a too-short array makes
                // the array indexer throw part way through.
                foreach (KeyValuePair<string, IText> pair in this)
                {
                    array[arrayIndex++] = pair;
                }
            }

            public bool Remove(KeyValuePair<string, IText> item)
            {
                throw OblaLio.Error.ReadOnly;
            }

            public int Count
            {
                get { return this.finish.Definition.GetFieldTypes().Count; }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            #endregion

            #region IEnumerable<KeyValuePair<string,IText>> Members

            public IEnumerator<KeyValuePair<string, IText>> GetEnumerator()
            {
                // Reads the value for each field type lazily as the enumeration advances.
                foreach (string fieldType in this.finish.Definition.GetFieldTypes())
                {
                    yield return new KeyValuePair<string, IText>(fieldType, this.finish.Definition.GetFieldValue(fieldType));
                }
            }

            #endregion

            #region IEnumerable Members

            IEnumerator IEnumerable.GetEnumerator() { return ((IEnumerable<KeyValuePair<string, IText>>)this).GetEnumerator(); }

            #endregion
        }
    }
}

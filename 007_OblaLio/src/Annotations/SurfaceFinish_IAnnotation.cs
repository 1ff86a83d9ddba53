/*
 * Gives the surface finish its connect points, text formatting and overall size. It has two
 * connect tags at the ends of the top line, evaluated from the PlaneBox U interval at local y = 0.
 * An inner point is the opposite end's outer point, and the normals run along plus or minus local
 * X. The text formatting members fan out to the note for each template field name, either merging
 * or setting properties. Width and Height map the model-space bounding box back into local space
 * and measure its extent.
 */
using Geo = OblaLio.Geometry;
using System.Collections;
using System.Collections.Generic;
using System;

namespace OblaLio.Annotations
{
    partial class SurfaceFinish
    {
        /// <summary>
        /// The note cache is built here because the field is readonly and needs this as its parent.
        /// </summary>
        public SurfaceFinish(IEvalContext context, ISurfaceFinishDef def)
            : base(context, def, false)
        {
            this.noteCache = new SurfaceFinishNoteCache(this);
        }

        /// <summary>
        /// Yields exactly two tags, the right end first and then the left end.
        /// </summary>
        public override IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get
            {
                yield return RightBelowTopLine.StandardTag;
                yield return LeftBelowTopLine.StandardTag;
            }
        }

        public override bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out OblaLio.Geometry.Point3D point)
        {
            // PlaneBox values already include TransformToModelScale, so the scale is divided out
            // here to avoid applying it twice. At scale 2, a U high of 10 becomes 5 before
            // TransformToModel, the same as the local coordinate.
            OblaLio.Geometry.Matrix unscaledTransform = TransformToModel * OblaLio.Geometry.Matrix.CreateScaleAboutPoint(
                1.0 / TransformToModelScale, OblaLio.Geometry.Point3D.Origin);
            if (tag.Equals(RightBelowTopLine.StandardTag))
            {
                point = unscaledTransform * new OblaLio.Geometry.Point3D(PlaneBox.IntervalU.High, 0, 0);
                return true;
            }
            else if (tag.Equals(LeftBelowTopLine.StandardTag))
            {
                point = unscaledTransform * new OblaLio.Geometry.Point3D(PlaneBox.IntervalU.Low, 0, 0);
                return true;
            }
            // Any other tag fails and yields the default point.
            return TryGetHelper.Failed(out point);
        }

        public override bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out OblaLio.Geometry.Point3D point)
        {
            // A tag's inner point is the outer point of the opposite end of the top line.
            if (tag.Equals(RightBelowTopLine.StandardTag))
            {
                return TryEvaluateOuterPoint(LeftBelowTopLine.StandardTag, out point);
            }
            else if (tag.Equals(LeftBelowTopLine.StandardTag))
            {
                return TryEvaluateOuterPoint(RightBelowTopLine.StandardTag, out point);
            }
            return TryGetHelper.Failed(out point);
        }

        public override bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out OblaLio.Geometry.Direction direction)
        {
            if (tag.Equals(RightBelowTopLine.StandardTag))
            {
                direction = TransformToModel * OblaLio.Geometry.Direction.DirX;
                return true;
            }
            else if (tag.Equals(LeftBelowTopLine.StandardTag))
            {
                // The left end points the opposite way to the right end, so its model-space X
                // direction is negated.
                direction = -(TransformToModel * OblaLio.Geometry.Direction.DirX);
                return true;
            }
            return TryGetHelper.Failed(out direction);
        }

        public override bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            return LeaderHelper.TryGetSurfaceFinishDisambiguityTag(tag, out disambiguationTag);
        }

        public ICollection<Geo.ITrimmedCurve> TrimmedCurves
        {
            get { return this.SymbolCurves; }
        }

        /// <summary>
        /// The first note's whole-text properties seed the result and each later note is merged in
        /// by ref. It always returns true; with no fields the result stays null. It expects GetNote
        /// to find a note for every template field name.
        /// </summary>
        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            fontProperties = null;
            foreach (string fieldType in this.Template.FieldNames)
            {
                if (fontProperties == null)
                {
                    fontProperties = this.GetNote(fieldType).NoteText.WholeTextIFontProperties;
                }
                else
                {
                    this.GetNote(fieldType).NoteText.MergeWholeTextIFontProperties(ref fontProperties);
                }
            }
            return true;
        }
        /// <summary>
        /// Applies the same font properties to the note of each template field.
        /// </summary>
        public void SetFontProperties(IFontProperties fontProperties)
        {
            foreach (string fieldType in this.Template.FieldNames)
            {
                this.GetNote(fieldType).NoteText.SetFontProperties(fontProperties);
            }
        }

        /// <summary>
        /// Works like TryGetFontProperties: the first note seeds the result, the rest merge in, it
        /// always returns true, and the result is null with no fields.
        /// </summary>
        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            paragraphProperties = null;
            foreach (string fieldType in this.Template.FieldNames)
            {
                if (paragraphProperties == null)
                {
                    paragraphProperties = this.GetNote(fieldType).NoteText.WholeTextIParagraphProperties;
                }
                else
                {
                    this.GetNote(fieldType).NoteText.MergeWholeTextIParagraphProperties(ref paragraphProperties);
                }
            }
            return true;
        }
        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
            foreach (string fieldType in this.Template.FieldNames)
            {
                this.GetNote(fieldType).NoteText.SetParagraphProperties(paragraphProperties);
            }
        }
        /// <summary>
        /// Adds the same increment to each note's width factor rather than scaling them.
        /// </summary>
        public void IncrementWidthFactor(double increment)
        {
            foreach (string fieldType in this.Template.FieldNames)
            {
                this.GetNote(fieldType).NoteText.IncrementWidthFactor(increment);
            }
        }

        public void Backup()
        {
            Definition.Backup();
        }

        public override bool CanBeRotated
        {
            get { return false; }
        }

        /// <summary>
        /// Takes the model-space bounding box, maps its Min and Max corners into local space and
        /// measures the X distance. Multiplying by TransformToModelScale gives the width in scaled
        /// units.
        /// </summary>
        public override double Width
        {
            get
            {
                Geo.Box box = GetBoundingBox(Geo.Matrix.Identity);
                Geo.Point3D start = this.TransformFromModel * box.Min;
                Geo.Point3D end = this.TransformFromModel * box.Max;
                return System.Math.Abs(end.X - start.X) * TransformToModelScale;
            }
        }

        /// <summary>
        /// Does the same as Width, but measures along local Y.
        /// </summary>
        public override double Height
        {
            get
            {
                Geo.Box box = GetBoundingBox(Geo.Matrix.Identity);
                Geo.Point3D start = this.TransformFromModel * box.Min;
                Geo.Point3D end = this.TransformFromModel * box.Max;
                return System.Math.Abs(end.Y - start.Y) * TransformToModelScale;
            }
        }
    }
}

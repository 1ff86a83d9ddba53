/*
 * Defines value types for note and leader results plus small helpers for dimension results.
 * NoteLocalData holds an evaluation frame and a text object of its own, made either by cloning the
 * given text or by copying its content into a text bound to a provider for a parent and note
 * moniker; setting Text merges new content into that object and refreshes its layout.
 * ArrowHeadDisplay instances come from a factory that adds them to a collection only when their
 * direction is nonzero, and can be copied under a transform. DimensionResultHelper gives a
 * fallback-safe plane for a linear display and builds a dimension line only when none exists.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Annotations;

namespace OblaLio
{
    #region NoteResults

    /// <summary>
    /// Immutable structure that represents note local data.
    /// </summary>
    [Serializable]
    public struct NoteLocalData : INoteLocalData, IEquatable<INoteLocalData>
    {
        private IEvaluatedAnnotationFrame evaluatedFrame;
        private IText text;

        /// <summary>Initializes a new instance of <see cref="NoteLocalData" /> structure.</summary>
        /// <param name="evaluatedFrame">A local evaluation frame.</param>
        /// <param name="text">A text object.</param>
        /// <param name="parent">A note parent in case of comment</param>
        /// <param name="noteMoniker">A moniker of the note.</param>
        public NoteLocalData(IEvaluatedAnnotationFrame evaluatedFrame, IText text, IDefinition parent, IMoniker<INote> noteMoniker)
        {
            this.evaluatedFrame = evaluatedFrame;
            // The given text's content is copied into the text made for this parent's provider;
            // the made object must be the concrete Text class, or the cast throws
            // InvalidCastException.
            this.text = OblaLio.Annotations.Text.MakeText(EvaluationProviderFactory.CreateProvider(parent, noteMoniker));
            ((OblaLio.Annotations.Text)this.text).CopyText(text);
        }

        /// <summary>Initializes a new instance of <see cref="NoteLocalData" /> structure.</summary>
        /// <param name="evaluatedFrame">A local evaluation frame.</param>
        /// <param name="text">A text object.</param>
        public NoteLocalData(IEvaluatedAnnotationFrame evaluatedFrame, IText text)
        {
            this.evaluatedFrame = evaluatedFrame;
            // A clone is stored rather than the argument itself, so a null text makes this call
            // throw.
            this.text = text.CloneText();
        }

        /// <summary>Gets an evaluation frame.</summary>
        /// <value>An evaluation frame.</value>
        public IEvaluatedAnnotationFrame EvaluatedFrame
        {
            get { return this.evaluatedFrame; }
        }

        /// <summary>
        /// A text object.
        /// </summary>
        public IText Text
        {
            get { return this.text; }
            // The setter changes the held text object in place instead of replacing the field, so
            // every copy of this struct sees the merged content, since copies share the reference.
            set
            {
                ((OblaLio.Annotations.Text)this.text).MergeText(value, false);
                this.text.UpdateLayout();
                // Layout is recomputed after the merge, with the note anchored at its left top
                // corner.
                AnnotationHelper.NoteTextUpdateAnnotationLayout(this.text, AnchorPosition.LeftTop);
            }
        }

        /// <summary>
        /// The existing text is bound to a new evaluation provider; its content is kept.
        /// </summary>
        public void SetParentData(IDefinition parent, IMoniker<INote> noteMoniker)
        {
            ((OblaLio.Annotations.Text)(this.Text)).SetParent(EvaluationProviderFactory.CreateProvider(parent, noteMoniker));
        }

        public bool Equals(INoteLocalData other)
        {
            // Only the evaluation frames are compared, so two notes with different text but equal
            // frames are equal; other must not be null.
            return this.evaluatedFrame.Equals(other.EvaluatedFrame);
        }
    }
    #endregion NoteResults

    #region NoteLeaderResults

    /// <summary>
    /// Placement, size and style of one leader arrowhead, with an index carried through unchanged.
    /// </summary>
    public struct ArrowHeadDisplay
    {
        private Point3D position;
        private Direction direction;
        private double length;
        private double width;
        private int index;
        private LeaderTerminatorFillStyle fillStyle;
        private LeaderTerminatorShape shape;

        public static void TryCreateAddArrowHeadDisplay(ICollection<ArrowHeadDisplay> arrowHeads, Point3D position, Direction direction, double length, double width, int index, LeaderTerminatorFillStyle fillStyle, LeaderTerminatorShape shape)
        {
            // A zero direction or a null collection means nothing is added and the caller gets no
            // signal of it.
            if (!direction.IsZero && arrowHeads != null)
            {
                arrowHeads.Add(new ArrowHeadDisplay(position, direction, length, width, index, fillStyle, shape));
            }
        }

        private ArrowHeadDisplay(Point3D position, Direction direction, double length, double width, int index, LeaderTerminatorFillStyle fillStyle, LeaderTerminatorShape shape)
        {
            this.position = position;
            this.direction = direction;
            this.length = length;
            this.width = width;
            this.index = index;
            this.fillStyle = fillStyle;
            this.shape = shape;
        }

        public ArrowHeadDisplay CreateTransformedCopy(Matrix transform)
        {
            // Only position and direction pass through the matrix; length and width are copied as
            // they are, so a scaling transform does not resize the head.
            return new ArrowHeadDisplay(transform * this.position, transform * this.direction, this.length, this.width, this.index, this.fillStyle, this.shape);
        }

        public LeaderTerminatorShape Shape
        {
            get
            {
                return this.shape;
            }
            internal set
            {
                this.shape = value;
            }
        }

        public LeaderTerminatorFillStyle FillStyle
        {
            get
            {
                return this.fillStyle;
            }
        }

        public Geometry.Point3D Position
        {
            get
            {
                return this.position;
            }
        }

        public Direction Direction
        {
            get
            {
                return this.direction;
            }
        }

        public double Length
        {
            get
            {
                return this.length;
            }
            internal set
            {
                this.length = value;
            }
        }

        public double Width
        {
            get
            {
                return this.width;
            }
        }

        public int Index
        {
            get
            {
                return this.index;
            }
        }
    }

    /// <summary>
    /// A helper class that packs helper functions to create results for dimensions.
    /// </summary>
    public static class DimensionResultHelper
    {
        public static IPlane GetPlane(ILinearDimensionDisplay linDisplay)
        {
            if (linDisplay == null)
            {
                return Plane.PlaneXY;
            }
            if (!linDisplay.IsValid)
            {
                return Plane.PlaneXY;
            }
            // The plane's origin is the measurement start point, with the measurement and
            // extension directions as its in-plane axes; a null or invalid display falls back to
            // the XY plane.
            return new Plane(linDisplay.MeasurementStartPoint, linDisplay.Geometry.MeasurementDirection, linDisplay.Geometry.ExtensionDirection);
        }

        public static ITrimmedCurve MakeDimensionLineIfNeeded(Point3D startPoint, Point3D endPoint, Direction measurementDir, Point3D throughPoint, ref ITrimmedCurve dimensionLine)
        {
            // A curve already held in dimensionLine is returned untouched, so repeated calls build
            // the line once.
            if (dimensionLine == null)
            {
                ILine line = new Line(throughPoint, measurementDir);
                // The interval starts at parameter 0, which is throughPoint, and ends at the
                // parameter of endPoint projected onto the line through it along measurementDir.
                Interval interval = new Interval(0.0, line.ProjectPoint(endPoint).Param);
                dimensionLine = new TrimmedCurve(line, interval);
            }
            return dimensionLine;
        }
    }

    #endregion NoteLeaderResults
}

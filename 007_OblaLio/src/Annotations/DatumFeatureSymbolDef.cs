/*
 * Defines a datum feature symbol annotation and the geometry derived from it for drawing.
 * DatumFeatureSymbolDef holds the persistent settings: a required datum feature reference, an
 * optional dimension presentation reference, a label and a filled-triangle flag. It checks that
 * the references resolve, clones and serializes itself through a versioned proxy, and creates
 * DatumFeatureSymbol evaluations. DatumFeatureSymbolPresentation wraps an evaluated symbol and
 * first brings its label in line with the feature's label. It then lazily builds and caches the
 * frame rectangle, leader triangle, line sets, bounding box and an optional count or target-list
 * text, and takes its leader either from the caller or by projecting the frame onto the feature's
 * simulated datum geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Serialization;
using OblaLio.Geometry;
using System.Runtime.Serialization;
using OblaLio;

#pragma warning disable 1591

namespace OblaLio.Annotations
{
    /// <summary>
    /// Persistent definition of the symbol; CreateEvaluation produces its evaluated form, which is
    /// later found again through the document's evaluation context and serves as the provider for
    /// the label.
    /// </summary>
    [Serializable]
    public class DatumFeatureSymbolDef : AnnotationDef, IDatumFeatureSymbolDef, IHasLayerDef, IEvaluationProvider<IDatumFeatureSymbol>, IEvaluationProvider
	{
		/// <summary>
		/// Required reference; Update returns false when it cannot be resolved in the owning
		/// document.
		/// </summary>
		private IMoniker<IDatumFeature> datumFeatureMoniker;

		/// <summary>
		/// Optional reference; null is accepted by Update, while a non-null value must resolve.
		/// </summary>
		private IMoniker<IDimensionPresentation> dimensionPresentationMoniker;

		private IText label;

		private bool filledTriangle;

        /// <summary>
        /// The label is created with this definition as its evaluation provider, and a new symbol
        /// starts with a filled triangle.
        /// </summary>
        public DatumFeatureSymbolDef(IDefinition parent, IMoniker<IDatumFeature> datumFeatureMoniker, IMoniker<IDimensionPresentation> dimensionPresentationMoniker, IEvaluatedAnnotationFrame frame)
			: base(parent, frame)
		{
			this.datumFeatureMoniker = datumFeatureMoniker;
			this.dimensionPresentationMoniker = dimensionPresentationMoniker;
			this.label = Text.MakeText((IEvaluationProvider<IDatumFeatureSymbol>)this, true, true);
			this.filledTriangle = true;
		}

		/// <summary>
		/// Used by Clone: the monikers are shared with the source, but the label is rebuilt as a
		/// new Text bound to this copy so it resolves against the clone's evaluation.
		/// </summary>
		protected DatumFeatureSymbolDef(DatumFeatureSymbolDef other)
			: base(other)
		{
			this.datumFeatureMoniker = other.datumFeatureMoniker;
			this.dimensionPresentationMoniker = other.dimensionPresentationMoniker;
			this.label = new Text((Text)other.label, (IEvaluationProvider<IDatumFeatureSymbol>)this);
			this.filledTriangle = other.filledTriangle;
		}

		public new IDatumFeatureSymbol GetEvaluation(IEvalContext context)
		{
			return (IDatumFeatureSymbol)base.GetEvaluation(context);
		}

		/// <summary>
		/// Width and Height always report zero and silently discard assigned values.
		/// </summary>
		public override double Width
		{
			get
			{
				return 0.0;
			}
			set
			{
			}
		}

		public override double Height
		{
			get
			{
				return 0.0;
			}
			set
			{
			}
		}

		public override void UpdateAnnotationLayout()
		{
			base.UpdateAnnotationLayout();
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new DatumFeatureSymbol(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new DatumFeatureSymbolDef(this);
		}

		/// <summary>
		/// Validation stops at the first failure: the base checks, then the datum feature moniker,
		/// then the presentation moniker only when one is set.
		/// </summary>
		public override bool Update()
		{
			if (!base.Update())
			{
				return false;
			}
			if (!this.datumFeatureMoniker.IsResolvable(base.Document, this))
			{
				return false;
			}
			if (this.dimensionPresentationMoniker != null && !this.dimensionPresentationMoniker.IsResolvable(base.Document, this))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fields stay unassigned here; they are filled later when SetObjectData receives the
		/// deserialized v1 proxy data.
		/// </summary>
		protected internal DatumFeatureSymbolDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		/// <summary>
		/// Writes the four fields under the same names the v1 proxy reads, and records that proxy
		/// type so deserialization goes through it rather than this class.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("datumFeatureMoniker", this.datumFeatureMoniker);
			info.AddValue("dimensionPresentationMoniker", this.dimensionPresentationMoniker);
			info.AddValue("label", this.label);
			info.AddValue("filledTriangle", this.filledTriangle);
			DeserializationProxy.SetType(info, typeof(Serialization.DatumFeatureSymbolDef_v1));
		}

		internal void SetObjectData(Serialization.DatumFeatureSymbolDef_v1 data)
		{
			this.datumFeatureMoniker = data.datumFeatureMoniker;
			this.dimensionPresentationMoniker = data.dimensionPresentationMoniker;
			this.label = data.label;
			this.filledTriangle = data.filledTriangle;
		}

		/// <summary>
		/// The label is finished after the base; the format version passed to it is the document's
		/// saved version when one is available, otherwise null.
		/// </summary>
		public override void OnDeserialization(object sender)
		{
			base.OnDeserialization(sender);
			BuildVersion.MajorReleaseVersions? formatVersion = default(BuildVersion.MajorReleaseVersions?);
			int savedVersion;
			if (OblaLio.Document.TryGetSavedVersion(base.Document, out savedVersion))
			{
				formatVersion = (BuildVersion.MajorReleaseVersions?)savedVersion;
			}
			this.label.OnDefinitionDeserialization(this, formatVersion);
		}

		public IMoniker<IDatumFeature> DatumFeatureMoniker
		{
			get
			{
				return this.datumFeatureMoniker;
			}
		}

		public IMoniker<IDimensionPresentation> DimensionPresentationMoniker
		{
			get
			{
				return this.dimensionPresentationMoniker;
			}
		}

		public IText Label
		{
			get
			{
				return this.label;
			}
		}

		public bool FilledTriangle
		{
			get
			{
				return this.filledTriangle;
			}
			// Backup is taken only for a real change, so assigning the current value records
			// nothing.
			set
			{
				if (this.filledTriangle == value)
				{
					return;
				}
				base.Backup();
				this.filledTriangle = value;
			}
		}

        /// <summary>
        /// Looks the evaluation up by Id in the document's context; it yields null when there is no
        /// document, no context, or the stored evaluation is not a DatumFeatureSymbol.
        /// </summary>
        private DatumFeatureSymbol DatumFeatureSymbolEvaluation
		{
			get
			{
				IDocument document = base.Document;
				if (document == null)
				{
					return null;
				}
				IEvalContext context = DocManager.Instance.GetContext(document);
				if (context == null)
				{
					return null;
				}
				return context.GetEvaluation(base.Id) as DatumFeatureSymbol;
			}
		}

		IDatumFeatureSymbol IEvaluationProvider<IDatumFeatureSymbol>.Evaluation
		{
			get
			{
				return this.DatumFeatureSymbolEvaluation;
			}
		}

		IEvaluation IEvaluationProvider.Evaluation
		{
			get
			{
				return this.DatumFeatureSymbolEvaluation;
			}
		}

		/// <summary>
		/// Explicit interface access that forwards to the inherited LayerId.
		/// </summary>
		ObjectId IHasLayerDef.LayerId
		{
			get
			{
				return this.LayerId;
			}
			set
			{
				this.LayerId = value;
			}
		}
	}

    /// <summary>
    /// Read-only drawing geometry for one evaluated symbol, in model coordinates unless noted;
    /// every cached value is computed once and never invalidated, since the inputs are fixed at
    /// construction.
    /// </summary>
    public class DatumFeatureSymbolPresentation : IDatumFeatureSymbolPresentation, IEvaluationProvider<IEvaluation>, IEvaluationProvider
	{
		private readonly IDatumFeatureSymbol datumFeatureSymbol;

		private readonly double letterHeight;

		private readonly double leaderShoulderLength;

		private readonly IDatumFeatureSymbolLeader datumFeatureSymbolLeader;

		private readonly IText text;

		private readonly bool isTextVisible;

		/// <summary>
		/// Lazily built caches for FrameCorners, LinesCollection, TriangleFanVertices and
		/// GetBoundingBox.
		/// </summary>
		private Point3D[] frameCorners;

		private List<Point3D[]>[] frameLines;

		private Point3D[] triangleFanVertices;

		private Box? boundingBox;

		/// <summary>
		/// Set by MakeCorners; leftBottom and rightTop are meaningful only once this is true, so
		/// read them through LeftBottom and RightTop.
		/// </summary>
		private bool cornersReady;

		private Point3D leftBottom;

		private Point3D rightTop;

		/// <summary>
		/// Order matters here: the label must be synced and letterHeight and leaderShoulderLength
		/// set before the leader is made, because MakeDatumFeatureSymbolLeader reads the frame
		/// corners, which are sized from the label width and letter height, and the shoulder
		/// length.
		/// </summary>
		public DatumFeatureSymbolPresentation(IDatumFeatureSymbol datumFeatureSymbol, double? leaderShoulderLength = default(double?), IDatumFeatureSymbolLeader datumFeatureSymbolLeader = null)
		{
			Argument.IsNotNull("datumFeatureSymbol", datumFeatureSymbol);
			IDatumFeature datumFeature = datumFeatureSymbol.DatumFeature;
			IText label = datumFeatureSymbol.Label;
			// When the feature's label differs from the symbol's text, the text is replaced and
			// laid out again so the width measured below matches.
			if (datumFeature != null && label.SimpleString != datumFeature.Label)
			{
				label.DeleteAll();
				label.InsertText(1, datumFeature.Label);
				label.UpdateLayout();
			}
			if (label.TextLength > 0)
			{
				// Centers the label horizontally and shifts it down; for width 8, first-line
				// ascent 3 and height 4 the origin becomes (-4, -2.5).
				label.Origin = new Point3D(-label.Width / 2.0, label.Paragraphs[0].Lines[0].Ascent / 2.0 - label.Height, 0.0);
			}
			this.datumFeatureSymbol = datumFeatureSymbol;
			// Letter height is the first line's ascent converted to model scale; it sets the
			// triangle size and, through MakeCorners, the frame size.
			this.letterHeight = datumFeatureSymbol.Label.Paragraphs[0].Lines[0].Ascent * ((IAnnotation)datumFeatureSymbol).TransformToModelScale;
			double? givenShoulderLength = leaderShoulderLength;
			// Without an explicit shoulder length the leader shoulder defaults to one letter
			// height.
			this.leaderShoulderLength = (givenShoulderLength.HasValue ? ((double?)givenShoulderLength) : ((double?)this.letterHeight)).GetValueOrDefault();
			this.datumFeatureSymbolLeader = datumFeatureSymbolLeader ?? this.MakeDatumFeatureSymbolLeader();
			this.text = OblaLio.Annotations.Text.MakeText((IEvaluationProvider<IEvaluation>)this, false, true);
			this.text.SetFontProperties(new FontProperties(new FontProperties(label.WholeTextIParagraphProperties.TextProperties)));
            this.isTextVisible = false;
            if (datumFeature != null)
            {
                // For planar or cylindrical features with several determinants, a count text such
                // as "3X" for three determinants is shown.
                if ((datumFeature is IPlanarSurfaceDatumFeature || datumFeature is ICylindricalSurfaceDatumFeature))
                {
                    if (datumFeature.Determinants.Count > 1)
                    {
                        this.isTextVisible = true;
                        string text = datumFeature.Determinants.Count.ToString() + "X";
                        this.text.InsertText(1, text);
                        Point3D point = ((IAnnotation)datumFeatureSymbol).TransformFromModel * this.Leader.FramePoint;
                        // When the leader frame point lies straight below the symbol in its local
                        // frame, the count goes left of the frame at label height; otherwise it
                        // goes below the frame's left corner.
                        if (Accuracy.EqualDoubles(point.X, 0d) && point.Y < 0d)
                        {
                            this.text.Origin = new Point3D(this.LeftBottom.X - 1.2 * this.Text.Width, label.Origin.Y, 0d);
                        }
                        else
                        {
                            this.text.Origin = new Point3D(this.LeftBottom.X, this.LeftBottom.Y - 1.5 * this.Text.Height, 0d);
                        }
                        // Returning here means the target-list branch below never runs once a
                        // count text was placed.
                        return;
                    }
                }
                // Only under the 2009 standard does a datum target set get a text listing its
                // targets after the label.
                if (datumFeature.Standard == GDTStandard.Gdt2009)
                {
                    if (datumFeature is IDatumTargetSetDatumFeature datumTargetSetDatumFeature)
                    {
                        this.isTextVisible = true;
                        string targetTexts = " " + datumFeature.Label;
                        IDatumTargetSetFeature set = ((IDatumFeature)datumTargetSetDatumFeature).Feature as IDatumTargetSetFeature;
                        // With label "A" and three targets the loop builds " A1, 2, 3": the first
                        // index follows the label directly, later ones are comma separated.
                        for (int i = 1; i < set.DatumTargets.Count() + 1; i++)
                        {
                            targetTexts += (i > 1 ? ", " : string.Empty) + i.ToString();
                        }
                        text.InsertText(1, targetTexts);
                        var localLeaderFramePoint = ((IAnnotation)datumFeatureSymbol).TransformFromModel * this.Leader.FramePoint;
                        // A frame point to the right on the local X axis puts the list below the
                        // frame; any other position puts it right of the frame at label height.
                        if (localLeaderFramePoint.X > 0d && Accuracy.EqualDoubles(localLeaderFramePoint.Y, 0d))
                        {
                            this.text.Origin = new Point3D(this.LeftBottom.X, this.LeftBottom.Y - 1.5 * this.Text.Height, 0d);
                        }
                        else
                        {
                            this.text.Origin = new Point3D(this.RightTop.X, label.Origin.Y, 0d);
                        }
                    }
                }
            }
		}

		public IDatumFeatureSymbol DatumFeatureSymbol
		{
			get
			{
				return this.datumFeatureSymbol;
			}
		}

		public double LeaderShoulderLength
		{
			get
			{
				return this.leaderShoulderLength;
			}
		}

		public IDatumFeatureSymbolLeader Leader
		{
			get
			{
				return this.datumFeatureSymbolLeader;
			}
		}

		public double LetterHeight
		{
			get
			{
				return this.letterHeight;
			}
		}

		/// <summary>
		/// Five points tracing the local rectangle left-bottom, left-top, right-top, right-bottom
		/// and back to left-bottom, so the array can be drawn as one closed polyline; the corner
		/// properties below index its first four entries.
		/// </summary>
		public Point3D[] FrameCorners
		{
			get
			{
				if (this.frameCorners == null)
				{
					Matrix transformToModel = ((IAnnotation)this.datumFeatureSymbol).TransformToModel;
					this.frameCorners = new Point3D[]
					{
						transformToModel * this.LeftBottom,
						transformToModel * new Point3D(this.LeftBottom.X, this.RightTop.Y, 0.0),
						transformToModel * this.RightTop,
						transformToModel * new Point3D(this.RightTop.X, this.LeftBottom.Y, 0.0),
						transformToModel * this.LeftBottom
					};
				}
				return this.frameCorners;
			}
		}

		public Point3D LeftBottomFrameCorner
		{
			get
			{
				return this.FrameCorners[0];
			}
		}

		public Point3D LeftTopFrameCorner
		{
			get
			{
				return this.FrameCorners[1];
			}
		}

		public Point3D RightTopFrameCorner
		{
			get
			{
				return this.FrameCorners[2];
			}
		}

		public Point3D RightBottomFrameCorner
		{
			get
			{
				return this.FrameCorners[3];
			}
		}

		/// <summary>
		/// Returns one collection holding every polyline: the closed frame, the leader joined to a
		/// closed triangle outline, an optional extension line and an optional underline.
		/// </summary>
		public ICollection<ICollection<Point3D[]>> LinesCollection
		{
			get
			{
				if (this.frameLines == null)
				{
                    List<Point3D[]> list = new List<Point3D[]>();
                    list.Add(FrameCorners);

                    List<Point3D> trianglePoints = new List<Point3D>(TriangleFanVertices);
                    // The leader runs from the frame point to its start point and then outlines
                    // the triangle vertex, base start, base end and vertex again.
                    list.Add(new Point3D[] { Leader.FramePoint, Leader.StartPoint, trianglePoints[0], trianglePoints[1], trianglePoints[2], trianglePoints[0] });

                    // An extension line is drawn only when the leader has an extension end point
                    // distinct from its end point, and is left out when the symbol's master
                    // annotation is a feature control frame.
                    if (Leader.ExtensionLineEndPoint != null && Leader.EndPoint != Leader.ExtensionLineEndPoint)
                    {
                        if(!((IAnnotation)datumFeatureSymbol).TryGetMaster(out IAnnotation annot) || !(annot is IFeatureControlFrameSymbol))
                        {
                            var settings = DetailSettingsHelper.GetSettings((IEvaluation)datumFeatureSymbol);
                            var direction = (Leader.EndPoint - Leader.ExtensionLineEndPoint.Value).Direction;
                            // The line starts past the leader end by the extension setting plus
                            // half the triangle base, and stops short of the extension end point
                            // by the gap setting, both along the direction from the extension end
                            // toward the leader end.
                            list.Add(
                                new Point3D[]
                                {
                                    Leader.EndPoint + (settings.ExtensionLineExtend + (trianglePoints[1] - trianglePoints[2]).Magnitude / 2) * direction,
                                    Leader.ExtensionLineEndPoint.Value + settings.ExtensionLineGap * direction,
                                }
                            );
                        }
                    }

					// When attached to a leader, an underline is added only if both underline end
					// points evaluate.
					if (datumFeatureSymbol.AttachedToLeader)
					{
						Point3D leftUnderlinePoint;
						Point3D rightUnderlinePoint;
						if (((IAnnotation)this.datumFeatureSymbol).TryEvaluateOuterPoint(LeftUnderlineBottomLine.StandardTag, out leftUnderlinePoint) && ((IAnnotation)this.datumFeatureSymbol).TryEvaluateOuterPoint(RightUnderlineBottomLine.StandardTag, out rightUnderlinePoint))
						{
                            list.Add(new Point3D[]
                            {
                                leftUnderlinePoint,
                                rightUnderlinePoint,
                            });
						}
					}
                    this.frameLines = new List<Point3D[]>[]
                    {
                        new List<Point3D[]>(list)
                    };
				}
				return this.frameLines;
			}
        }

        /// <summary>
        /// Three points: the vertex one letter height back from the leader end toward the start,
        /// and two base points straddling the leader end, perpendicular to the leader within the
        /// frame's plane.
        /// </summary>
        public ICollection<Point3D> TriangleFanVertices
		{
			get
			{
				if (this.triangleFanVertices == null)
				{
					Direction direction = (this.Leader.EndPoint - this.Leader.StartPoint).Direction;
					// If the leader start and end coincide, all three points collapse onto the end
					// point.
					if (direction.IsZero)
					{
						this.triangleFanVertices = new Point3D[]
						{
							this.Leader.EndPoint,
							this.Leader.EndPoint,
							this.Leader.EndPoint
						};
					}
					else
					{
						Direction baseDirection = Vector.Cross(((IAnnotation)this.datumFeatureSymbol).Frame.DirZ, direction).Direction;
						// When the leader runs along the frame normal the cross product vanishes,
						// so any perpendicular direction is used for the base.
						if (baseDirection.IsZero)
						{
							baseDirection = direction.ArbitraryPerpendicular;
						}
						// The base half-width is the letter height divided by the sine of the
						// fixed angle, then halved.
						double halfBase = this.LetterHeight / Math.Sin(1.0471975511965976) / 2.0;
						Point3D vertex = this.Leader.EndPoint - this.LetterHeight * direction;
						Point3D baseStart = this.Leader.EndPoint - halfBase * baseDirection;
						Point3D baseEnd = this.Leader.EndPoint + halfBase * baseDirection;
						this.triangleFanVertices = new Point3D[]
						{
							vertex,
							baseStart,
							baseEnd
						};
					}
				}
				return this.triangleFanVertices;
			}
		}

		/// <summary>
		/// The box covers the local frame rectangle transformed to model space; it excludes the
		/// leader and triangle.
		/// </summary>
		public Box GetBoundingBox
		{
			get
			{
				if (!this.boundingBox.HasValue)
				{
					this.boundingBox = new Box?(((IAnnotation)this.datumFeatureSymbol).TransformToModel * new Box(new Point3D[]
					{
						this.LeftBottom,
						this.RightTop
					}));
				}
				return this.boundingBox.Value;
			}
		}

		public IText Text
		{
			get
			{
				return this.text;
			}
		}

		public bool IsTextVisible
		{
			get
			{
				return this.isTextVisible;
			}
		}

		public IEvaluation Evaluation
		{
			get
			{
				return this.DatumFeatureSymbol;
			}
		}

		/// <summary>
		/// Sizes the frame in local units: width is label width plus one converted letter height,
		/// height is twice that letter height, and width is never less than height. With label
		/// width 10 and letter height 3, the frame is 13 by 6 with corners (-6.5, -3) and (6.5, 3);
		/// with label width 2 it becomes a 6 by 6 square.
		/// </summary>
		private void MakeCorners()
		{
			double frameWidth = this.datumFeatureSymbol.Label.Width;
			double frameHeight = this.LetterHeight * ((IAnnotation)this.datumFeatureSymbol).TransformFromModelScale;
            frameWidth += frameHeight;
            frameHeight *= 2.0;
			if (frameWidth < frameHeight)
			{
				frameWidth = frameHeight;
			}
			double halfWidth = frameWidth / 2.0;
			double halfHeight = frameHeight / 2.0;
			this.leftBottom = Point3D.Origin - halfWidth * Direction.DirX - halfHeight * Direction.DirY;
			this.rightTop = Point3D.Origin + halfWidth * Direction.DirX + halfHeight * Direction.DirY;
			this.cornersReady = true;
		}

		private Point3D LeftBottom
		{
			get
			{
				if (!this.cornersReady)
				{
					this.MakeCorners();
				}
				return this.leftBottom;
			}
		}

		private Point3D RightTop
		{
			get
			{
				if (!this.cornersReady)
				{
					this.MakeCorners();
				}
				return this.rightTop;
			}
		}

		/// <summary>
		/// Falls back to the default leader when there is no datum feature or no simulated datum
		/// geometry; otherwise it projects toward that geometry from the frame edge chosen below.
		/// </summary>
		private IDatumFeatureSymbolLeader MakeDatumFeatureSymbolLeader()
		{
			IDatumFeatureSymbolLeader result;
			IGeometry geometry = null;
			IDatumFeature datumFeature = this.datumFeatureSymbol.DatumFeature;
			if (datumFeature == null || !datumFeature.TryGetSimulatedDatum(out geometry))
			{
				result = DatumFeatureSymbolLeader.GetDefaultDatumFeatureSymbolLeader(this);
			}
			else
			{
				// For datum target sets the geometry comes from the first determinant, tried as
				// plane, sphere, cylinder and cone in that order; if none fits, the default leader
				// is used.
				if (datumFeature is IDatumTargetSetDatumFeature)
				{
					List<INominalFace> list = new List<INominalFace>(datumFeature.Determinants);
					geometry = list[0].GetGeometry<IPlane>();
					if (geometry == null)
					{
						geometry = list[0].GetGeometry<ISphere>();
					}
					if (geometry == null)
					{
						geometry = list[0].GetGeometry<ICylinder>();
					}
					if (geometry == null)
					{
						geometry = list[0].GetGeometry<ICone>();
					}
					if (geometry == null)
					{
						return DatumFeatureSymbolLeader.GetDefaultDatumFeatureSymbolLeader(this);
					}
				}
				ICircle circle = null;
				IFrame frame = ((IAnnotation)this.DatumFeatureSymbol).Frame;
				// For a cone not owned by a datum, the cone is cut by the frame plane; if that
				// circle's center lies outside the determinant's bounding box, its radius is
				// replaced by the cut through whichever box corner, Max or Min, is nearer the
				// center.
				if (datumFeature is IConicalSurfaceDatumFeature && !(((IEvaluation)this.DatumFeatureSymbol).Parent is IDatum))
				{
					IBoundedSpatialWithExtremePointsAndSpan boundedSpatialWithExtremePointsAndSpan;
					if (datumFeature.Determinants.First<INominalFace>().TryGetBoundedGeometry(out boundedSpatialWithExtremePointsAndSpan))
					{
						Box box = boundedSpatialWithExtremePointsAndSpan.GetBoundingBox(Matrix.Identity);
						ICone cone = geometry as ICone;
						Plane plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
						circle = (cone.Intersect(plane) as ICircle);
						if (circle != null && !box.Contains(circle.Origin))
						{
							Point3D nearerBoxCorner;
							if ((box.Max - circle.Origin).Magnitude < (box.Min - circle.Origin).Magnitude)
							{
								nearerBoxCorner = box.Max;
							}
							else
							{
								nearerBoxCorner = box.Min;
							}
							Plane cornerPlane = new Plane(nearerBoxCorner, frame.DirX, frame.DirY);
							ICircle cornerCircle = cone.Intersect(cornerPlane) as ICircle;
							if (cornerCircle != null)
							{
								circle = new Circle(circle.Origin, circle.Direction, cornerCircle.Radius);
							}
						}
					}
				}
				else if (datumFeature is IConicalSurfaceDatumFeature)
				{
					Plane framePlane = new Plane(frame.Origin, frame.DirX, frame.DirY);
					circle = ((geometry as ICone).Intersect(framePlane) as ICircle);
				}
				// The frame origin is projected onto the circle when one was found, otherwise onto
				// the datum geometry itself.
				Point3D projectedOrigin = (circle == null) ? geometry.ProjectPoint(frame.Origin) : circle.ProjectPoint(frame.Origin).Point;
				Direction bottomEdgeDirection = (this.RightBottomFrameCorner - this.LeftBottomFrameCorner).Direction;
				Direction leftEdgeDirection = (this.LeftTopFrameCorner - this.LeftBottomFrameCorner).Direction;
				double frameWidth = (this.LeftBottomFrameCorner - this.RightBottomFrameCorner).Magnitude;
				double frameHeight = (this.LeftBottomFrameCorner - this.LeftTopFrameCorner).Magnitude;

                // These are the edge midpoints in the order bottom, left, top, right, and each
                // shoulderPoints entry pushes the matching midpoint outward by the shoulder length.
                Point3D[] edgeMidpoints = new Point3D[]
				{
					this.LeftBottomFrameCorner + frameWidth / 2.0 * bottomEdgeDirection,
					this.LeftBottomFrameCorner + frameHeight / 2.0 * leftEdgeDirection,
					this.LeftTopFrameCorner + frameWidth / 2.0 * bottomEdgeDirection,
					this.RightBottomFrameCorner + frameHeight / 2.0 * leftEdgeDirection
				};
				Point3D[] shoulderPoints = new Point3D[]
				{
					edgeMidpoints[0] - this.LeaderShoulderLength * leftEdgeDirection,
					edgeMidpoints[1] - this.LeaderShoulderLength * bottomEdgeDirection,
					edgeMidpoints[2] + this.LeaderShoulderLength * leftEdgeDirection,
					edgeMidpoints[3] + this.LeaderShoulderLength * bottomEdgeDirection
				};
				// A symbol attached to a leader always uses the bottom edge; otherwise the edge
				// whose shoulder point is nearest the projected origin wins.
				int nearestEdge = 0;
				if (!datumFeatureSymbol.AttachedToLeader)
				{
					double nearestDistance = double.MaxValue;
					for (int i = 0; i < edgeMidpoints.Length; i++)
					{
						double distance = (shoulderPoints[i] - projectedOrigin).Magnitude;
						// A later edge replaces the current best only when it is closer by more
						// than the length tolerance, so near ties keep the earlier edge in the
						// bottom, left, top, right order.
						if (Accuracy.LengthIsPositive(nearestDistance - distance))
						{
							nearestDistance = distance;
							nearestEdge = i;
						}
					}
				}
				// The leader end is the chosen shoulder point projected onto the same circle or
				// geometry as the origin.
				Point3D projectedShoulderPoint = (circle == null) ? geometry.ProjectPoint(shoulderPoints[nearestEdge]) : circle.ProjectPoint(shoulderPoints[nearestEdge]).Point;
				result = new DatumFeatureSymbolLeader(datumFeatureSymbol.DatumFeature, frame, edgeMidpoints[nearestEdge], shoulderPoints[nearestEdge], projectedShoulderPoint, datumFeatureSymbol.FilledTriangle, datumFeatureSymbol.AttachedToLeader);
			}
			return result;
		}
	}
}

/*
 * Implements a feature control frame annotation: it creates the symbol, attaches it to related
 * notes or annotations, and exposes its size, connect points, outline curves and child handles.
 * Create picks an optional dimension presentation, evaluates a definition, sets font and colour,
 * then attaches the symbol either to the first note of that presentation or to the root of a
 * master chain. Layout comes from a lazily built presentation object. Update resets that object
 * together with other cached values (the resolved frame, the dimension presentation, the
 * suppression flag and the plane box) and then updates the child leaders. Leader connection tags
 * switch between the left and right middle of the frame depending on which side is closer to the
 * leader end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;

using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	public class FeatureControlFrameSymbol : Annotation, IFeatureControlFrameSymbol
    {
        INoteHandleBox noteHandleBox;

        /// <summary>
        /// Created on first read. If two threads race, both may build a box, but CompareExchange
        /// keeps only the first one stored, and that one is returned to both.
        /// </summary>
        INoteHandleBox NoteHandleBox
        {
            get
            {
                if (noteHandleBox == null)
                {
                    Interlocked.CompareExchange(ref this.noteHandleBox, new NoteHandleBox(this), null);
                }
                return this.noteHandleBox;
            }
        }

        /// <summary>
        /// The dimension presentation is taken from the first non-null source in this order: the
        /// master dimension presentation, the master symbol's presentation, then the datum feature
        /// symbol's presentation.
        /// </summary>
        public static IFeatureControlFrameSymbol Create(IEvaluation parent, IFeatureControlFrame featureControlFrame, IEvaluatedAnnotationFrame frame, IDimensionPresentation masterDimensionPresentation = null, IFeatureControlFrameSymbol masterFeatureControlFrameSymbol = null, IDatumFeatureSymbol datumFeatureSymbol = null)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("featureControlFrame", featureControlFrame);
            Argument.IsNotNull("frame", frame);
           
            IDimensionPresentation dimensionPresentation = null;
            if (masterDimensionPresentation != null)
                dimensionPresentation = masterDimensionPresentation;
            else if (masterFeatureControlFrameSymbol != null)
                dimensionPresentation = masterFeatureControlFrameSymbol.DimensionPresentation;
            else if (datumFeatureSymbol != null)
                dimensionPresentation = datumFeatureSymbol.DimensionPresentation;

            FeatureControlFrameSymbolDef def = new FeatureControlFrameSymbolDef(parent.Definition, featureControlFrame.Moniker, dimensionPresentation == null ? null : dimensionPresentation.Moniker, frame);
			FeatureControlFrameSymbol featureControlFrameSymbol = def.GetEvaluation(parent.Context) as FeatureControlFrameSymbol;
            IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(featureControlFrameSymbol);

            // Setting the font also calls Update, which clears the caches built during
            // construction.
            FontProperties fp = new FontProperties();
            fp.Color = Color.Empty;
            featureControlFrameSymbol.SetFontProperties(fp);

            featureControlFrameSymbol.MasterOverrideColor = ((IUserDetailSettings)detailSettings).AnnotationCreationColor;
			// With a dimension presentation, its first note takes the new symbol, and nothing is
			// attached when it has no notes. Otherwise the symbol is attached to the last master
			// reached by TryGetMaster from the given symbol.
			if (masterDimensionPresentation != null)
			{
				List<INote> notes = new List<INote>(masterDimensionPresentation.Notes);
				if (notes.Count > 0)
					notes[0].Attach(featureControlFrameSymbol);
			}
			else if (masterFeatureControlFrameSymbol != null)
			{
				if (masterFeatureControlFrameSymbol.DimensionPresentation != null)
				{
					List<INote> notes = new List<INote>(masterFeatureControlFrameSymbol.DimensionPresentation.Notes);
					if (notes.Count > 0)
						notes[0].Attach(featureControlFrameSymbol);
				}
				else
				{
					IAnnotation master;
					IAnnotation lastAnnotation = masterFeatureControlFrameSymbol;
					while (lastAnnotation.TryGetMaster(out master))
					{
						lastAnnotation = master;
					}
					lastAnnotation.Attach(featureControlFrameSymbol);
				}
			}
			else if (datumFeatureSymbol != null)
			{
				if (datumFeatureSymbol.DimensionPresentation != null)
				{
					List<INote> notes = new List<INote>(datumFeatureSymbol.DimensionPresentation.Notes);
					if (notes.Count > 0)
						notes[0].Attach(featureControlFrameSymbol);
				}
				else
				{
					IAnnotation master;
					IAnnotation lastAnnotation = datumFeatureSymbol;
					// A datum feature symbol with no master is attached to the new symbol, which
					// is the reverse of the other branches.
					if (!lastAnnotation.TryGetMaster(out master))
					{
						featureControlFrameSymbol.Attach(datumFeatureSymbol);
					}
					else
					{
						while (lastAnnotation.TryGetMaster(out master))
						{
							lastAnnotation = master;
						}
						lastAnnotation.Attach(featureControlFrameSymbol);
					}
				}
			}
			return featureControlFrameSymbol;
		}

        /// <summary>
        /// The base gets true only when the definition carries a dimension presentation moniker.
        /// </summary>
        protected internal FeatureControlFrameSymbol(IEvalContext context, IFeatureControlFrameSymbolDef def) :
            base(context, def, def.DimensionPresentationMoniker != null)
        {
        }

        /// <summary>
        /// Cached after first use and reset by Update. A later change in Width or Height shows up
        /// here after the next Update.
        /// </summary>
        private BoxUV? planeBox;
        /// <summary>
        /// The box runs from zero to Width and zero to Height in plane coordinates. For example,
        /// Width 20 and Height 8 give [0,20]×[0,8].
        /// </summary>
        public override BoxUV PlaneBox
        {
            get
            {
                if (!this.planeBox.HasValue)
                {
                    this.planeBox = new BoxUV(new Interval(0, this.Width), new Interval(0, this.Height));
                }
                return this.planeBox.Value;
            }
        }

        public override void SetFrame(IFrame frame, double? selectionEps)
        {
            // Re-choosing the leader side after the frame moves keeps leaders attached to the side
            // nearer their end points.
            base.SetFrame(frame, selectionEps);
            this.AdjustConnectionTag();
        }

        /// <summary>
        /// Builds the presentation lazily but, unlike the Presentation property, without calling
        /// CheckUpdate first. Height does the same.
        /// </summary>
        public override double Width
        {
            get
            {
                if (this.presentation == null)
                {
                    this.presentation = new FeatureControlFrameSymbolPresentation(this);
                }
                return this.presentation.Width;
            }
        }

        public override double Height
        {
            get
            {
                if (this.presentation == null)
                {
                    this.presentation = new FeatureControlFrameSymbolPresentation(this);
                }
                return this.presentation.Height;
            }
        }

        /// <summary>
        /// Only these two tags are offered, and the point, normal and connection-tag methods below
        /// handle only them.
        /// </summary>
        public override IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get
            {
                yield return LeftMiddleOfAllText.StandardTag;
                yield return RightMiddleOfAllText.StandardTag;
                yield break;
            }
        }

        /// <summary>
        /// Points are taken at mid-height on the left and right edges of the frame. Example: Width
        /// 20 and Height 8 give (0,4) and (20,4) in frame axes. Any other tag fails.
        /// </summary>
        public override bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            Matrix matrixTransform = this.TransformToModel * Matrix.CreateScaleAboutPoint(1 / TransformToModelScale, Point3D.Origin);
            double height;
            if (tag.Equals(LeftMiddleOfAllText.StandardTag))
            {
                height = Height;
                point = (this.Frame.Origin + height / 2.0 * this.Frame.DirY);

                return true;
            }
            if (tag.Equals(RightMiddleOfAllText.StandardTag))
            {
                height = Height;
                point = (this.Frame.Origin + Width * this.Frame.DirX + height / 2.0 * this.Frame.DirY);

                return true;
            }
            return TryGetHelper.Failed<Point3D>(out point);
        }

        /// <summary>
        /// Inner points are the same as outer points.
        /// </summary>
        public override bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            return this.TryEvaluateOuterPoint(tag, out point);
        }

        /// <summary>
        /// Normals point outward: minus the model X axis for the left tag and plus the model X axis
        /// for the right tag.
        /// </summary>
        public override bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
            if (tag.Equals(LeftMiddleOfAllText.StandardTag))
            {
                direction = -(TransformToModel * Direction.DirX);
            }
            else if (tag.Equals(RightMiddleOfAllText.StandardTag))
            {
                direction = TransformToModel * Direction.DirX;
            }
            else
            {
                return TryGetHelper.Failed<Direction>(out direction);
            }
            return true;
        }

        /// <summary>
        /// Each tag is its own disambiguation, so this always succeeds.
        /// </summary>
        public override bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            disambiguationTag = tag;
            return true;
        }

        /// <summary>
        /// Builds a new list on each read. Each polyline becomes segments between consecutive
        /// points, with equal neighbours skipped. Example: [a, a, b] gives one segment a–b, and a
        /// single-point polyline gives none.
        /// </summary>
        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get
            {
                List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
                foreach (ICollection<Point3D[]> polyline in this.Presentation.LinesCollection)
                {
                    foreach (Point3D[] t in polyline)
                    {
                        if (t.Length > 1)
                        {
                            for (int i = 1; i < t.Length; i++)
                            {
                                if (t[i - 1] != t[i])
                                {
                                    curves.Add(new LineSegment(t[i - 1], t[i]));
                                }
                            }
                        }
                    }
                }
                return curves;
            }
        }

        /// <summary>
        /// Always succeeds, wrapping the current text run properties in a new FontProperties.
        /// </summary>
        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            fontProperties = new FontProperties(TextProperties);
            return true;
        }

        /// <summary>
        /// Update drops the cached presentation, so the new font reaches Width, Height and the
        /// drawn lines.
        /// </summary>
        public void SetFontProperties(IFontProperties fontProperties)
        {
            this.TextProperties.SetFontProperties(fontProperties);
            this.Update();
        }

        /// <summary>
        /// Paragraph properties are not supported: the getter reports failure and the setter
        /// ignores its input.
        /// </summary>
        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            paragraphProperties = null;
            return false;
        }

        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
        }

        public override void UpdateAnnotationLayout()
        {
        }

        private bool? isSuppressed;
        /// <summary>
        /// Cached until Update. The symbol is suppressed when there is no frame or no feature, or
        /// when its master's parent is a dimension presentation whose display is not valid.
        /// Assignments are ignored.
        /// </summary>
        public override bool IsSuppressed
        {
            get
            {
                if (this.isSuppressed == null)
                {
                    this.isSuppressed = false;
                    if (this.FeatureControlFrame == null || this.FeatureControlFrame.Feature == null)
                    {
                        this.isSuppressed = true;
                    }
                    else
                    {
                        IAnnotation master;
                        if (this.TryGetMaster(out master) && master.Parent != null)
                        {
                            IDimensionPresentation dimensionPresentation = master.Parent as IDimensionPresentation;
                            if (dimensionPresentation != null && !dimensionPresentation.CalculateDisplay().IsValid)
                            {
                                this.isSuppressed = true;
                            }
                        }
                    }
                }
                return this.isSuppressed.Value;
            }
            set
            { /*do nothing*/}
        }

        /// <summary>
        /// An empty box is returned as it is. Only a non-empty box is inflated.
        /// </summary>
        public override Box GetBoundingBox(Matrix transf, double extension)
        {
            Box box = GetBoundingBox(transf);

            return box.IsEmpty ? box : box.Inflate(extension);
        }

        public override Box GetBoundingBox(Matrix transf)
        {
            return transf * this.Presentation.GetBoundingBox;
        }

        /// <summary>
        /// The scene box is the bounding box with no extension.
        /// </summary>
        public override Geometry.Box GetSceneBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0);
        }

        public override void ScaleViewSpaceValues(double scale, bool force)
        {
        }

        private IFeatureControlFrameSymbolPresentation presentation;

        public IMoniker<IFeatureControlFrameSymbol> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFeatureControlFrameSymbol>(sourceContext);
        }

        public IMoniker<IFeatureControlFrameSymbol> Moniker
        {
            get
            {
                return this.GetMoniker<IFeatureControlFrameSymbol>(this.Context);
            }
        }

        public IFeatureControlFrameSymbolDef Definition
        {
            get { return (IFeatureControlFrameSymbolDef)base.Definition; }
        }

        /// <summary>
        /// Adds the units, the frame and the dimension presentation states, but only for objects
        /// that exist and are not deleted. A frame with no determinants also triggers Update.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            var units = DocumentUnitHelper.GetEffectiveUnitsEval(this);
            if (units != null)
                state.AddState(units.UpdateState);

            IFeatureControlFrame frame = this.FeatureControlFrame;
            if (frame != null && !frame.IsDeleted)
            {
                state.AddState(frame.UpdateState);
            }

            IDimensionPresentation presentation = this.DimensionPresentation;
            if (presentation != null && !presentation.IsDeleted)
            {
                state.AddState(presentation.UpdateState);
            }

            if (frame != null && frame.Determinants.Count == 0)
            {
                this.Update();
            }
        }

        private IFeatureControlFrame featureControlFrame;
        private IDimensionPresentation dimensionPresentation;
        /// <summary>
        /// Every lazily resolved value is cleared, so the next read resolves or rebuilds it. Child
        /// leaders are updated afterwards.
        /// </summary>
        public void Update()
        {
            base.Update();

            this.featureControlFrame = null;
            this.dimensionPresentation = null;

            this.presentation = null;
            this.isSuppressed = null;
            this.planeBox = null;

            foreach (var child in GetChildren<ILeader>())
                child.Update();
        }

        /// <summary>
        /// Adds handles that do not come from the base: each kind is added when its interface can
        /// be assigned to TChild. So a broad TChild such as object collects all of them.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);
            List<TChild> children = new List<TChild>(base.GetChildren<TChild>());

            if (typeof(TChild).IsAssignableFrom(typeof(INoteHandleBox)))
            {
                children.Add((TChild)this.NoteHandleBox);
            }

            if (typeof(TChild).IsAssignableFrom(typeof(IGeometricCharacteristicSymbolHandle)))
            {
                children.Add((TChild)this.Presentation.GeometricCharacteristicSymbolHandle);
            }

            if (typeof(TChild).IsAssignableFrom(typeof(IToleranceValueHandle)))
            {
                children.Add((TChild)this.Presentation.ToleranceValueHandle);
            }

            if (typeof(TChild).IsAssignableFrom(typeof(IDatumFeatureWithModifierHandle)))
            {
                foreach (IDatumFeatureWithModifierHandle handle in this.Presentation.DatumFeatureWithModifierHandles)
                {
                    children.Add((TChild)handle);
                }
            }

            if (typeof(TChild).IsAssignableFrom(typeof(IFeatureRelatingToleranceZoneFrameworkHandle)))
            {
                foreach (IFeatureRelatingToleranceZoneFrameworkHandle handle in this.Presentation.FeatureRelatingToleranceZoneFrameworkHandles)
                {
                    children.Add((TChild)handle);
                }
            }

            if (typeof(TChild).IsAssignableFrom(typeof(IFeatureControlFrameSymbolTextHandle)))
            {
                children.Add((TChild)this.Presentation.Text);
            }

            return children;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws.
            return new FeatureControlFrameSymbolOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Uses the first leader's terminal points and does nothing if either is missing or there
        /// are no leaders. If the closer frame side differs from the current tag, every leader's
        /// parent tag is moved to the other side. Example: tag on the left, left point x=0, right
        /// point x=20, leader end x=25 gives distances 25 and 5, so the tag switches to the right.
        /// </summary>
        public override void AdjustConnectionTag()
        {
            IParentTerminalLeaderPoint parentPoint = null;
            IAnnotationLeaderPoint extPoint = null;
            bool newConnectionTag = true;
            IList<ILeader> leaders = this.GetChildren<ILeader>();
            if (leaders.Count > 0)
            {
                ILeader underline = leaders[0];
                parentPoint = underline.WalkPoints<IParentTerminalLeaderPoint>().FirstOrDefault();
                extPoint = underline.WalkPoints<IExternalTerminalLeaderPoint>().FirstOrDefault();
                if (parentPoint == null || extPoint == null)
                {
                    return;
                }
                newConnectionTag = LeftMiddleOfAllText.StandardTag.Equals(parentPoint.ConnectTag);
                Point3D leaderEndPoint = extPoint.Location;
                Point3D leftFramePoint;
                TryEvaluateOuterPoint(LeftMiddleOfAllText.StandardTag, out leftFramePoint);
                Point3D rightFramePoint;
                TryEvaluateOuterPoint(RightMiddleOfAllText.StandardTag, out rightFramePoint);

                if (((leftFramePoint - leaderEndPoint).Magnitude < (rightFramePoint - leaderEndPoint).Magnitude) != newConnectionTag)
                {
                    ITextConnectPointTag connectTag = TextConnectPointTagHelper.CreateSideConnectTag(newConnectionTag ? TextConnectPointEdge.Right : TextConnectPointEdge.Left, TextSideConnectPointLocation.MiddleCenter);
                    LeaderHelper.TryChangeParentConnectTag(parentPoint, connectTag);
                    for (int leaderCount = 1; leaderCount < leaders.Count; leaderCount++)
                    {
                        parentPoint = leaders[leaderCount].WalkPoints<IParentTerminalLeaderPoint>().FirstOrDefault();
                        if (parentPoint != null)
                        {
                            LeaderHelper.TryChangeParentConnectTag(parentPoint, connectTag);
                        }
                    }
                }
            }
        }

        public ITextRunProperties TextProperties
        {
            get { return Definition.TextProperties; }
            set { Definition.TextProperties = value; }
        }

        /// <summary>
        /// Resolved on first read. A null result is resolved again on the next read.
        /// </summary>
        public IFeatureControlFrame FeatureControlFrame
        {
            get
            {
                if (featureControlFrame == null)
                    featureControlFrame = Definition.FeatureControlFrameMoniker.Resolve(Context);

                return this.featureControlFrame;
            }
        }

        /// <summary>
        /// Resolved only when the definition has a moniker, and otherwise always null.
        /// </summary>
        public IDimensionPresentation DimensionPresentation
        {
            get
            {
                if (this.dimensionPresentation == null && Definition.DimensionPresentationMoniker != null)
                {
                    this.dimensionPresentation = Definition.DimensionPresentationMoniker.Resolve(Context);
                }
                return this.dimensionPresentation;
            }
        }

        /// <summary>
        /// CheckUpdate runs before the presentation is built lazily.
        /// </summary>
        public IFeatureControlFrameSymbolPresentation Presentation
        {
            get
            {
                this.CheckUpdate();
                if (presentation == null)
                {
                    presentation = new FeatureControlFrameSymbolPresentation(this);
                }
                return presentation;
            }
        }

        /// <summary>
        /// Deleting any child deletes the whole master group: the master (or this symbol when it
        /// has no master) and all of its slaves. The slave list is copied before the master is
        /// deleted, and the method always reports the deletion as handled.
        /// </summary>
        public bool HandleChildDeletion(IEvaluation child)
        {
            IAnnotation master;
            if (!this.TryGetMaster(out master))
            {
                master = this;
            }

            List<IAnnotation> slaves = new List<IAnnotation>(master.Slaves);
            master.Delete();

            foreach (var fcfs in slaves)
            {
                fcfs.Delete();
            }

            return true;
        }
    }
}

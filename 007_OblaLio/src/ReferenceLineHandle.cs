/*
 * Builds and lays out one reference line of a welding symbol: its line geometry, where it sits
 * relative to the other reference lines of the same parent, where the weld handles on each side of
 * it go, and the all-around and field-weld marks attached to its end.
 * MakeReferenceLineHandleSymbol does the central work. Reading Origin, Width, Height or Symbol
 * while its cache is empty triggers it. It sets symbol, origin, width, height and leaderOnTheLeft,
 * then calls MakeReferenceLineLayout, which moves the arrow-side, other-side or no-side weld
 * handles and their method text. The model-space and attached-mark properties transform these
 * object-space results and cache them; nothing in this class resets those caches once set.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	/// <summary>
	/// A reference line handle.
	/// </summary>
	public class ReferenceLineHandle : WeldingSymbolElementHandle, IReferenceLineHandle
	{
		/// <summary>
		/// Object-space line geometry; null until the first build, after which it is at least
		/// SymbolDesign.Empty, so Symbol never rebuilds it a second time.
		/// </summary>
		private ISymbolDesign symbol;
		private ISymbolDesign symbolInModelSpace;
		private ISymbolDesign allAroundSymbol;
		private ISymbolDesign allAroundSymbolInModelSpace;
		private ISymbolDesign fieldWeldSymbol;
		private ISymbolDesign fieldWeldSymbolInModelSpace;
		/// <summary>
		/// Null when the parent has no leader or its first leader has no parent-terminal point;
		/// otherwise true when that point's connect tag equals LeftMiddleOfAllText.StandardTag.
		/// Only MakeReferenceLineHandleSymbol sets it.
		/// </summary>
		private bool? leaderOnTheLeft;
		/// <summary>
		/// Cached three-vertex list derived from the model-space field-weld symbol.
		/// </summary>
		private List<Point3D> fieldWeldTriangleFanVertices;
		/// <summary>
		/// Nullable so that HasValue marks "not computed yet"; origin, width and height are filled
		/// together from the final bounding box of symbol.
		/// </summary>
		private Point3D? origin;
		private double? width;
		private double? height;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent.</param>
		/// <param name="referenceLine">Reference line.</param>
		public ReferenceLineHandle(IWeldingSymbol parent, IReferenceLine referenceLine) :
			base(parent, referenceLine)
		{
		}

		/// <summary>
		/// Check if object is equals.
		/// </summary>
		/// <param name="obj">Object.</param>
		public override bool Equals(object obj)
		{
			// Other handle types are rejected here; for two ReferenceLineHandle instances,
			// equality is left to the base class, and GetHashCode defers to the base class to
			// match.
			if (!(obj is ReferenceLineHandle))
			{
				return false;
			}

			return base.Equals(obj);
		}

		/// <summary>
		/// The hash code of the instance.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Gets moniker.
		/// </summary>
		/// <param name="sourceContext">EvalContext.</param>
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			// The moniker pairs the parent's target moniker for the given context with this
			// handle's reference line.
			return new ReferenceLineHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine);
		}

		/// <summary>
		/// Gets a value indicating whether this instance is deleted.
		/// </summary>
		public override bool IsDeleted
		{
			get
			{
				// Contains compares with Equals, so an equal handle in the parent's children
				// counts as present; IsValid instead checks the presentation's list by reference.
				return ((IEvaluation)Parent).IsDeleted || !((IEvaluation)Parent).GetChildren<IReferenceLineHandle>().Contains(this);
			}
		}

		/// <summary>
		/// Reference line leader on the left.
		/// </summary>
		public bool? LeaderOnTheLeft
		{
			get
			{
				return this.leaderOnTheLeft;
			}
		}

		/// <summary>
		/// Attached  All Around Welding Symbol in object space.
		/// </summary>
		public ISymbolDesign AllAroundSymbol
		{
			get
			{
				// SymbolDesign.Empty is stored when AllAround is off, so in either case the
				// computation runs only once.
				if (this.allAroundSymbol == null)
				{
					if (this.ReferenceLine.AllAround)
					{
						IReferenceLineHandle referenceLineHandle;
						// The handle found here supplies the vertical centre of the line; the
						// Boolean result of the lookup is not checked.
						this.Parent.WeldingSymbolPresentation.TryGetReferenceLineHandle(this.ReferenceLine, out referenceLineHandle);
						this.allAroundSymbol = SymbolDesign.AllAround(this.Parent);
						// dx brings the mark's alignment point onto an end of the line: the left
						// end (Min.X) when the leader is on the left or unknown, otherwise the
						// right end (Max.X). Example: alignment X 0.5 and Min.X 10 give dx = 9.5,
						// so the alignment point lands at 10.
						double dx = -this.allAroundSymbol.AlignmentPoint.X;
						if (!this.LeaderOnTheLeft.HasValue || this.LeaderOnTheLeft.Value)
						{
							dx += this.Symbol.BoundingBox.Min.X;
						}
						else
						{
							dx += this.Symbol.BoundingBox.Max.X;
						}

						Matrix mat = Matrix.CreateTranslation
						(
							dx,
							referenceLineHandle.Symbol.BoundingBox.Center.Y,
							0.0
						);
						this.allAroundSymbol = this.allAroundSymbol.Transform(mat);
					}
					else
					{
						this.allAroundSymbol = SymbolDesign.Empty;
					}
				}

				return this.allAroundSymbol;
			}
		}

		/// <summary>
		/// Get attached all around weld symbol in model space.
		/// </summary>
		public ISymbolDesign AllAroundSymbolInModelSpace
		{
			get
			{
				if (this.allAroundSymbolInModelSpace == null)
				{
					// Built from AllAroundSymbol, so an Empty object-space mark gives an
					// Empty-based model-space mark too.
					this.allAroundSymbolInModelSpace = this.AllAroundSymbol.Transform(this.Parent.TransformToModel);
				}

				return this.allAroundSymbolInModelSpace;
			}
		}

		/// <summary>
		/// Attached  Field Welding Symbol in object space.
		/// </summary>
		public ISymbolDesign FieldWeldSymbol
		{
			get
			{
				if (this.fieldWeldSymbol == null)
				{
					// As with the all-around mark, Empty is cached when the field flag is off, so
					// this branch is not re-entered.
					if (this.ReferenceLine.Field.On)
					{
						IReferenceLineHandle referenceLineHandle;
						this.Parent.WeldingSymbolPresentation.TryGetReferenceLineHandle(this.ReferenceLine, out referenceLineHandle);
						this.fieldWeldSymbol = SymbolDesign.FieldWeld(this.Parent);
						Matrix vMat = Matrix.Identity, mMat = Matrix.Identity;
						// A field mark placed below the line is mirrored across the ZX plane,
						// flipping it in Y.
						if (this.ReferenceLine.Field.Top)
						{
							vMat = Matrix.Identity;
						}
						else
						{
							vMat = Matrix.CreateMirror(Plane.PlaneZX);
						}

						// With auto placement, the flag is mirrored across the YZ plane only when
						// the leader is known to be on the right; an unknown side leaves it
						// unmirrored. Otherwise PointsRight decides.
						if (this.ReferenceLine.Field.AutoPlacement)
						{
							if (this.LeaderOnTheLeft.HasValue)
							{
								if (!LeaderOnTheLeft.Value)
								{
									mMat = Matrix.CreateMirror(Plane.PlaneYZ);
								}
							}
						}
						else
						{
							if (!this.ReferenceLine.Field.PointsRight)
							{
								mMat = Matrix.CreateMirror(Plane.PlaneYZ);
							}
						}

						double dx;
						// The flag is anchored at the end of the line where the leader attaches:
						// Max.X only when the leader is known to be on the right, otherwise Min.X.
						if (this.LeaderOnTheLeft.HasValue && !LeaderOnTheLeft.Value)
						{
							dx = this.Symbol.BoundingBox.Max.X;
						}
						else
						{
							dx = this.Symbol.BoundingBox.Min.X;
						}

						Matrix mat = Matrix.CreateTranslation
						(
							dx,
							referenceLineHandle.Symbol.BoundingBox.Center.Y,
							0.0
						) * vMat * mMat;

						this.fieldWeldSymbol = this.fieldWeldSymbol.Transform(mat);
					}
					else
					{
						this.fieldWeldSymbol = SymbolDesign.Empty;
					}
				}

				return this.fieldWeldSymbol;
			}
		}

		/// <summary>
		/// Get attached field weld symbol in model space.
		/// </summary>
		public ISymbolDesign FieldWeldSymbolInModelSpace
		{
			get
			{
				if (this.fieldWeldSymbolInModelSpace == null)
				{
					this.fieldWeldSymbolInModelSpace = this.FieldWeldSymbol.Transform(this.Parent.TransformToModel);
				}

				return this.fieldWeldSymbolInModelSpace;
			}
		}

		/// <summary>
		/// Get triangle fan verticies for field weld triangle in model space.
		/// </summary>
		public ICollection<Point3D> FieldWeldTriangleFanVertices
		{
			get
			{
				if (this.fieldWeldTriangleFanVertices == null)
				{
					this.fieldWeldTriangleFanVertices = new List<Point3D>();
					// Takes points 1, 3 and 5 of the model-space field-weld symbol, so that symbol
					// must have at least six points; with fewer, the List indexer throws
					// ArgumentOutOfRangeException.
					var symbols = new List<Point3D>(this.FieldWeldSymbolInModelSpace.Points);
					fieldWeldTriangleFanVertices.Add(symbols[1]);
					fieldWeldTriangleFanVertices.Add(symbols[3]);
					fieldWeldTriangleFanVertices.Add(symbols[5]);
				}

				return this.fieldWeldTriangleFanVertices;
			}
		}

		/// <summary>
		/// Origin;
		/// </summary>
		public override Point3D Origin
		{
			get
			{
				if (!origin.HasValue)
				{
					MakeReferenceLineHandleSymbol();
				}

				// When the build returns early (a secondary line whose leader lacks the needed
				// points), origin stays null and Value throws InvalidOperationException. The same
				// applies to Width and Height.
				return origin.Value;
			}
			set
			{
				// The symbol is built first if no read has built it yet; the assignment then moves
				// it by the difference, so the symbol and origin stay in step.
				if (!origin.HasValue)
				{
					MakeReferenceLineHandleSymbol();
				}

				if (origin.HasValue)
				{
					// Example: origin (0,0) set to (5,2) translates symbol by (5,2). Only symbol
					// is moved here; symbolInModelSpace and the attached-mark caches are left as
					// they are.
					Matrix mat = Matrix.CreateTranslation(value - origin.Value);
					symbol = symbol.Transform(mat);
				}

				origin = value;
			}
		}

		/// <summary>
		/// Gets a value indicating the width.
		/// </summary>
		public override double Width
		{
			get
			{
				if (!width.HasValue)
				{
					MakeReferenceLineHandleSymbol();
				}
				return width.Value;
			}
		}

		/// <summary>
		/// Gets a value indicating the height.
		/// </summary>
		public override double Height
		{
			get
			{
				if (!height.HasValue)
				{
					MakeReferenceLineHandleSymbol();
				}
				return height.Value;
			}
		}

		/// <summary>
		/// Attached Reference Line Welding Symbol in object space.
		/// </summary>
		public override ISymbolDesign Symbol
		{
			get
			{
				if (this.symbol == null)
				{
					this.MakeReferenceLineHandleSymbol();
				}

				// After an early return from the build, this is SymbolDesign.Empty, which is
				// non-null and therefore stays cached.
				return this.symbol;
			}
		}

		/// <summary>
		/// Get attached reference line welding symbol in model space.
		/// </summary>
		public override ISymbolDesign SymbolInModelSpace
		{
			get
			{
				if (this.symbolInModelSpace == null)
				{
					// The cached model-space copy is built from Symbol, so reading it first also
					// triggers the object-space build.
					this.symbolInModelSpace = this.Symbol.Transform(this.Parent.TransformToModel);
				}

				return this.symbolInModelSpace;
			}
		}

		/// <summary>
		/// Try find valid weld symbol element handle.
		/// </summary>
		/// <typeparam name="T">Weld symbol element handle type.</typeparam>
		/// <param name="validWeldingSymbolElementHandle">Valid weld symbol element handle.</param>
		/// <returns>True if succeeded.</returns>
		public override bool TryFindValidWeldingSymbolElementHandle<T>(out T validWeldingSymbolElementHandle)
		{
			// Cleared first so that every false return leaves the out value null.
			validWeldingSymbolElementHandle = null;
			if (((IEvaluation)this.Parent).IsDeleted)
			{
				return false;
			}

			if (this.IsValid)
			{
				validWeldingSymbolElementHandle = this as T;
				return true;
			}

			IReferenceLineHandle rlh;
			// When this instance is no longer current, the presentation's current handle for the
			// same reference line is returned in its place.
			if (this.Parent.WeldingSymbolPresentation.TryGetReferenceLineHandle(this.ReferenceLine, out rlh))
			{
				validWeldingSymbolElementHandle = rlh as T;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets a value to sort reference lines from parent.
		/// </summary>
		public IComparable ImplicitEvalIndex
		{
			get
			{
				// The sort key is whatever the parent's indexer returns for this reference line,
				// cast to IComparable.
				return (IComparable)this.Parent[this.ReferenceLine];
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is valid.
		/// </summary>
		public bool IsValid
		{
			get
			{
				if (((IEvaluation)this.Parent).IsDeleted)
				{
					return false;
				}

				// The == on interface references compares by reference, so only this exact
				// instance makes the handle valid.
				foreach (IReferenceLineHandle crossLink in this.Parent.WeldingSymbolPresentation.ReferenceLineHandles)
				{
					if (crossLink == this)
					{
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Create reference line handle symbol <see cref="ISymbolDesign"/>.
		/// </summary>
		private void MakeReferenceLineHandleSymbol()
		{
			// Resetting first means an early return leaves origin, width and height unset and
			// symbol Empty. Setting symbol to non-null also stops the Symbol getter from starting
			// a nested build.
			this.origin = null;
			this.width = null;
			this.height = null;
			this.symbol = SymbolDesign.Empty;
			IParentTerminalLeaderPoint parentTerminalLeaderPoint = null;
			IAnnotationLeaderPoint refPoint = null;
			// Stays true when no leader or terminal point is found, so the right-alignment shift
			// below only happens when the leader is known to attach on the right.
			bool text = true;
			IList<ILeader> leaders = ((IEvaluation)this.Parent).GetChildren<ILeader>();
			if (leaders.Count > 0)
			{
				ILeader leader = leaders[0];
				// Only the first leader and its first parent-terminal point are looked at.
				parentTerminalLeaderPoint = leader.WalkPoints<IParentTerminalLeaderPoint>().FirstOrDefault();
				if (parentTerminalLeaderPoint != null)
				{
					this.leaderOnTheLeft = text = LeftMiddleOfAllText.StandardTag.Equals(parentTerminalLeaderPoint.ConnectTag);
					IList<IAnnotationLeaderPoint> points = leader.Points;
					var pIndex = points.IndexOf(parentTerminalLeaderPoint);
					// The point after the terminal point gives the leader's direction; with no
					// following point, refPoint stays null.
					if (pIndex + 1 < points.Count)
					{
						refPoint = points[pIndex + 1];
					}
				}
			}

			Matrix trMat = Matrix.Identity;
			IWeldHandle arrowSide = null, otherSide = null, noSideSignificance = null;
			IWeldingSymbolPresentation wsp = this.Parent.WeldingSymbolPresentation;
			// The first reference line is built at the local origin with no offset; every later
			// line is stacked away from it along the leader.
			if (this.Parent.ReferenceLines.First() == this.ReferenceLine)
			{
				wsp.GetReferenceLineWeldHandles(this.ReferenceLine, out arrowSide, out otherSide, out noSideSignificance);
				this.GetReferenceLineMainAndLongitudinalWidths(this.ReferenceLine, arrowSide, otherSide, noSideSignificance, out double mainSideWidth, out double longitudinalSideWidth);
				this.symbol = SymbolDesign.ReferenceLine(this.Parent, this.ReferenceLine.Spacer, this.ReferenceLine.Staggered == Stagger.ISO, mainSideWidth, longitudinalSideWidth);
			}
			else
			{
				if (parentTerminalLeaderPoint == null || refPoint == null)
				{
					return;
				}

				// Both points are taken into the parent's local space so the deltas match the
				// space the symbol is built in.
				Point3D pTerminalPoint = this.Parent.TransformFromModel * parentTerminalLeaderPoint.Location;
				Point3D pRefPoint = this.Parent.TransformFromModel * refPoint.Location;
				double deltaX = pTerminalPoint.X - pRefPoint.X;
				double deltaY = pTerminalPoint.Y - pRefPoint.Y;
				// A horizontal leader would make deltaY zero and the division below undefined; 2 ×
				// LengthAccuracy replaces it, making the stacking go upward.
				if (Accuracy.LengthIsZero(deltaY))
				{
					deltaY = 2.0 * Accuracy.LengthAccuracy;
				}

				IReferenceLine prevReferenceLine = null;
				double minStep = SymbolDesign.MinStepBetweenReferenceLines(this.Parent);
				double lineGap = SymbolDesign.IdentificationLineGap(this.Parent);
				double spacerHeightHalf = SymbolDesign.SpacerHeight(this.Parent) / 2.0;
				// Walks the lines in order, accumulating in trMat one offset for each consecutive
				// pair until this line is reached. The first line only seeds prevReferenceLine.
				foreach (IReferenceLine refLine in this.Parent.ReferenceLines)
				{
					if (prevReferenceLine == null)
					{
						prevReferenceLine = refLine;
						continue;
					}

					// A step is a quarter of minStep, plus the previous line's side facing the
					// stack direction, plus the current line's side facing back toward it. A
					// no-side weld contributes half its symbol height.
					double step = minStep / 4.0;
					wsp.GetReferenceLineWeldHandles(prevReferenceLine, out arrowSide, out otherSide, out noSideSignificance);
					if (noSideSignificance != null)
					{
						step += noSideSignificance.Symbol.BoundingBox.Size.Y / 2.0;
					}
					else
					{
						// Stacking upward, the previous line's upper side counts: the other side
						// when OtherSideAbove, otherwise the arrow side. The identification gap is
						// added whenever the line has one and OtherSideAbove, in both directions.
						if (deltaY >= 0.0)
						{
							if (prevReferenceLine.OtherSideAbove)
							{
								if (prevReferenceLine.IdentificationLine)
								{
									step += lineGap;
								}

								if (prevReferenceLine.Spacer)
								{
									step += spacerHeightHalf;
								}

								step += this.WeldStep(otherSide);
							}
							else
							{
								if (prevReferenceLine.Spacer)
								{
									step += spacerHeightHalf;
								}

								step += this.WeldStep(arrowSide);
							}
						}
						else
						{
							// Stacking downward, the previous line's lower side counts instead:
							// the arrow side when OtherSideAbove, otherwise the other side.
							if (prevReferenceLine.OtherSideAbove)
							{
								if (prevReferenceLine.IdentificationLine)
								{
									step += lineGap;
								}

								if (prevReferenceLine.Spacer)
								{
									step += spacerHeightHalf;
								}

								step += this.WeldStep(arrowSide);
							}
							else
							{
								if (prevReferenceLine.Spacer)
								{
									step += spacerHeightHalf;
								}

								step += this.WeldStep(otherSide);
							}
						}
					}

					wsp.GetReferenceLineWeldHandles(refLine, out arrowSide, out otherSide, out noSideSignificance);
					if (noSideSignificance != null)
					{
						step += noSideSignificance.Symbol.BoundingBox.Size.Y / 2.0;
					}
					else
					{
						// For the current line, the side facing back is used. Going upward that is
						// its lower side (the arrow side when OtherSideAbove); going downward, its
						// upper side.
						if (deltaY >= 0.0)
						{
							if (refLine.OtherSideAbove)
							{
								if (refLine.IdentificationLine)
								{
									step += lineGap;
								}

								if (refLine.Spacer)
								{
									step += spacerHeightHalf;
								}

								step += this.WeldStep(arrowSide);
							}
							else
							{
								if (refLine.Spacer)
								{
									step += spacerHeightHalf;
								}

								step += this.WeldStep(otherSide);
							}
						}
						else
						{
							if (refLine.OtherSideAbove)
							{
								if (refLine.IdentificationLine)
								{
									step += lineGap;
								}

								if (refLine.Spacer)
								{
									step += spacerHeightHalf;
								}

								step += this.WeldStep(otherSide);
							}
							else
							{
								if (refLine.Spacer)
								{
									step += spacerHeightHalf;
								}

								step += this.WeldStep(arrowSide);
							}
						}
					}

					// Each of the two lines whose tail may not be omitted or carries a non-blank
					// note requires 3/4 of minStep. Example: minStep 8, step 5, both tails shown
					// give 12, so step becomes 12; the floor of minStep then applies.
					double minStepByTails = 0.0;
					if (!prevReferenceLine.Tail.MayBeOmitted || !string.IsNullOrWhiteSpace(prevReferenceLine.Tail.Note))
					{
						minStepByTails = 3.0 * minStep / 4.0;
					}

					if (!refLine.Tail.MayBeOmitted || !string.IsNullOrWhiteSpace(refLine.Tail.Note))
					{
						minStepByTails += 3.0 * minStep / 4.0;
					}

					if (step < minStepByTails)
					{
						step = minStepByTails;
					}

					if (step < minStep)
					{
						step = minStep;
					}

					// Y moves by step in the sign of deltaY; X moves by step scaled by the
					// leader's slope. Example: deltaX 3, deltaY 4, step 8 add (6, 8) to the
					// running offset.
					trMat *= Matrix.CreateTranslation(deltaX * step / Math.Abs(deltaY), Math.Sign(deltaY) * step, 0.0);

					// Only the matching line gets geometry; it is built with the weld handles just
					// fetched for it and moved by the sum of all earlier steps. Without a match,
					// symbol stays Empty.
					if (this.ReferenceLine == refLine)
					{
						this.GetReferenceLineMainAndLongitudinalWidths(this.ReferenceLine, arrowSide, otherSide, noSideSignificance, out double mainSideWidth, out double longitudinalSideWidth);
						this.symbol = SymbolDesign.ReferenceLine(this.Parent, this.ReferenceLine.Spacer, this.ReferenceLine.Staggered == Stagger.ISO, mainSideWidth, longitudinalSideWidth);
						this.symbol = this.symbol.Transform(trMat);
						break;
					}

					prevReferenceLine = refLine;
				}
			}

			if (!text)
			{
				// When the leader is known to attach on the right, the symbol shifts in X by
				// MinReferenceLineWidth minus its width. Example: minimum 10 and width 14 give a
				// shift of −4.
				double delta = SymbolDesign.MinReferenceLineWidth(this.Parent) - this.symbol.BoundingBox.Size.X;
				if (!Accuracy.LengthIsZero(delta))
				{
					trMat = Matrix.CreateTranslation(delta, 0.0, 0.0);
					this.symbol = this.symbol.Transform(trMat);
				}
			}

			// The dashed identification line is drawn only for lines without a spacer that are not
			// symmetrical.
			if (this.ReferenceLine.IdentificationLine && !this.ReferenceLine.Spacer && !this.ReferenceLine.Symmetrical)
			{
				this.AddIndentificationLine();
			}

			// These must be set before MakeReferenceLineLayout, which reads Origin and Height; if
			// they were unset, those getters would start the build again.
			this.origin = this.symbol.BoundingBox.Min;
			this.width = this.symbol.BoundingBox.Size.X;
			this.height = this.symbol.BoundingBox.Size.Y;
			// For a secondary line, the handles passed here are those fetched in the loop
			// iteration that matched this line.
			this.MakeReferenceLineLayout(arrowSide, otherSide, noSideSignificance);
		}

		/// <summary>
		/// Get Weld Step.
		/// </summary>
		/// <param name="weldHandle">Weld handle.</param>
		private double WeldStep(IWeldHandle weldHandle)
		{
			// Returns the vertical room one weld side needs: zero when it has no weld symbol.
			// Otherwise it is the symbol height plus one gap, plus a gap and text height for each
			// non-blank Root, Angle and Number that has a dimension handle. Example: height 3, gap
			// 0.5, root text 2 give 6.
			double step = 0.0;
			double textHeight = this.Parent.TextProperties.FontSize;
			IWeld twIterator = weldHandle.Weld;
			if (twIterator.WeldSymbol != WeldSymbol.None)
			{
				double weldDimensionGap = SymbolDesign.StandardWeldDimensionGap(this.Parent);
				step += weldHandle.Symbol.BoundingBox.Size.Y + weldDimensionGap;
				IWeldingSymbolPresentation wsp = this.Parent.WeldingSymbolPresentation;
				IWeldDimensionHandle wdh;
				if (!string.IsNullOrWhiteSpace(twIterator.Dimensions.Root) && wsp.TryGetWeldDimensionHandle(twIterator, WeldDimensionType.Root, out wdh))
				{
					step += weldDimensionGap + wdh.Text.Height;
				}

				if (!string.IsNullOrWhiteSpace(twIterator.Dimensions.Angle) && wsp.TryGetWeldDimensionHandle(twIterator, WeldDimensionType.Angle, out wdh))
				{
					step += weldDimensionGap + wdh.Text.Height;
				}

				if (!string.IsNullOrWhiteSpace(twIterator.Dimensions.Number) && wsp.TryGetWeldDimensionHandle(twIterator, WeldDimensionType.Number, out wdh))
				{
					step += weldDimensionGap + wdh.Text.Height;
				}
			}

			return step;
		}

		/// <summary>
		/// Get Reference Line Main And Longitudinal Widths.
		/// </summary>
		/// <param name="referenceLine">Reference line.</param>
		/// <param name="arrowSide">Arrow weld side.</param>
		/// <param name="otherSide">Other weld side.</param>
		/// <param name="noSideSignificance">Weld side no significance.</param>
		/// <param name="mainSideWidth">Main side width.</param>
		/// <param name="longitudinalSideWidth">Longitudinal side width.</param>
		private void GetReferenceLineMainAndLongitudinalWidths(IReferenceLine referenceLine, IWeldHandle arrowSide, IWeldHandle otherSide, IWeldHandle noSideSignificance, out double mainSideWidth, out double longitudinalSideWidth)
		{
			// Both widths stay zero, apart from the final scaling, when neither a side pair nor a
			// no-side weld is given.
			mainSideWidth = longitudinalSideWidth = 0.0;
			// k is the padding unit: 3k or 6k is added around dimension text widths below.
			double k = SymbolDesign.StandardWeldDimensionGap(this.Parent);
			if (arrowSide != null && otherSide != null)
			{
				IWeldDimensionHandle wdHandle;
				// With a spacer, each width is the widest Main or Longitudinal dimension of the
				// two sides plus 6k; the weld symbol widths are not added.
				if (referenceLine.Spacer)
				{
					if (arrowSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(arrowSide.Weld, WeldDimensionType.Main, out wdHandle))
					{
						mainSideWidth = wdHandle.Width + 6.0 * k;
					}

					if (otherSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(otherSide.Weld, WeldDimensionType.Main, out wdHandle))
					{
						if (mainSideWidth < wdHandle.Width + 6.0 * k)
						{
							mainSideWidth = wdHandle.Width + 6.0 * k;
						}
					}

					if (arrowSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(arrowSide.Weld, WeldDimensionType.Longitudinal, out wdHandle))
					{
						longitudinalSideWidth = wdHandle.Width + 6.0 * k;
					}

					if (otherSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(otherSide.Weld, WeldDimensionType.Longitudinal, out wdHandle))
					{
						if (longitudinalSideWidth < wdHandle.Width + 6.0 * k)
						{
							longitudinalSideWidth = wdHandle.Width + 6.0 * k;
						}
					}
				}
				else
				{
					// Without a spacer, each side contributes only when it has a weld symbol.
					// Example: Main 4 with k 0.5 gives 5.5; SecondaryFilletMain 4 gives 7, which
					// wins; half of a symbol width 6 brings it to 10.
					double mainArrowSideWidth = 0.0, mainotherSideWidth = 0.0, longitudinalArrowSideWidth = 0.0, longitudinalotherSideWidth = 0.0;

					if (arrowSide.Weld.WeldSymbol != WeldSymbol.None)
					{
						if (arrowSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(arrowSide.Weld, WeldDimensionType.Main, out wdHandle))
						{
							mainArrowSideWidth = wdHandle.Width + 3.0 * k;
						}

						if (arrowSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(arrowSide.Weld, WeldDimensionType.SecondaryFilletMain, out wdHandle))
						{
							if (mainArrowSideWidth < wdHandle.Width + 6.0 * k)
							{
								mainArrowSideWidth = wdHandle.Width + 6.0 * k;
							}
						}

						if (arrowSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(arrowSide.Weld, WeldDimensionType.Longitudinal, out wdHandle))
						{
							longitudinalArrowSideWidth = wdHandle.Width + 3.0 * k;
						}

						if (arrowSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(arrowSide.Weld, WeldDimensionType.SecondaryFilletLongitudinal, out wdHandle))
						{
							if (longitudinalArrowSideWidth < wdHandle.Width + 6.0 * k)
							{
								longitudinalArrowSideWidth = wdHandle.Width + 6.0 * k;
							}
						}

						mainArrowSideWidth += arrowSide.Width / 2.0;
						longitudinalArrowSideWidth += arrowSide.Width / 2.0;
					}

					if (otherSide.Weld.WeldSymbol != WeldSymbol.None)
					{
						if (otherSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(otherSide.Weld, WeldDimensionType.Main, out wdHandle))
						{
							mainotherSideWidth = wdHandle.Width + 3.0 * k;
						}

						if (otherSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(otherSide.Weld, WeldDimensionType.SecondaryFilletMain, out wdHandle))
						{
							if (mainotherSideWidth < wdHandle.Width + 6.0 * k)
							{
								mainotherSideWidth = wdHandle.Width + 6.0 * k;
							}
						}

						if (otherSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(otherSide.Weld, WeldDimensionType.Longitudinal, out wdHandle))
						{
							longitudinalotherSideWidth = wdHandle.Width + 3.0 * k;
						}

						if (otherSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(otherSide.Weld, WeldDimensionType.SecondaryFilletLongitudinal, out wdHandle))
						{
							if (longitudinalotherSideWidth < wdHandle.Width + 6.0 * k)
							{
								longitudinalotherSideWidth = wdHandle.Width + 6.0 * k;
							}
						}

						mainotherSideWidth += otherSide.Width / 2.0;
						longitudinalotherSideWidth += otherSide.Width / 2.0;
					}

					// The wider of the two sides sets each width, so both sides fit on a common
					// line.
					mainSideWidth = Math.Max(mainArrowSideWidth, mainotherSideWidth);
					longitudinalSideWidth = Math.Max(longitudinalArrowSideWidth, longitudinalotherSideWidth);

					// Stagger Left widens the main side and Right the longitudinal side by half
					// the arrow-side width. ISO adds the fixed ISO width plus the widest ISO
					// secondary longitudinal text.
					if (referenceLine.Staggered == Stagger.Left)
					{
						mainSideWidth += arrowSide.Width / 2.0;
					}
					else if (referenceLine.Staggered == Stagger.Right)
					{
						longitudinalSideWidth += arrowSide.Width / 2.0;
					}
					else if (referenceLine.Staggered == Stagger.ISO)
					{
						longitudinalSideWidth += SymbolDesign.IsoStaggeredWidth(this.Parent);
						double isoStaggeredSecondaryLongitudinalWidth = 0.0;
						if (arrowSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(arrowSide.Weld, WeldDimensionType.IsoStaggeredSecondaryLongitudinal, out wdHandle))
						{
							isoStaggeredSecondaryLongitudinalWidth = wdHandle.Width;
						}

						if (otherSide.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(otherSide.Weld, WeldDimensionType.IsoStaggeredSecondaryLongitudinal, out wdHandle))
						{
							if (isoStaggeredSecondaryLongitudinalWidth < wdHandle.Width)
							{
								isoStaggeredSecondaryLongitudinalWidth = wdHandle.Width;
							}
						}

						longitudinalSideWidth += isoStaggeredSecondaryLongitudinalWidth;
					}
				}
			}
			else if (noSideSignificance != null)
			{
				IWeldDimensionHandle wdHandle;
				if (noSideSignificance.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(noSideSignificance.Weld, WeldDimensionType.Main, out wdHandle))
				{
					mainSideWidth = wdHandle.Width + 3.0 * k;
				}

				if (noSideSignificance.Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(noSideSignificance.Weld, WeldDimensionType.Longitudinal, out wdHandle))
				{
					longitudinalSideWidth = wdHandle.Width + 3.0 * k;
				}

				mainSideWidth += noSideSignificance.Width / 2.0;
				longitudinalSideWidth += noSideSignificance.Width / 2.0;
			}

			// Both results are divided by the welding symbol scale; example: 10 at scale 2 becomes
			// 5.
			mainSideWidth /= SymbolDesign.WeldingSymbolScale(this.Parent);
			longitudinalSideWidth /= SymbolDesign.WeldingSymbolScale(this.Parent);
		}

		/// <summary>
		/// Make Reference Line Layout.
		/// </summary>
		/// <param name="arrowSide">Arrow side.</param>
		/// <param name="otherSide">Other side.</param>
		/// <param name="noSideSignificance">No side significance.</param>
		private void MakeReferenceLineLayout(IWeldHandle arrowSide, IWeldHandle otherSide, IWeldHandle noSideSignificance)
		{
			// Both sides exist: each side's default position is worked out first, then one side
			// may be realigned against the other.
			if (arrowSide != null && otherSide != null)
			{
				var arrowSideSymbol = arrowSide.Symbol;
				var otherSideSymbol = otherSide.Symbol;
				// Each side's box minimum is shifted so its box centres on the line's alignment X.
				// The arrow side goes to the bottom edge when OtherSideAbove and to the top
				// otherwise, and the other side to the opposite edge.
				Point3D arrowSideOriginNew = arrowSideSymbol.BoundingBox.Min + (this.symbol.AlignmentPoint.X - arrowSideSymbol.BoundingBox.Size.X / 2.0) * Direction.DirX + (this.Origin.Y + (this.ReferenceLine.OtherSideAbove ? 0.0 : this.Height)) * Direction.DirY;
				Point3D otherSideOriginNew = otherSideSymbol.BoundingBox.Min + (this.symbol.AlignmentPoint.X - otherSideSymbol.BoundingBox.Size.X / 2.0) * Direction.DirX + (this.Origin.Y + (this.ReferenceLine.OtherSideAbove ? this.Height : 0.0)) * Direction.DirY;
				// With a spacer, a real weld symbol is aligned by its alignment point to the
				// line's alignment X, while an empty side is moved by half the spacer width.
				if (this.ReferenceLine.Spacer)
				{
					if (arrowSideSymbol.WeldSymbol != WeldSymbol.None)
					{
						arrowSideOriginNew.X = this.symbol.AlignmentPoint.X - arrowSideSymbol.AlignmentPoint.X;
					}
					else
					{
						arrowSideOriginNew.X += SymbolDesign.SpacerWidth(this.Parent) / 2.0;
					}

					if (otherSideSymbol.WeldSymbol != WeldSymbol.None)
					{
						otherSideOriginNew.X = this.symbol.AlignmentPoint.X - otherSideSymbol.AlignmentPoint.X;
					}
					else
					{
						otherSideOriginNew.X += SymbolDesign.SpacerWidth(this.Parent) / 2.0;
					}

					arrowSide.Origin = arrowSideOriginNew;
					otherSide.Origin = otherSideOriginNew;
				}
				else if (arrowSideSymbol.WeldSymbol == WeldSymbol.GrooveScarf || otherSideSymbol.WeldSymbol == WeldSymbol.GrooveScarf)
				{
					if (this.ReferenceLine.OtherSideAbove)
					{
						if (otherSideSymbol.WeldSymbol != WeldSymbol.GrooveScarf)
						{
							otherSide.Origin = otherSideOriginNew;
							arrowSideOriginNew.X = otherSide.Symbol.AlignmentPoint.X - (arrowSide.Symbol.AlignmentPoint.X - arrowSide.Origin.X);
							if (otherSideSymbol.WeldSymbol == WeldSymbol.None)
							{
								arrowSideOriginNew.X += otherSideSymbol.BoundingBox.Size.X / 2.0;
							}

							arrowSide.Origin = arrowSideOriginNew;
						}
						else if (arrowSideSymbol.WeldSymbol != WeldSymbol.GrooveScarf)
						{
							arrowSide.Origin = arrowSideOriginNew;
							otherSideOriginNew.X = arrowSide.Symbol.AlignmentPoint.X;
							otherSide.Origin = otherSideOriginNew;
						}
						else
						{
							arrowSideOriginNew.X -= arrowSideSymbol.BoundingBox.Size.X / 3.0;
							otherSideOriginNew.X -= otherSideSymbol.BoundingBox.Size.X / 3.0;
							arrowSide.Origin = arrowSideOriginNew;
							otherSide.Origin = otherSideOriginNew;
						}
					}
					else
					{
						if (otherSideSymbol.WeldSymbol != WeldSymbol.GrooveScarf)
						{
							otherSide.Origin = otherSideOriginNew;
							arrowSideOriginNew.X = otherSide.Symbol.AlignmentPoint.X;
							arrowSide.Origin = arrowSideOriginNew;
						}
						else if (arrowSideSymbol.WeldSymbol != WeldSymbol.GrooveScarf)
						{
							arrowSide.Origin = arrowSideOriginNew;
							otherSideOriginNew.X = arrowSide.Symbol.AlignmentPoint.X - (otherSide.Symbol.AlignmentPoint.X - otherSide.Origin.X);
							if (arrowSideSymbol.WeldSymbol == WeldSymbol.None)
							{
								otherSideOriginNew.X += arrowSideSymbol.BoundingBox.Size.X / 2.0;
							}

							otherSide.Origin = otherSideOriginNew;
						}
						else
						{
							arrowSideOriginNew.X -= arrowSideSymbol.BoundingBox.Size.X / 3.0;
							otherSideOriginNew.X -= otherSideSymbol.BoundingBox.Size.X / 3.0;
							arrowSide.Origin = arrowSideOriginNew;
							otherSide.Origin = otherSideOriginNew;
						}
					}
				}
				else if (arrowSide.Weld.WeldSymbol == WeldSymbol.None || otherSide.Weld.WeldSymbol == WeldSymbol.None || (arrowSideSymbol.IsSymmetrical && otherSideSymbol.IsSymmetrical))
				{
					arrowSide.Origin = arrowSideOriginNew;
					otherSide.Origin = otherSideOriginNew;
				}
				else if (!otherSideSymbol.IsSymmetrical && arrowSideSymbol.IsSymmetrical)
				{
					arrowSide.Origin = arrowSideOriginNew;
					otherSideOriginNew.X = arrowSide.Symbol.AlignmentPoint.X - otherSide.Symbol.AlignmentPoint.X;
					otherSide.Origin = otherSideOriginNew;
				}
				else if (!arrowSideSymbol.IsSymmetrical && otherSideSymbol.IsSymmetrical)
				{
					otherSide.Origin = otherSideOriginNew;
					arrowSideOriginNew.X = otherSide.Symbol.AlignmentPoint.X - arrowSide.Symbol.AlignmentPoint.X;
					arrowSide.Origin = arrowSideOriginNew;
				}
				else if (arrowSide.Symbol.AlignmentPoint == Point3D.Origin && otherSide.Symbol.AlignmentPoint != Point3D.Origin)
				{
					arrowSide.Origin = arrowSideOriginNew;
					otherSideOriginNew.X = arrowSide.Symbol.AlignmentPoint.X - otherSide.Symbol.AlignmentPoint.X;
					otherSide.Origin = otherSideOriginNew;
				}
				else if (arrowSide.Symbol.AlignmentPoint != Point3D.Origin && otherSide.Symbol.AlignmentPoint == Point3D.Origin)
				{
					otherSide.Origin = otherSideOriginNew;
					arrowSideOriginNew.X = otherSide.Symbol.AlignmentPoint.X - arrowSide.Symbol.AlignmentPoint.X;
					arrowSide.Origin = arrowSideOriginNew;
				}
				else if (arrowSide.Width > otherSide.Width)
				{
					arrowSide.Origin = arrowSideOriginNew;
					otherSideOriginNew.X = arrowSide.Symbol.AlignmentPoint.X - otherSide.Symbol.AlignmentPoint.X;
					otherSide.Origin = otherSideOriginNew;
				}
				else
				{
					otherSide.Origin = otherSideOriginNew;
					arrowSideOriginNew.X = otherSide.Symbol.AlignmentPoint.X - arrowSide.Symbol.AlignmentPoint.X;
					arrowSide.Origin = arrowSideOriginNew;
				}

				if (this.ReferenceLine.OtherSideAbove)
				{
					// Only for a symmetrical staggered line with the other side above, the other
					// side is moved half its width left or right.
					if(this.ReferenceLine.Symmetrical)
                    {
						if(this.ReferenceLine.Staggered == Stagger.Left)
                        {
							otherSide.Origin = new Point3D(otherSide.Origin.X - otherSide.Width / 2.0, otherSide.Origin.Y, otherSide.Origin.Z);
						}
						else if (this.ReferenceLine.Staggered == Stagger.Right)
                        {
							otherSide.Origin = new Point3D(otherSide.Origin.X + otherSide.Width / 2.0, otherSide.Origin.Y, otherSide.Origin.Z);
						}
					}
					// The first argument is the side drawn below the line: the arrow side when
					// OtherSideAbove, otherwise the other side.
					this.PlaceReferenceLineTextElements(arrowSide, otherSide);
					return;
				}

				this.PlaceReferenceLineTextElements(otherSide, arrowSide);
				return;
			}

			if (noSideSignificance != null)
			{
				ISymbolDesign symbol = noSideSignificance.Symbol;
				// A no-side weld is centred on the alignment X at the bottom of the line.
				Point3D symbolWeldOriginNew = symbol.BoundingBox.Min + (this.symbol.AlignmentPoint.X - symbol.BoundingBox.Size.X / 2.0) * Direction.DirX + this.Origin.Y * Direction.DirY;
				noSideSignificance.Origin = symbolWeldOriginNew;
				this.PlaceReferenceLineTextElements(noSideSignificance);
			}
		}

		/// <summary>
		/// Place Reference Line Text.
		/// </summary>
		/// <param name="bottom">Bottom weld handle.</param>
		/// <param name="top">Top weld handle.</param>
		private void PlaceReferenceLineTextElements(IWeldHandle bottom, IWeldHandle top = null)
		{
			// The method text is placed relative to the weld's secondary symbol box; nothing moves
			// when there is no method or the box is empty.
			if (bottom != null && bottom.Method != null)
			{
				Box box = bottom.Symbol.SecondarySymbol.BoundingBox;
				if (!box.IsEmpty)
				{
					// AWS weld symbols other than fillet, and AWS supplementary symbols, put the
					// text centred under the box, 1.3 text heights below its bottom. Other welds
					// place it by contour, around the box centre.
					if ((bottom.Weld.WeldSymbol.IsAWSWeldSymbol() && bottom.Weld.WeldSymbol != WeldSymbol.Fillet) || bottom.Weld.WeldSymbol.IsAWSSupplementarySymbol())
					{
						bottom.Method.Origin = new Point3D(box.Center.X - bottom.Method.Width / 2.0, box.Min.Y - 1.3 * bottom.Method.Height, 0.0);
					}
					else
					{
						if (bottom.Weld.Contour.Contour == ContourSymbol.Convex)
						{
							bottom.Method.Origin = new Point3D(box.Center.X + bottom.Method.Width / 2.0, box.Center.Y - 1.3 * bottom.Method.Height, 0.0);
						}
						else if (bottom.Weld.Contour.Contour == ContourSymbol.Concave)
						{
							bottom.Method.Origin = new Point3D(box.Center.X, box.Center.Y - bottom.Method.Height, 0.0);
						}
						else
						{
							bottom.Method.Origin = new Point3D(box.Center.X + bottom.Method.Width / 2.0, box.Center.Y - bottom.Method.Height, 0.0);
						}
					}
				}
			}

			if (top != null && top.Method != null)
			{
				Box box = top.Symbol.SecondarySymbol.BoundingBox;
				if (!box.IsEmpty)
				{
					// For the upper side, the AWS cases sit centred on the box top. A concave
					// contour sits at the centre, 0.3 heights down; other contours sit right of
					// centre at the centre height.
					if ((top.Weld.WeldSymbol.IsAWSWeldSymbol() && top.Weld.WeldSymbol != WeldSymbol.Fillet) || top.Weld.WeldSymbol.IsAWSSupplementarySymbol())
					{
						top.Method.Origin = new Point3D(box.Center.X - top.Method.Width / 2.0, box.Max.Y, 0.0);
					}
					else
					{
						if (top.Weld.Contour.Contour == ContourSymbol.Concave)
						{
							top.Method.Origin = new Point3D(box.Center.X, box.Center.Y - 0.3 * top.Method.Height, 0.0);
						}
						else
						{
							top.Method.Origin = new Point3D(box.Center.X + top.Method.Width / 2.0, box.Center.Y, 0.0);
						}
					}
				}
			}
		}

		/// <summary>
		/// Add indentification line, if necessary.
		/// </summary>
		private void AddIndentificationLine()
		{
			double identificationLineGapScale = SymbolDesign.IdentificationLineGap(this.Parent);
			// The copy is shifted by the identification gap toward the other side: up when
			// OtherSideAbove, down otherwise.
			double yDelta = this.ReferenceLine.OtherSideAbove ? identificationLineGapScale : -identificationLineGapScale;
			Matrix trMat = Matrix.CreateTranslation(0, yDelta, 0.0);
			// The shifted polylines are copied into a new list; this.symbol is not reassigned, so
			// the solid line stays in place.
			List<Point3D[]> newPolylines = new List<Point3D[]>(this.symbol.Transform(trMat).Polylines);

			double koef = SymbolDesign.WeldingSymbolScale(this.Parent);
			// The copy is rendered as the system dash style, with both dash sizes scaled by the
			// welding symbol scale.
			ILineStyleRenderItem renderingForLineStyle = LineStyleHelper.GetRenderingForLineStyle(Direction.DirZ, (LineStyleId)SystemLineStyleId.SystemDashId, 0.00015 * koef, 0.0075 * koef, null, newPolylines);
			if (renderingForLineStyle.IsValid)
			{
				foreach (ICollection<Point3D[]> points in renderingForLineStyle.GetRendering(false))
				{
					foreach (Point3D[] polyline in points)
					{
						// Only two-point pieces of the dashed rendering are added, each as a line
						// segment.
						if (polyline.Length == 2)
						{
							this.symbol.Add(new LineSegment(polyline[0], polyline[1]));
						}
					}
					// Only the first rendering collection is used.
					return;
				}
			}
		}
	}
}

/*
 * Builds the clickable graphic for one weld on a reference line of a welding symbol, together with
 * the moniker that re-creates it from a serialized reference. The moniker resolves the welding
 * symbol and wraps it in a new handle with the stored reference line and weld. The handle draws
 * nothing until a geometry member is read. Origin, Width, Height and Symbol all build through
 * MakeWeldHandleSymbol, which also fills the origin, the size and the method and removable texts.
 * SymbolInModelSpace and the melt-through vertices are derived from that symbol and cached.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	/// <summary>
	/// Class representing a picture moniker for an <see cref="IWeldHandle"/> evaluation.
	/// </summary>
	/// <remarks>
	/// You shouldn't need to call any methods on this class.
	/// </remarks>
	[System.Serializable]
	public class WeldHandleMoniker<TEvaluation> : WeldingSymbolElementHandleMoniker<TEvaluation>
		where TEvaluation : class, IEvaluation
	{
		/// <summary>
		/// Forms the moniker's identity beyond the base fields; it is compared by reference in
		/// Equals and must be non-null for GetHashCode.
		/// </summary>
		private IWeld weld;

		/// <inheritdoc/>
		protected WeldHandleMoniker()
		{
		}

		/// <inheritdoc/>
		public WeldHandleMoniker(IMoniker<IWeldingSymbol> weldingSymbolMoniker, IReferenceLine referenceLine, IWeld weld)
			: base(weldingSymbolMoniker, referenceLine)
		{
			this.weld = weld;
		}

		/// <inheritdoc/>
		public override bool Equals(object obj)
		{
			var otherMoniker = obj as WeldHandleMoniker<TEvaluation>;
			if (otherMoniker == null)
				return false;
			return base.Equals(obj) && this.weld == otherMoniker.weld;
		}

		/// <inheritdoc/>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ this.weld.GetHashCode();
		}

		/// <inheritdoc/>
		public override IEvaluation Resolve(IEvalContext context)
		{
			var weldingSymbol = WeldingSymbolMoniker.Resolve(context);
			if (weldingSymbol == null)
				return null;
			// Any resolved symbol gets a new handle; the stored reference line and weld are reused
			// as they are.
			return new WeldHandle(weldingSymbol, referenceLine, weld);
		}

		/// <inheritdoc/>
		public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			// Creates one new handle per surviving welding symbol, all sharing the stored
			// reference line and weld.
			return Collections.CollectionHelper.ConvertAll<IWeldingSymbol, IEvaluation>(WeldingSymbolMoniker.ResolveSurvivors(context),
				weldingSymbol => new WeldHandle(weldingSymbol, referenceLine, weld));
		}

		/// <inheritdoc/>
		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			return new WeldHandleMoniker<TOtherEvaluation>(WeldingSymbolMoniker, referenceLine, weld);
		}
	}

	/// <summary>
	/// <para>
	/// Class representing a weld WeldHandle (on a <see cref="IWeldingSymbol"/> annotation).
	/// </para>
	/// <para>
	/// You shouldn't need to create any instances of this class, but instances are returned when the <see cref="IWeldingSymbolPresentation.WeldHandles"/>.
	/// property is accessed.
	/// </para>
	/// </summary>
	public class WeldHandle : WeldingSymbolElementHandle, IWeldHandle
	{
		/// <summary>
		/// Creates an <see cref="IWeldHandle"/> using the specified <see cref="IWeldingSymbol"/> and <see cref="IReferenceLine"/>
		/// and <see cref="IWeld"/> for details about the weld.
		/// </summary>
		public WeldHandle(IWeldingSymbol parent, IReferenceLine referenceLine, IWeld weld)
			: base(parent, referenceLine)
		{
			this.weld = weld;
		}

		/// <summary>
		/// Tests whether the supplied object is equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			var otherHandle = obj as WeldHandle;
			if (otherHandle == null)
				return false;
			// Equal when the base matches and both handles hold the same weld object; GetHashCode
			// uses the weld's side, which equal handles share.
			return base.Equals(obj) && this.weld == otherHandle.weld;
		}

		/// <summary>
		/// Returns a hash code for this object.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ this.weld.Location.GetHashCode();
		}

		/// <inheritdoc/>
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			// The parent is addressed through its own moniker for the source context, so resolving
			// rebuilds the handle on whatever symbol that moniker resolves to.
			return new WeldHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine, weld);
		}

		/// <inheritdoc/>
		public override bool IsDeleted => ((IDeleteStateProvider)Parent).IsDeleted || !Parent.GetChildren<IWeldHandle>().Contains(this);

		/// <inheritdoc/>
		public IWeld Weld => weld;

		/// <inheritdoc/>
		public IText Method => method;

		/// <inheritdoc/>
		public IText Removable => removable;
		
		/// <inheritdoc/>
		public System.Collections.Generic.ICollection<Point3D> MeltThroughTriangleFanVertices
		{
			get
			{
				// Built once, and only for melt-through welds; other welds get null. The list
				// starts with the alignment point, then all symbol points. When a contour is
				// drawn, one trailing point is dropped per secondary-symbol point, and then two
				// more are dropped. For example, 8 points and a 2-point contour give 1 + 8 - 2 - 2
				// = 5 vertices.
				if (meltThroughTriangleFanVertices == null && Weld.WeldSymbol == WeldSymbol.MeltThrough)
				{
					meltThroughTriangleFanVertices = new System.Collections.Generic.List<Point3D>();
					meltThroughTriangleFanVertices.Add(this.SymbolInModelSpace.AlignmentPoint);
					foreach (var pt in this.SymbolInModelSpace.Points)
					{
						meltThroughTriangleFanVertices.Add(pt);
					}
					if (!(Weld.Contour.Contour == ContourSymbol.None))
					{
						foreach (var pt in this.SymbolInModelSpace.SecondarySymbol.Points)
						{
							meltThroughTriangleFanVertices.RemoveAt(meltThroughTriangleFanVertices.Count - 1);
						}
					}
					meltThroughTriangleFanVertices.RemoveAt(meltThroughTriangleFanVertices.Count - 1);
					meltThroughTriangleFanVertices.RemoveAt(meltThroughTriangleFanVertices.Count - 1);
				}
				return meltThroughTriangleFanVertices;
			}
		}

		/// <inheritdoc/>
		public override Point3D Origin
		{
			get
			{
				// The first read builds the symbol, which also sets the width and height.
				if (!origin.HasValue)
				{
					symbol = MakeWeldHandleSymbol(out origin, out width, out height);
				}
				return origin.Value;
			}
			set
			{
				// Before the first read the symbol is built here, so the assigned origin moves it
				// instead of being replaced by the bounding-box minimum of a later build.
				if (!origin.HasValue)
					symbol = MakeWeldHandleSymbol(out origin, out width, out height);
				if (origin.HasValue)
				{
					// The symbol and removable text move by the difference between the new and old
					// origin; moving from (2,3,0) to (5,3,0) shifts both by (3,0,0). The
					// model-space copy is dropped so that it is rebuilt from the moved symbol.
					var translation = Matrix.CreateTranslation(value - origin.Value);
					symbol = symbol.Transform(translation);
					if (removable != null)
						removable.Origin = translation * removable.Origin;
					symbolInModelSpace = null;
				}
				origin = value;
			}
		}

		/// <inheritdoc/>
		public override double Width
		{
			get
			{
				// MakeWeldHandleSymbol sets origin, width and height together, so reading any one
				// of them fills the others.
				if (!width.HasValue)
					symbol = MakeWeldHandleSymbol(out origin, out width, out height);
				return width.Value;
			}
		}

		/// <inheritdoc/>
		public override double Height
		{
			get
			{
				if (!height.HasValue)
					symbol = MakeWeldHandleSymbol(out origin, out width, out height);
				return height.Value;
			}
		}

		/// <inheritdoc/>
		public override ISymbolDesign Symbol
		{
			get
			{
				if (symbol == null)
				{
					// Reached only before any build, because the Origin setter also builds the
					// symbol before it moves it.
					symbol = MakeWeldHandleSymbol(out origin, out width, out height);
				}
				return symbol;
			}
		}

		/// <inheritdoc/>
		public override ISymbolDesign SymbolInModelSpace
		{
			get
			{
				// The model-space copy stays cached until the Origin setter clears it.
				if (symbolInModelSpace == null)
					symbolInModelSpace = Symbol.Transform(this.Parent.TransformToModel);
				return symbolInModelSpace;
			}
		}

		/// <inheritdoc/>
		public override bool TryFindValidWeldingSymbolElementHandle<T>(out T validWeldingSymbolElementHandle)
		{
			validWeldingSymbolElementHandle = default(T);
			if (Parent.IsDeleted)
				return false;
			// Returns this handle while the presentation still lists it; otherwise it looks up the
			// presentation's current handle for the same weld.
			if (IsValid)
			{
				validWeldingSymbolElementHandle = this as T;
				return true;
			}
			IWeldHandle weldHandle;
			if (Parent.WeldingSymbolPresentation.TryGetWeldHandle(Weld, out weldHandle))
			{
				validWeldingSymbolElementHandle = weldHandle as T;
				return true;
			}
			return false;
		}

		/// <inheritdoc/>
		public override string Tooltip
		{
			get
			{
				// Symmetrical welds come first: when both sides carry the same specified symbol,
				// the side-specific tooltip is not used.
				if(ReferenceLine.ArrowSide.WeldSymbol != WeldSymbol.Unspecified &&
					ReferenceLine.ArrowSide.WeldSymbol == ReferenceLine.OtherSide.WeldSymbol)
				{
					return GetToolTip(Resources.ToolTipSymmetricalWelds);
				}
				if (Weld.Location == JointReference.ArrowSide)
					return GetToolTip(Resources.ToolTipArrowSide);
				if (Weld.Location == JointReference.OtherSide)
					return GetToolTip(Resources.ToolTipOtherSide);
				if (Weld.Location == JointReference.NoSideSignificance)
					return GetToolTip(Resources.ToolTipNoSideSignificance);
				return null;
			}
		}
		
		/// <inheritdoc/>
		public override string TooltipTitle
		{
			get
			{
				// AWS is checked before ISO; a symbol that is neither gets no title.
				if (Weld.WeldSymbol.IsAWS())
					return GetToolTip(Resources.ToolTipAWSWeldSymbolTitle);
				if (Weld.WeldSymbol.IsISO())
					return GetToolTip(Resources.ToolTipISOWeldSymbolTitle);
				return null;
			}
		}


		/// <inheritdoc/>
		public System.IComparable ImplicitEvalIndex => 2 * Parent[ReferenceLine] + (ReferenceLine.ArrowSide == weld ? 0 : 1);

		public bool IsValid
		{
			get
			{
				if (Parent.IsDeleted)
					return false;
				// The handle is valid only while the presentation's current weld handles include
				// one that is equal to it.
				foreach (var handle in Parent.WeldingSymbolPresentation.WeldHandles)
				{
					if (Equals(handle))
						return true;
				}
				return false;
			}
		}


		/// <summary>
		/// Unlike a weld dimension handle, a weld handle never defers to the parent's note.
		/// </summary>
		public IEvaluation Evaluation => this;

		private ISymbolDesign MakeWeldHandleSymbol(out Point3D? origin, out double? width, out double? height)
		{
			origin = null;
			width = null;
			height = null;
			ISymbolDesign symbol = SymbolDesign.WeldSymbolDesign(Parent, ReferenceLine, weld);
			// Mirrored for an other-side weld when OtherSideAbove is set, and for an arrow-side
			// weld when it is not; a no-side-significance symbol is instead lifted by half its
			// height.
			if (this.ReferenceLine.OtherSideAbove && weld.Location == JointReference.OtherSide ||
				this.ReferenceLine.OtherSideAbove == false && weld.Location == JointReference.ArrowSide)
				symbol = symbol.Mirror;
			else if (weld.Location == JointReference.NoSideSignificance)
				symbol = symbol.Transform(Matrix.CreateTranslation(0, symbol.BoundingBox.Size.Y / 2, 0));
			// Measured after mirroring or lifting, so origin and size describe the symbol as
			// placed.
			origin = symbol.BoundingBox.Min;
			width = symbol.BoundingBox.Size.X;
			height = symbol.BoundingBox.Size.Y;
			// A finishing letter appears only for contour-capable welds with a method other than
			// Unfinished; a method without a case leaves the inserted text empty.
			if (weld.WeldSymbol.CanHaveContour() && weld.Contour.Method != FinishingSymbol.Unfinished)
			{
				var methodString = string.Empty;
				switch (weld.Contour.Method)
				{
					case FinishingSymbol.Chipping:
						methodString = "C";
						break;
					case FinishingSymbol.Grinding:
						methodString = "G";
						break;
					case FinishingSymbol.Hammering:
						methodString = "H";
						break;
					case FinishingSymbol.Machining:
						methodString = "M";
						break;
					case FinishingSymbol.Planishing:
						methodString = "P";
						break;
					case FinishingSymbol.Rolling:
						methodString = "R";
						break;
					case FinishingSymbol.Unspecified:
						methodString = "U";
						break;
				}
				method = Text.MakeText(this, true, true);
				method.SetFontProperties(new FontProperties(Parent.TextProperties));
				method.InsertText(1, methodString);
			}
			if (weld.WeldSymbol == WeldSymbol.Backing || weld.WeldSymbol == WeldSymbol.BackingStripUsed)
			{
				// A backing weld with a removable mark gets that text centred on the symbol's
				// bounding box, lowered by the descent of its first line.
				if (weld.Removable != string.Empty)
				{
					removable = Text.MakeText(this, true, true);
					removable.SetFontProperties(new FontProperties(Parent.TextProperties));
					removable.InsertText(1, weld.Removable);
					removable.Origin = new Point3D(symbol.BoundingBox.Center.X - removable.Width / 2, symbol.BoundingBox.Center.Y - removable.Height / 2 - removable.Paragraphs[0].Lines[0].Descent, 0);
				}
			}
			return symbol;
		}

		private IWeld weld;
		/// <summary>
		/// Built lazily and rebuilt only while null; the Origin setter replaces it with a moved
		/// copy.
		/// </summary>
		private ISymbolDesign symbol;
		private ISymbolDesign symbolInModelSpace;
		private IText method;
		private IText removable;
		private System.Collections.Generic.List<Point3D> meltThroughTriangleFanVertices;
		/// <summary>
		/// Null until the first build; the Origin setter uses a value here as the sign that the
		/// symbol already exists.
		/// </summary>
		private Point3D? origin;
		private double? width;
		private double? height;
	}
}

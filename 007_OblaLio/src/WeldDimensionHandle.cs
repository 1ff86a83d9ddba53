/*
 * Builds the editable dimension texts that sit beside one weld on one reference line of a welding
 * symbol, and the serializable moniker that re-creates such a handle later. The moniker stores the
 * welding symbol's moniker, the reference line, the weld, the dimension type and the dimension
 * string. Resolving it first resolves the welding symbol and then picks a concrete handle subclass
 * from the type. The handle's constructor either adopts the text of the parent's locked note, when
 * that note targets the same line, side and type, or builds its own text from the supplied string.
 * Edits go back through ModifyWeldDimension, which stores a rebuilt reference line in the parent.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	/// <summary>
	/// Class representing a picture moniker for an <see cref="IWeldDimensionHandle"/> evaluation.
	/// </summary>
	/// <remarks>
	/// You shouldn't need to call any methods on this class.
	/// </remarks>
	[System.Serializable]
	public class WeldDimensionHandleMoniker<TEvaluation> : WeldingSymbolElementHandleMoniker<TEvaluation>
		where TEvaluation : class, IEvaluation
	{
		/// <summary>
		/// Together with the base moniker's symbol and reference line, these fields form the
		/// moniker's identity for Equals and GetHashCode, and all of them are passed on by
		/// ConvertToTypedMoniker.
		/// </summary>
		protected IWeld weld;
		protected WeldDimensionType type;
		/// <summary>
		/// Takes part in equality and conversion, but Resolve and ResolveSurvivors do not pass it
		/// to the handles they build.
		/// </summary>
		protected string dimension;

		/// <inheritdoc/>
		protected WeldDimensionHandleMoniker()
		{
		}

		/// <inheritdoc/>
		public WeldDimensionHandleMoniker(IMoniker<IWeldingSymbol> weldingSymbolMoniker, IReferenceLine referenceLine,
			IWeld weld, WeldDimensionType type, string dimension)
			: base(weldingSymbolMoniker, referenceLine)
		{
			this.weld = weld;
			this.type = type;
			this.dimension = dimension;
		}

		/// <inheritdoc/>
		public override bool Equals(object obj)
		{
			var otherMoniker = obj as WeldDimensionHandleMoniker<TEvaluation>;
			if (otherMoniker == null)
				return false;
			// The weld is compared by reference, because == on interface-typed operands does not
			// call any overload, while the dimension string is compared by value.
			return base.Equals(obj) && this.weld == otherMoniker.weld && type == otherMoniker.type &&
			       dimension == otherMoniker.dimension;
		}

		/// <inheritdoc/>
		public override int GetHashCode()
		{
			// XORs the same fields that Equals compares, so equal monikers hash alike; weld and
			// dimension must be non-null here.
			return base.GetHashCode() ^ this.weld.GetHashCode() ^ type.GetHashCode() ^ dimension.GetHashCode();
		}

		/// <inheritdoc/>
		public override IEvaluation Resolve(IEvalContext context)
		{
			// The welding symbol has to be resolved first; if it no longer exists in the context,
			// there is nothing to attach a handle to and null is returned.
			var weldingSymbol = WeldingSymbolMoniker.Resolve(context);
			if (weldingSymbol == null)
				return null;
			// Each dimension type maps to exactly one concrete handle subclass, since
			// WeldDimensionHandle is abstract; a type with no case yields null.
			switch (this.type)
			{
				case WeldDimensionType.Main:
					return new MainWeldDimensionHandle(weldingSymbol, referenceLine, weld);
				case WeldDimensionType.Longitudinal:
					return new LongitudinalWeldDimensionHandle(weldingSymbol, referenceLine, weld);
				case WeldDimensionType.Root:
					return new RootWeldDimensionHandle(weldingSymbol, referenceLine, weld);
				case WeldDimensionType.Angle:
					return new AngleWeldDimensionHandle(weldingSymbol, referenceLine, weld);
				case WeldDimensionType.Number:
					return new NumberWeldDimensionHandle(weldingSymbol, referenceLine, weld);
				case WeldDimensionType.SecondaryFilletMain:
					return new SecondaryFilletMainWeldDimensionHandle(weldingSymbol, referenceLine, weld);
				case WeldDimensionType.SecondaryFilletLongitudinal:
					return new SecondaryFilletLongitudinalWeldDimensionHandle(weldingSymbol, referenceLine, weld);
				case WeldDimensionType.Depth:
					return new DepthWeldDimensionHandle(weldingSymbol, referenceLine, weld);
				case WeldDimensionType.IsoStaggeredSecondaryLongitudinal:
					return new IsoStaggeredSecondaryLongitudinalWeldDimensionHandle(weldingSymbol, referenceLine, weld);
				default:
					return null;
			}
		}

		/// <inheritdoc/>
		public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			// Uses the same type-to-subclass mapping as Resolve for each surviving welding symbol.
			// The cast on the first case gives the lambda an IEvaluation return type, so the other
			// branches convert to it. A default-case null becomes an entry of the collection.
			return Collections.CollectionHelper.ConvertAll(WeldingSymbolMoniker.ResolveSurvivors(context),
				weldingSymbol =>
				{
					switch (this.type)
					{
						case WeldDimensionType.Main:
							return new MainWeldDimensionHandle(weldingSymbol, referenceLine, weld) as IEvaluation;
						case WeldDimensionType.Longitudinal:
							return new LongitudinalWeldDimensionHandle(weldingSymbol, referenceLine, weld);
						case WeldDimensionType.Root:
							return new RootWeldDimensionHandle(weldingSymbol, referenceLine, weld);
						case WeldDimensionType.Angle:
							return new AngleWeldDimensionHandle(weldingSymbol, referenceLine, weld);
						case WeldDimensionType.Number:
							return new NumberWeldDimensionHandle(weldingSymbol, referenceLine, weld);
						case WeldDimensionType.SecondaryFilletMain:
							return new SecondaryFilletMainWeldDimensionHandle(weldingSymbol, referenceLine, weld);
						case WeldDimensionType.SecondaryFilletLongitudinal:
							return new SecondaryFilletLongitudinalWeldDimensionHandle(weldingSymbol, referenceLine, weld);
						case WeldDimensionType.Depth:
							return new DepthWeldDimensionHandle(weldingSymbol, referenceLine, weld);
						case WeldDimensionType.IsoStaggeredSecondaryLongitudinal:
							return new IsoStaggeredSecondaryLongitudinalWeldDimensionHandle(weldingSymbol, referenceLine, weld);
						default:
							return null;
					}
				});
		}
		
		/// <inheritdoc/>
		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			// Only the generic evaluation type changes; every stored field is passed through
			// unchanged.
			return new WeldDimensionHandleMoniker<TOtherEvaluation>(
				WeldingSymbolMoniker, referenceLine, weld, type, dimension);
		}
	}

	/// <summary>
	/// <para>
	/// Class representing a weld dimension handle (on a <see cref="IWeldingSymbol"/> annotation).
	/// </para>
	/// <para>
	/// You shouldn't need to create any instances of this class, but instances are returned when the <see cref="IWeldingSymbolPresentation.WeldDimensionHandles"/>.
	/// property is accessed.
	/// </para>
	/// </summary>
	public abstract class WeldDimensionHandle : WeldingSymbolElementHandle, IWeldDimensionHandle
	{
		private IWeld weld;
		private WeldDimensionType type;
		/// <summary>
		/// The handle's visible text, which is either the parent note's own text object or a text
		/// built in the constructor.
		/// </summary>
		private IText dimension;
		/// <summary>
		/// Count of WeldDimensionType names for ImplicitEvalIndex, filled on first use; -1 means it
		/// has not been counted yet.
		/// </summary>
		private static int numberOfWeldDimensionTypes = -1;
		/// <summary>
		/// Spacing taken from the parent symbol's design rules, for subclasses to use in layout.
		/// </summary>
		protected double StandardGap => SymbolDesign.StandardWeldDimensionGap(Parent);

		/// <summary>
		/// Each subclass returns false to leave the symbol unchanged; otherwise it returns the weld
		/// to install in place of the current one.
		/// </summary>
		protected abstract bool TryMakeWeldWithModifiedDimension(string dimension, out IWeld newWeld);

		/// <summary>
		/// Creates a <see cref="IWeldDimensionHandle"/> using the specified <see cref="IWeldingSymbol"/> and <see cref="IReferenceLine"/> and
		/// String Dimension supplied.
		/// </summary>
		public WeldDimensionHandle(IWeldingSymbol parent, IReferenceLine referenceLine, IWeld weld, WeldDimensionType type, string dimension)
			: base(parent, referenceLine)
		{
			this.weld = weld;
			this.type = type;
			var note = Parent.Note;
			// When the parent's note is locked and points at this reference line's index, this
			// weld's side and this dimension type, the handle adopts the note's text instead of
			// creating its own, after normalizing it below.
			if (note.LockText &&
			    Parent[ReferenceLine] == note.ReferenceLineIndex &&
			    Weld.Location == note.WeldSymbolLocation &&
			    type == note.DimensionType)
			{
				// The main dimension of a plug weld must begin with the counterbore mark. The mark
				// is inserted when the first character is something else or when the text is
				// empty.
				if (type == WeldDimensionType.Main && weld.WeldSymbol == WeldSymbol.Plug)
				{
					var text = note.NoteText.SimpleString;
					if (text.Length < 1 || text[0] != (char)GDTSymbolUnicode.COUNTERBORE)
						note.NoteText.InsertText(1,
							GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.COUNTERBORE));
				}
				else if (type == WeldDimensionType.Angle)
				{
					var angleUnicode = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.ANGULARITY);
					var text = note.NoteText.SimpleString;
					var index = text.IndexOf('°');
					// A degree sign that is not the last character means more text follows the
					// angle, as in "30°5". Every angular mark is stripped and the text rewritten,
					// and the next step then appends a single mark, giving "30°5" followed by the
					// mark.
					if (index > -1 && index != text.Length - 1)
					{
						text = text.Replace(angleUnicode, string.Empty);
						note.NoteText.DeleteAll();
						note.NoteText.InsertText(1, text);
					}

					// A text that is only the angular mark counts as empty and is cleared. Any
					// other non-empty text without a trailing degree sign or angular mark gets the
					// mark appended.
					if (text == angleUnicode)
						note.NoteText.DeleteAll();
					else if (text.Length > 0 && text[text.Length - 1] != '°' &&
					         !text.EndsWith(angleUnicode, System.StringComparison.Ordinal))
						note.NoteText.InsertText(-1, angleUnicode);
				}

				// Assigns the note's own text object, so a change made through either one shows in
				// both.
				this.dimension = note.NoteText;
			}
			else
			{
				// Placeholder for a blank dimension: the counterbore mark for a plug weld's main
				// dimension, otherwise a single space, so a blank input still produces a non-empty
				// text.
				var start = type == WeldDimensionType.Main && weld.WeldSymbol == WeldSymbol.Plug
					? GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.COUNTERBORE)
					: " ";
				if (type == WeldDimensionType.Angle)
				{
					var angleUnicode = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.ANGULARITY);
					var index = dimension.IndexOf('°');
					// An angle gets the angular mark appended unless it ends in a degree sign.
					// "45°" is kept as it is, and "45" becomes "45" plus the mark. Any marks
					// already inside are removed first, so exactly one remains, at the end.
					if (!string.IsNullOrWhiteSpace(dimension) && (index < 0 || index != dimension.Length - 1))
						dimension = dimension.Replace(angleUnicode, string.Empty) + angleUnicode;
				}

				// A new text owned by this handle, styled with the parent symbol's text
				// properties.
				this.dimension = Annotations.Text.MakeText(this, true, true);
				this.dimension.SetFontProperties(new FontProperties(Parent.TextProperties));
				this.dimension.InsertText(1, string.IsNullOrWhiteSpace(dimension) ? start : dimension);
			}
		}

		/// <summary>
		/// Tests whether the supplied object is equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			var otherHandle = obj as WeldDimensionHandle;
			if (otherHandle == null)
				return false;
			// Adds the weld, compared by reference, and the dimension type to the base comparison;
			// the text content is not compared.
			return base.Equals(obj) && this.weld == otherHandle.weld && this.type == otherHandle.type;
		}

		/// <summary>
		/// Returns a hash code for this object.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes the weld's side instead of the weld itself; handles that Equals treats as
			// equal hold the same weld and therefore the same side, so they still hash alike.
			return base.GetHashCode() ^ this.weld.Location.GetHashCode() ^ type.GetHashCode();
		}

		/// <inheritdoc/>
		public override bool IsDeleted => ((IDeleteStateProvider)Parent).IsDeleted || !Parent.GetChildren<IWeldDimensionHandle>().Contains(this);

		/// <inheritdoc/>
		public IText Text => dimension;

		/// <inheritdoc/>
		public IWeld Weld => weld;

		/// <inheritdoc/>
		public WeldDimensionType Type => type;

		/// <inheritdoc/>
		public void ModifyWeldDimension(string dimension)
		{
			// Nothing changes unless the subclass produces a new weld. That weld goes into the
			// slot of a new reference line that matches the old weld's side, and the new line is
			// stored at the parent's index of the old line. A weld on any other side changes
			// nothing.
			if (!TryMakeWeldWithModifiedDimension(dimension, out var newWeld))
				return;
			if (this.Weld.Location == JointReference.ArrowSide)
				Parent[Parent[ReferenceLine]] = new ReferenceLine(ReferenceLine, newWeld);
			else if (this.Weld.Location == JointReference.OtherSide)
				Parent[Parent[ReferenceLine]] = new ReferenceLine(ReferenceLine, null, newWeld);
			else if (this.Weld.Location == JointReference.NoSideSignificance)
				Parent[Parent[ReferenceLine]] = new ReferenceLine(ReferenceLine, null, null, newWeld);
		}

		/// <inheritdoc/>
		public override string TooltipTitle
		{
			get
			{
				// AWS is checked before ISO; a symbol that is neither gets no title.
				if (Weld.WeldSymbol.IsAWS())
					return GetToolTip(Resources.ToolTipAWSWeldDimensionTitle);
				if (Weld.WeldSymbol.IsISO())
					return GetToolTip(Resources.ToolTipISOWeldDimensionTitle);
				return null;
			}
		}

		/// <inheritdoc/>
		public override double Width => this.dimension.Width;

		/// <inheritdoc/>
		public override double Height => this.dimension.Height;

		/// <inheritdoc/>
		public override ISymbolDesign Symbol => SymbolDesign.Empty;

		/// <inheritdoc/>
		public override ISymbolDesign SymbolInModelSpace => SymbolDesign.Empty;

		/// <inheritdoc/>
		public override bool TryFindValidWeldingSymbolElementHandle<T>(out T validWeldingSymbolElementHandle)
		{
			validWeldingSymbolElementHandle = default(T);
			if (Parent.IsDeleted)
				return false;
			// Returns this handle while the presentation still lists it; otherwise it looks up the
			// current handle for the same weld and type, which lets a stale handle be swapped for
			// its live counterpart.
			if (IsValid)
			{
				validWeldingSymbolElementHandle = this as T;
				return true;
			}

			IWeldDimensionHandle weldDimensionHandle;
			if (Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(Weld, this.Type, out weldDimensionHandle))
			{
				validWeldingSymbolElementHandle = weldDimensionHandle as T;
				return true;
			}
			return false;
		}

		/// <inheritdoc/>
		public System.IComparable ImplicitEvalIndex
		{
			get
			{
				// The enum names are counted once and the count is kept in the static field.
				if (numberOfWeldDimensionTypes < 0)
					numberOfWeldDimensionTypes = System.Enum.GetNames(typeof(WeldDimensionType)).Length;

				return numberOfWeldDimensionTypes * (2 * Parent[ReferenceLine] + (ReferenceLine.ArrowSide == weld ? 0 : 1)) + (int)type;
			}
		}

		/// <inheritdoc/>
		public bool IsValid
		{
			get
			{
				if (Parent.IsDeleted)
					return false;
				// The handle is valid only while the presentation's current handles include one
				// that is equal to it.
				foreach (var handle in Parent.WeldingSymbolPresentation.WeldDimensionHandles)
				{
					if (Equals(handle))
						return true;
				}
				return false;
			}
		}

		/// <inheritdoc/>
		public IEvaluation Evaluation
		{
			get
			{
				var note = Parent.Note;
				// Uses the same test as the constructor: when the locked note owns this dimension,
				// the note is the evaluation instead of the handle.
				if (note.LockText &&
				    Parent[ReferenceLine] == note.ReferenceLineIndex &&
				    Weld.Location == note.WeldSymbolLocation &&
				    type == note.DimensionType)
				{
					return note;
				}

				return this;
			}
		}

		/// <summary>
		/// Finds the weld handles above and below this dimension; any output not found stays null.
		/// A no-side-significance weld in the line's no-side slot has only a bottom handle and
		/// returns true. Otherwise the weld's own handle becomes top or bottom depending on
		/// OtherSideAbove, and the result is false.
		/// </summary>
		protected bool GetWeldHandles(out IWeldHandle bottom, out IWeldHandle top)
		{
			bottom = top = null;
			if (Weld.Location == JointReference.NoSideSignificance &&
			    ReferenceLine.NoSideSignificance == Weld)
			{
				Parent.WeldingSymbolPresentation.TryGetWeldHandle(Weld, out bottom);
				return true;
			}

			// With the other side above, an arrow-side weld's handle is the bottom one and an
			// other-side weld's handle is the top one; otherwise the roles swap.
			if (ReferenceLine.OtherSideAbove)
			{
				if (ReferenceLine.ArrowSide == Weld)
					Parent.WeldingSymbolPresentation.TryGetWeldHandle(Weld, out bottom);
				else if (ReferenceLine.OtherSide == Weld)
					Parent.WeldingSymbolPresentation.TryGetWeldHandle(Weld, out top);
			}
			else
			{
				if (ReferenceLine.ArrowSide == Weld)
					Parent.WeldingSymbolPresentation.TryGetWeldHandle(Weld, out top);
				else if (ReferenceLine.OtherSide == Weld)
					Parent.WeldingSymbolPresentation.TryGetWeldHandle(Weld, out bottom);
			}
			return false;
		}
	}
}

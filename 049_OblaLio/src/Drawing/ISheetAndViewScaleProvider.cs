using OblaLio.Annotations;

namespace OblaLio.Drawing
{
	/// <summary>
	/// Sheet-level paper size and orientation. Width and Height are read from the sheet, while
	/// changes go through SetSize and SetOrientation so that the allSheets and clearFormatIfNeeded
	/// rules are applied.
	/// </summary>
	public interface IHasPaperSize : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		/// <summary>
		/// Gets the drawing sheet width.
		/// </summary>
		double Width { get; }

		/// <summary>
		/// Gets the drawing sheet height.
		/// </summary>
		double Height { get; }

		/// <summary>
		/// Set the paper size for this sheet or every sheet in the drawing.
		/// 
		/// NOTE: Setting the orientation with nonstandard paper can cause an
		/// InvalidOperationException.
		/// </summary>
		/// <param name="width">The new paper width.</param>
		/// <param name="height">The new paper height.</param>
		/// <param name="allSheets">true to set the size on every sheet in the drawing,
		/// false to set only this sheet.</param>
		/// <param name="clearFormatIfNeeded">true to automatically switch to the default
		/// format if needed to support the specified paper size and orientation,
		/// false to throw an InvalidOperationException for nonstandard paper sizes.</param>
		void SetSize(double width, double height, bool allSheets, bool clearFormatIfNeeded);

		#region Orientation

		/// <summary>
		/// Gets the paper orientation.
		/// </summary>
		StandardSheetOrientation Orientation { get; }

		/// <summary>
		/// Sets the paper orientation for this sheet or every sheet in the drawing.
		/// 
		/// NOTE: Setting the orientation with nonstandard paper can cause an
		/// InvalidOperationException.
		/// </summary>
		/// <param name="orientation">The new paper orientation.</param>
		/// <param name="allSheets">true to set the orientation on every sheet in the drawing,
		/// false to set only this sheet.</param>
		/// <param name="clearFormatIfNeeded">true to automatically switch to the default
		/// format if needed to support the specified orientation, false to throw
		/// an InvalidOperationException for nonstandard paper sizes.</param>
		void SetOrientation(StandardSheetOrientation orientation, bool allSheets, bool clearFormatIfNeeded);
		#endregion
	}

	/// <summary>
	/// View element that decides a view's scale. It can follow the sheet scale, use its own user
	/// scale or text, or follow another view named by DeterminantView.
	/// </summary>
	public interface IScaleElement : IViewElement, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IViewElement>, IHasMoniker<IScaleElement>, IHasViewScale
	{
		#region Moniker
		/// <summary>
		/// Hides the inherited Moniker so that callers get a moniker typed to IScaleElement.
		/// </summary>
		new IMoniker<IScaleElement> Moniker { get; }
		IMoniker<IScaleElement> GetTargetMoniker(IEvalContext sourceContext);
		#endregion

		/// <summary>
		/// Hides the inherited Definition with the scale-specific definition, which holds the
		/// stored UserScale and scale option.
		/// </summary>
		new IScaleElementDef Definition
		{
			get;
		}

		IDrawingView Parent
		{
			get; set;
		}

		ViewScaleOptions ScaleOption { get; }

		/// <summary>
		/// The view whose scale this element follows when it is linked to a view.
		/// </summary>
		IDrawingView DeterminantView { get; }

		/// <summary>
		/// Each of these setters switches ScaleOption. Which one was called last decides where the
		/// evaluated scale comes from.
		/// </summary>
		void SetLinkedToSheet();
		void SetIndependent(double userScale);
		/// <summary>
		/// Takes the scale as user text instead of a number. The definition has no matching
		/// overload, so here the text is turned into a scale before it is stored.
		/// </summary>
		void SetIndependent(string userText);
		void SetIndependent(double userScale, IScaleFormat scaleFormat);
		void SetLinkedToView(IDrawingView view);

		/// <summary>
		/// Scale format that replaces the inherited one for this view when it is set.
		/// </summary>
		IScaleFormat OverrideScaleFormat
		{
			get; set;
		}
	}

	/// <summary>
	/// Stored form of a scale element. Evaluating it in a context gives the IScaleElement for that
	/// context.
	/// </summary>
	public interface IScaleElementDef : IViewElementDef, IDefinition, System.ICloneable, IUsageCounted, IUsageCountUser
	{
		new IScaleElement GetEvaluation(IEvalContext context);

		double UserScale { get; }

		ViewScaleOptions ScaleOption { get; }

		/// <summary>
		/// Stored as a moniker, not a view, so that the link can be resolved again in each
		/// evaluation context.
		/// </summary>
		IMoniker<IDrawingView> DeterminantViewMoniker { get; }

		void SetLinkedToSheet();
		void SetIndependent(double userScale);
		void SetLinkedToView(IDrawingView view);

		IScaleFormat OverrideScaleFormat
		{
			get; set;
		}
	}
}

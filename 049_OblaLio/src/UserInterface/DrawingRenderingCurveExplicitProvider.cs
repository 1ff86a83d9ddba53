/*
 * Assigns a line weight and line style to each section curve drawn in a drawing view, treating
 * curves on thread faces differently from regular body curves. The default weights and view scale
 * are read once, when the provider is built. The thread and regular weight and style pairs are
 * each computed on first use by their CheckInitialize method and kept for the provider's lifetime.
 * GetRendering chooses thread or regular treatment for each face by whether its parent is a
 * nominal thread, while the two Walk methods apply one treatment to a whole sequence.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	internal class DrawingRenderingCurveExplicitProvider : IBodySectionRenderingCurveExplicitProvider
	{
		/// <summary>
		/// Obtains the settings by casting the view to IEvaluation, so a view that does not
		/// implement it throws InvalidCastException here.
		/// </summary>
		public DrawingRenderingCurveExplicitProvider(IDrawingView view) : this(view, DetailSettingsHelper.GetSettings((IEvaluation)view))
		{
		}

		/// <summary>
		/// Settings must implement IUserDetailSettings and the view IHasViewScale, or the casts
		/// throw. The thread and regular fields hold placeholder zeros and nulls until their
		/// initializer runs.
		/// </summary>
		public DrawingRenderingCurveExplicitProvider(IDrawingView view, IDetailSettings settings)
		{
			this.view = view;
			this.settings = settings;
			this.defaultThinLineWeight = ((IUserDetailSettings)settings).DefaultThinLineWeight;
			this.defaultThickLineWeight = ((IUserDetailSettings)settings).DefaultThickLineWeight;
			this.viewScale = ((IHasViewScale)view).Scale;
			this.threadThinLineWeight = 0.0;
			this.threadThickLineWeight = 0.0;
			this.threadOverallLineWeight = 0.0;
			this.threadOverallLineStyleId = null;
			this.threadInitialized = false;
			this.overallLineWeight = 0.0;
			this.overallLineStyleId = null;
			this.regularInitialized = false;
		}

		public double DefaultThinLineWeight
		{
			get
			{
				return this.defaultThinLineWeight;
			}
		}

		public double DefaultThickLineWeight
		{
			get
			{
				return this.defaultThickLineWeight;
			}
		}

		public double ViewScale
		{
			get
			{
				return this.viewScale;
			}
		}

		/// <summary>
		/// The overall thread weight is the thin default. The thick default is kept only for
		/// minor-diameter faces of inner threads.
		/// </summary>
		private void CheckInitializeThreadSettings()
		{
			if (this.threadInitialized)
			{
				return;
			}
			this.threadThinLineWeight = this.defaultThinLineWeight;
			this.threadThickLineWeight = this.defaultThickLineWeight;
			this.threadOverallLineWeight = this.threadThinLineWeight;
			// Under the AsmeSimplified thread standard the overall thread curves use the hidden line
			// style. Every other standard uses solid.
			if (((IUserDetailSettings)this.settings).ThreadDisplayStandard.Value == ThreadDisplayStandard.AsmeSimplified)
			{
				this.threadOverallLineStyleId = SystemLineStyleId.SystemHiddenId;
			}
			else
			{
				this.threadOverallLineStyleId = SystemLineStyleId.SystemSolidId;
			}
			this.threadInitialized = true;
		}

		/// <summary>
		/// The weight starts at the thick default and the style at solid. Each is replaced only
		/// when a lookup below succeeds.
		/// </summary>
		private void CheckInitializeRegularSettings()
		{
			if (this.regularInitialized)
			{
				return;
			}
			this.overallLineWeight = this.defaultThickLineWeight;
			this.overallLineStyleId = SystemLineStyleId.SystemSolidId;
			// Views with area sections resolve the weight from the area cross-hatching border line
			// type; all other views use the plain border type.
			string value = this.view.HasAreaSections ? UserDetailSettings.AreaCrossHatchingBorderLinesType : UserDetailSettings.CrossHatchingBorderLinesType;
			LineWeight defaultLineweight = LineWeight.GetDefaultLineweight(this.settings, value);
			double effectiveWeight;
			double? unusedNullableWeight;
			double unusedWeight;
			// The weight is replaced only when the default line weight is valid and resolves to an
			// effective weight; the other two outputs are discarded.
			if (defaultLineweight.IsValid && LineWeight.TryGetEffectiveLineWeight(this.settings, defaultLineweight, out effectiveWeight, out unusedNullableWeight, out unusedWeight))
			{
				this.overallLineWeight = effectiveWeight;
			}
			LineStyleAssignmentPair lineStyleAssignmentPair;
			// When no line style assignment exists, the style stays solid.
			if (((IUserDetailSettings)this.settings).TryGetLineStyleAssignment(UserDetailSettings.CrossHatchingBorderLinesType, out lineStyleAssignmentPair))
			{
				this.overallLineStyleId = lineStyleAssignmentPair.GetLineStyleId();
			}
			this.regularInitialized = true;
		}

		/// <summary>
		/// This is an iterator, so nothing runs until enumeration starts, including the settings
		/// initialization. A null thread or a null sequence yields nothing. A pair whose face key
		/// is null gets the overall thread weight and style.
		/// </summary>
		public IEnumerable<RenderingCurveExplicit> WalkThreadRendering(INominalThread nomThread, IEnumerable<System.Collections.Generic.KeyValuePair<INominalFace, ITrimmedCurve>> trimCurvesAndFaces, System.Drawing.Color color)
		{
			if (nomThread != null)
			{
				if (trimCurvesAndFaces == null)
				{
					yield break;
				}
				this.CheckInitializeThreadSettings();
				bool isInner = nomThread.IsInner;
				foreach (var pair in trimCurvesAndFaces)
				{
					INominalFace key = pair.Key;
					double weight;
					LineStyleId style;
					this.GetThreadFaceCurveWeightAndStyle(nomThread, isInner, key, out weight, out style);
					yield return new RenderingCurveExplicit(pair.Value, color, weight, style);
				}
			}
			yield break;
		}

		/// <summary>
		/// For example, an inner thread whose face reports MinorDiameter gets the thick weight and
		/// solid style. An outer thread, a face of any other type, or a face whose type lookup
		/// fails gets the thin weight and the standard-dependent style. The face must implement
		/// IDesignFace for the cast.
		/// </summary>
		private void GetThreadFaceCurveWeightAndStyle(INominalThread nomThread, bool isInner, INominalFace nomFace, out double thisThreadLineWeight, out LineStyleId thisThreadLineStyleId)
		{
			thisThreadLineWeight = this.threadOverallLineWeight;
			thisThreadLineStyleId = this.threadOverallLineStyleId;
			NominalThreadFaceType nominalThreadFaceType;
			if (isInner && nomFace != null && nomThread.TryGetFaceType((IDesignFace)nomFace, out nominalThreadFaceType) && nominalThreadFaceType == NominalThreadFaceType.MinorDiameter)
			{
				thisThreadLineWeight = this.threadThickLineWeight;
				thisThreadLineStyleId = SystemLineStyleId.SystemSolidId;
			}
		}

		public RenderingCurveExplicit GetRendering(INominalFace nomFace, ITrimmedCurve trimCurve, System.Drawing.Color color)
		{
			// The face must be non-null because its Parent is read before any check.
			INominalThread nominalThread = nomFace.Parent as INominalThread;
			if (nominalThread != null)
			{
				this.CheckInitializeThreadSettings();
				bool isInner = nominalThread.IsInner;
				double weight;
				LineStyleId style;
				this.GetThreadFaceCurveWeightAndStyle(nominalThread, isInner, nomFace, out weight, out style);
				return new RenderingCurveExplicit(trimCurve, color, weight, style);
			}
			this.CheckInitializeRegularSettings();
			return new RenderingCurveExplicit(trimCurve, color, this.overallLineWeight, this.overallLineStyleId);
		}

		/// <summary>
		/// A null curve sequence yields nothing. Every curve gets the same regular weight and
		/// style, and settings are initialized only when enumeration begins.
		/// </summary>
		public IEnumerable<RenderingCurveExplicit> WalkRegularRendering(INominalBody nomBody, IEnumerable<ITrimmedCurve> trimCurves, System.Drawing.Color color)
		{
			if (trimCurves == null)
			{
				yield break;
			}
			this.CheckInitializeRegularSettings();
			foreach (ITrimmedCurve fromCurve in trimCurves)
			{
				yield return new RenderingCurveExplicit(fromCurve, color, this.overallLineWeight, this.overallLineStyleId);
			}
			yield break;
		}

		/// <summary>
		/// Filled by CheckInitializeThreadSettings once threadInitialized is false. The regular
		/// pair below is filled by CheckInitializeRegularSettings under regularInitialized.
		/// </summary>
		private double threadThinLineWeight;
		private double threadThickLineWeight;
		private double threadOverallLineWeight;
		private LineStyleId threadOverallLineStyleId;
		private bool threadInitialized;
		private double overallLineWeight;
		private LineStyleId overallLineStyleId;
		private bool regularInitialized;
		private readonly IDrawingView view;
		private readonly IDetailSettings settings;
		private readonly double defaultThinLineWeight;
		private readonly double defaultThickLineWeight;
		private readonly double viewScale;
	}
}

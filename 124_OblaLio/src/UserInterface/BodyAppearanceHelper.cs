namespace OblaLio.UserInterface
{
	/// <summary>
	/// Helper class for retaining the original appearance properties of a body.
	/// </summary>
	public class BodyAppearanceHelper
	{
		private readonly VisualProperties originalProperties;
		private readonly ILayer originalPropertiesLayer;
		private readonly bool originalIsClosedBody;
		private readonly ISurfaceColor originalSurfaceColor;
		private readonly IMaterial originalOverrideMaterial;

		/// <summary>
		/// Initializes a new instance of the <see cref="BodyAppearanceHelper"/> class.
		/// </summary>
		/// <param name="hasLayer">The entity from which appearances should be captured.</param>
		/// <seealso cref="BodyAppearanceHelper.Apply(OblaLio.INominalBody)"/>
		public BodyAppearanceHelper(IHasLayer hasLayer)
		{
			originalProperties = AppearanceHelper.GetOverrideVisualProperties(hasLayer);
			originalPropertiesLayer = AppearanceHelper.GetLayer(hasLayer);
			// The layer-only constructor never records a closed body, so Apply treats the source
			// as open when adjusting fill style.
			originalIsClosedBody = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BodyAppearanceHelper"/> class.
		/// </summary>
		/// <param name="nomBody">A nominal body from which appearances should be captured.</param>
		/// <seealso cref="BodyAppearanceHelper.Apply(OblaLio.INominalBody)"/>
		public BodyAppearanceHelper(INominalBody nomBody)
		{
			originalProperties = AppearanceHelper.GetOverrideVisualProperties(nomBody);
			originalPropertiesLayer = AppearanceHelper.GetLayer(nomBody);
			// Closedness is captured so Apply can tell whether the body opened or closed between
			// capture and reapply.
			originalIsClosedBody = ((Modeler.IBodyWithFacesInternal)nomBody.Form.Body).IsClosedBody;

			// Left null when the body has no surface colour, in which case Apply skips setting
			// one.
			SurfaceColor.TryGetSurfaceColor(nomBody, out originalSurfaceColor);
			originalOverrideMaterial = nomBody.OverrideMaterial;
		}

		/// <summary>
		/// Applies properties captured from the constructor to the given nominal body.
		/// </summary>
		public void Apply(INominalBody nomBody)
		{
			if (nomBody != null && !nomBody.IsDeleted)
			{
				bool isClosedBody = ((Modeler.IBodyWithFacesInternal)nomBody.Form.Body).IsClosedBody;
				string name = null;
				// The current caption name is kept only when closedness is unchanged; otherwise
				// the presentation is recreated with no name.
				if (originalIsClosedBody == isClosedBody)
				{
					ICaption caption = CaptionHelper.GetCaption(nomBody);
					if (caption != null && caption.IsNormal)
						name = caption.Name;
				}

				// Under legacy behaviour for 1.2230 the name is always dropped, whatever the
				// closedness check decided.
				if (LegacyBehavior.IsLegacy(1.2230))
					name = null;

				// A null fill style is passed through untouched; the closed/open adjustments below
				// apply only when one was captured.
				FillStyle? realFillStyle = originalProperties.FillStyle;
				if (realFillStyle != null)
				{
					// If the body is no longer closed, use transparent.
					if (!isClosedBody && originalIsClosedBody)
						realFillStyle = FillStyle.Transparent;
					// If the body has become closed, and old fill style wasn't Opaque, use FromLayer.
					else if (isClosedBody && !originalIsClosedBody && originalProperties.FillStyle != FillStyle.Opaque)
						realFillStyle = FillStyle.FromLayer;
				}
				// The default body type is taken from the target body, not from the captured
				// properties.
				DesignBodyType originalBodyType = NominalBody.GetDefaultBodyType(nomBody);
				NominalBody.CreatePresentation(nomBody, originalBodyType, name, originalPropertiesLayer, originalProperties.Color, originalProperties.IsVisible, realFillStyle);

				// Set surface color
				if (originalSurfaceColor != null)
				{
					// The colour material is added on the master body's parent, so it reaches the
					// master rather than this occurrence.
					INominalBody master = nomBody.GetMaster();
					master.Parent.AddColorMaterial(master, originalSurfaceColor.ColorMaterial);
				}

				// Set Override material
				if (originalOverrideMaterial != null)
					nomBody.OverrideMaterial = originalOverrideMaterial;
			}
		}

		/// <summary>
		/// Applies properties captured from the constructor to the given nominal body.
		/// </summary>
		public void Apply(System.Collections.Generic.IEnumerable<INominalBody> nomBodies)
		{
			// Null or deleted bodies in the sequence are skipped by the single-body overload.
			foreach (INominalBody nomBody in nomBodies)
				Apply(nomBody);
		}

		/// <summary>
		/// Gets the override color that was captured from the given nominal body.
		/// </summary>
		public System.Drawing.Color? OverrideColor
		{
			get { return originalProperties.Color; }
		}
	}
}

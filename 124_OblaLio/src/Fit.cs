namespace OblaLio {
	using System;

  // Description of an ISO fit between a hole and a shaft.
	[Serializable]
  public partial struct Fit
	{
		/// <summary>
		/// An undefined fit. 
		/// </summary>
		public static readonly Fit Undefined = new Fit(LimitsAndFitsStandard.Undefined, SystemOfFits.Undefined, ToleranceClass.Undefined, ToleranceClass.Undefined);

		readonly LimitsAndFitsStandard standard;
	  readonly SystemOfFits systemOfFits;
	  readonly ToleranceClass hole;
	  readonly ToleranceClass shaft;
		readonly MethodOfDesignating methodOfDesignating;

		public Fit(LimitsAndFitsStandard standard, SystemOfFits systemOfFits, ToleranceClass hole, ToleranceClass shaft, MethodOfDesignating? methodOfDesignating = null) {
			this.standard = standard;
			this.systemOfFits = systemOfFits;
			this.hole = hole;
			this.shaft = shaft;

			// An omitted designation defaults to TableA, so Undefined carries TableA too.
			this.methodOfDesignating = (methodOfDesignating ?? MethodOfDesignating.TableA);
    }

    public Fit(Fit other,
			LimitsAndFitsStandard? standard = null,
			SystemOfFits? systemOfFits = null,
			ToleranceClass? hole = null,
			ToleranceClass? shaft = null,
			MethodOfDesignating? methodOfDesignating = null)
    {
			// Each null argument keeps the value from other, so new Fit(f, hole: h) changes only
			// the hole.
			this.standard = standard ?? other.standard;
			this.systemOfFits = systemOfFits ?? other.systemOfFits;
			this.hole = hole ?? other.hole;
			this.shaft = shaft ?? other.shaft;

			this.methodOfDesignating = (methodOfDesignating ?? other.methodOfDesignating) ;
    }

    /// <summary>
    /// Compares two fits for equality. 
    /// </summary>
    public bool Equals(Fit other) {
			return standard == other.standard
				&& systemOfFits == other.systemOfFits
				&& hole == other.hole
				&& shaft == other.shaft
				&& methodOfDesignating == other.methodOfDesignating;
		}

    /// <summary>
    /// Compares two fits for equality. 
    /// </summary>
    public override bool Equals(object obj)
    {
      // Null or any non-Fit object gives false.
      return (obj is Fit) && Equals((Fit)obj);
    }

		public static bool operator ==(Fit a, Fit b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(Fit a, Fit b)
		{
			return !(a==b);
		}

		/// <summary>
		/// The standard against which this fit was defined. <see cref="OblaLio.LimitsAndFitsStandard.Undefined"/> 
		/// indicates an undefined or custom-defined fit. 
		/// </summary>
		public LimitsAndFitsStandard Standard
		{
			get { return standard; }
		}

		/// <summary>
		/// The basic deviation system to which this fit belongs. 
		/// </summary>
		public SystemOfFits SystemOfFits {
			get { return systemOfFits; }
		}

		/// <summary>
		/// The hole tolerance for this fit. 
		/// </summary>
		public ToleranceClass Hole {
			get { return hole; }
		}

		/// <summary>
		/// The shaft tolerance for this fit. 
		/// </summary>
		public ToleranceClass Shaft {
			get { return shaft; }
		}

		/// <summary>
		/// Whether the hole/shaft tolerances are undefined (i.e. no fit).
		/// </summary>
		public bool IsUndefined {
			// With a known standard, a fit counts as defined when either class is defined; only
			// both classes undefined, or no standard, makes it undefined.
			get { return standard == LimitsAndFitsStandard.Undefined || (hole.IsUndefined && shaft.IsUndefined); }
		}

		/// <summary>
		/// Designation for this fit (e.g. <see cref="OblaLio.MethodOfDesignating.TableA" />) 
		/// </summary>
		public MethodOfDesignating MethodOfDesignating {
			get {
				// ASME fits always report Custom, whatever was stored; Equals still compares the
				// stored field, so two ASME fits that differ only there compare unequal.
				if(standard == LimitsAndFitsStandard.ASME)
					return MethodOfDesignating.Custom;

				return methodOfDesignating;
			}
		}


		/// <summary>
		/// Retrieves the explicit deviations for this fit, for the hole and shaft. 
		/// </summary>
		/// <param name="basicSize">
		/// The basic size, since the deviations are a function of the nominal size. 
		/// </param>
		/// <returns>
		/// True if explicit deviations have been retrieved. 
		/// </returns>
		public bool TryGetExplicitDeviations(double basicSize, out double? holeUpper, out double? holeLower, out double? shaftUpper, out double? shaftLower) {
			double ux, lx;

      // Cleared first so a class without explicit deviations leaves its pair null.
      holeUpper = holeLower = shaftLower = shaftUpper = null;

			if (hole.TryGetExplicitDeviations(basicSize, out ux, out lx)) {
				holeUpper = ux;
				holeLower = lx;
			}

			if (shaft.TryGetExplicitDeviations(basicSize, out ux, out lx)) {
				shaftUpper = ux;
				shaftLower = lx;
			}

			// True only when both sides succeeded; on false one side may still hold values while
			// the other stays null.
			return holeUpper.HasValue && shaftUpper.HasValue;
		}
	}

}

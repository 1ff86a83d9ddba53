/*
 * Declares nineteen enums and an IUnknown-based COM interface whose single method takes one
 * parameter of each. E_DistType lists the kinds. Each *Param enum numbers the parameters of one
 * kind, with NONE at -1. The two status enums put UNDEFINED at 0 and DEFINED last. Values cross to
 * native code as plain integers, so a member's position fixes its number: inserting or reordering
 * members shifts every implicit value after it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace Melmedex.Common.Interop.distenums
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("9cf4673f-9973-49a7-9ef1-459a7b223180")]
	public interface IDISTENUMSENUMS_DUMMY
	{
		/// <summary>
		/// Parameters come in the same order as the enums are declared in this file. As with any
		/// IUnknown interface, the method's vtable slot is fixed by its position, so members must
		/// not be reordered.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DUMMY_ENUM_REFERENCES(E_DistAttrStatus _BIDL_NAME_0000, E_DistAttrType _BIDL_NAME_0001, E_BoundType _BIDL_NAME_0002, E_DistTypeStatus _BIDL_NAME_0003, E_DistType _BIDL_NAME_0004, E_StdGaussParam _BIDL_NAME_0005, E_UnifParam _BIDL_NAME_0006, E_TriaParam _BIDL_NAME_0007, E_GaussParam _BIDL_NAME_0008, E_TruncGaussParam _BIDL_NAME_0009, E_LognormParam _BIDL_NAME_000a, E_ExpoParam _BIDL_NAME_000b, E_BetaParam _BIDL_NAME_000c, E_GammaParam _BIDL_NAME_000d, E_GumbelParam _BIDL_NAME_000e, E_WeibParam _BIDL_NAME_000f, E_StudTParam _BIDL_NAME_0010, E_FishFParam _BIDL_NAME_0011, E_BernParam _BIDL_NAME_0012);
	}

	public enum E_DistAttrStatus
	{
		DIST_ATTR_UNDEFINED,
		DIST_ATTR_INVALID_MUST_LT_ZERO,
		DIST_ATTR_INVALID_MUST_LE_ZERO,
		DIST_ATTR_INVALID_MUST_NE_ZERO,
		DIST_ATTR_INVALID_MUST_GE_ZERO,
		DIST_ATTR_INVALID_MUST_GT_ZERO,
		DIST_ATTR_INVALID_MUST_LT_ONE,
		DIST_ATTR_INVALID_TOO_LARGE,
		DIST_ATTR_DEFINED
	}

	/// <summary>
	/// Implicit values run 0 to 22 with NONE first, which are not the numbers the *Param enums use:
	/// DIST_ATTR_TYPE_MEAN is 4 while GAUSS_PARAM_MEAN is 0.
	/// </summary>
	public enum E_DistAttrType
	{
		DIST_ATTR_TYPE_NONE,
		DIST_ATTR_TYPE_LWRBND,
		DIST_ATTR_TYPE_UPRBND,
		DIST_ATTR_TYPE_RANGE,
		DIST_ATTR_TYPE_MEAN,
		DIST_ATTR_TYPE_STDDEV,
		DIST_ATTR_TYPE_PRCT,
		DIST_ATTR_TYPE_MAXLIKEVAL,
		DIST_ATTR_TYPE_LOGMEAN,
		DIST_ATTR_TYPE_LOGSTDDEV,
		DIST_ATTR_TYPE_EXPODECAY,
		DIST_ATTR_TYPE_BETASHAPER,
		DIST_ATTR_TYPE_BETASHAPET,
		DIST_ATTR_TYPE_GAMMADECAY,
		DIST_ATTR_TYPE_GAMMAEXPO,
		DIST_ATTR_TYPE_WEIBEXPO,
		DIST_ATTR_TYPE_WEIBCHAR,
		DIST_ATTR_TYPE_STUDTDOF,
		DIST_ATTR_TYPE_FISHFNUMDOF,
		DIST_ATTR_TYPE_FISHFDENDOF,
		DIST_ATTR_TYPE_MODE,
		DIST_ATTR_TYPE_GUMBELLOC,
		DIST_ATTR_TYPE_GUMBELSHAPE
	}

	/// <summary>
	/// Each value is a distinct power of two, so members can be OR-ed, e.g. BOUND_TYPE_LOWER |
	/// BOUND_TYPE_HARD = 96. There is no Flags attribute, so such a combination formats as its
	/// number.
	/// </summary>
	public enum E_BoundType
	{
		BOUND_TYPE_ABS = 1,
		BOUND_TYPE_CHECK = 2,
		BOUND_TYPE_DOE = 4,
		BOUND_TYPE_CHANGE = 8,
		BOUND_TYPE_PLOT = 16,
		BOUND_TYPE_HARD = 32,
		BOUND_TYPE_LOWER=64,
		BOUND_TYPE_UPPER=128
	}

	public enum E_DistTypeStatus
	{
		DIST_TYPE_UNDEFINED,
		DIST_TYPE_INVALID_BOUND_ORDER,
		DIST_TYPE_INVALID_PCTL_ORDER,
		DIST_TYPE_DEFINED
	}

	/// <summary>
	/// NONE is 0 and GUMBEL is 13. This order differs from that of the *Param enums below, where
	/// E_GumbelParam precedes E_WeibParam.
	/// </summary>
	public enum E_DistType
	{
		DIST_TYPE_NONE,
		DIST_TYPE_UNIF,
		DIST_TYPE_TRIA,
		DIST_TYPE_GAUSS,
		DIST_TYPE_TRUNCGAUSS,
		DIST_TYPE_LOGNORM,
		DIST_TYPE_EXPO,
		DIST_TYPE_BETA,
		DIST_TYPE_GAMMA,
		DIST_TYPE_WEIB,
		DIST_TYPE_STUDT,
		DIST_TYPE_FISHF,
		DIST_TYPE_BERN,
		DIST_TYPE_GUMBEL
	}

	/// <summary>
	/// NONE is -1, so the next member is 0 and the rest count up by one; e.g. E_TruncGaussParam
	/// gives MEAN 0, STDDEV 1, LWRBND 2, UPRBND 3.
	/// </summary>
	public enum E_StdGaussParam
	{
		STD_GAUSS_PARAM_NONE = -1,
		STD_GAUSS_PARAM_MEAN,
		STD_GAUSS_PARAM_STDDEV
	}

	public enum E_UnifParam
	{
		UNIF_PARAM_NONE = -1,
		UNIF_PARAM_LWRBND,
		UNIF_PARAM_UPRBND
	}

	public enum E_TriaParam
	{
		TRIA_PARAM_NONE = -1,
		TRIA_PARAM_LWRBND,
		TRIA_PARAM_MAXLIKEVAL,
		TRIA_PARAM_UPRBND
	}

	public enum E_GaussParam
	{
		GAUSS_PARAM_NONE = -1,
		GAUSS_PARAM_MEAN,
		GAUSS_PARAM_STDDEV
	}

	public enum E_TruncGaussParam
	{
		TRUNC_GAUSS_PARAM_NONE = -1,
		TRUNC_GAUSS_PARAM_MEAN,
		TRUNC_GAUSS_PARAM_STDDEV,
		TRUNC_GAUSS_PARAM_LWRBND,
		TRUNC_GAUSS_PARAM_UPRBND
	}

	public enum E_LognormParam
	{
		LOGNORM_PARAM_NONE = -1,
		LOGNORM_PARAM_LOG_MEAN,
		LOGNORM_PARAM_LOG_STDDEV
	}

	public enum E_ExpoParam
	{
		EXPO_PARAM_NONE = -1,
		EXPO_PARAM_DECAY,
		EXPO_PARAM_LWRBND
	}

	/// <summary>
	/// BETA_PARAM_BEG follows -1 and so is 0, the same value SHAPE_R sets explicitly. SHAPE_T,
	/// LWRBND and UPRBND then take 1, 2 and 3, and END is 4, equal to the number of parameters from
	/// BEG. Since two names share 0, formatting that value may print either.
	/// </summary>
	public enum E_BetaParam
	{
		BETA_PARAM_NONE = -1,
		BETA_PARAM_BEG,
		BETA_PARAM_SHAPE_R = 0,
		BETA_PARAM_SHAPE_T,
		BETA_PARAM_LWRBND,
		BETA_PARAM_UPRBND,
		BETA_PARAM_END
	}

	public enum E_GammaParam
	{
		GAMMA_PARAM_NONE = -1,
		GAMMA_PARAM_DECAY,
		GAMMA_PARAM_EXPO
	}

	public enum E_GumbelParam
	{
		GUMBEL_PARAM_NONE=-1,
		GUMBEL_PARAM_LOC,
		GUMBEL_PARAM_SHAPE
	}

	public enum E_WeibParam
	{
		WEIB_PARAM_NONE = -1,
		WEIB_PARAM_EXPO,
		WEIB_PARAM_CHAR, 
		WEIB_PARAM_LWRBND
	}

	public enum E_StudTParam
	{
		STUD_T_PARAM_NONE = -1,
		STUD_T_PARAM_SHAPE
	}

	public enum E_FishFParam
	{
		FISH_F_PARAM_NONE = -1,
		FISH_F_PARAM_NUMER,
		FISH_F_PARAM_DENOM
	}

	public enum E_BernParam
	{
		BERN_PARAM_NONE = -1,
		BERN_PARAM_PROB
	}
}

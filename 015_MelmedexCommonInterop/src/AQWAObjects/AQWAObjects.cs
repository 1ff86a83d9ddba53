/*
 * Declares integer enums, none marked Flags. Every member's value is written explicitly, so each
 * value stays fixed even if members are reordered.
 */
namespace Melmedex.Common.Interop.AQWAObjects {
	
	
	/// <summary>
	/// Values run from 0 to 27 without gaps, so they do not match the deck numbers in the names:
	/// KAQWADeck1 is 6 and KAQWADeck21 is 27.
	/// </summary>
	public enum AQWADeck {
		
		KAQWAComments = 0,
		
		KAQWADeck0 = 1,
		
		KAQWADeck0A = 2,
		
		KAQWADeck0B = 3,
		
		KAQWADeck0C = 4,
		
		KAQWADeck0D = 5,
		
		KAQWADeck1 = 6,
		
		KAQWADeck2 = 7,
		
		KAQWADeck3 = 8,
		
		KAQWADeck4 = 9,
		
		KAQWADeck5 = 10,
		
		KAQWADeck6 = 11,
		
		KAQWADeck7 = 12,
		
		KAQWADeck7SSTF = 13,
		
		KAQWADeck8 = 14,
		
		KAQWADeck9 = 15,
		
		KAQWADeck10 = 16,
		
		KAQWADeck11 = 17,
		
		KAQWADeck12 = 18,
		
		KAQWADeck13 = 19,
		
		KAQWADeck14 = 20,
		
		KAQWADeck14ECAT = 21,
		
		KAQWADeck14ECAH = 22,
		
		KAQWADeck15 = 23,
		
		KAQWADeck16 = 24,
		
		KAQWADeck17 = 25,
		
		KAQWADeck18 = 26,
		
		KAQWADeck21 = 27,
	}
	
	public enum AQWAPFAppliesToStructureType {
		
		AQWAPFCableOnly = 0,
		
		AQWAPFForceOnly = 1,
		
		AQWAPFEither = 2,
	}
	
	public enum AQWA_FDS_FreqRge {
		
		AQWA_FDS_FreqRge_All = 0,
		
		AQWA_FDS_FreqRge_LF = 1,
		
		AQWA_FDS_FreqRge_HF = 2,
	}
	
	/// <summary>
	/// These values are not sequential, so they cannot serve as array indexes or be iterated by
	/// incrementing.
	/// </summary>
	public enum AQWACellColor {
		
		kAQWACellWhite = 16777215,
		
		kAQWACellLtGrey = 14936041,
		
		kAQWACellYellow = 61695,
		
		kAQWACellPink = 11510015,
		
		kAQWACellBlue = 16711680,
		
		kAQWACellRed = 255,
		
		kAQWACellDkGrey = 13487565,
	}

	public enum AQWAMeshQuadTri {
		
		AQWAMeshQuadTri_Default = 0,
		
		AQWAMeshQuadTri_AllQuad = 1,
		
		AQWAMeshQuadTri_AllTri = 2,
	}
	
	/// <summary>
	/// The values start at 1, so default(AQWAUserObjectDetailType), which is 0, names no member.
	/// </summary>
	public enum AQWAUserObjectDetailType {
		
		AQWAUserObjectDetailTypeUInt = 1,
		
		AQWAUserObjectDetailTypeDOUBLE = 2,
		
		AQWAUserObjectDetailTypeSTRING = 3,
		
		AQWAUserObjectDetailINTSlider = 4,
		
		AQWAUserObjectDetailDOUBLESlider = 5,
		
		AQWAUserObjectDetailTypeInt = 6,
		
		AQWAUserObjectDetailTypeBOOL = 7,
		
		AQWAUserObjectDetailTypeFileBrowse = 8,
		
		AQWAUserObjectDetailTypeTreeCombo = 9,
		
		AQWAUserObjectDetailTypeGeomSelect = 10,
		
		AQWAUserObjectDetailTypeUserCombo = 11,
	}
}

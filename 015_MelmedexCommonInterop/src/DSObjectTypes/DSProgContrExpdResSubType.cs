/*
 * Solution subtypes 0 to 3: unknown, modal, harmonic and transient, with unknown as the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSProgContrExpdResSubType : int
	{	// Members:
		kProgContrExpdResSubType_Unknown = 0,
		kProgContrExpdResSubType_ModalSolution = 1,
		kProgContrExpdResSubType_HarmonicSolution = 2,
		kProgContrExpdResSubType_TransientSolution = 3
	}
}

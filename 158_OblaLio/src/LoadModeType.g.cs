using System;
namespace OblaLio {
	[Flags]
	public enum LoadModeType : int {
		FullLoad = 0,
		SkipPhysics = 1,
		GeometryOnly = 3,
		ClientLoad = 4,
		PartialBody = 8,
		Advanced = 16,
		// Loading a document again when a session resumes: a flag of its own, the next bit.
		on_resume = 32,
		Open = FullLoad,
	}
}

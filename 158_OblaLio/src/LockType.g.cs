namespace OblaLio {
	public enum LockType {
		Traversal = Read,
		// A soft update only reads the geometry (MainForm's hint text), under a timeout.
		SoftUpdate = Read,
		// The part structure (the skeleton) is only read while the current part is looked up (AddinWatchDog).
		Skeleton = Read,
		Read = 0,
		Write = 1,
		// An evaluation traversal only reads (the scene's grid extents).
		Evaluation = Read,
		// The document graph is only read while it is traversed (PartHelper gathers documents, a debug view reads an object).
		Graph = Read,
		// Held while a component's children are read and its selection set on insert (InsertFromFileCommand): a read
		// lock, which keeps feature execution (a writer) out.
		ExecuteFeatures = Read,
		// A lock tried for a time (the properties panel's update, with its timeout): a read lock.
		Try = Read,
	}
}

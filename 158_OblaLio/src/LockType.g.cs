namespace OblaLio {
	public enum LockType {
		Read = 0,
		Write = 1,
	}
}

/*
 * Usage counting through a counter, users that raise or lower their usages, and objects exposing a
 * counter.
 */
namespace OblaLio {
	public interface IUsageCount {
		int Count { get; }
		void Increment();
		void Decrement();
	}
	public interface IUsageCountUser {
		void IncrementUsages();
		void DecrementUsages();
	}
	public interface IUsageCounted {
		IUsageCount UsageCount { get; }
	}
}

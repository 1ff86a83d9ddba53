using OblaLio.Collections;

namespace OblaLio.Api.V9
{
	abstract class WrapperCreator<TSubject, TWrapper>
	{
		public abstract TWrapper CreateWrapper(TSubject subject);
	}

	/// <summary>
	/// Creators are held in a static manager shared by every factory instance with the same type
	/// arguments.
	/// </summary>
	class WrapperFactory<TSubject, TWrapper> where TSubject : class where TWrapper : class
	{
		private static readonly ExtensionManager<TSubject, WrapperCreator<TSubject, TWrapper>> manager =
			new ExtensionManager<TSubject, WrapperCreator<TSubject, TWrapper>>();
		public void AddCreator(WrapperCreator<TSubject, TWrapper> creator)
		{
			manager.AddExtension(creator);
		}

		/// <summary>
		/// Use <see cref="TryCreateWrapper"/> if this method returns null.
		/// </summary>
		public TWrapper CreateWrapper(TSubject subject)
		{
			TWrapper wrapper;
			if (TryCreateWrapper(subject, out wrapper))
				return wrapper;
			// Reaching this line means no creator exists for the subject, or the creator returned
			// null.
			throw new InternalErrorException();
		}

		/// <param name="subject">Can be null.</param>
		/// <param name="wrapper">Can be null even on success.</param>
		/// <returns>False if and only if the wrapper creation for the subject has not been implemented.</returns>
		public bool TryCreateWrapper(TSubject subject, out TWrapper wrapper)
		{
			if (subject == null)
			{
				wrapper = null;
				// A null subject counts as success with a null wrapper.
				return true;
			}

			var creator = manager.GetExtension(subject);
			if (creator == null)
				return TryGetHelper.Failed(out wrapper);

			wrapper = creator.CreateWrapper(subject);
			// A creator that returns null is reported as failure, even though the doc above says
			// success can return null.
			return wrapper != null;
		}
	}

	class ReusableWrapperFactory<TSubject, TWrapper> : WrapperFactory<TSubject, TWrapper> where TSubject : class where TWrapper : class
	{
		/// <summary>
		/// Subjects are held weakly so a cached wrapper does not keep its subject alive. The cache
		/// compacts only when entries are added.
		/// </summary>
		private readonly WeakDictionary<TSubject, TWrapper>
			subjectToWrapper = new WeakDictionary<TSubject, TWrapper>(Collections.CompactionPolicy.CompactOnlyOnAdd, 100);

		/// <summary>
		/// Use <see cref="AddWrapper"/> if this method returns null.
		/// </summary>
		public new TWrapper CreateWrapper(TSubject subject)
		{
			if (subject == null)
				return null;

			// The lock makes concurrent lookups for one subject return the same wrapper.
			lock (subjectToWrapper)
			{
				return subjectToWrapper.DemandValue(subject, input => base.CreateWrapper(subject));
			}
		}

		public void AddWrapper(TSubject subject, TWrapper wrapper)
		{
			// Like CreateWrapper this runs under the lock.
			lock (subjectToWrapper)
			{
				subjectToWrapper.Add(subject, wrapper);
			}
		}
	}
}

using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// A dimension that shows the values of one evaluation (a spot weld, a beam, a thread, a broken-out
	/// section), a field a value. The evaluation it was made for is kept; its master, while it is not
	/// deleted, is the native evaluation that Update reads and the value setters change.
	/// </summary>
	internal abstract class EvaluationUIDimension<T> : MultiFieldUIDimension where T : class, IEvaluation
	{
		private readonly T definingEvaluation;

		protected EvaluationUIDimension(T definingEvaluation, UIObject parent, IUIDimensionGeometry geometry)
			: base(parent, geometry)
		{
			this.definingEvaluation = definingEvaluation;
		}

		/// <summary>
		/// The evaluation the dimension was made for.
		/// </summary>
		public T DefiningEvaluation
		{
			get { return definingEvaluation; }
		}

		/// <summary>
		/// The master of the defining evaluation, or null once it is deleted.
		/// </summary>
		public T NativeEvaluation
		{
			get
			{
				if (definingEvaluation == null || definingEvaluation.IsDeleted)
					return null;
				T master = Occurrence.GetMaster(definingEvaluation);
				if (master == null || master.IsDeleted)
					return null;
				return master;
			}
		}

		/// <summary>
		/// Lays the dimension out again from the native evaluation; nothing changes while there is none.
		/// </summary>
		public void Updated()
		{
			T nativeEval = NativeEvaluation;
			if (nativeEval != null)
				Update(nativeEval);
		}

		/// <summary>
		/// Derived dimensions set their geometry and target point here; false when the evaluation
		/// cannot be shown.
		/// </summary>
		protected virtual bool Update(T nativeEval)
		{
			return nativeEval != null && !nativeEval.IsDeleted;
		}
	}
}

namespace OblaLio.Api.V13.Modeler
{
	/// <summary>
	/// A connected collection of edges that bound a face: the wrapper of a modeler loop, made and
	/// unwrapped as <see cref="Body"/> is.
	/// </summary>
	public class Loop : Base
	{
		#region Wrapper Creator
		[Extension(typeof(OblaLio.Modeler.ILoop))]
		internal class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
			{
				return new Loop((OblaLio.Modeler.ILoop)subject);
			}
		}
		#endregion

		internal Loop(OblaLio.Modeler.ILoop subject)
			: base(subject)
		{
		}

		/// <summary>
		/// A null wrapper gives null; a loop that has been deleted throws, naming the argument.
		/// </summary>
		internal static OblaLio.Modeler.ILoop Unwrap(string argName, Loop wrapper)
		{
			if (wrapper == null)
				return null;
			var subject = (OblaLio.Modeler.ILoop)wrapper.RawSubject;
			if (subject.IsDeleted)
				throw Argument.ObjectIsNotDeletedViolation(argName);
			return subject;
		}
	}
}

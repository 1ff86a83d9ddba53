using System.Linq;

namespace OblaLio.Api.V13
{
	/// <summary>
	/// An object representing a handle.
	/// </summary>
	public class Handle : Base, IDeletable
	{
		private readonly InnerTool tool;

		internal Handle(InnerTool tool, UserInterface.IAddInHandle subject) : base(subject)
		{
			this.tool = tool;
		}

		/// <summary>
		/// Reads the subject without the deletion check; IsDeleted uses it so that testing for
		/// deletion cannot throw.
		/// </summary>
		private UserInterface.IAddInHandle RawSubject
		{
			get { return (UserInterface.IAddInHandle)base.RawSubject; }
		}

		internal UserInterface.IAddInHandle Subject
		{
			get
			{
				// Any use after deletion throws instead of handing out a disposed subject.
				if (this.IsDeleted)
					throw Argument.ObjectIsNotDeletedViolation("this");
				return this.RawSubject;
			}
		}

		/// <summary>
		/// Deletes the handle.
		/// </summary>
		public void Delete()
		{
			// Runs on the main thread with write access; Subject throws inside the delegate if the
			// handle is already deleted.
			RemoteObject.Execute
				(RemoteObject.Access.PermittedWrite,
				RemoteObject.UseThread.Main,
				delegate
				{
					this.tool.InteractionTool.DeleteHandle(this.Subject);
				});
		}


		/// <summary>
		/// Gets a value indicating whether this <see cref="Handle"/> instance has been deleted.
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				// Readable from any thread; this assumes the subject always derives from
				// OblaLio.Disposable, or the cast throws.
				return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
					delegate { return ((OblaLio.Disposable)this.RawSubject).IsDisposed; });
			}
		}
	}
}

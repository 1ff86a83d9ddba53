using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23
{
	/// <summary>This class provides details about a body created by the Enclosure feature.</summary>
	public class EnclosureAspect : DesignBodyAspect
	{
		/// <summary>
		/// Returns null rather than throwing when the body has no enclosure aspect.
		/// </summary>
		internal static EnclosureAspect GetAspect(INominalBody subject)
		{
			OblaLio.IEnclosureBodyAspect aspect;
			if (!EnclosureBodyHelper.TryGetEnclosureAspect(subject, out aspect))
				return null;
			return new EnclosureAspect(subject);
		}
		private EnclosureAspect(INominalBody subject) : base(subject)
		{ }

		/// <summary>The body, which must be an enclosure body.</summary>
		internal new INominalBody Subject
		{
			get
			{
				// Checked on every access, so a body that stops being an enclosure makes later
				// calls throw InvalidOperationException.
				if (!EnclosureBodyHelper.IsEnclosureBody((OblaLio.IDesignBody)base.Subject))
					throw new System.InvalidOperationException("The body is not an enclosure body.");
				else
					return base.Subject;
			}
		}

		/// <summary>The bodies from which this body was computed.</summary>
		public System.Collections.Generic.ICollection<IDesignBody> SourceBodies
		{
			get
			{
				OblaLio.IEnclosureBodyAspect aspect;
				// An empty collection is returned when the aspect cannot be read.
				if (!EnclosureBodyHelper.TryGetEnclosureAspect(Subject, out aspect))
					return Collections.EmptyCollection<IDesignBody>.Default;
				return DesignBodyGeneral.Wrap(aspect.ContributingBodies);
			}
		}

		/// <summary>Updates the body according to new inputs.</summary>
		public void Update()
		{
			// Runs on the main thread because the regeneration goes through a command against the
			// active window.
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate()
			{
				OblaLio.IEnclosureBodyAspect aspect;
				if (!EnclosureBodyHelper.TryGetEnclosureAspect(Subject, out aspect))
					throw new System.InvalidOperationException("An error occurred while getting source bodies.");
				// Passing null for the type and cushion leaves those settings to the command.
				ExecuteCommand(new OblaLio.Commands.RegenerateEnclosureCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, aspect, (EnclosureType?)null, (IEnclosureCushion)null));
			});
		}
	}
}

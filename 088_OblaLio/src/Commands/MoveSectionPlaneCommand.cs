using System;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	/// <summary>
	/// Moves the section plane by the provided offset amount
	/// </summary>
	[Command(ModifiesDocument = false)]
	public sealed class MoveSectionPlaneCommand : WindowCommand, ICommand
	{
		/// <summary>
		/// Stored at construction and never changed, so replaying the command repeats the same
		/// offset.
		/// </summary>
		private readonly Double sectionPlaneOffset;

		/// <summary>
		/// Move the section plane, by the provided offset amount
		/// </summary>
		/// <param name="window">The window where the section plane is shown.</param>
		/// <param name="sectionPlaneOffset">The amount to move the section plane in the section normal (positive z) direction.</param>
		/// <returns>true, if the section plane was successfully moved.</returns>
		public static bool Execute(IInteractionWindow window, double sectionPlaneOffset)
		{
			MoveSectionPlaneCommand command = new MoveSectionPlaneCommand(window, sectionPlaneOffset);
			return OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
		}

		public MoveSectionPlaneCommand(IInteractionWindow window, Double sectionPlaneOffset): base(window)
		{
			this.sectionPlaneOffset = sectionPlaneOffset;
		}

		/// <summary>
		/// Gets the name for the <see cref="MoveSectionPlaneCommand"/>.
		/// </summary>
		public string Name
		{
			get
			{
				return Properties.Resources.MoveSectionPlaneCommandName;
			}
		}

		/// <summary>
		/// Sets up any state needed before the command can be applied.
		/// </summary>
		/// <remarks>
		/// During this method, check to see that the command can be applied.
		/// If the command cannot be applied, throw a <see cref="CommandException"/>.
		/// </remarks>
		public void Prepare()
		{
		}

		/// <summary>
		/// Applies the actions of the <see cref="MoveSectionPlaneCommand"/>.
		/// </summary>
		public void Apply()
		{
			// The current section site must exist here, since its plane and parent are read
			// without a null check.
			ISectionPlane oldSectionSite = Window.GetSectionSite();
			IInteractionWindow window = this.Window;
			// The plane is shifted along its own normal, so a negative offset moves it backwards;
			// for example DirZ (0,0,1) and offset 2.5 translate it by (0,0,2.5).
			IPlane newPlane = oldSectionSite.Plane.CreateTransformedCopy(Matrix.CreateTranslation(oldSectionSite.Plane.DirZ * sectionPlaneOffset));
			// A new section site is built on the same parent rather than editing the old one, so
			// only the plane changes.
			window.SetSectionSite(SectionPlane.Create(oldSectionSite.Parent, newPlane));
			// The model view is redrawn only after the new site is set, so the scene shows the
			// moved plane.
			window.UpdateScenes(UpdateSceneType.ModelView);
		}

		/// <summary>
		/// Completes the execution of the <see cref="MoveSectionPlaneCommand"/>.
		/// </summary>
		public void Complete()
		{
		}

		/// <summary>
		/// Performs the work of the <see cref="MoveSectionPlaneCommand"/> after the command has run.
		/// </summary>
		/// <param name="succeeded">true if the command succeeded, and false if an exception was thrown.</param>
		public void Finally(bool succeeded)
		{
		}
	}
}

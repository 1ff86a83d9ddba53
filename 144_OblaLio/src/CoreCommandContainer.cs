/*
 * Hosts the handlers for the UI commands. It forwards the active tool, root context, document,
 * interaction windows and contexts from a DesignManager, and exposes the main form's structure
 * view. It also keeps an UpdateInfo object that is replaced each time the command manager begins
 * an update pass, so Update handlers can read shared state through the UpdateInfo property.
 */
namespace OblaLio
{
	using Component = System.ComponentModel.Component;
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Collections.Generic;
	using OblaLio.AddInLibrary;
	using OblaLio.Commands;
	using OblaLio.Core;
	using OblaLio.Geometry;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;

	public partial class CoreCommandContainer : Component
	{
		#region Fields

		private UpdateInfo updateInfo;
		private IContainer components;
		#endregion

		#region Command Update

		/// <summary>
		/// Returns null when no main form instance exists, so callers must check the result before
		/// using it.
		/// </summary>
		internal OblaLio.UserInterface.StructureViewPanel StructureView
		{
			get
			{
				if (MainForm.Instance == null) return null;
				return MainForm.Instance.StructureView;
			}
		}


		/// <summary>
		/// If no update pass has started yet, this creates an UpdateInfo from a null predecessor.
		/// Otherwise it returns the object built by the latest BeginUpdate.
		/// </summary>
		internal UpdateInfo UpdateInfo
		{
			get
			{
				if (updateInfo == null)
					updateInfo = new UpdateInfo(updateInfo);
				return updateInfo;
			}
		}

		/// <summary>
		/// Each update pass builds a fresh UpdateInfo that receives the previous one, and handlers
		/// in that pass all get this same object until the next pass.
		/// </summary>
		internal void uiCommandManager1_BeginUpdate(object sender, EventArgs e)
		{
			updateInfo = new UpdateInfo(updateInfo);
		}

		#endregion
		
		#region Design Manager

        /// <summary>
        /// All the active-state members below delegate straight to this manager and keep no copy of
        /// their results.
        /// </summary>
        private readonly DesignManager designManager;

        private IInteractionTool ActiveTool
        {
            get { return designManager.ActiveTool; }
        }

        private IRootContext ActiveRootContext
        {
            get { return designManager.ActiveRootContext; }
        }

        private IDocument ActiveDocument
        {
            get { return designManager.ActiveDocument; }
        }

        private TInteractionContext GetActiveContext<TInteractionContext>() where TInteractionContext : class, IInteractionContext
        {
            return designManager.GetActiveContext<TInteractionContext>();
        }

        private bool HasInteractionContext<TInteractionContext>() where TInteractionContext : class, IInteractionContext
        {
            return designManager.HasInteractionContext<TInteractionContext>();
        }

        private bool IsValidDesignContext()
        {
            return designManager.IsValidDesignContext();
        }

        private IEnumerable<IInteractionWindow> InteractionWindows
        {
            get { return designManager.InteractionWindows; }
        }


        #endregion

		#region Debugging

		/// <summary>
		/// The Conditional attribute removes calls to this empty method from builds without the
		/// DEBUG symbol.
		/// </summary>
		[Conditional("DEBUG")]
		public static void CommandShouldNotBeEnabled()
		{
		}

		#endregion

		/// <summary>
		/// Owned components are released only when disposing is true, following the standard
		/// dispose pattern.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

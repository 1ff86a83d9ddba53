/*
 * Adds a ribbon mode for MAPDL physics setup that is gated by an incubator option. A toggle
 * command flips a private flag, and the update handlers of the context tab group and the physics
 * definition tab read that flag to show or hide them. Closing the tab clears the flag, redraws the
 * active window's scenes, returns to the Prepare ribbon tab and records the definition tab as
 * hidden in the user's customized ribbon tabs.
 */
namespace OblaLio
{
	using System;
	using Core;
	using Properties;
	using Ribbon;
	using SessionCore;
	using UICommands;
	using UserInterface;
	
	internal class MelmedexMapdlModule : BaseModule
	{
		bool showMapdl = false;

        /// <summary>
        /// Returns null instead of a module when the MelmedexMapdlSolver incubator option is off,
        /// so callers must handle a missing module.
        /// </summary>
        static public MelmedexMapdlModule TryCreate(Core.DesignManager designManager, CoreCommandContainer commandContainer)
        {
            if (IncubatorOptions.MelmedexMapdlSolver == false)
                return null;

            return new MelmedexMapdlModule(designManager, commandContainer);
        }
        public MelmedexMapdlModule(Core.DesignManager designManager, CoreCommandContainer commandContainer)
            : base(designManager, commandContainer)
        {
            AddUICommands();
        }

        public override string RibbonXml
        {
            get { return Properties.Resources.MelmedexMapdlSolver; }
        }

        void AddUICommands()
        {
            if (IncubatorOptions.MelmedexMapdlSolver == false)
                return;

            //Temporary commands
            UICommandHelper.SetCommandHandlers(UICommandHelper.CreateTemporaryCommand("Mapdl.ContextTabGroup", "Physics", null, null, null), null, MapdlContextTabGroup_Update);
            // The toggle command gets both execute and update handlers. The tab and group commands
            // around it only get update handlers that mirror ShowMapdl, and the plain group
            // commands get none.
            UICommandHelper.SetCommandHandlers(UICommandHelper.CreateTemporaryCommand("Mapdl.PhysicsMode", "Physics", ImageResources.AmiMesh, null, null), MapdlPhysicsMode_Execute, MapdlPhysicsMode_Update);
            UICommandHelper.SetCommandHandlers(UICommandHelper.CreateTemporaryCommand("Mapdl.PhysicsDefinitionTab", "Physics Definition", null, null, null), null, MapdlPhysicsDefinitionTab_Update);
            UICommandHelper.CreateTemporaryCommand("Mapdl.PhysicsOptionsGroup", "Physics Options");
            UICommandHelper.CreateTemporaryCommand("Mapdl.BoundaryConditionsGroup", "Boundary Conditions");
            UICommandHelper.CreateTemporaryCommand("Mapdl.InterfaceConditionsGroup", "Interface Conditions");
            UICommandHelper.CreateTemporaryCommand("Mapdl.SolverOptionsGroup", "Solver Options");
           
			//Ribbon Group 
			UICommandHelper.CreateTemporaryCommand("Mapdl.CloseMapdlTabRibbonGroup", "Close");

			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateTemporaryCommand("Mapdl.CloseTab", "Close Mapdl Tab", ImageResources.EndRibbonBar32, "Close this tab and return to the Prepare tab", null), MapdlCloseTab_Execute, MapdlCloseTab_Update);		

			Session.Current.CommandCompleted += Current_CommandCompleted;
        }

        private void Current_CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            if (IncubatorOptions.MelmedexMapdlSolver == false)
                return;

            var command = Session.Current.CommittedCommand;
            return;
        }

        bool ShowMapdl
        {
            get { return showMapdl; }
            set { showMapdl = value; }
        }

        void MapdlPhysicsMode_Execute(object sender, UICommandEventArgs e)
        {
            // Each execution flips the flag. Turning it off returns without touching the ribbon,
            // so the tabs hide on their next update rather than here.
            ShowMapdl = !ShowMapdl;
            if (ShowMapdl == false) return;

            var physics = UICommandManager.Instance.GetUICommand("Mapdl.PhysicsDefinitionTab");
            physics.Visible = true;
            RibbonManager.Instance.ActivateRibbonTab(physics, true, false, false);
        }

        void MapdlPhysicsMode_Update(object sender, EventArgs e)
        {
            UICommand physics = (UICommand)sender;
            // Keeps the toggle's checked state in step with the flag, whether it was changed here
            // or by the close command.
            physics.Checked = ShowMapdl;
        }      

        void MapdlContextTabGroup_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Visible = ShowMapdl;
        }

        void MapdlPhysicsDefinitionTab_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Visible = ShowMapdl;
        }       

        void MapdlCloseTab_Execute(object sender, EventArgs e)
        {
            // Clearing the flag first makes the update handlers hide the context group and the
            // definition tab; scenes are then redrawn only if a window is active.
            ShowMapdl = false;

            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                window.UpdateScenes();
            }

            RibbonManager.Instance.ActivateRibbonTab(UICommandManager.Instance.GetUICommand("CaePrepareRibbonTab"), true, false, false);

            UICommand command = UICommandManager.Instance.GetUICommand("Mapdl.PhysicsDefinitionTab");
            // Removing any existing entry first keeps Add from meeting a key that is already
            // present; the value stored is the string form of false.
            if (UserSettings.Default.CustomizedRibbonTabs.ContainsKey(command.CommandName))
                UserSettings.Default.CustomizedRibbonTabs.Remove(command.CommandName);
            UserSettings.Default.CustomizedRibbonTabs.Add(command.CommandName, bool.FalseString);
        }

        void MapdlCloseTab_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Visible = true;
        }
    }

}

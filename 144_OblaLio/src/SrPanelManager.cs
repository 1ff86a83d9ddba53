/*
 * Creates the four special-results floating panels once and shows, hides and pins them by enum.
 * Initialize builds each panel, runs its own Initialize and adds it to the list in a fixed order,
 * then hooks the active-window change. The list is exposed so each Floating can check whether
 * another panel is visible before re-showing itself. Changing the active interaction window hides
 * and unpins every panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Forms;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class SrPanelManager
    {
        private List<Floating> floatingPanels = new List<Floating>();
        private MainForm mainForm;

        private SrSetupFloating setupPanel;
        private StructureTreeFloating structureTreePanel;
        private PowerSelectionFloating powerSelectionPanel;
        private GroupsFloating groupsPanel;

        /// <summary>
        /// Must be called once before any other member, since GetPanel, ShowPanel and HideAll read
        /// the fields and the list filled here.
        /// </summary>
        public void Initialize(MainForm mainForm)
        {
            this.mainForm = mainForm;

            // Setup

            setupPanel = new SrSetupFloating(mainForm);
            setupPanel.Initialize();

            floatingPanels.Add(setupPanel);

            // Structure Tree

            structureTreePanel = new StructureTreeFloating(mainForm);
            structureTreePanel.Initialize();

            floatingPanels.Add(structureTreePanel);

            // Power Selection

            powerSelectionPanel = new PowerSelectionFloating(mainForm);
            powerSelectionPanel.Initialize();

            floatingPanels.Add(powerSelectionPanel);


            // Groups

            groupsPanel = new GroupsFloating(mainForm);
            groupsPanel.Initialize();

            floatingPanels.Add(groupsPanel);

            // Setup generic events
            InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
            mainForm.Resize += mainForm_Resize;
            mainForm.Move += mainForm_Move;
        }

        /// <summary>
        /// Returns the live list itself, not a copy, so callers see and can change the panels it
        /// holds.
        /// </summary>
        public List<Floating> SrFloatingPanels
        {
            get
            {
                return floatingPanels;
            }           
        }

        private void mainForm_Move(object sender, EventArgs e)
        {
        }

        private void mainForm_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pins are cleared along with hiding, so a Floating's mouse-move handler will not show
        /// these panels again.
        /// </summary>
        internal void HideAll()
        {
            foreach (var floating in floatingPanels)
            {
                floating.Pinned = false;
                floating.Hide();
            }
        }

        public Floating GetPanel(SpecialResultsPanels panelEnum)
        {
            switch (panelEnum)
            {
                case SpecialResultsPanels.Setup:
                    return (Floating)setupPanel;
                case SpecialResultsPanels.Structure:
                    return (Floating)structureTreePanel;
                case SpecialResultsPanels.PowerSelect:
                    return (Floating)powerSelectionPanel;
                case SpecialResultsPanels.Groups:
                    return (Floating)groupsPanel;
                // An unknown enum value yields null, and ShowPanel then matches no panel and
                // changes nothing.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only the requested panel is touched; the others keep their visibility and pins. Showing
        /// places the panel and restores its opacity before applying the pin, while hiding always
        /// unpins it.
        /// </summary>
        public void ShowPanel(SpecialResultsPanels panelEnum, bool show = true, bool pin = false)
        {
            Floating panelToOpen = GetPanel(panelEnum);

            foreach (var floating in floatingPanels)
            {
                if (floating.Equals(panelToOpen))
                {
                    if (show)
                    {
                        floating.ShowPanel();
                        floating.Pinned = pin;
                    }
                    else
                    {
                        floating.Hide();
                        floating.Pinned = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when the window really changed, and then hides and unpins every panel at once.
        /// </summary>
        void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            if (!e.WindowChanged)
                return;

            //Hide all windows if we change active windows
            HideAll();
        }
    }
}

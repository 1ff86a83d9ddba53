/*
 * Keeps the ribbon's shared-topology color and thickness controls in step with user settings, and
 * redraws the graphics when they change. Each color Picked method stores a System.Drawing.Color in
 * UserSettings.Default, then asks every window in GraphicsSceneContext.HostWindows to update its
 * scenes in GraphicsMode. Each color Changed method looks up a ribbon command by its string key,
 * redraws one of the static swatch images in the new color, sets that image on the command, and
 * passes the color to any ColorButton the command hosts. The thickness methods follow the same
 * split but choose between the Thin16 and Thick16 images, and their Picked forms redraw through
 * UpdateAllScenes.
 */
namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using OblaLio.Properties;
    using OblaLio.UserInterface;
    using OblaLio.Commands;
    using Geometry;
    using OblaLio.UICommands;

    public partial class CoreCommandContainer : Component
    {
        // Image Manage for shared topo colors
        static private Image sharedFaceColorImage;
        /// <summary>
        /// The swatch images are static, so every CoreCommandContainer instance shares one image
        /// per setting. No field is assigned in this file: each is passed to
        /// UpdateSharedTopoColorImage and then set as its command's Image, so a command gets the
        /// same object back after every color change.
        /// </summary>
        static private Image freeBeamColorImage;
        static private Image onePointBeamColorImage;
        static private Image twoPointBeamColorImage;
        static private Image sharedDoubleEdgeColorImage;
        static private Image sharedTripleEdgeColorImage;
        static private Image sharedMultipleEdgeColorImage;
        static private Image freeSingleEdgeColorImage;
        static private Image freeDoubleEdgeColorImage;

        // ColorButton delegates for self-color picked state updates

        /// <summary>
        /// Shared face color event.
        /// </summary>
        /// <param name="color">Will be the color selected.</param>
        private static void SharedFacesColorPicked(System.Drawing.Color color)
        {
            // This method is static because it touches only UserSettings.Default and
            // GraphicsSceneContext. The setting is written before the loop, so the new value is
            // already stored when each host window is asked to redraw.
            UserSettings.Default.SharedFaceColor = color;
            foreach (IHostWindow hostWindow in GraphicsSceneContext.HostWindows)
            {
                // A window list with no entries means nothing is redrawn, but the setting is still
                // kept.
                hostWindow.UpdateScenes(UpdateSceneType.GraphicsMode, false, false);
            }
        }

        /// <summary>
        /// Refreshes the ShareTopoSharedFaceColor command from a ColorValue, which is cast to
        /// System.Drawing.Color at each use. If the key finds no command, the null check skips the
        /// whole refresh, so both the image and the buttons keep their old color.
        /// </summary>
        private void OnSharedFaceColorChanged(ColorValue color)
        {
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoSharedFaceColor");
            if (command != null)
            {
                // The swatch is redrawn before it is assigned, so the command never receives it in
                // its old color.
                UpdateSharedTopoColorImage(sharedFaceColorImage, (System.Drawing.Color)color);
                command.Image = sharedFaceColorImage;
                // A command can host several components. Only those that are ColorButton get the
                // new color, and any other kind is skipped without error.
                foreach (System.ComponentModel.IComponent button in command.Components)
                {
                    if (button is ColorButton colorButton)
                        colorButton.SetCurrentColor((System.Drawing.Color)color, true);
                }
            }
        }

        /// <summary>
        /// Shared double edge color event.
        /// </summary>
        /// <param name="color">Will be the color selected.</param>
        private void SharedDoubleEdgeColorPicked(System.Drawing.Color color)
        {
            // This follows the same order as the face handler: the double-edge color is stored
            // first, then every host window redraws.
            UserSettings.Default.DoubleSharedEdgeColor = color;
            foreach (IHostWindow hostWindow in GraphicsSceneContext.HostWindows)
            {
                hostWindow.UpdateScenes(UpdateSceneType.GraphicsMode, false, false);
            }
        }

        private void OnSharedDoubleEdgeColorChanged(ColorValue color)
        {
            // The key must match the command's registered name exactly. A key that finds no
            // command leaves the image and the buttons unchanged.
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoSharedDoubleEdgeColor");
            if (command != null)
            {
                UpdateSharedTopoColorImage(sharedDoubleEdgeColorImage, (System.Drawing.Color)color);
                command.Image = sharedDoubleEdgeColorImage;
                foreach (System.ComponentModel.IComponent button in command.Components)
                {
                    if (button is ColorButton colorButton)
                        colorButton.SetCurrentColor((System.Drawing.Color)color, true);
                }
            }
        }

        /// <summary>
        /// Shared Triple edge colo event.
        /// </summary>
        /// <param name="color">Will be the color selected.</param>
        private void SharedTripleEdgesColorPicked(System.Drawing.Color color)
        {
            // The triple-edge color goes to TripleSharedEdgeColor, and the redraw then covers all
            // host windows.
            UserSettings.Default.TripleSharedEdgeColor = color;
            foreach (IHostWindow hostWindow in GraphicsSceneContext.HostWindows)
            {
                hostWindow.UpdateScenes(UpdateSceneType.GraphicsMode, false, false);
            }
        }

        private void OnSharedTripleEdgeColorChanged(ColorValue color)
        {
            // Only the key and the swatch field differ from the double-edge handler, so a change
            // to one of these handlers should be copied to its siblings.
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoSharedTripleEdgeColor");
            if (command != null)
            {
                UpdateSharedTopoColorImage(sharedTripleEdgeColorImage, (System.Drawing.Color)color);
                command.Image = sharedTripleEdgeColorImage;
                foreach (System.ComponentModel.IComponent button in command.Components)
                {
                    if (button is ColorButton colorButton)
                        colorButton.SetCurrentColor((System.Drawing.Color)color, true);
                }
            }
        }

        /// <summary>
        /// Shared multi edge colo event.
        /// </summary>
        /// <param name="color">Will be the color selected.</param>
        private void SharedMultiEdgesColorPicked(System.Drawing.Color color)
        {
            // The multi-edge color goes to MultiSharedEdgeColor.
            UserSettings.Default.MultiSharedEdgeColor = color;
            foreach (IHostWindow hostWindow in GraphicsSceneContext.HostWindows)
            {
                hostWindow.UpdateScenes(UpdateSceneType.GraphicsMode, false, false);
            }
        }

        private void OnSharedMultiEdgeColorChanged(ColorValue color)
        {
            // This key spells out Multiple, while the matching thickness key below uses Multi.
            // Each string must match its own registration.
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoSharedMultipleEdgeColor");
            if (command != null)
            {
                UpdateSharedTopoColorImage(sharedMultipleEdgeColorImage, (System.Drawing.Color)color);
                command.Image = sharedMultipleEdgeColorImage;
                foreach (System.ComponentModel.IComponent button in command.Components)
                {
                    if (button is ColorButton colorButton)
                        colorButton.SetCurrentColor((System.Drawing.Color)color, true);
                }
            }
        }

        /// <summary>
        /// Free beam color event.
        /// </summary>
        /// <param name="color">Will be the color selected.</param>
        private void FreeBeamsColorPicked(System.Drawing.Color color)
        {
            // Free beams store their color under FreeBeamCurveColor.
            UserSettings.Default.FreeBeamCurveColor = color;
            foreach (IHostWindow hostWindow in GraphicsSceneContext.HostWindows)
            {
                hostWindow.UpdateScenes(UpdateSceneType.GraphicsMode, false, false);
            }
        }

        private void OnFreeBeamCurveColorChanged(ColorValue color)
        {
            // This updates the ShareTopoFreeBeamColor command and the freeBeamColorImage swatch.
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoFreeBeamColor");
            if (command != null)
            {
                UpdateSharedTopoColorImage(freeBeamColorImage, (System.Drawing.Color)color);
                command.Image = freeBeamColorImage;
                foreach (System.ComponentModel.IComponent button in command.Components)
                {
                    if (button is ColorButton colorButton)
                        colorButton.SetCurrentColor((System.Drawing.Color)color, true);
                }
            }
        }

        /// <summary>
        /// Beam color event.
        /// </summary>
        /// <param name="color">Will be the color selected.</param>
        private void OnePointBeamsColorPicked(System.Drawing.Color color)
        {
            // One-point beams use the OnePointBeamCurveColor setting.
            UserSettings.Default.OnePointBeamCurveColor = color;
            foreach (IHostWindow hostWindow in GraphicsSceneContext.HostWindows)
            {
                hostWindow.UpdateScenes(UpdateSceneType.GraphicsMode, false, false);
            }
        }

        private void OnOnePointBeamCurveColorChanged(ColorValue color)
        {
            // The steps are the same as for every other color command: look up, null check, redraw
            // the swatch, assign it, then sync the ColorButtons.
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoOnePointBeamColor");
            if (command != null)
            {
                UpdateSharedTopoColorImage(onePointBeamColorImage, (System.Drawing.Color)color);
                command.Image = onePointBeamColorImage;
                foreach (System.ComponentModel.IComponent button in command.Components)
                {
                    if (button is ColorButton colorButton)
                        colorButton.SetCurrentColor((System.Drawing.Color)color, true);
                }
            }
        }

        /// <summary>
        /// Two point beam color event.
        /// </summary>
        /// <param name="color">Will be the color selected.</param>
        private void TwoPointBeamsColorPicked(System.Drawing.Color color)
        {
            // Two-point beams use the TwoPointBeamCurveColor setting.
            UserSettings.Default.TwoPointBeamCurveColor = color;
            foreach (IHostWindow hostWindow in GraphicsSceneContext.HostWindows)
            {
                hostWindow.UpdateScenes(UpdateSceneType.GraphicsMode, false, false);
            }
        }

        private void OnTwoPointBeamCurveColorChanged(ColorValue color)
        {
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoTwoPointBeamColor");
            if (command != null)
            {
                UpdateSharedTopoColorImage(twoPointBeamColorImage, (System.Drawing.Color)color);
                command.Image = twoPointBeamColorImage;
                foreach (System.ComponentModel.IComponent button in command.Components)
                {
                    if (button is ColorButton colorButton)
                        colorButton.SetCurrentColor((System.Drawing.Color)color, true);
                }
            }
        }

        /// <summary>
        /// Free Single edge color event.
        /// </summary>
        /// <param name="color">Will be the color selected.</param>
        private void FreeSingleEdgesColorPicked(System.Drawing.Color color)
        {
            // The free single edge color is stored under LaminarEdgeColor, not under a setting
            // named after free single edges. Code that reads this color back must use that
            // setting.
            UserSettings.Default.LaminarEdgeColor = color;
            foreach (IHostWindow hostWindow in GraphicsSceneContext.HostWindows)
            {
                hostWindow.UpdateScenes(UpdateSceneType.GraphicsMode, false, false);
            }
        }

        private void OnFreeSingleEdgesColorChanged(ColorValue color)
        {
            // Updates the ShareTopoFreeSingleEdgeColor command and its swatch.
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoFreeSingleEdgeColor");
            if (command != null)
            {
                UpdateSharedTopoColorImage(freeSingleEdgeColorImage, (System.Drawing.Color)color);
                command.Image = freeSingleEdgeColorImage;
                foreach (System.ComponentModel.IComponent button in command.Components)
                {
                    if (button is ColorButton colorButton)
                        colorButton.SetCurrentColor((System.Drawing.Color)color, true);
                }
            }
        }

        /// <summary>
        /// Free Double edge color event.
        /// </summary>
        /// <param name="color">Will be the color selected.</param>
        private void FreeDoubleEdgesColorPicked(System.Drawing.Color color)
        {
            // The free double edge color is stored under NotSharedEdgeColor.
            UserSettings.Default.NotSharedEdgeColor = color;
            foreach (IHostWindow hostWindow in GraphicsSceneContext.HostWindows)
            {
                hostWindow.UpdateScenes(UpdateSceneType.GraphicsMode, false, false);
            }
        }
        private void OnFreeDoubleEdgesColorChanged(ColorValue color)
        {
            // Updates the ShareTopoFreeDoubleEdgeColor command and its swatch.
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoFreeDoubleEdgeColor");
            if (command != null)
            {
                UpdateSharedTopoColorImage(freeDoubleEdgeColorImage, (System.Drawing.Color)color);
                command.Image = freeDoubleEdgeColorImage;
                foreach (System.ComponentModel.IComponent button in command.Components)
                {
                    if (button is ColorButton colorButton)
                        colorButton.SetCurrentColor((System.Drawing.Color)color, true);
                }
            }
        }

        // Show edges with small or large thickness.

        /// <summary>
        /// Sets the thickness of the shared double edges.
        /// </summary>
        /// <param name="thickness">Value with type "Small or Large".</param>
        private void OnSharedDoubleEdgeThicknessPicked(SharedEdgeThickenss thickness)
        {
            // The thickness is stored first, then shown on the ribbon icon, then drawn. Unlike
            // OnSharedDoubleEdgeThicknessChanged, this method has no null check, so the
            // ShareTopoSharedDoubleEdgeThickness command must be registered before it runs, or the
            // Image assignment throws NullReferenceException.
            UserSettings.Default.SharedDoubleEdgeThickness = thickness;
            // Only Thin selects Thin16. Thick, and any other value of the enum, selects Thick16.
            var tmp = thickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
            Image tempImg = tmp;
            UICommandManager.Instance.GetUICommand("ShareTopoSharedDoubleEdgeThickness").Image = tempImg;
            // UpdateAllScenes redraws design windows taken from InteractionWindow.AllWindows. That
            // is a different list from GraphicsSceneContext.HostWindows, which the color handlers
            // use.
            UpdateAllScenes();
        }

        /// <summary>
        /// Sets only the icon from a thickness value. It writes no setting and triggers no redraw,
        /// so calling it cannot change what is drawn.
        /// </summary>
        private void OnSharedDoubleEdgeThicknessChanged(SharedEdgeThickenss thickness)
        {
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoSharedDoubleEdgeThickness");
            if (command != null)
            {
                var tmp = thickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
                // The Thin16-or-Thick16 choice here must stay the same as in the Picked method, or
                // the icon would depend on which path set it.
                command.Image = tmp;
            }
        }

        /// <summary>
        /// Triple edges store their thickness under SharedTripleEdgeThickness. The command lookup
        /// has no null check, like the double-edge method.
        /// </summary>
        private void OnSharedTripleEdgeThicknessPicked(SharedEdgeThickenss thickness)
        {
            UserSettings.Default.SharedTripleEdgeThickness = thickness;
            var tmp = thickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
            Image tempImg = tmp;
            UICommandManager.Instance.GetUICommand("ShareTopoSharedTripleEdgeThickness").Image = tempImg;
            UpdateAllScenes();
        }

        private void OnSharedTripleEdgeThicknessChanged(SharedEdgeThickenss thickness)
        {
            // The key here must be the same string as in OnSharedTripleEdgeThicknessPicked, or the
            // two paths would update different commands.
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoSharedTripleEdgeThickness");
            if (command != null)
            {
                var tmp = thickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
                command.Image = tmp;
            }
        }

        /// <summary>
        /// Multiple shared edges store their thickness under SharedMultipleEdgeThickness.
        /// </summary>
        private void OnSharedMultiEdgeThicknessPicked(SharedEdgeThickenss thickness)
        {
            UserSettings.Default.SharedMultipleEdgeThickness = thickness;
            var tmp = thickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
            Image tempImg = tmp;
            // This uses the Multi spelling of the key, which OnSharedMultipleEdgeThicknessChanged
            // also uses.
            UICommandManager.Instance.GetUICommand("ShareTopoSharedMultiEdgeThickness").Image = tempImg;
            UpdateAllScenes();
        }

        private void OnSharedMultipleEdgeThicknessChanged(SharedEdgeThickenss thickness)
        {
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoSharedMultiEdgeThickness");
            if (command != null)
            {
                var tmp = thickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
                command.Image = tmp;
            }
        }

        /// <summary>
        /// Sets the thickness of the free single edges.
        /// </summary>
        /// <param name="thickness">Value with type "Small or Large".</param>
        private void OnFreeSingleEdgeThicknessPicked(SharedEdgeThickenss thickness)
        {
            // Free single edges store their thickness under NotSharedSingleEdgeThickness. The
            // command key uses the FreeSingle wording instead.
            UserSettings.Default.NotSharedSingleEdgeThickness = thickness;
            var tmp = thickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
            Image tempImg = tmp;
            UICommandManager.Instance.GetUICommand("ShareTopoFreeSingleEdgeThickness").Image = tempImg;
            UpdateAllScenes();
        }

        /// <summary>
        /// The method is named after the NotShared setting, but it updates the
        /// ShareTopoFreeSingleEdgeThickness command.
        /// </summary>
        private void OnNotSharedSingleEdgeThicknessChanged(SharedEdgeThickenss thickness)
        {
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoFreeSingleEdgeThickness");
            if (command != null)
            {
                var tmp = thickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
                command.Image = tmp;
            }
        }

        /// <summary>
        /// Sets the thickness of the free double edges.
        /// </summary>
        /// <param name="thickness">Value with type "Small or Large".</param>
        private void OnFreeDoubleEdgeThicknessPicked(SharedEdgeThickenss thickness)
        {
            // Free double edges store their thickness under NotSharedDoubleEdgeThickness. The
            // command must already exist, because the result of GetUICommand is used without a
            // check.
            UserSettings.Default.NotSharedDoubleEdgeThickness = thickness;
            var tmp = thickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
            Image tempImg = tmp;
            UICommandManager.Instance.GetUICommand("ShareTopoFreeDoubleEdgeThickness").Image = tempImg;
            UpdateAllScenes();
        }

        /// <summary>
        /// Updates only the ShareTopoFreeDoubleEdgeThickness icon, using the same Thin rule as the
        /// other thickness handlers.
        /// </summary>
        private void OnNotSharedDoubleEdgeThicknessChanged(SharedEdgeThickenss thickness)
        {
            UICommand command = UICommandManager.Instance.GetUICommand("ShareTopoFreeDoubleEdgeThickness");
            if (command != null)
            {
                var tmp = thickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
                command.Image = tmp;
            }
        }

        /// <summary>
        /// Redraws in GraphicsMode only the interaction windows that are DesignWindow, and skips
        /// every other kind. This relies on each DesignWindow also being an IHostWindow; otherwise
        /// the cast throws InvalidCastException.
        /// </summary>
        private static void UpdateAllScenes()
        {
            foreach (IInteractionWindow d in InteractionWindow.AllWindows)
            {
                if (d is DesignWindow)
                    ((IHostWindow)d).UpdateScenes(UpdateSceneType.GraphicsMode, false, false);
            }
        }
    }
}

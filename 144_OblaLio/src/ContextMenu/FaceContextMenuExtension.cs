using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.ContextMenu
{
    /// <summary>
    /// The face menu: in the main menu, the component and face items. These items are shared with the body, hole table and sheet metal menus; each
    /// insert uses and advances the caller's index, so the items keep the caller's order.
    /// </summary>
    [Extension(typeof(INominalFace))]
    internal class FaceContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            INominalFace face = e.Target as INominalFace;
            if (face == null)
                return;

            int index = 0;
            if (e.MenuInfo.Id == MenuId.Main)
            {
                AddComponentMenuItems(e, ref index);
                if (InteractionWindow.ActiveWindow is DesignWindow)
                {
                    AddFaceMenuItems(e, ref index);
                }
            }
        }

        /// <summary>
        /// Place in component, and create separate components while that command is enabled (as the
        /// structure tree's body node offers them).
        /// </summary>
        public static void AddComponentMenuItems(MenuEventArgs e, ref int index)
        {
            e.InsertMenuItem(index++, "PlaceInComponent");
            if (UICommandManager.Instance.IsUICommandEnabled("CreateSeparateComponents", true))
            {
                e.InsertMenuItem(index++, "CreateSeparateComponents");
            }
        }

        /// <summary>
        /// The face visibility submenu (invert face visibility, show all faces), after a separator,
        /// when the target's body has hidden faces in the active window; nothing otherwise.
        /// </summary>
        public static void AddFaceMenuItems(MenuEventArgs e, ref int index)
        {
            IDesignBody body = e.Target as IDesignBody;
            IEvaluation target = e.Target as IEvaluation;
            if (body == null && target != null)
            {
                body = target.GetParent<IDesignBody>();
            }

            IHostWindow window = InteractionWindow.ActiveWindow as IHostWindow;
            if (body == null || window == null)
            {
                return;
            }

            if (GraphicsSceneContext.HasHiddenFaces(body, window))
            {
                e.InsertMenuSeparator(index++);
                e.InsertSubMenu(index++, UICommandHelper.MakeSubMenu("FaceSubMenu", "InverseFaceVisibility", "ShowAllFaces"));
            }
        }
    }
}

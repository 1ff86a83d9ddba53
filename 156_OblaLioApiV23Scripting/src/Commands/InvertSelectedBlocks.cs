using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using IBlockVolume = OblaLio.IBlockVolume;
    //! <parameterdoc name="blocksVolumes">The block vertices to perform the invert. Only BlockVolume are heeded.</parameterdoc>
    //! <command sketchtoolresourceid="Bmp.InvertSelectedBlocks" img="synergy://Commands/sk_opt_SC_INVERT_BLOCK" caption="InvertSelectedBlocks" path="Blocking>BlockModification">
    //!     <icons>
    //!         <icon path="synergy://Commands/sk_opt_SC_INVERT_BLOCK/Large"   img="synergy://Icons/FriendlyCore.SkInvertBlock/21x21" width="21" height="21" />
    //!         <icon path="synergy://Commands/sk_opt_SC_INVERT_BLOCK/Small"   img="synergy://Icons/FriendlyCore.SkInvertBlock/10x10" width="10" height="10" />
    //!         <icon path="synergy://Commands/sk_opt_SC_INVERT_BLOCK/Badge"   img="synergy://Icons/FriendlyCore.SkInvertBlock/16x16" width="16" height="16" />
    //!         <icon path="synergy://Commands/sk_opt_SC_INVERT_BLOCK/Toolbar" img="synergy://Icons/FriendlyCore.SkInvertBlock/16x16" width="16" height="16" />
    //!     </icons>
    //! </command>
    public class InvertSelectedBlocks
    {
        //! <parameter>blocksVolumes</parameter>
        //! <parameter copy="CommandInfo"/>
        //! <feature feature="TBU_API_COMMANDS" apiVersion="23.1">
        //! <returns type="InvertSelectedBlocks Result"/>
        //! </feature>
        //! <feature feature="V232_API_COMMANDS_SELECTIONPARAMS" legacyFeatureToSuppress="TBU_API_COMMANDS" apiVersion="23.2">
        //! <returns type="InvertSelectedBlocks Result"/>
        //! </feature>
        //! <feature feature="V241_API_COMMANDS_INVERTSELECTEDBLOCKS">
        //! <returns type="InvertSelectedBlocks Result"/>
        //! </feature>
        [SelectionValidationAttribute2("InvertSelectedBlocks", "blocksVolumes", SelectionType.All, 0)]
        public static InvertSelectedBlocksResult Execute(ISelection blocksVolumes, ICommandInfo info = null)
        {
            // Only IBlockVolume items are kept, as the parameter doc says; other selected types
            // are discarded, and an empty list is still forwarded.
            List<IBlockVolume> blocksVolumesList = blocksVolumes.GetEvaluations().OfType<IBlockVolume>().ToList();

            // A temporary info is created only when the caller supplied none.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The filtered volume list and the info go to the initializer, which does the
            // inversion.
            var cmd = new InvertSelectedBlocksCommandInitializer(InteractionWindow.ActiveWindow, blocksVolumesList, info);

            // The same info is returned so the script can read what the command recorded.
            return new InvertSelectedBlocksResult(cmd.Execute(), info);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using IBlockVertex = OblaLio.IBlockVertex;
    //! <parameterdoc name="blockVertices">The block vertices to perform the split.</parameterdoc>
    //! <command sketchtoolresourceid="Bmp.SplitBlock" img="synergy://Commands/sk_opt_SC_SPLIT_BLOCK" caption="SplitBlockFace" path="Blocking>BlockModification">
    //!     <icons>
    //!         <icon path="synergy://Commands/sk_opt_SC_SPLIT_BLOCK/Large"   img="synergy://Icons/FriendlyCore.SkSplitBlockFace/21x21" width="21" height="21" />
    //!         <icon path="synergy://Commands/sk_opt_SC_SPLIT_BLOCK/Small"   img="synergy://Icons/FriendlyCore.SkSplitBlockFace/10x10" width="10" height="10" />
    //!         <icon path="synergy://Commands/sk_opt_SC_SPLIT_BLOCK/Badge"   img="synergy://Icons/FriendlyCore.SkSplitBlockFace/16x16" width="16" height="16" />
    //!         <icon path="synergy://Commands/sk_opt_SC_SPLIT_BLOCK/Toolbar" img="synergy://Icons/FriendlyCore.SkSplitBlockFace/16x16" width="16" height="16" />
    //!     </icons>
    //! </command>
    public class SplitBlockFace
    {
        //! <parameter>blockVertices</parameter>
        //! <parameter copy="CommandInfo"/>
        //! <feature feature="TBU_API_COMMANDS" apiVersion="23.1">
        //! <returns type="SplitBlockFace Result"/>
        //! </feature>
        //! <feature feature="V232_API_COMMANDS_SELECTIONPARAMS" legacyFeatureToSuppress="TBU_API_COMMANDS" apiVersion="23.2">
        //! <returns type="SplitBlockFace Result"/>
        //! </feature>
        //! <feature feature="V241_API_COMMANDS_SPLITBLOCKFACE">
        //! <returns type="SplitBlockFace Result"/>
        //! </feature>
        [SelectionValidationAttribute2("SplitBlockFace", "blockVertices", SelectionType.All, 0)]
        public static SplitBlockFaceResult Execute(ISelection blockVertices, ICommandInfo info = null)
        {
            // Only IBlockVertex items in the selection are kept; other selected objects are
            // dropped silently. An empty list is passed on unchanged, as nothing here checks how
            // many vertices remain.
            List<IBlockVertex> blockVertexList = blockVertices.GetEvaluations().OfType<IBlockVertex>().ToList();

            // A temporary info is used when the script passes none, so the result always carries
            // one.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The vertex list is handed to the initializer in the order the selection evaluates.
            var cmd = new SplitBlockFaceCommandInitializer(InteractionWindow.ActiveWindow, blockVertexList, info);

            // The result wraps the command outcome together with the info that received any
            // created objects.
            return new SplitBlockFaceResult(cmd.Execute(), info);
        }
    }
}

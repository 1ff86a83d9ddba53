/*
 * Shows a block face as a leaf node in the structure tree: it can have no children, and
 * GetChildren returns a collection holding only the face itself.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio {
    [NodeHelperType(typeof(IBlockFace))]
    [TargetInfo(typeof(object))]
    class BlockFaceNode : EvaluationNode<IBlockFace> {
        public BlockFaceNode(StructureTreeView treeView, IBlockFace obj)
            : base(treeView, obj) {
        }

        public override ICollection<IEvaluation> GetChildren() {
            return CollectionHelper.Collection<IEvaluation>(this.Evaluation);
        }

        public override bool CanHaveChildren{
            get{ return false;}
        }
 
    }
}

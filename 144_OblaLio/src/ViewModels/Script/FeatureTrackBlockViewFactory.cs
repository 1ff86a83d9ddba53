/*
 * Creates feature-track blocks paired with their view models and registers each pair with the
 * manager's block tracker. Most creators share one sequence: take a moniker id from a running
 * counter, build the view model, get an unused block name from the tracker, create the block,
 * register the pair, set the block's script, then run `CompleteInitialize`. If setting the script
 * fails or initialization returns false, the pair is unregistered and false is returned. The
 * shorter overloads forward to the longer ones with the injected manager. `OnOpen` moves the
 * counter past the ids already present, so blocks created after a load get new ids.
 */
using System.Linq;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Commands.FeatureTracking.Context;
using OblaLio.Scripting;

namespace OblaLio.ViewModels.Script
{
    public class FeatureTrackBlockViewFactory: IFeatureTrackViewFactory
    {
        private readonly IOblaLioFeatureTrackManger _manager;
        /// <summary>
        /// Next moniker id for ordinary blocks; each creator post-increments it. The start block
        /// uses the fixed id 0 and the parameter-start block uses -1, so neither advances it.
        /// </summary>
        private long _currentId = 1;
        public FeatureTrackBlockViewFactory(IOblaLioFeatureTrackManger manager)
        {
            _manager = manager;
        }

        /// <summary>
        /// The regex matches "return" at the start of the trimmed script or after a non-word
        /// character, and only when whitespace follows it. For example, "y = 2\nreturn y" is routed
        /// to a method block, while "returned = 1" is not. When viewOnly is set, the script always
        /// becomes a tool block.
        /// </summary>
        public bool TryCreateToolBlock(string script, string name, bool viewOnly, bool forceDouble, out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            // A script containing a return statement is created as a method block
            if (System.Text.RegularExpressions.Regex.Match(script.Trim(), @"(^|\W)return\s").Success && !viewOnly)
            {
                return TryCreateMethodBlock(script, name, false, forceDouble, out model, out block);
            }
            return TryCreateToolBlock(script, _manager, viewOnly, out model, out block);
        }

        public bool TryCreateScriptBlock(string script, string description, out IFeatureTrackBlockViewBase model,
            out IBlockBase block, bool recorded = true, string baseName = "B")
        {
            return TryCreateScriptBlock(script, description, _manager, recorded, out model, out block,
                baseName);
        }

        public bool TryCreateVariableBlock(string script, string name, out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            return TryCreateVariableBlock(script, name, _manager, out model, out block);
        }

        public bool TryCreateMethodBlock(string script, string name, bool viewOnly, bool forceDouble, out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            return TryCreateMethodBlock(script, name, viewOnly, _manager, forceDouble, out model, out block);
        }

        public bool TryCreateParameterBlock(string script, string title, out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            return TryCreateParameterBlock(script, title, _manager, out model, out block);
        }

        public bool TryCreateStartBlock(out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            // The start block always gets moniker id 0 and does not consume a counter value.
            var moniker = new FeatureTrackBlockViewMoniker(0);
            var viewModel = new FeatureTrackStartBlockViewModel(_manager, moniker);
            model = viewModel;
            var blockname = "B";
            blockname = _manager.Context.BlockTracker.GetFreeName(blockname);
            block = FeatureTrackBlockFactory.Instance.CreateStartBlock(viewModel.ViewMoniker.GetScriptMoniker(), blockname);
            // The pair is registered before the script is set, so every failure path below must
            // call `RemoveBlock` again.
            _manager.Context.BlockTracker.AddBlock(viewModel, block);
            // A placeholder "pass" script is set with the recorded flag off. Only the result of
            // this call decides whether initialization runs.
            if (block.__TrySetScript("pass", false, false,_manager.Context))
            {
                var res = viewModel.CompleteInitialize();
                if (!res)
                {
                    _manager.Context.BlockTracker.RemoveBlock(viewModel);
                }
                return res;
            }
            _manager.Context.BlockTracker.RemoveBlock(viewModel);
            return false;
        }

        public bool TryCreateSketchBlock(out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            var moniker = new FeatureTrackBlockViewMoniker(_currentId++);
            var viewModel = new FeatureTrackSketchBlockViewModel(_manager, moniker);
            model = viewModel;
            // The image key and title are assigned before `CompleteInitialize` runs.
            viewModel.ImageKey = "GridIconWithPen";
            viewModel.Title = "Sketch";
            var blockname = "B";
            blockname = _manager.Context.BlockTracker.GetFreeName(blockname);
            block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(viewModel.ViewMoniker.GetScriptMoniker(), blockname);
            _manager.Context.BlockTracker.AddBlock(viewModel, block);
            if (block.__TrySetScript("pass", false, false,_manager.Context))
            {
                var res = viewModel.CompleteInitialize();
                if (!res)
                {
                    _manager.Context.BlockTracker.RemoveBlock(viewModel);
                }
                return res;
            }
            _manager.Context.BlockTracker.RemoveBlock(viewModel);
            return false;
        }

        public bool TryCreateToolboxGroupBlock(string description, out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            var moniker = new FeatureTrackBlockViewMoniker(_currentId++);
            var viewModel = new FeatureTrackToolboxGroupBlockViewModel(_manager, moniker);
            model = viewModel;
            var blockname = "B";
            blockname = _manager.Context.BlockTracker.GetFreeName(blockname);
            block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(viewModel.ViewMoniker.GetScriptMoniker(), blockname);
            _manager.Context.BlockTracker.AddBlock(viewModel, block);
            if (block.__TrySetScript("pass", false, false,_manager.Context))
            {
                var res = viewModel.CompleteInitialize();
                // The title is assigned after `CompleteInitialize` here and is set even when
                // initialization fails. The group block below assigns its title before
                // initializing.
                viewModel.Title = description;
                if (!res)
                {
                    _manager.Context.BlockTracker.RemoveBlock(viewModel);
                }
                return res;
            }
            _manager.Context.BlockTracker.RemoveBlock(viewModel);
            return false;
        }

        public bool TryCreateGroupBlock(string description, out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            var moniker = new FeatureTrackBlockViewMoniker(_currentId++);
            var viewModel = new FeatureTrackGroupBlockViewModel(_manager, moniker, false);
            model = viewModel;
            viewModel.ImageKey = "GraphNodesIcon";
            var blockname = "B";
            blockname = _manager.Context.BlockTracker.GetFreeName(blockname);
            block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(viewModel.ViewMoniker.GetScriptMoniker(), blockname);
            _manager.Context.BlockTracker.AddBlock(viewModel, block);
            if (block.__TrySetScript("pass", false, false, _manager.Context))
            {
                viewModel.Title = description;
                var res = viewModel.CompleteInitialize();
                if (!res)
                {
                    _manager.Context.BlockTracker.RemoveBlock(viewModel);
                }
                return res;
            }
            _manager.Context.BlockTracker.RemoveBlock(viewModel);
            return false;
        }

        /// <summary>
        /// Scans blocks reachable forward from the start block and takes the largest moniker id. A
        /// block whose moniker is not an `IFeatureTrackBlockViewMoniker` counts as 0. For example,
        /// ids 0, 3 and 7 set the counter to 8.
        /// </summary>
        public void OnOpen()
        {
            var id = _manager.StartBlock.GetForwardFlattened(false, false, true)
                .OfType<IFeatureTrackBlockViewBase>()
                .Max(b => (b.Moniker as IFeatureTrackBlockViewMoniker)?.Id ?? 0);
            // The parameter chain is scanned only when the parameter start has a following block.
            // That scan passes false as the third flag, where the start-block scan passes true.
            if (_manager.StartParameter.NextBlock != null)
            {
                var id2 = _manager.StartParameter.GetForwardFlattened(false, false, false)
                    .OfType<IFeatureTrackBlockViewBase>()
                    .Max(b => (b.Moniker as IFeatureTrackBlockViewMoniker)?.Id ?? 0);
                id = System.Math.Max(id, id2);
            }

            _currentId = id + 1;
        }

        public bool TryCreateParameterStartBlock(out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            // The parameter-start block uses the fixed id -1. Its block comes from the view model
            // itself, no script is set, and the method always returns true.
            var moniker = new FeatureTrackBlockViewMoniker(-1);
            var viewModel = new FeatureTrackParameterStartBlockViewModel(_manager, moniker);
            model = viewModel;
            block = viewModel.Block;
            _manager.Context.BlockTracker.AddBlock(viewModel, viewModel.Block);
            return true;
        }

        public bool TryCreateToolBlock(string script, IOblaLioFeatureTrackManger manager, bool viewOnly, out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            var moniker = new FeatureTrackBlockViewMoniker(_currentId++);
            var viewModel = new FeatureTrackToolBlockViewModel(manager, moniker, viewOnly);
            model = viewModel;
            var blockname = "B";
            // The name is reserved through the injected `_manager`, while registration and script
            // setting use the `manager` argument.
            blockname = _manager.Context.BlockTracker.GetFreeName(blockname);
            block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(viewModel.ViewMoniker.GetScriptMoniker(), blockname);
            manager.Context.BlockTracker.AddBlock(viewModel, block);
            // Tool blocks set the caller's script with the recorded flag off.
            if (block.__TrySetScript(script, false, true,manager.Context))
            {
                var res = viewModel.CompleteInitialize();
                if (!res)
                {
                    manager.Context.BlockTracker.RemoveBlock(viewModel);
                }
                return res;
            }
            manager.Context.BlockTracker.RemoveBlock(viewModel);
            return false;
        }

        public bool TryCreateScriptBlock(string script, string description, IOblaLioFeatureTrackManger manager, bool recorded, out IFeatureTrackBlockViewBase model, out IBlockBase block, string baseName = "B")
        {
            var moniker = new FeatureTrackBlockViewMoniker(_currentId++);
            // The view model's third argument is true only when `baseName` ends with "_S1".
            var viewModel = new FeatureTrackRecordedBlockViewModel(manager, moniker, baseName.EndsWith("_S1"));
            model = viewModel;
            var blockname = baseName;
            blockname = _manager.Context.BlockTracker.GetFreeName(blockname);
            block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(viewModel.ViewMoniker.GetScriptMoniker(), blockname);
            manager.Context.BlockTracker.AddBlock(viewModel, block);
            // The caller's recorded flag is passed straight through to the script set.
            if (block.__TrySetScript(script, recorded, true, manager.Context))
            {
                viewModel.Title = description;
                var res = viewModel.CompleteInitialize();
                if (!res)
                {
                    manager.Context.BlockTracker.RemoveBlock(viewModel);
                }
                return res;
            }
            manager.Context.BlockTracker.RemoveBlock(viewModel);
            return false;
        }

        public bool TryCreateVariableBlock(string script, string name, IOblaLioFeatureTrackManger manager, out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            var moniker = new FeatureTrackBlockViewMoniker(_currentId++);
            var viewModel = new FeatureTrackVariableBlockViewModel(manager, moniker);
            model = viewModel;
            block = null;
            // The script is parsed by the session's scripting environment. Any parse error returns
            // false with `block` still null.
            var root = OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.ParseScript(script);
            if (root == null || root.GetErrors().Count > 0) return false;
            var node = root.GetExpression(1);
            var exp = node as TypeDerivationContracts.Expressions.IExpression;
            // For a single plain assignment, the target becomes the name and the right-hand side
            // becomes the expression. A tuple assignment or a dotted target returns false.
            if (node is PythonDerivationContracts.Expressions.IAssignmentStatement assignment)
            {
                if (assignment.Names.Count != 1 || assignment.DottedNames.Count != 0) return false;
                name = assignment.Names[0];
                exp = assignment.Right;
            }
            // A lowercase name expression supplies the block name with its first letter
            // capitalized. For example, "x = width" gives "Width", while "x = 3" falls through to
            // `ConvertToTitleName("x")` and gives "X1". Either name then passes through
            // `GetFreeName`.
            if (exp is PythonDerivationContracts.Expressions.INameExpression nameExpression && !string.IsNullOrEmpty(nameExpression.Name) && char.IsLower(nameExpression.Name[0]))
            {
                name = _manager.Context.BlockTracker.GetFreeName(char.ToUpper(nameExpression.Name[0]).ToString() + nameExpression.Name.Substring(1));
            }
            else
            {
                name = _manager.Context.BlockTracker.GetFreeName(ConvertToTitleName(name));
            }


            // When node 1 is neither an expression nor an assignment, false is returned here,
            // after the name has been computed.
            if (exp == null) return false;
            block = FeatureTrackBlockFactory.Instance.CreateVariableBlock(viewModel.ViewMoniker.GetScriptMoniker(), name);
            manager.Context.BlockTracker.AddBlock(viewModel, block);
            // Only the expression text becomes the block's script, not the whole assignment. For
            // example, "x = 3" stores "3".
            if (block.__TrySetScript(exp.Text, true, true,manager.Context))
            {
                var res = viewModel.CompleteInitialize();
                if (!res)
                {
                    manager.Context.BlockTracker.RemoveBlock(viewModel);
                }
                return res;
            }
            manager.Context.BlockTracker.RemoveBlock(viewModel);
            return false;
        }

        /// <summary>
        /// Normalizes a base name. Null or empty becomes "Variable1", the first character is
        /// uppercased, and "1" is appended unless the name already ends in a digit. For example,
        /// "length" becomes "Length1" and "area2" becomes "Area2".
        /// </summary>
        private string ConvertToTitleName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                name = "Variable1";
            }

            if (!char.IsUpper(name.First()))
            {
                name = char.ToUpper(name.First()).ToString() + name.Substring(1);
            }
            if (!char.IsDigit(name.Last()))
            {
                return name + "1";
            }
            return name;
        }

        public bool TryCreateMethodBlock(string script, string baseName, bool viewOnly, IOblaLioFeatureTrackManger manager, bool forceDouble, out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            var moniker = new FeatureTrackBlockViewMoniker(_currentId++);
            var viewModel = new FeatureTrackMethodBlockViewModel(manager, moniker, viewOnly);
            model = viewModel;
            var blockname = ConvertToTitleName(baseName);
            blockname = _manager.Context.BlockTracker.GetFreeName(blockname);
            var methBlock = FeatureTrackBlockFactory.Instance.CreateMethodBlock(viewModel.ViewMoniker.GetScriptMoniker(), blockname);
            // `__ForceDouble` is set before the block is registered and before its script is set.
            methBlock.__ForceDouble = forceDouble;
            block = methBlock;
            manager.Context.BlockTracker.AddBlock(viewModel, block);
            if (block.__TrySetScript(script, true, true,manager.Context))
            {
                var res = viewModel.CompleteInitialize();
                if (!res)
                {
                    manager.Context.BlockTracker.RemoveBlock(viewModel);
                }
                return res;
            }
            manager.Context.BlockTracker.RemoveBlock(viewModel);
            return false;
        }

        public bool TryCreateParameterBlock(string script, string title, IOblaLioFeatureTrackManger manager, out IFeatureTrackBlockViewBase model, out IBlockBase block)
        {
            var moniker = new FeatureTrackBlockViewMoniker(_currentId++);
            var viewModel = new FeatureTrackParameterBlockViewModel(manager, moniker);
            model = viewModel;
            var blockname = "P";
            block = null;
            // Parameter blocks use the base name "P". A free name is requested even when the
            // script turns out to be empty.
            blockname = _manager.Context.BlockTracker.GetFreeName(blockname);
            // An empty or null script returns false with `block` left null and nothing registered.
            if (string.IsNullOrEmpty(script))
            {
                return false;
            }
            block = FeatureTrackBlockFactory.Instance.CreateParameterBlock(viewModel.ViewMoniker.GetScriptMoniker(), blockname);
            viewModel.Title = title;
            manager.Context.BlockTracker.AddBlock(viewModel, block);
            if (block.__TrySetScript(script, true, true,manager.Context))
            {
                var res = viewModel.CompleteInitialize();
                if (!res)
                {
                    manager.Context.BlockTracker.RemoveBlock(viewModel);
                }
                return res;
            }
            manager.Context.BlockTracker.RemoveBlock(viewModel);
            return false;
        }
    }
}

/*
 * Walks an IronPython syntax tree and builds from it a parallel tree of derivation nodes, plus a
 * tree of scopes. Each Walk override creates one node whose parent is CurrentNode, then walks the
 * AST children inside an ExpressionSwap so they attach beneath that node. Block constructs
 * (classes, functions, lambdas, comprehensions, conditional expressions and if/for/while/try/with)
 * also push a fresh scope through ScopeSwap. Disposing a swap links the new node or scope to the
 * previous one and restores the previous one. Nearly every override returns false so the base
 * walker does not visit the children a second time, and most overrides begin with a cancellation
 * check that throws rather than returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using IronPythonTypeDerivationEngine.Expressions;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Namespace;
using ScriptFoundation.Source;
using TypeDerivationContracts.Exceptions;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using AST = IronPython.Compiler.Ast;
using BackQuoteExpression = IronPythonTypeDerivationEngine.Expressions.BackQuoteExpression;
using CallExpression = IronPythonTypeDerivationEngine.Expressions.CallExpression;
using ConditionalExpression = IronPythonTypeDerivationEngine.Expressions.ConditionalExpression;
using ConstantExpression = IronPythonTypeDerivationEngine.Expressions.ConstantExpression;
using IndexExpression = IronPythonTypeDerivationEngine.Expressions.IndexExpression;
using LambdaExpression = IronPythonTypeDerivationEngine.Expressions.LambdaExpression;
using SliceExpression = IronPythonTypeDerivationEngine.Expressions.SliceExpression;

namespace IronPythonTypeDerivationEngine.Walkers
{
	/// <summary>
	/// The walker is stateful: CurrentNode and CurrentScope change as the walk descends. One
	/// instance therefore serves one walk at a time.
	/// </summary>
	public class ScriptWalker : AST.PythonWalker
	{
		/// <summary>
		/// Passed unchanged to every GetMelmedexSpan and GetMelmedexLocation call, so all node
		/// spans in one walk are computed with the same column offset.
		/// </summary>
		private readonly int _indentOffset;
		/// <summary>
		/// Passed to every span conversion alongside _indentOffset. It lets a walker over a
		/// fragment produce spans in the coordinates of the enclosing text.
		/// </summary>
		private readonly int _lineOffset;
		/// <summary>
		/// Read only through Abort and handed on to FromImportStatement.Process, so cancelling it
		/// stops both the walk and a from-import in progress.
		/// </summary>
		private readonly CancellationToken _token;

		/// <summary>
		/// The separators are tried left to right at each position, so "\r\n" is matched before
		/// "\r" and counts as one break. For example, "a\r\nb" gives ["a", "b"] rather than ["a",
		/// "", "b"]. StringSplitOptions.None keeps blank lines, so index i still holds line i + 1.
		/// </summary>
		public ScriptWalker(IScope scope, string source, CancellationToken token, int lineOffset = 0, int indentOffset = 0)
		{
			CurrentScope = scope;
			Source = source.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
			_token = token;
			_lineOffset = lineOffset;
			_indentOffset = indentOffset;
		}

		/// <summary>
		/// Uses the caller's line array as Source directly. GetLineOffset and the node constructors
		/// index it by line number, so its lines must match the spans the tree produces.
		/// </summary>
		public ScriptWalker(IScope scope, string[] source, CancellationToken token, int lineOffset = 0, int indentOffset = 0)
		{
			CurrentScope = scope;
			Source = source;
			_token = token;
			_lineOffset = lineOffset;
			_indentOffset = indentOffset;
		}

		/// <summary>
		/// The parent that the next created node is given and attached to. It is null at the top of
		/// a walk; a node created there is registered directly in CurrentScope when its swap is
		/// disposed.
		/// </summary>
		public INode CurrentNode { get; private set; }

		/// <summary>
		/// Replaced only by ScopeSwap while a block is walked. Its DocumentNamespace decides
		/// whether the Python-specific branches, such as imports, globals and inner scopes, run at
		/// all.
		/// </summary>
		public IScope CurrentScope { get; private set; }

		public string[] Source { get; }

		/// <summary>
		/// The getter never yields true. Either ThrowIfCancellationRequested throws
		/// OperationCanceledException, or the result is false, so every "if (Abort) return false;"
		/// is really a cancellation point that unwinds the whole walk.
		/// </summary>
		private bool Abort
		{
			get
			{
				_token.ThrowIfCancellationRequested();
				return false;
			}
		}

		/// <summary>
		/// Operands are walked left then right inside the swap, so both become children of the
		/// AndExpression in source order. The same pattern holds for OrExpression and
		/// BinaryExpression.
		/// </summary>
		public override bool Walk(AST.AndExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new AndExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Left?.Walk(this);
				node.Right?.Walk(this);
			}

			return false;
		}

		public override bool Walk(AST.BinaryExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new BinaryExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source, node.Operator.GetInternal());

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Left?.Walk(this);
				node.Right?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// The call target is walked first. ParsingArgs is then set so the CallExpression can tell
		/// later children (positional args, then keyword args) from the target.
		/// </summary>
		public override bool Walk(AST.CallExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new CallExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Target?.Walk(this);
				derivationNode.ParsingArgs = true;
				// Returning here still disposes the swap, so the call node is attached, but
				// CheckForClrCalls is skipped for a call whose Args is null.
				if (node.Args == null) return false;
				foreach (var item in node.Args)
				{
					item?.Walk(this);
				}
				foreach (var item in node.Kwargs)
				{
					item?.Walk(this);
				}

			}

			// Runs after the swap is disposed, when the call node is already attached with all its
			// children. It runs only when the document namespace is the Python-specific kind.
			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;
			derivationNode.CheckForClrCalls(scope);
			return false;
		}

		/// <summary>
		/// The test with its true branch, and the false branch, each get their own InnerSharedScope
		/// over a SharedInnerDocumentNamespace. Their ConditionalExpressionTest nodes are created
		/// while the conditional is current, so both attach under it.
		/// </summary>
		public override bool Walk(AST.ConditionalExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new ConditionalExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				if (node.Test != null && node.TrueExpression != null)
				{
					// Returning inside the using still disposes the swap, so the conditional node
					// is attached even when no branch is processed.
					if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

					var innerScope = new InnerSharedScope(new SharedInnerDocumentNamespace(scope),
						CurrentScope, derivationNode.SourceSpan, Source, GetLineOffset(derivationNode.SourceSpan.Start.Line));

					// The test's span is built from the test's own start and end locations rather
					// than the whole conditional. The ConditionalExpressionTest therefore covers
					// only the condition text, while its scope covers the whole conditional.
					var testSourceSpan = new SourceSpan(
							node.Test.Start.GetMelmedexLocation(_lineOffset, _indentOffset),
							node.Test.End.GetMelmedexLocation(_lineOffset, _indentOffset));

					var test = new ConditionalExpressionTest(CurrentNode, testSourceSpan, Source, innerScope.DocumentNamespace, true);
					ProcessIfStatement(test, innerScope, node.Test, node.TrueExpression);
				}

				// The else branch has no test, so null is passed as the test and the flag false
				// marks this ConditionalExpressionTest as the fallback branch.
				if (node.FalseExpression != null)
				{
					if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

					var innerScope = new InnerSharedScope(new SharedInnerDocumentNamespace(scope),
						CurrentScope, derivationNode.SourceSpan, Source, GetLineOffset(derivationNode.SourceSpan.Start.Line));

					var sourceSpan = node.FalseExpression.GetMelmedexSpan(_lineOffset, _indentOffset);
					var test = new ConditionalExpressionTest(CurrentNode, sourceSpan, Source, innerScope.DocumentNamespace, false);
					ProcessIfStatement(test, innerScope, null, node.FalseExpression);
				}
			}

			return false;
		}

		/// <summary>
		/// The swap has an empty body because a constant has no children. Disposing it is still
		/// what attaches the node to its parent or registers it in the scope. Empty swaps elsewhere
		/// serve the same purpose.
		/// </summary>
		public override bool Walk(AST.ConstantExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new ConstantExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source, node.Value);

			using (new ExpressionSwap(this, derivationNode))
			{

			}
			return false;
		}

		/// <summary>
		/// Comprehensions get an InnerLineSharedScope over a ComprehensionInnerDocumentNamespace.
		/// Names bound by the iterators then live in that scope rather than the enclosing one, and
		/// the comprehension node is linked to that scope.
		/// </summary>
		public override bool Walk(AST.DictionaryComprehension node)
		{
			if (Abort) return false;

			if (node == null) return false;
			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

			var sharedScope = new ComprehensionInnerDocumentNamespace(scope);

			var innerScope = new InnerLineSharedScope(sharedScope, CurrentScope, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source,
				GetLineOffset(node.Span.Start.Line));

			// The flag is true only when both key and value exist, which the node receives before
			// any child is walked.
			var derivationNode = new DictionaryComprehensionExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset),
				Source, node.Key != null && node.Value != null, innerScope);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, innerScope))
			{
				// Key and value are walked before the iterators. The node therefore sees its
				// result expressions first and its for/if clauses last, each arriving through
				// Walk(ComprehensionFor) or Walk(ComprehensionIf).
				node.Key?.Walk(this);
				node.Value?.Walk(this);

				if (node.Iterators == null) return false;
				foreach (var item in node.Iterators)
				{
					item?.Walk(this);
				}
			}

			return false;
		}

		public override bool Walk(AST.DictionaryExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new DictionaryExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				foreach (var item in node.Items)
				{
					item.Walk(this);
				}
			}
			return false;
		}

		/// <summary>
		/// The error node is created with an empty message. It is attached through the swap first
		/// and only then reported to the scope with AddError, so a scope receives each error node
		/// after it has its place in the tree.
		/// </summary>
		public override bool Walk(AST.ErrorExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new ErrorExpression(CurrentScope, CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset),
				Source, string.Empty);

			using (new ExpressionSwap(this, derivationNode))
			{

			}

			CurrentScope.AddError(derivationNode);

			return false;
		}

		/// <summary>
		/// A generator is handled in two parts. A synthetic assignment binds the iterable to the
		/// name "__gen_$_parm__", and the generator function's body is then walked inside the
		/// generator's own scope.
		/// </summary>
		public override bool Walk(AST.GeneratorExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

			var sharedScope = new ComprehensionInnerDocumentNamespace(scope);

			var innerScope = new InnerLineSharedScope(sharedScope, CurrentScope, node.GetMelmedexSpan(_lineOffset, _indentOffset),
				Source, GetLineOffset(node.Span.Start.Line));

			var derivationNode = new GeneratorExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset),
				Source, innerScope);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, innerScope))
			{
				// NullSpan gives this synthetic assignment no position in the text, and its parent
				// is the generator node rather than CurrentNode.
				var assignment = new AssignmentStatement(derivationNode, new NullSpan(), Source);
				using (new ExpressionSwap(this, assignment))
				{
					node.Iterable?.Walk(this);
					// Set after the iterable is walked, so the name created next is treated as the
					// assignment target. This mirrors Walk(AssignmentStatement).
					assignment.ParsingNames = true;

					var nameExpression = new NameExpression("__gen_$_parm__", assignment, new NullSpan(), Source);
					using (new ExpressionSwap(this, nameExpression))
					{

					}
				}

				// Both flags are saved and restored in the finally, so the walker leaves the
				// static AllowOverlap values as it found them even if walking the body throws.
				var prevAllowOverlap = ExpressionSwap.AllowOverlap;
				var prevScopeAllowOverlap = ScopeSwap.AllowOverlap;
				try
				{
					ExpressionSwap.AllowOverlap = true; // This is to allow the newly created statement to overlap the node that called it (if it haddn't already)
					node.Function?.Body?.Walk(this);
				}
				finally
				{
					ExpressionSwap.AllowOverlap = prevAllowOverlap;
					ScopeSwap.AllowOverlap = prevScopeAllowOverlap;
				}
			}
			return false;
		}

		/// <summary>
		/// The target is walked before ParsingIndex is set, so for "a[i]" the IndexExpression
		/// receives "a" as its target and "i" as its index.
		/// </summary>
		public override bool Walk(AST.IndexExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new IndexExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Target?.Walk(this);
				derivationNode.ParsingIndex = true;
				node.Index?.Walk(this);
			}

			return false;
		}

		/// <summary>
		/// A lambda gets a fresh DocumentNamespace layered on the current one and its type casts,
		/// and a LambdaScope. Its parameters, decorators and body are then walked with the node's
		/// Mode telling each child's role.
		/// </summary>
		public override bool Walk(AST.LambdaExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;

			var newDNS = new DocumentNamespace(CurrentScope.DocumentNamespace, CurrentScope.DocumentNamespace.TypeCasts);
			// The new namespace is already built at this point, but no node or scope is attached
			// when Function is null.
			if (node.Function == null) return false;
			var name = node.Function.Name ?? string.Empty;
			var doc = node.Function.Documentation;
			var isgen = node.Function.IsGenerator;
			// Unlike class and method scopes, the lambda scope is given empty strings rather than
			// GetLineOffset's indentation of its first line.
			var newLS = new LambdaScope(newDNS, CurrentScope, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source, string.Empty, string.Empty);

			var derivationNode = new LambdaExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source, name, doc, isgen, newLS);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, newLS))
			{
				// Lambdas set Parameters before Decorators, the reverse of
				// Walk(FunctionDefinition). Any code that depends on the order children arrive in
				// must allow for both.
				derivationNode.Mode = MethodStatement.MethodParseMode.Parameters;
				if (node.Function.Parameters != null)
				{
					foreach (var item in node.Function.Parameters)
					{
						item.Walk(this);
					}
				}

				derivationNode.Mode = MethodStatement.MethodParseMode.Decorators;
				if (node.Function.Decorators != null)
				{
					foreach (var item in node.Function.Decorators)
					{
						item.Walk(this);
					}
				}

				derivationNode.Mode = MethodStatement.MethodParseMode.Body;
				node.Function.Body?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// Same structure as the dictionary comprehension. The single item expression is walked
		/// first, then each iterator clause, all inside the comprehension's own inner scope.
		/// </summary>
		public override bool Walk(AST.ListComprehension node)
		{
			if (Abort) return false;

			if (node == null) return false;
			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

			var sharedScope = new ComprehensionInnerDocumentNamespace(scope);

			var innerScope = new InnerLineSharedScope(sharedScope, CurrentScope, node.GetMelmedexSpan(_lineOffset, _indentOffset),
				Source, GetLineOffset(node.Span.Start.Line));

			var derivationNode = new ListComprehensionExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset),
				Source, innerScope);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, innerScope))
			{
				node.Item?.Walk(this);

				if (node.Iterators == null) return false;
				foreach (var item in node.Iterators)
				{
					item?.Walk(this);
				}
			}

			return false;
		}

		public override bool Walk(AST.ListExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new ListExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				foreach (var item in node.Items)
				{
					item.Walk(this);
				}

			}
			return false;
		}

		/// <summary>
		/// A null member name becomes an empty string. The target ("a" in "a.b") is walked inside
		/// the swap and becomes the member node's child.
		/// </summary>
		public override bool Walk(AST.MemberExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new MemberExpression(node.Name ?? string.Empty, CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Target?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// This override has no cancellation check. A null node and a node whose Name is null both
		/// return without creating anything.
		/// </summary>
		public override bool Walk(AST.NameExpression node)
		{
			if (node?.Name == null) return false;

			var derivationNode = new NameExpression(node.Name, CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{

			}
			return false;
		}

		public override bool Walk(AST.OrExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new OrExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Left?.Walk(this);
				node.Right?.Walk(this);
			}
			return false;
		}

		public override bool Walk(AST.ParenthesisExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new ParenthesisExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Expression?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// Same structure as the list comprehension, with a SetComprehensionExpression as the node.
		/// </summary>
		public override bool Walk(AST.SetComprehension node)
		{
			if (Abort) return false;

			if (node == null) return false;

			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

			var sharedScope = new ComprehensionInnerDocumentNamespace(scope);

			var innerScope = new InnerLineSharedScope(sharedScope, CurrentScope, node.GetMelmedexSpan(_lineOffset, _indentOffset),
				Source, GetLineOffset(node.Span.Start.Line));

			var derivationNode = new SetComprehensionExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source, innerScope);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, innerScope))
			{
				node.Item?.Walk(this);

				if (node.Iterators == null) return false;
				foreach (var item in node.Iterators)
				{
					item?.Walk(this);
				}
			}
			return false;
		}

		public override bool Walk(AST.SetExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new SetExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				foreach (var item in node.Items)
				{
					item.Walk(this);
				}

			}
			return false;
		}

		/// <summary>
		/// HasStep is set before any part is walked. Mode is switched before each present part, and
		/// the step is visited before the stop: for "a[1:5:2]" the node receives 1 as Start, 2 as
		/// Step, then 5 as Stop. Absent parts leave Mode unchanged.
		/// </summary>
		public override bool Walk(AST.SliceExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new SliceExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				derivationNode.HasStep = node.SliceStep != null;
				if (node.SliceStart != null)
				{
					derivationNode.Mode = SliceExpression.ProcessMode.Start;
					node.SliceStart.Walk(this);
				}
				if (node.SliceStep != null)
				{
					derivationNode.Mode = SliceExpression.ProcessMode.Step;
					node.SliceStep.Walk(this);
				}
				if (node.SliceStop != null)
				{
					derivationNode.Mode = SliceExpression.ProcessMode.Stop;
					node.SliceStop.Walk(this);
				}
			}
			return false;
		}

		public override bool Walk(AST.TupleExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new TupleExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				foreach (var item in node.Items)
				{
					item.Walk(this);
				}

			}
			return false;
		}

		public override bool Walk(AST.UnaryExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new UnaryExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source,
				node.Operator.GetInternal());

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Expression?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// A yield expression is represented by a YieldStatement node. Its value expression, when
		/// present, is its only child.
		/// </summary>
		public override bool Walk(AST.YieldExpression node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new YieldStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Expression?.Walk(this);
			}
			return false;
		}

		public override bool Walk(AST.AssertStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new AssertStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Test?.Walk(this);
				node.Message?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// The right-hand side is walked before ParsingNames is set, so the value arrives first and
		/// every following child is a target. With "a = b = 1", the constant comes first, then "a"
		/// and "b" as separate targets.
		/// </summary>
		public override bool Walk(AST.AssignmentStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new AssignmentStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Right?.Walk(this);

				derivationNode.ParsingNames = true;

				// Returning here leaves the assignment attached with only its value, because the
				// swap is still disposed.
				if (node.Left == null) return false;
				foreach (var item in node.Left)
				{
					item?.Walk(this);
				}
			}
			return false;
		}

		/// <summary>
		/// Same value-then-target order as plain assignment, but with a single target and the
		/// operator converted by GetInternal.
		/// </summary>
		public override bool Walk(AST.AugmentedAssignStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new AugmentedAssignmentStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset),
				Source, node.Operator.GetInternal());

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Right?.Walk(this);

				derivationNode.ParsingNames = true;

				if (node.Left == null) return false;
				node.Left?.Walk(this);

			}
			return false;
		}

		public override bool Walk(AST.BreakStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new BreakStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{

			}
			return false;
		}

		/// <summary>
		/// A class gets a fresh DocumentNamespace over the current one and its type casts, and a
		/// ClassScope named after the class with the indentation of its first line. The docstring
		/// falls back to the body's documentation when the class has none.
		/// </summary>
		public override bool Walk(AST.ClassDefinition node)
		{
			if (Abort) return false;

			if (node == null) return false;

			var newDNS = new DocumentNamespace(CurrentScope.DocumentNamespace, CurrentScope.DocumentNamespace.TypeCasts);
			var sourceSpan = node.GetMelmedexSpan(_lineOffset, _indentOffset);

			var newCS = new ClassScope(newDNS, CurrentScope, sourceSpan, Source, node.Name, GetLineOffset(sourceSpan.Start.Line));

			var derivationNode = new ClassStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source,
					node.Name ?? "", node.Documentation ?? node.Body?.Documentation, newCS);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, newCS))
			{
				// Mode is switched before each group, so decorators, then bases, then body
				// statements reach the ClassStatement tagged with their role. Decorators and bases
				// are walked inside the class scope as well.
				derivationNode.Mode = ClassStatement.ClassParseMode.Decorators;
				if (node.Decorators != null)
				{
					foreach (var item in node.Decorators)
					{
						item.Walk(this);
					}
				}

				derivationNode.Mode = ClassStatement.ClassParseMode.Bases;
				if (node.Bases != null)
				{
					foreach (var item in node.Bases)
					{
						item.Walk(this);
					}
				}

				derivationNode.Mode = ClassStatement.ClassParseMode.Body;
				node.Body?.Walk(this);

			}
			return false;
		}

		public override bool Walk(AST.ContinueStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new ContinueStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{

			}
			return false;
		}

		public override bool Walk(AST.DelStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new DelStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				if (node.Expressions != null)
				{
					foreach (var item in node.Expressions)
					{
						item.Walk(this);
					}
				}
			}
			return false;
		}

		public override bool Walk(AST.EmptyStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new EmptyStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{

			}
			return false;
		}

		/// <summary>
		/// The loop, its body and its else block all share one InnerSharedScope over a
		/// SharedInnerDocumentNamespace. Loop variables bound in the header are therefore visible
		/// in that scope.
		/// </summary>
		public override bool Walk(AST.ForStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;
			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

			var sharedScope = new SharedInnerDocumentNamespace((IPythonDocumentNamespace)scope);

			var sourceSpan = node.GetMelmedexSpan(_lineOffset, _indentOffset);
			var innerScope = new InnerSharedScope(sharedScope, CurrentScope, sourceSpan, Source,
				GetLineOffset(sourceSpan.Start.Line));

			// When the span's text begins with a closing parenthesis, the statement's start moves
			// one column right. The inner scope keeps the unadjusted span because it was built
			// before this step.
			if (sourceSpan.GetText(Source).StartsWith(")"))
				sourceSpan = new SourceSpan(new SourceLocation(sourceSpan.Start.Line, sourceSpan.Start.LineOffset + 1),
					sourceSpan.End);

			var derivationNode = new ForStatement(CurrentNode, sourceSpan, Source, innerScope);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, innerScope))
			{
				// The ForAssignmentStatement spans the union of the iterable and target spans. It
				// binds the target only when both exist; the iterable is walked first, then
				// ParsingNames marks the target.
				if (node.List != null && node.Left != null)
				{
					var listSource = node.List.GetMelmedexSpan(_lineOffset, _indentOffset);
					var leftSource = node.Left.GetMelmedexSpan(_lineOffset, _indentOffset);
					var forAssignment = new ForAssignmentStatement(derivationNode, listSource.Union(leftSource),
						Source);

					using (new ExpressionSwap(this, forAssignment))
					{
						node.List?.Walk(this);
						forAssignment.ParsingNames = true;
						node.Left?.Walk(this);
					}
				}

				// The body and else block become children of the ForStatement, not of the
				// ForAssignmentStatement, because that swap has already been disposed.
				node.Body?.Walk(this);
				node.Else?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// Statements missing either the imported names or the module path produce no node at all.
		/// </summary>
		public override bool Walk(AST.FromImportStatement node)
		{
			if (Abort) return false;
			if (node?.Names == null || node.Root?.Names == null) return false;

			var derivationNode = new FromImportStatement(node.Root.Names, node.AsNames, node.Names, CurrentNode,
				node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{

			}

			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace itd)) return false;

			// Runs after the swap is disposed, so the import node is attached before it is
			// processed against the namespace. The token lets a slow import be cancelled.
			derivationNode.Process(itd, _token);

			return false;
		}

		/// <summary>
		/// Mirrors Walk(ClassDefinition): a fresh layered namespace, a MethodScope named after the
		/// function, and a MethodStatement carrying the generator flag. Walk(ReturnStatement)
		/// checks for that scope type.
		/// </summary>
		public override bool Walk(AST.FunctionDefinition node)
		{
			if (Abort) return false;

			if (node == null) return false;

			var newDNS = new DocumentNamespace(CurrentScope.DocumentNamespace, CurrentScope.DocumentNamespace.TypeCasts);
			var sourceSpan = node.GetMelmedexSpan(_lineOffset, _indentOffset);

			var newMS = new MethodScope(newDNS, CurrentScope, sourceSpan, Source, node.Name, GetLineOffset(sourceSpan.Start.Line));

			var derivationNode = new MethodStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source, node.Name ?? "",
					node.Documentation ?? node.Body?.Documentation, node.IsGenerator, newMS);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, newMS))
			{

				// Decorators are walked before parameters here, the reverse of the lambda order.
				// Each group is tagged by Mode before it is walked.
				derivationNode.Mode = MethodStatement.MethodParseMode.Decorators;
				if (node.Decorators != null)
				{
					foreach (var item in node.Decorators)
					{
						item.Walk(this);
					}
				}

				derivationNode.Mode = MethodStatement.MethodParseMode.Parameters;
				if (node.Parameters != null)
				{
					foreach (var item in node.Parameters)
					{
						item.Walk(this);
					}
				}

				derivationNode.Mode = MethodStatement.MethodParseMode.Body;
				node.Body?.Walk(this);
			}

			return false;
		}

		/// <summary>
		/// No node is created and cancellation is not checked. The names are only recorded on the
		/// document namespace, and namespaces that are not the Python-specific kind ignore the
		/// statement.
		/// </summary>
		public override bool Walk(AST.GlobalStatement node)
		{
			if (node?.Names != null)
			{
				switch (CurrentScope.DocumentNamespace)
				{
					case IPythonDocumentNamespace itd:
						itd.AddGlobals(node.Names);
						break;
				}
			}

			return false;
		}

		/// <summary>
		/// The IfStatement gets one InnerSharedScope. Each branch then gets its own through
		/// Walk(IfStatementTest), and the else block through the code below, so names bound in
		/// different branches stay in separate scopes.
		/// </summary>
		public override bool Walk(AST.IfStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;

			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

			var sharedScope = new SharedInnerDocumentNamespace(scope);

			var sourceSpan = node.GetMelmedexSpan(_lineOffset, _indentOffset);
			var innerScope = new InnerSharedScope(sharedScope, CurrentScope,
				sourceSpan, Source, GetLineOffset(sourceSpan.Start.Line));

			// Same closing-parenthesis adjustment as Walk(ForStatement). Only the node's span
			// moves; the scope built above keeps the original span.
			if (sourceSpan.GetText(Source).StartsWith(")"))
			{
				sourceSpan = new SourceSpan(new SourceLocation(sourceSpan.Start.Line, sourceSpan.Start.LineOffset + 1),
					sourceSpan.End);
			}


			var derivationNode = new IfStatement(CurrentNode, sourceSpan, Source, innerScope);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, innerScope))
			{
				// Each test is an "if" or "elif" branch and is routed to
				// Walk(AST.IfStatementTest). There it receives its own node and scope under this
				// IfStatement.
				if (node.Tests != null)
				{
					foreach (var item in node.Tests)
					{
						item.Walk(this);
					}
				}

				// The else block is wrapped in an IfStatementTest with the flag false and no test.
				// Its node is created while the IfStatement is current, so it attaches alongside
				// the other branches.
				if (node.ElseStatement != null)
				{
					var innerSharedScope = new SharedInnerDocumentNamespace(scope);

					var sElseStatement = node.ElseStatement.GetMelmedexSpan(_lineOffset, _indentOffset);
					var innerScopeElse = new InnerSharedScope(innerSharedScope, CurrentScope, sElseStatement, Source,
						GetLineOffset(sElseStatement.Start.Line));

					var test = new IfStatementTest(CurrentNode,
						node.ElseStatement.GetMelmedexSpan(_lineOffset, _indentOffset), Source, false, innerScopeElse);
					ProcessIfStatement(test, innerScopeElse, null, node.ElseStatement);
				}
			}
			return false;
		}

		/// <summary>
		/// Both the names and the as-names lists must be present; otherwise the statement is
		/// skipped without a node.
		/// </summary>
		public override bool Walk(AST.ImportStatement node)
		{
			if (Abort) return false;
			if (node?.Names == null || node.AsNames == null) return false;

			// Null entries are dropped, and each remaining dotted name is reduced to its list of
			// name parts, so "import a.b" contributes ["a", "b"].
			var itemsToImport = node.Names.Where(d => d != null)
				.Select(d => d.Names).ToList();

			var derivationNode = new ImportStatement(node.AsNames, itemsToImport, CurrentNode,
				node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{

			}

			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace itd)) return false;

			derivationNode.Process(itd);

			return false;
		}

		public override bool Walk(AST.RaiseStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new RaiseStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Exception?.Walk(this);
				node.Cause?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// Outside a MethodScope, returning true lets the base walker visit the statement's
		/// children itself. They are then attached to whatever node is current, and no
		/// ReturnStatement node is created.
		/// </summary>
		public override bool Walk(AST.ReturnStatement node)
		{
			if (Abort) return false;
			if (!(CurrentScope is MethodScope)) return true;

			if (node == null) return false;
			var derivationNode = new ReturnStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Expression?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// Body, else and finally are walked before the handlers, so handler nodes arrive last even
		/// though they come earlier in the source. Each handler opens its own nested scope through
		/// Walk(TryStatementHandler).
		/// </summary>
		public override bool Walk(AST.TryStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;
			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

			var sharedScope = new SharedInnerDocumentNamespace(scope);

			var sourceSpan = node.GetMelmedexSpan(_lineOffset, _indentOffset);
			var innerScope = new InnerSharedScope(sharedScope, CurrentScope, sourceSpan, Source,
				GetLineOffset(sourceSpan.Start.Line));


			var derivationNode = new TryStatement(CurrentNode, sourceSpan, Source, innerScope);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, innerScope))
			{
				node.Body?.Walk(this);
				node.Else?.Walk(this);
				node.Finally?.Walk(this);
				if (node.Handlers != null)
				{
					foreach (var item in node.Handlers)
					{
						item.Walk(this);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Test, body and else block share a single InnerSharedScope and attach under the
		/// WhileStatement in that order.
		/// </summary>
		public override bool Walk(AST.WhileStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;

			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

			var sharedScope = new SharedInnerDocumentNamespace(scope);

			var sourceSpan = node.GetMelmedexSpan(_lineOffset, _indentOffset);
			var innerScope = new InnerSharedScope(sharedScope, CurrentScope, sourceSpan, Source,
				GetLineOffset(sourceSpan.Start.Line));


			var derivationNode = new WhileStatement(CurrentNode, sourceSpan, Source, innerScope);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, innerScope))
			{
				node.Test?.Walk(this);
				node.Body?.Walk(this);
				node.ElseStatement?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// The flag records whether a context manager exists. The manager expression is walked
		/// before the "as" variable, then the body, all in the statement's own scope.
		/// </summary>
		public override bool Walk(AST.WithStatement node)
		{
			if (Abort) return false;

			if (node == null) return false;
			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

			var sharedScope = new SharedInnerDocumentNamespace(scope);

			var sourceSpan = node.GetMelmedexSpan(_lineOffset, _indentOffset);
			var innerScope = new InnerSharedScope(sharedScope, CurrentScope, sourceSpan, Source,
				GetLineOffset(sourceSpan.Start.Line));


			var derivationNode = new WithStatement(CurrentNode, sourceSpan, Source,
				node.ContextManager != null, innerScope);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, innerScope))
			{
				node.ContextManager?.Walk(this);
				node.Variable?.Walk(this);
				node.Body?.Walk(this);
			}
			return false;
		}

		#region TMP (Walk(AST.Parameter/Arg))

		/// <summary>
		/// A keyword argument such as "key=value" becomes an ArgExpression carrying the name, with
		/// the value expression as its only child.
		/// </summary>
		public override bool Walk(AST.Keyword node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new ArgExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source, node.Name);
			using (new ExpressionSwap(this, derivationNode))
			{
				node.Expression?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// Each "for target in iterable" clause of a comprehension binds like a for loop: iterable
		/// first, then ParsingNames, then target. Because comprehension overrides push their scope
		/// first, the binding lands in the comprehension scope.
		/// </summary>
		public override bool Walk(AST.ComprehensionFor node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new ForAssignmentStatement(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset),
				Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.List?.Walk(this);
				derivationNode.ParsingNames = true;
				node.Left?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// An "if" clause of a comprehension becomes a node whose only child is its condition.
		/// </summary>
		public override bool Walk(AST.ComprehensionIf node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new ComprehensiveIfExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset),
				Source);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.Test?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// A null name list becomes an empty list, so the node always has a list to work with.
		/// </summary>
		public override bool Walk(AST.DottedName node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new DottedNameExpression(CurrentNode,
				node.GetMelmedexSpan(_lineOffset, _indentOffset), Source, node.Names ?? new List<string>());

			using (new ExpressionSwap(this, derivationNode))
			{

			}
			return false;
		}

		/// <summary>
		/// Unlike most overrides, the namespace check comes before the null check. The flag is
		/// false for a branch without a test, and the result is ProcessIfStatement's, which is
		/// always false.
		/// </summary>
		public override bool Walk(AST.IfStatementTest node)
		{
			if (Abort) return false;
			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

			if (node == null) return false;

			var innerSharedScope = new SharedInnerDocumentNamespace(scope);
			var sourceSpan = node.GetMelmedexSpan(_lineOffset, _indentOffset);
			var innerScope = new InnerSharedScope(innerSharedScope, CurrentScope, sourceSpan, Source,
				GetLineOffset(sourceSpan.Start.Line));
			var derivationNode = new IfStatementTest(CurrentNode, sourceSpan, Source, node.Test != null, innerScope);

			return ProcessIfStatement(derivationNode, innerScope, node.Test, node.Body);
		}

		/// <summary>
		/// The flags mark "**kwargs" and "*args" parameters, and a null name becomes an empty
		/// string. The default value, if any, is the parameter node's only child.
		/// </summary>
		public override bool Walk(AST.Parameter node)
		{
			if (Abort) return false;

			if (node == null) return false;
			var derivationNode = new ParameterExpression(CurrentNode, node.GetMelmedexSpan(_lineOffset, _indentOffset), Source,
				node.Name ?? string.Empty, node.IsDictionary, node.IsList);

			using (new ExpressionSwap(this, derivationNode))
			{
				node.DefaultValue?.Walk(this);
			}
			return false;
		}

		/// <summary>
		/// Each except clause gets its own InnerSharedScope, so a name bound by "except E as name"
		/// stays in that handler's scope. The flag records whether such a target exists.
		/// </summary>
		public override bool Walk(AST.TryStatementHandler node)
		{
			if (Abort) return false;

			if (node == null) return false;

			if (!(CurrentScope.DocumentNamespace is IPythonDocumentNamespace scope)) return false;

			var sharedScope = new SharedInnerDocumentNamespace(scope);

			var sourceSpan = node.GetMelmedexSpan(_lineOffset, _indentOffset);
			var innerScope = new InnerSharedScope(sharedScope, CurrentScope, sourceSpan, Source,
				GetLineOffset(sourceSpan.Start.Line));


			var derivationNode = new TryStatementHandler(CurrentNode, sourceSpan, Source, node.Target != null, innerScope);

			using (new ExpressionSwap(this, derivationNode))
			using (new ScopeSwap(this, innerScope))
			{
				node.Target?.Walk(this);
				node.Test?.Walk(this);
				node.Body?.Walk(this);
			}
			return false;
		}

		#endregion

		private string GetLineOffset(int line)
		{
			if (line < 0) return string.Empty;
			// A line number past the end of Source yields null rather than an empty string.
			if (line > Source.Length) return null;
			return Regex.Match(Source[line - 1] ?? string.Empty, "^\\s*").Value;
		}

		/// <summary>
		/// Makes the given test node current and pushes the given scope, then walks the test and
		/// the body inside both. Swaps dispose in reverse order, so the scope is linked before the
		/// node is attached.
		/// </summary>
		private bool ProcessIfStatement(INode exp, IScope scope, AST.Node test, AST.Node body)
		{
			using (new ExpressionSwap(this, exp))
			using (new ScopeSwap(this, scope))
			{
				test?.Walk(this);
				body?.Walk(this);
			}

			return false;
		}

		#region ExpressionSwap Class

		/// <summary>
		/// Makes a node current for the duration of a using block. On disposal it adds the node as
		/// a child of the previous current node and restores that node as current.
		/// </summary>
		private class ExpressionSwap : IDisposable
		{
			/// <summary>
			/// Static, so the value is shared by every walker and every swap in the process. While
			/// it is true, an overlap exception is passed to TryFix instead of propagating.
			/// </summary>
			public static bool AllowOverlap { get; set; } = true;

			private readonly INode _newNode;
			private readonly INode _oldNode;
			private readonly ScriptWalker _walker;

			/// <summary>
			/// The previous node is captured before CurrentNode is replaced, so nodes created
			/// inside the block see the new node as their parent.
			/// </summary>
			public ExpressionSwap(ScriptWalker walker, INode newNode)
			{
				_oldNode = walker.CurrentNode;
				_newNode = newNode;

				walker.CurrentNode = newNode;
				_walker = walker;
			}

			public void Dispose()
			{
				try
				{
					// Top-level nodes have no previous node, so no parent link is made for them.
					_oldNode?.AddChild(_newNode);
				}
				catch (SpanOverlapWrapperException spanEx)
				{
					if (AllowOverlap)
					{
						spanEx.TryFix();
					}
					else
					{
						throw;
					}
				}

				// CurrentNode is restored in the finally, whether AddExpression succeeds, its error
				// is fixed, or the error is rethrown.
				try
				{
					// Only nodes with no parent, or whose parent is a scoped statement, are
					// registered in the scope. Deeper expressions are reachable only through their
					// parent node.
					if (_oldNode == null || _oldNode is IScopedStatement) _walker.CurrentScope.AddExpression(_newNode);
				}
				catch (SpanOverlapWrapperException spanEx)
				{
					if (AllowOverlap)
					{
						spanEx.TryFix();
					}
					else
					{
						throw;
					}
				}
				finally
				{
					_walker.CurrentNode = _oldNode;
				}
			}
		}

		#endregion

		#region ScopeSwap Class

		/// <summary>
		/// Same pattern as ExpressionSwap, for scopes: the new scope is current during the block,
		/// then linked as a child of the previous scope, and the previous scope is restored.
		/// </summary>
		private class ScopeSwap : IDisposable
		{
			/// <summary>
			/// Separate from ExpressionSwap.AllowOverlap and also static. It decides whether
			/// overlap errors from linking scopes are passed to TryFix or rethrown.
			/// </summary>
			public static bool AllowOverlap { get; set; } = true;

			private readonly IScope _oldScope;
			private readonly IScope _newScope;
			private readonly ScriptWalker _walker;

			public ScopeSwap(ScriptWalker walker, IScope newScope)
			{
				_oldScope = walker.CurrentScope;
				_newScope = newScope;

				walker.CurrentScope = newScope;
				_walker = walker;
			}

			public void Dispose()
			{
				try
				{
					// The previous scope is dereferenced without a null check. Every ScopeSwap
					// therefore needs the walker to have been given a non-null starting scope.
					_oldScope.AddChild(_newScope);
				}
				catch (SpanOverlapWrapperException spanEx)
				{
					if (AllowOverlap)
					{
						spanEx.TryFix();
					}
					else
					{
						throw;
					}
				}
				finally
				{
					// Runs even when the overlap exception is rethrown, so CurrentScope is always
					// restored when a scope swap ends.
					_walker.CurrentScope = _oldScope;
				}
			}
		}

		#endregion
	}
}

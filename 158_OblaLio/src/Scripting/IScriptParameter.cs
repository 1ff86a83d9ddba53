/*
 * Declares a parsed, feature-tracked script parameter with documentation, names, a parent
 * container, validation, an expression value, its last run value and a view model. Changes are
 * announced through the ValueChanging and ValueChanged events. Values are replaced through
 * TryReplaceValue, either from text or from an expression, within a block context. Dependencies
 * and self-dependencies are exposed as sets, and FindDependencies returns monikers for a given
 * block, value and context.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Scripting
{
    public interface IScriptParameter : IParsedNode, IFeatureTrackObject
	{
		event EventHandler<ParameterValueChangingArgs> ValueChanging;
		event EventHandler<ParameterValueHasChangedArgs> ValueChanged;

		string Doc { get; set; }
		string Name { get; }
		string DisplayName { get; set; }

		IParameterContainer Parent { get; }

		IParameterValidationAttribute ValidationAttribute { get; set; }

		IExpressionValue Value { get; }
		object LastRunValue { get; set; }
		
		object ViewModel { get; set; }

		ISet<IFeatureTrackMoniker> Dependencies { get; }
		ISet<IParameterContainer> SelfDependencies { get; }

		ISet<IFeatureTrackMoniker> FindDependencies(IBlockBase self, IExpressionValue value, IFeatureTrackBlockContext context);
		void Initialize(IExpressionValue value);
		bool TryReplaceValue(string text, IFeatureTrackBlockContext context);
		bool TryReplaceValue(IExpressionValue newValue, IFeatureTrackBlockContext context);
	}
}

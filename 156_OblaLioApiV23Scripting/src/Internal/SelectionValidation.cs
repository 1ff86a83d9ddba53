/*
 * Checks a script selection against selection validation attributes and returns the evaluations
 * they accept. Every overload ends in the one taking ISelectionValidationAttribute items, which
 * can be narrowed by parameter name. That overload groups the selection's evaluations by script
 * type and counts repeats. For each attribute it gathers the groups whose type overlaps the
 * attribute's type, and throws ArgumentException if the gathered count breaks the attribute's
 * limit. Warnings go to the active scripting environment for evaluations that no attribute
 * accepted and for duplicates.
 */
#pragma warning disable
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using OblaLio;
using OblaLio.Api;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
 namespace OblaLio.Api.V23.Scripting.Internal { 
     using Session = OblaLio.UserInterface.Session;
public static class SelectionValidation {
    	/// <summary>
    	/// Converts each attribute to the interface type so the general overload can handle them.
    	/// </summary>
    	public static System.Collections.Generic.ICollection<IEvaluation> SelectionValid(this System.Collections.Generic.ICollection<SelectionValidationAttribute2> attributes, OblaLio.Api.V23.Scripting.Selection.ISelection selection, string name = null) {
    		return SelectionValidation.SelectionValid(attributes.Cast<ISelectionValidationAttribute>().ToList(), selection, name); 
    	} 

    	/// <summary>
    	/// The attributes as GetCustomAttributes gives them.
    	/// </summary>
    	public static System.Collections.Generic.ICollection<IEvaluation> SelectionValid(SelectionValidationAttribute2[] attributes, OblaLio.Api.V23.Scripting.Selection.ISelection selection, string name = null) {
    		// The cast only selects the extension overload above, since arrays already implement
    		// ICollection.
    		return SelectionValidation.SelectionValid((System.Collections.Generic.ICollection<SelectionValidationAttribute2>) attributes, selection, name); 
    	} 

    	/// <summary>
    	/// The calling method's own selection rules (its selection validation attributes) applied to the selection.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public static System.Collections.Generic.ICollection<IEvaluation> SelectionValid(OblaLio.Api.V23.Scripting.Selection.ISelection selection) {
    		// StackFrame(1) is the calling method, and NoInlining keeps this method in its own
    		// frame so that index holds; inherited attributes are included.
    		System.Reflection.MethodBase caller = new System.Diagnostics.StackFrame(1).GetMethod();
    		return SelectionValidation.SelectionValid(caller.GetCustomAttributes(true).OfType<ISelectionValidationAttribute>().ToList(), selection); 
    	} 

    	public static System.Collections.Generic.ICollection<IEvaluation> SelectionValid(System.Collections.Generic.ICollection<ISelectionValidationAttribute> attributes, OblaLio.Api.V23.Scripting.Selection.ISelection selection, string name = null) {
    		System.Collections.Generic.ICollection<ISelectionValidationAttribute> attributesSubset = new System.Collections.Generic.List<ISelectionValidationAttribute>();
    		// A null name keeps every attribute; otherwise only attributes whose ParameterName
    		// equals name are kept, so an unknown name keeps none.
    		if (name == null) {
    			attributesSubset = attributes;
    		}
    		else {
    			foreach (ISelectionValidationAttribute attribute in attributes) {
    				if (attribute.ParameterName == name) {
    					attributesSubset.Add(attribute); 
    				}
    			}
    		}

    		// A null selection returns empty before any count check, so no rule can throw.
    		if (selection == null) {
    			return new System.Collections.Generic.List<IEvaluation>(); 
    		}
    		
    		System.Collections.Generic.ICollection<IEvaluation> selectionSet = SelectionMethods.GetEvaluations(selection);
    		System.Collections.Generic.List<ISelectionValidationAttribute> attributeList = attributesSubset.ToList();
    		// The warnings name the first attribute's feature; with no attributes the name is
    		// empty.
    		string featureName = "";
    		if (attributeList.Any()) {
    			featureName = attributeList[0].FeatureName; 
    		}

    		System.Collections.Generic.Dictionary<SelectionType, System.Collections.Generic.HashSet<IEvaluation>> setDictionary = new System.Collections.Generic.Dictionary<SelectionType, System.Collections.Generic.HashSet<IEvaluation>>(); 
    		int duplicateCount = 0;
    		foreach (IEvaluation evaluation in selectionSet) {
    			SelectionType scriptType = evaluation.GetScriptType();
    			System.Collections.Generic.HashSet<IEvaluation> set;
    			if (!setDictionary.TryGetValue(scriptType, out set)) {
    				setDictionary[scriptType] = set = new System.Collections.Generic.HashSet<IEvaluation>(); 
    			}

    			// Add fails for an evaluation already in its type's set, so each repeat is counted
    			// once and kept once.
    			if (!set.Add(evaluation)) {
    				duplicateCount++; 
    			}
    		}
    		// All attributes share matches, so each count check sees the evaluations gathered for
    		// that attribute and for every earlier one.
    		System.Collections.Generic.HashSet<IEvaluation> matches = new System.Collections.Generic.HashSet<IEvaluation>();
    		foreach (ISelectionValidationAttribute attribute in attributesSubset) { 
    			SelectionType typeFilter = attribute.Type;
    			// For example, an attribute of type Edge also accepts evaluations whose script
    			// type is InfiniteEdge.
    			if ((typeFilter & SelectionType.Edge) > 0) {
    				typeFilter |= SelectionType.InfiniteEdge; 
    			}

    			foreach (System.Collections.Generic.KeyValuePair<SelectionType, System.Collections.Generic.HashSet<IEvaluation>> pair in setDictionary) {
    				if ((pair.Key & typeFilter) > 0) {
    					matches.UnionWith(pair.Value); 
    				}
    			}

    			// For example, GreaterThan with Count 0 needs at least one match, EqualTo with
    			// Count 2 needs exactly two, and LessThan with Count 3 allows at most two.
    			if (attribute.Comparer == ValidationComparer.GreaterThan && matches.Count <= attribute.Count) {
    				throw new System.ArgumentException(attribute.ErrorMessage); 
    			}

    			if (attribute.Comparer == ValidationComparer.EqualTo && matches.Count != attribute.Count) {
    				throw new System.ArgumentException(attribute.ErrorMessage); 
    			}

    			if (attribute.Comparer == ValidationComparer.LessThan && matches.Count >= attribute.Count) {
    				throw new System.ArgumentException(attribute.ErrorMessage); 
    			}
    		}

    		// Distinct evaluations that no attribute accepted make the counts differ: 5
    		// evaluations with 1 repeat leave 4, so 3 matches trigger the warning.
    		if (matches.Count() != selectionSet.Count() - duplicateCount) {
    			Session.Current.ScriptingContext.ActiveEnvironment.WarningMessage("Warning: the " + featureName + " command contains invalid selections"); 
    		}

    		if (duplicateCount > 0) {
    			Session.Current.ScriptingContext.ActiveEnvironment.WarningMessage("Warning: the " + featureName + " command contains duplicate selections"); 
    		}

    		return matches; 
    	} 
}

}

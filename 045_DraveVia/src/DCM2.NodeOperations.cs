/*
 * Connects application objects to the native DCM_ functions. Most methods turn each argument
 * object into a pointer with Translator.PointerOf, make one DCM_ call on ds, and log entry and
 * exit through Logger. Methods that create a node first get a pointer for the new object from
 * Translator.AddObject. They then pass the native result, that pointer and a Change*Ptr delegate
 * to Translator.AddDCM2Ptr, and its boolean becomes their return value. Listing and query methods
 * use two calls: one with size 0 and null buffers to get a count, then one that fills arrays of
 * that size, which Converters.ObjectArrayFromIntPtrs maps back to objects. The internal methods go
 * the other way, passing native callbacks on to fFrustumDelegates with the Frustum logging
 * variants.
 */
using System;

namespace DraveVia
{
	public partial class DCM2: IDisposable, ILoggableProduct
	{
		/// <summary>
		/// Wraps the native task_manager pointer and n_tasks in a new DCM2.TaskManager and hands
		/// it, with this instance, to the RunMultipleTasks delegate; the FOutcome the delegate
		/// returns is logged and passed back unchanged.
		/// </summary>
		internal FOutcome run_multiple_tasks_internal(IntPtr app_ptr, int n_tasks, IntPtr task_manager)
		{
			this.Logger.FrustumFunctionEnter(this, RunMultipleTasksMethod);

			DCM2.TaskManager mtm = new DCM2.TaskManager(this, task_manager, n_tasks);
			// The call entry is written before the delegate runs, so it comes before anything the
			// delegate itself logs.
			this.Logger.FrustumFunctionCall(this, RunMultipleTasksMethod, this, mtm);
			FOutcome res = this.fFrustumDelegates.RunMultipleTasks(this, mtm);

			this.Logger.FrustumFunctionLeave(this, RunMultipleTasksMethod, res, this, mtm);
			return res;
		}

		/// <summary>
		/// Passes the debug message on with this instance as the first argument; the leave entry
		/// records null as the result because nothing is returned.
		/// </summary>
		internal void integration_debug_message_internal(IntPtr app_ptr, DebugMessageType type, String message, String details)
		{
			this.Logger.FrustumFunctionEnter(this, IntegrationDebugMessageMethod);
			this.Logger.FrustumFunctionCall(this, IntegrationDebugMessageMethod, this, type, message, details);
			this.fFrustumDelegates.IntegrationDebugMessage(this, type, message, details);
			this.Logger.FrustumFunctionLeave(this, IntegrationDebugMessageMethod, null, this, type, message, details);
		}
		
		/// <summary>
		/// Asks the Abort delegate whether to stop and converts its bool into DCM2.Logical with
		/// Cast before returning it.
		/// </summary>
		internal DCM2.Logical abort_internal()
		{
			this.Logger.FrustumFunctionEnter(this, AbortMethod);
			this.Logger.FrustumFunctionCall(this, AbortMethod);
			
			bool dabort = this.fFrustumDelegates.Abort();
			DCM2.Logical res = Cast(dabort);

			// The leave entry records the raw bool dabort, not the converted Logical res.
			this.Logger.FrustumFunctionLeave(this, AbortMethod, dabort);
			return res;
		}
		
		/// <summary>
		/// Same shape as integration_debug_message_internal, but the delegate gets only type,
		/// message and details, without this instance.
		/// </summary>
		internal void debug_message_internal(DebugMessageType type, String message, String details)
		{
			this.Logger.FrustumFunctionEnter(this, DebugMessageMethod);
			this.Logger.FrustumFunctionCall(this, DebugMessageMethod, type, message, details);
			this.fFrustumDelegates.DebugMessage(type, message, details);
			this.Logger.FrustumFunctionLeave(this, DebugMessageMethod, null, type, message, details);
		}

		public MathsFrustumDelegates MathsFrustum
		{
			get
			{
				this.Logger.FunctionEnter(this, GetMathsFrustumMethod);
				// Each read builds a new DCM2.MathsFrustumDelegates from fMathsFrustumDelegates,
				// so callers get a separate instance rather than the field; changing the
				// registered set has to go through the setter.
				DCM2.MathsFrustumDelegates mfd = new DCM2.MathsFrustumDelegates(fMathsFrustumDelegates);
				this.Logger.FunctionLeave(this, GetMathsFrustumMethod, mfd);
				return mfd;
			}
			set
			{
				// Order matters: the field is replaced first, fInternalMathsDelegates is then
				// built from that field by ref, and only then is the result registered with the
				// native side.
				this.Logger.FunctionEnter(this, SetMathsFrustumMethod, value);
				fMathsFrustumDelegates = new DCM2.MathsFrustumDelegates(value);
				fInternalMathsDelegates = new InternalMathsFrustumDelegates(ref fMathsFrustumDelegates);
				// A native result of 0 raises ArgumentException. By then both fields already hold
				// the new delegates and are not restored, and no leave entry is written.
				if (DCM_register_maths_frustum_functions(ds, ref fInternalMathsDelegates) == (sbyte)0)
				{
					throw new System.ArgumentException();
				}
				this.Logger.FunctionLeave(this, SetMathsFrustumMethod, null, value);
			}
		}

		/// <summary>
		/// Gets a pointer for gc from Translator.AddObject, creates the native node with it, and
		/// registers the native result with ChangeGPtr as its change callback; the boolean from
		/// AddDCM2Ptr is returned.
		/// </summary>
		public bool AddG(Object gc)
		{
			this.Logger.FunctionEnter(this, AddGMethod, gc);
			IntPtr g_ptr = Translator.AddObject(gc);
			bool res = Translator.AddDCM2Ptr(DCM_add_g(ds, g_ptr), g_ptr, new UIDTranslator.DCM2ChangePtr(ChangeGPtr), this);
			this.Logger.FunctionLeave(this, AddGMethod, res, gc);
			return res;
		}
		
		public bool AddOffsetG(Object offG, Object parentGN)
		{
			// The parent is an existing object, so it is only looked up with PointerOf; only offG
			// gets a new pointer from AddObject.
			this.Logger.FunctionEnter(this, AddOffsetGMethod, offG, parentGN);
			IntPtr parent_G = Translator.PointerOf(parentGN);
			IntPtr g = Translator.AddObject(offG);
			// The native function takes the new pointer before the parent pointer, which is the
			// reverse of the method's own argument order for lookups.
			bool res = Translator.AddDCM2Ptr(DCM_add_offset_g(ds, g, parent_G), g, new UIDTranslator.DCM2ChangePtr(ChangeGPtr), this);
			this.Logger.FunctionLeave(this, AddOffsetGMethod, res, offG, parentGN);
			return res;
		}
		
		/// <summary>
		/// Same steps as AddOffsetG; only the native function, DCM_add_copy_g, and the log constant
		/// differ.
		/// </summary>
		public bool AddCopyG(Object copyG, Object parentGN)
		{
			this.Logger.FunctionEnter(this, AddCopyGMethod, copyG, parentGN);
			IntPtr parent_G = Translator.PointerOf(parentGN);
			IntPtr g = Translator.AddObject(copyG);
			bool res = Translator.AddDCM2Ptr(DCM_add_copy_g(ds, g, parent_G), g, new UIDTranslator.DCM2ChangePtr(ChangeGPtr), this);
			this.Logger.FunctionLeave(this, AddCopyGMethod, res, copyG, parentGN);
			return res;
		}
		
		public bool AddR(Object ad, Object gn)
		{
			// gn must already be known to Translator; ad is the object being added and is
			// registered with ChangeRPtr, not ChangeGPtr.
			this.Logger.FunctionEnter(this, AddRMethod, ad, gn);
			IntPtr g_ptr = Translator.PointerOf(gn);
			IntPtr r_ptr = Translator.AddObject(ad);
			bool res = Translator.AddDCM2Ptr(DCM_add_r(ds, r_ptr, g_ptr), r_ptr, new UIDTranslator.DCM2ChangePtr(ChangeRPtr), this);
			this.Logger.FunctionLeave(this, AddRMethod, res, ad, gn);
			return res;
		}
		
		/// <summary>
		/// Two existing objects are looked up and gc becomes the new entry; its native result is
		/// registered with ChangeDPtr.
		/// </summary>
		public bool AddD(Object gc, Object gn1, Object gn2)
		{
			this.Logger.FunctionEnter(this, AddDMethod, gc, gn1, gn2);
			IntPtr gn1_ptr = Translator.PointerOf(gn1);
			IntPtr gn2_ptr = Translator.PointerOf(gn2);
			IntPtr d_ptr = Translator.AddObject(gc);
			bool res = Translator.AddDCM2Ptr(DCM_add_d(ds, d_ptr, gn1_ptr, gn2_ptr), d_ptr, new UIDTranslator.DCM2ChangePtr(ChangeDPtr), this);
			this.Logger.FunctionLeave(this, AddDMethod, res, gc, gn1, gn2);
			return res;
		}
		/// <summary>
		/// Like the two-object AddD, but the second looked-up object comes from vn and the native
		/// call is DCM_add_dv; it uses the same ChangeDPtr callback.
		/// </summary>
		public bool AddDV(Object gc, Object gn, Object vn)
		{
			this.Logger.FunctionEnter(this, AddDVMethod, gc, gn, vn);
			IntPtr gn_ptr = Translator.PointerOf(gn);
			IntPtr vn_ptr = Translator.PointerOf(vn);
			IntPtr d_ptr = Translator.AddObject(gc);
			bool res = Translator.AddDCM2Ptr(DCM_add_dv(ds, d_ptr, gn_ptr, vn_ptr), d_ptr, new UIDTranslator.DCM2ChangePtr(ChangeDPtr), this);
			this.Logger.FunctionLeave(this, AddDVMethod, res, gc, gn, vn);
			return res;
		}
		public bool AddD(Object gc, Object gn1, Object gn2, Object gn3)
		{
			// The three-object overload logs under AddDMethod2 so its entries can be told apart
			// from the two-object AddD.
			this.Logger.FunctionEnter(this, AddDMethod2, gc, gn1, gn2, gn3);
			IntPtr gn1_ptr = Translator.PointerOf(gn1);
			IntPtr gn2_ptr = Translator.PointerOf(gn2);
			IntPtr gn3_ptr = Translator.PointerOf(gn3);
			IntPtr d_ptr = Translator.AddObject(gc);
			bool res = Translator.AddDCM2Ptr(DCM_add_d3(ds, d_ptr, gn1_ptr, gn2_ptr, gn3_ptr), d_ptr, new UIDTranslator.DCM2ChangePtr(ChangeDPtr), this);
			this.Logger.FunctionLeave(this, AddDMethod2, res, gc, gn1, gn2, gn3);
			return res;
		}
		public bool AddD(Object gc, Object gn1, Object gn2, Object gn3, Object gn4)
		{
			// For example, AddD(gc, a, b, c, d) calls DCM_add_d4(ds, pointer of gc, pointer of a,
			// pointer of b, pointer of c, pointer of d); this overload logs under AddDMethod3.
			this.Logger.FunctionEnter(this, AddDMethod3, gc, gn1, gn2, gn3, gn4);
			IntPtr gn1_ptr = Translator.PointerOf(gn1);
			IntPtr gn2_ptr = Translator.PointerOf(gn2);
			IntPtr gn3_ptr = Translator.PointerOf(gn3);
			IntPtr gn4_ptr = Translator.PointerOf(gn4);
			IntPtr d_ptr = Translator.AddObject(gc);
			bool res = Translator.AddDCM2Ptr(DCM_add_d4(ds, d_ptr, gn1_ptr, gn2_ptr, gn3_ptr, gn4_ptr), d_ptr, new UIDTranslator.DCM2ChangePtr(ChangeDPtr), this);
			this.Logger.FunctionLeave(this, AddDMethod3, res, gc, gn1, gn2, gn3, gn4);
			return res;
		}
		
		public bool AddDP(Object ad, Object pn1, Object pn2)
		{
			// pn1 and pn2 are looked up like the AddD arguments, and the new entry is also
			// registered with ChangeDPtr.
			this.Logger.FunctionEnter(this, AddDPMethod, ad, pn1, pn2);
			IntPtr pn1_ptr = Translator.PointerOf(pn1);
			IntPtr pn2_ptr = Translator.PointerOf(pn2);
			IntPtr d_ptr = Translator.AddObject(ad);
			bool res = Translator.AddDCM2Ptr(DCM_add_dp(ds, d_ptr, pn1_ptr, pn2_ptr), d_ptr, new UIDTranslator.DCM2ChangePtr(ChangeDPtr), this);
			this.Logger.FunctionLeave(this, AddDPMethod, res, ad, pn1, pn2);
			return res;
		}
		
		/// <summary>
		/// No new object is involved, so nothing is registered with Translator; the native call
		/// returns nothing here and the leave entry records null.
		/// </summary>
		public void Fix(Object gn)
		{
			this.Logger.FunctionEnter(this, FixMethod, gn);
			IntPtr gn_ptr = Translator.PointerOf(gn);
			DCM_fix(ds, gn_ptr);
			this.Logger.FunctionLeave(this, FixMethod, null, gn);
		}
		
		/// <summary>
		/// Same shape as Fix but calls DCM_fix_p on the looked-up pointer.
		/// </summary>
		public void FixP(Object pn)
		{
			this.Logger.FunctionEnter(this, FixPMethod, pn);
			IntPtr pn_ptr = Translator.PointerOf(pn);
			DCM_fix_p(ds, pn_ptr);
			this.Logger.FunctionLeave(this, FixPMethod, null, pn);
		}
		
		/// <summary>
		/// Same shape as Fix; the only difference is the native function DCM_freeze.
		/// </summary>
		public void Freeze(Object gn)
		{
			this.Logger.FunctionEnter(this, FreezeMethod, gn);
			IntPtr gn_ptr = Translator.PointerOf(gn);
			DCM_freeze(ds, gn_ptr);
			this.Logger.FunctionLeave(this, FreezeMethod, null, gn);
		}
		
		public bool AddPattern(Object ag, Object gnpat)
		{
			// gnpat is looked up as an existing object, ag gets the new pointer, and the result is
			// registered with ChangeGPtr, the same callback AddG uses.
			this.Logger.FunctionEnter(this, AddPatternMethod, ag, gnpat);
			IntPtr gnpat_ptr = Translator.PointerOf(gnpat);
			IntPtr g_ptr = Translator.AddObject(ag);
			bool res = Translator.AddDCM2Ptr(DCM_add_pattern(ds, g_ptr, gnpat_ptr), g_ptr, new UIDTranslator.DCM2ChangePtr(ChangeGPtr), this);
			this.Logger.FunctionLeave(this, AddPatternMethod, res, ag, gnpat);
			return res;
		}
		
		public bool AddPattern2D(Object ag, Object gnpat1, Object gnpat2)
		{
			// Two existing objects are passed to DCM_add_pattern_2d in the order they are given;
			// the new entry is registered with ChangeGPtr.
			this.Logger.FunctionEnter(this, AddPattern2DMethod, ag, gnpat1, gnpat2);
			IntPtr gnpat1_ptr = Translator.PointerOf(gnpat1);
			IntPtr gnpat2_ptr = Translator.PointerOf(gnpat2);
			IntPtr g_ptr = Translator.AddObject(ag);
			bool res = Translator.AddDCM2Ptr(DCM_add_pattern_2d(ds, g_ptr, gnpat1_ptr, gnpat2_ptr), g_ptr, new UIDTranslator.DCM2ChangePtr(ChangeGPtr), this);
			this.Logger.FunctionLeave(this, AddPattern2DMethod, res, ag, gnpat1, gnpat2);
			return res;
		}

		public bool AddRelativeTransform(Object ag)
		{
			// Takes only the new object, so no PointerOf lookup comes before the native call.
			this.Logger.FunctionEnter(this, AddRelativeTransformMethod, ag);
			IntPtr g_ptr = Translator.AddObject(ag);
			bool res = Translator.AddDCM2Ptr(DCM_add_relative_transform(ds, g_ptr), g_ptr, new UIDTranslator.DCM2ChangePtr(ChangeGPtr), this);
			this.Logger.FunctionLeave(this, AddRelativeTransformMethod, res, ag);
			return res;
		}
		
		public bool MoveToSet(Object gn, Object setgn)
		{
			// Both objects must already be known. The native result goes straight through Cast and
			// is not handed to AddDCM2Ptr, because no new object is created.
			this.Logger.FunctionEnter(this, MoveToSetMethod, gn, setgn);
			IntPtr g_ptr = Translator.PointerOf(gn);
			IntPtr setg_ptr = Translator.PointerOf(setgn);
			bool res = Cast(DCM_move_to_set(ds, g_ptr, setg_ptr));
			this.Logger.FunctionLeave(this, MoveToSetMethod, res, gn, setgn);
			return res;
		}
		
		/*******************************************/
		/*  Connections between parameters and Ds  */
		/*******************************************/
		public bool AddP(Object ap, Object gn, Object dn)
		{
			// gn and dn are looked up and ap is added; DCM_parameter_node gets the new pointer
			// first and the result is registered with ChangePPtr.
			this.Logger.FunctionEnter(this, AddPMethod, ap, gn, dn);
			IntPtr gn_ptr = Translator.PointerOf(gn);
			IntPtr d_ptr = Translator.PointerOf(dn);
			IntPtr p_ptr = Translator.AddObject(ap);
			bool res = Translator.AddDCM2Ptr(DCM_parameter_node(ds, p_ptr, gn_ptr, d_ptr), p_ptr, new UIDTranslator.DCM2ChangePtr(ChangePPtr), this);
			this.Logger.FunctionLeave(this, AddPMethod, res, ap, gn, dn);
			return res;
		}

		public bool AddP(Object ap, Object dn, ConstraintEnd end)
		{
			// Instead of a second object, the ConstraintEnd value goes straight to
			// DCM_parameter_node_at_end; registration works as in the other AddP overload.
			this.Logger.FunctionEnter(this, AddPMethod2, ap, dn, end);
			IntPtr d_ptr = Translator.PointerOf(dn);
			IntPtr p_ptr = Translator.AddObject(ap);
			bool res = Translator.AddDCM2Ptr(DCM_parameter_node_at_end(ds, p_ptr, d_ptr, end), p_ptr, new UIDTranslator.DCM2ChangePtr(ChangePPtr), this);
			this.Logger.FunctionLeave(this, AddPMethod2, res, ap, dn, end);
			return res;
		}

		/***************/
		/*  Erasing  */
		/***************/
		public void EraseG(Object gn)
		{
			// Every Erase method has the same shape: look up the pointer, call the matching
			// DCM_erase function, log null as the result, and return nothing.
			this.Logger.FunctionEnter(this, EraseGMethod, gn);
			IntPtr gn_ptr = Translator.PointerOf(gn);
			DCM_erase_g(ds, gn_ptr);
			this.Logger.FunctionLeave(this, EraseGMethod, null, gn);
		}
		
		public void EraseD(Object dn)
		{
			// Same shape as EraseG, using DCM_erase_d.
			this.Logger.FunctionEnter(this, EraseDMethod, dn);
			IntPtr dn_ptr = Translator.PointerOf(dn);
			DCM_erase_d(ds, dn_ptr);
			this.Logger.FunctionLeave(this, EraseDMethod, null, dn);
		}
		
		public void EraseR(Object rn)
		{
			// Same shape as EraseG, using DCM_erase_r.
			this.Logger.FunctionEnter(this, EraseRMethod, rn);
			IntPtr rn_ptr = Translator.PointerOf(rn);
			DCM_erase_r(ds, rn_ptr);
			this.Logger.FunctionLeave(this, EraseRMethod, null, rn);
		}
		
		public void EraseV(Object vn)
		{
			// Same shape as EraseG, using DCM_erase_v.
			this.Logger.FunctionEnter(this, EraseVMethod, vn);
			IntPtr vn_ptr = Translator.PointerOf(vn);
			DCM_erase_v(ds, vn_ptr);
			this.Logger.FunctionLeave(this, EraseVMethod, null, vn);
		}
		
		public void EraseE(Object en)
		{
			// Same shape as EraseG, using DCM_erase_e.
			this.Logger.FunctionEnter(this, EraseEMethod, en);
			IntPtr en_ptr = Translator.PointerOf(en);
			DCM_erase_e(ds, en_ptr);
			this.Logger.FunctionLeave(this, EraseEMethod, null, en);
		}
		
		public void EraseP(Object pn)
		{
			// Same shape as EraseG, using DCM_erase_p.
			this.Logger.FunctionEnter(this, ErasePMethod, pn);
			IntPtr pn_ptr = Translator.PointerOf(pn);
			DCM_erase_p(ds, pn_ptr);
			this.Logger.FunctionLeave(this, ErasePMethod, null, pn);
		}
		
		public ParaExt UpdateExtensions(Object gn)
		{
			// The ParaExt value from the native call is logged and returned as is.
			this.Logger.FunctionEnter(this, UpdateExtensionsMethod, gn);
			IntPtr gn_ptr = Translator.PointerOf(gn);
			ParaExt pe = DCM_update_extensions(ds, gn_ptr);
			this.Logger.FunctionLeave(this, UpdateExtensionsMethod, pe, gn);
			return pe;
		}
		
		public void SetGLabel(Object gn, String label)
		{
			// Every Set*Label method passes the label string straight to its DCM_set function and
			// logs null as the result.
			this.Logger.FunctionEnter(this, SetGLabelMethod, gn, label);
			IntPtr gn_ptr = Translator.PointerOf(gn);
			DCM_set_g_label (ds, gn_ptr, label);
			this.Logger.FunctionLeave(this, SetGLabelMethod, null, gn, label);
		}
		
		public void SetDLabel(Object dn, String label)
		{
			// Same as SetGLabel, using DCM_set_d_label.
			this.Logger.FunctionEnter(this, SetDLabelMethod, dn, label);
			IntPtr dn_ptr = Translator.PointerOf(dn);
			DCM_set_d_label (ds, dn_ptr, label);
			this.Logger.FunctionLeave(this, SetDLabelMethod, null, dn, label);
		}

		public void SetRLabel(Object rn, String label)
		{
			// Same as SetGLabel, using DCM_set_r_label.
			this.Logger.FunctionEnter(this, SetRLabelMethod, rn, label);
			IntPtr rn_ptr = Translator.PointerOf(rn);
			DCM_set_r_label (ds, rn_ptr, label);
			this.Logger.FunctionLeave(this, SetRLabelMethod, null, rn, label);
		}
		
		public void SetVLabel(Object vn, String label)
		{
			// Same as SetGLabel, using DCM_set_v_label.
			this.Logger.FunctionEnter(this, SetVLabelMethod, vn, label);
			IntPtr vn_ptr = Translator.PointerOf(vn);
			DCM_set_v_label (ds, vn_ptr, label);
			this.Logger.FunctionLeave(this, SetVLabelMethod, null, vn, label);
		}

		public void SetELabel(Object en, String label)
		{
			// Same as SetGLabel, using DCM_set_e_label.
			this.Logger.FunctionEnter(this, SetELabelMethod, en, label);
			IntPtr en_ptr = Translator.PointerOf(en);
			DCM_set_e_label (ds, en_ptr, label);
			this.Logger.FunctionLeave(this, SetELabelMethod, null, en, label);
		}

		public void SetPLabel(Object pn, String label)
		{
			// Same as SetGLabel, using DCM_set_p_label.
			this.Logger.FunctionEnter(this, SetPLabelMethod, pn, label);
			IntPtr pn_ptr = Translator.PointerOf(pn);
			DCM_set_p_label (ds, pn_ptr, label);
			this.Logger.FunctionLeave(this, SetPLabelMethod, null, pn, label);
		}
		
		public void ChangeObject(Object orgobject, Object newobject)
		{
			this.Logger.FunctionEnter(this, ChangeObjectMethod, orgobject, newobject);
			// Only Translator.SwapUIDReference is called; no DCM_ function is involved.
			Translator.SwapUIDReference(orgobject, newobject);
			this.Logger.FunctionLeave(this, ChangeObjectMethod, null, orgobject, newobject);
		}
		
		public int ListGNodes()
		{
			this.Logger.FunctionEnter(this, ListGNodesMethod);
			// A size of 0 with null buffers asks the native side for the count only; that count is
			// returned without building any array.
			int res = DCM_list_g_nodes(0, ds, null, null);
			this.Logger.FunctionLeave(this, ListGNodesMethod, res);
			return res;
		}
		
		public int ListDNodes()
		{
			this.Logger.FunctionEnter(this, ListDNodesMethod);
			// The D and R listing functions take three buffer arguments rather than two, and all
			// of them are null for a count.
			int res = DCM_list_d_nodes(0, ds, null, null, null);
			this.Logger.FunctionLeave(this, ListDNodesMethod, res);
			return res;
		}
		
		public int ListRNodes()
		{
			this.Logger.FunctionEnter(this, ListRNodesMethod);
			int res = DCM_list_r_nodes(0, ds, null, null, null);
			// Count-only call, as in ListDNodes.
			this.Logger.FunctionLeave(this, ListRNodesMethod, res);
			return res;
		}
		
		public int ListENodes()
		{
			this.Logger.FunctionEnter(this, ListENodesMethod);
			// Count-only call, as in ListGNodes.
			int res = DCM_list_e_nodes(0, ds, null, null);
			this.Logger.FunctionLeave(this, ListENodesMethod, res);
			return res;
		}
		
		public int ListVNodes()
		{
			this.Logger.FunctionEnter(this, ListVNodesMethod);
			// Count-only call, as in ListGNodes.
			int res = DCM_list_v_nodes(0, ds, null, null);
			this.Logger.FunctionLeave(this, ListVNodesMethod, res);
			return res;
		}	
		
		public int ListPNodes()
		{
			this.Logger.FunctionEnter(this, ListPNodesMethod);
			// Count-only call, as in ListGNodes.
			int res = DCM_list_p_nodes(0, ds, null, null);
			this.Logger.FunctionLeave(this, ListPNodesMethod, res);
			return res;
		}

		public int ListGNodes(out Object[] app)
		{
			this.Logger.FunctionEnter(this, ListGNodesMethod2);

			int n = DCM_list_g_nodes(0, ds, null, null);
			// With no nodes the out array is an empty array, not null, and the second native call
			// is skipped.
			if (n == 0)
			{
				app = new Object[0];
				this.Logger.FunctionLeave(this, ListGNodesMethod2, 0, app);
				return 0;
			}
			// For example, if the first call returns 3, a three-slot buffer is filled by the
			// second call and all three slots are converted. The method returns the second call's
			// return value, which replaces n.
			IntPtr[] nodes = new IntPtr[n];
			n = DCM_list_g_nodes(n, ds, nodes, null);
			app = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, ListGNodesMethod2, n, app);
			return n;
		}
		
		public int ListDNodes(out Object[] app)
		{
			this.Logger.FunctionEnter(this, ListDNodesMethod2);

			int n = DCM_list_d_nodes(0, ds, null, null, null);
			if (n == 0)
			{
				app = new Object[0];
				this.Logger.FunctionLeave(this, ListDNodesMethod2, 0, app);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[n];
			// For D nodes the buffer goes in the fifth argument position, not the third as in
			// ListGNodes.
			n = DCM_list_d_nodes(n, ds, null, null, nodes);
			app = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, ListDNodesMethod2, n, app);
			return n;
		}
		
		public int ListRNodes(out Object[] app)
		{
			this.Logger.FunctionEnter(this, ListRNodesMethod2);

			int n = DCM_list_r_nodes(0, ds, null, null, null);
			if (n == 0)
			{
				app = new Object[0];
				this.Logger.FunctionLeave(this, ListRNodesMethod2, 0, app);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[n];
			// Like ListDNodes, the R buffer goes in the fifth position and the third and fourth
			// stay null.
			n = DCM_list_r_nodes(n, ds, null, null, nodes);
			app = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, ListRNodesMethod2, n, app);
			return n;
		}
		
		public int ListENodes(out Object[] app)
		{
			this.Logger.FunctionEnter(this, ListENodesMethod2);

			int n = DCM_list_e_nodes(0, ds, null, null);
			if (n == 0)
			{
				app = new Object[0];
				this.Logger.FunctionLeave(this, ListENodesMethod2, 0, app);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[n];
			// The E buffer goes in the third position, as for G nodes.
			n = DCM_list_e_nodes(n, ds, nodes, null);
			app = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, ListENodesMethod2, n, app);
			return n;
		}
		
		public int ListVNodes(out Object[] app)
		{
			this.Logger.FunctionEnter(this, ListVNodesMethod2);

			int n = DCM_list_v_nodes(0, ds, null, null);
			if (n == 0)
			{
				app = new Object[0];
				this.Logger.FunctionLeave(this, ListVNodesMethod2, 0, app);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[n];
			// The V buffer goes in the third position, as for G nodes.
			n = DCM_list_v_nodes(n, ds, nodes, null);
			app = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, ListVNodesMethod2, n, app);
			return n;
		}
		
		public int ListPNodes(out Object[] app)
		{
			this.Logger.FunctionEnter(this, ListPNodesMethod2);

			int n = DCM_list_p_nodes(0, ds, null, null);
			if (n == 0)
			{
				app = new Object[0];
				this.Logger.FunctionLeave(this, ListPNodesMethod2, 0, app);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[n];
			// The P buffer goes in the third position, as for G nodes.
			n = DCM_list_p_nodes(n, ds, nodes, null);
			app = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, ListPNodesMethod2, n, app);
			return n;
		}

		public int ListDNodes(out Object[] app, out Object[] vars)
		{
			this.Logger.FunctionEnter(this, ListDNodesMethod3);

			int n = DCM_list_d_nodes(0, ds, null, null, null);
			if (n == 0)
			{
				app = new Object[0];
				// Both out arrays are empty, not null, when there are no nodes.
				vars = new Object[0];
				this.Logger.FunctionLeave(this, ListDNodesMethod3, 0, app, vars);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[n];
			// variables is sized by the same count as nodes, and the second call fills both
			// together, with variables in the fourth position and nodes in the fifth.
			IntPtr[] variables = new IntPtr[n];
			n = DCM_list_d_nodes(n, ds, null, variables, nodes);
			app = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			// The two arrays are converted separately, so an index in vars matches the same index
			// in app.
			vars = Converters.ObjectArrayFromIntPtrs(ref variables, Translator);
			this.Logger.FunctionLeave(this, ListDNodesMethod3, n, app, vars);
			return n;
		}
		
		public int ListRNodes(out Object[] app, out Object[] vars)
		{
			this.Logger.FunctionEnter(this, ListRNodesMethod3);

			int n = DCM_list_r_nodes(0, ds, null, null, null);
			if (n == 0)
			{
				app = new Object[0];
				vars = new Object[0];
				// Unlike ListDNodes, this overload logs app and vars wrapped in one object array
				// instead of as separate arguments.
				this.Logger.FunctionLeave(this, ListRNodesMethod3, 0, new object[] { app, vars });
				return 0;
			}
			IntPtr[] nodes = new IntPtr[n];
			IntPtr[] variables = new IntPtr[n];
			n = DCM_list_r_nodes(n, ds, null, variables, nodes);
			app = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			vars = Converters.ObjectArrayFromIntPtrs(ref variables, Translator);
			this.Logger.FunctionLeave(this, ListRNodesMethod3, n, new object[] { app, vars });
			return n;
		}



		public int GetGOfG(Object gn)
		{
			this.Logger.FunctionEnter(this, GetGOfGMethod, gn);
			IntPtr gnptr = Translator.PointerOf(gn);
			// Passing 0 and null buffers returns only the count for gn.
			int k = DCM_get_g_of_g(ds, gnptr, 0, null, null);
			this.Logger.FunctionLeave(this, GetGOfGMethod, k, gn);
			return k;
		}

		public int GetGOfG(Object gn, out Object[] obj)
		{
			this.Logger.FunctionEnter(this, GetGOfGMethod2, gn);

			IntPtr gnptr = Translator.PointerOf(gn);
			
			// The count from this first call is what the method returns; the return value of the
			// filling call below is ignored.
			int k = DCM_get_g_of_g(ds, gnptr, 0, null, null);
			if (k == 0)
			{
				// k is 0 here, so this is an empty array, not null.
				obj = new Object[k];
				this.Logger.FunctionLeave(this, GetGOfGMethod2, 0, gn, obj);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[k];
			DCM_get_g_of_g(ds, gnptr, k, nodes, null);
			obj = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, GetGOfGMethod2, k, gn, obj);
			return k;
		}

		public int GetDOfG(Object gn)
		{
			this.Logger.FunctionEnter(this, GetDOfGMethod, gn);
			IntPtr gnptr = Translator.PointerOf(gn);
			// Count only, as in GetGOfG.
			int k = DCM_get_d_of_g(ds, gnptr, 0, null, null);
			this.Logger.FunctionLeave(this, GetDOfGMethod, k, gn);
			return k;
		}

		public int GetDOfG(Object gn, out Object[] obj)
		{
			this.Logger.FunctionEnter(this, GetDOfGMethod2, gn);

			IntPtr gnptr = Translator.PointerOf(gn);
			
			// Same two-call steps as GetGOfG(gn, out obj), using DCM_get_d_of_g.
			int k = DCM_get_d_of_g(ds, gnptr, 0, null, null);
			if (k == 0)
			{
				obj = new Object[k];
				this.Logger.FunctionLeave(this, GetDOfGMethod2, 0, gn, obj);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[k];
			DCM_get_d_of_g(ds, gnptr, k, nodes, null);
			obj = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, GetDOfGMethod2, k, gn, obj);
			return k;
		}

		public int GetROfG(Object gn)
		{
			this.Logger.FunctionEnter(this, GetROfGMethod, gn);
			IntPtr gnptr = Translator.PointerOf(gn);
			// Count only, as in GetGOfG.
			int k = DCM_get_r_of_g(ds, gnptr, 0, null, null);
			this.Logger.FunctionLeave(this, GetROfGMethod, k, gn);
			return k;
		}

		public int GetROfG(Object gn, out Object[] obj)
		{
			this.Logger.FunctionEnter(this, GetROfGMethod2, gn);

			IntPtr gnptr = Translator.PointerOf(gn);
			
			// Same two-call steps as GetGOfG(gn, out obj), using DCM_get_r_of_g.
			int k = DCM_get_r_of_g(ds, gnptr, 0, null, null);
			if (k == 0)
			{
				obj = new Object[k];
				this.Logger.FunctionLeave(this, GetROfGMethod2, 0, gn, obj);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[k];
			DCM_get_r_of_g(ds, gnptr, k, nodes, null);
			obj = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, GetROfGMethod2, k, gn, obj);
			return k;
		}

		public int GetEOfG(Object gn)
		{
			this.Logger.FunctionEnter(this, GetEOfGMethod, gn);
			IntPtr gnptr = Translator.PointerOf(gn);
			// Count only, as in GetGOfG.
			int k = DCM_get_e_of_g(ds, gnptr, 0, null, null);
			this.Logger.FunctionLeave(this, GetEOfGMethod, k, gn);
			return k;
		}

		public int GetEOfG(Object gn, out Object[] obj)
		{
			this.Logger.FunctionEnter(this, GetEOfGMethod2, gn);

			IntPtr gnptr = Translator.PointerOf(gn);
			
			// Same two-call steps as GetGOfG(gn, out obj), using DCM_get_e_of_g.
			int k = DCM_get_e_of_g(ds, gnptr, 0, null, null);
			if (k == 0)
			{
				obj = new Object[k];
				this.Logger.FunctionLeave(this, GetEOfGMethod2, 0, gn, obj);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[k];
			DCM_get_e_of_g(ds, gnptr, k, nodes, null);
			obj = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, GetEOfGMethod2, k, gn, obj);
			return k;
		}

		public int GetPOfG(Object gn)
		{
			this.Logger.FunctionEnter(this, GetPOfGMethod, gn);
			IntPtr gnptr = Translator.PointerOf(gn);
			// Count only, as in GetGOfG.
			int k = DCM_get_p_of_g(ds, gnptr, 0, null, null);
			this.Logger.FunctionLeave(this, GetPOfGMethod, k, gn);
			return k;
		}

		public int GetPOfG(Object gn, out Object[] obj)
		{
			this.Logger.FunctionEnter(this, GetPOfGMethod2, gn);

			IntPtr gnptr = Translator.PointerOf(gn);
			
			// Same two-call steps as GetGOfG(gn, out obj), using DCM_get_p_of_g.
			int k = DCM_get_p_of_g(ds, gnptr, 0, null, null);
			if (k == 0)
			{
				obj = new Object[k];
				this.Logger.FunctionLeave(this, GetPOfGMethod2, 0, gn, obj);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[k];
			DCM_get_p_of_g(ds, gnptr, k, nodes, null);
			obj = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, GetPOfGMethod2, k, gn, obj);
			return k;
		}

		public int GetSOfG(Object gn)
		{
			this.Logger.FunctionEnter(this, GetSOfGMethod, gn);
			IntPtr gnptr = Translator.PointerOf(gn);
			// DCM_get_s_of_g takes no size argument; with both buffers null, its raw result is
			// returned.
			int res = DCM_get_s_of_g(ds, gnptr, null, null);
			this.Logger.FunctionLeave(this, GetSOfGMethod, res, gn);
			return res;
		}
		
		public int GetSOfG(Object gn, out Object set)
		{
			this.Logger.FunctionEnter(this, GetSOfGMethod2, gn);

			IntPtr gnptr = Translator.PointerOf(gn);
			
			// A zero result gives a null set and a return of 0; any other result is treated as
			// exactly one entry.
			if (DCM_get_s_of_g(ds, gnptr, null, null) == 0)
			{
				set = null;
				this.Logger.FunctionLeave(this, GetSOfGMethod2, 0, gn, set);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[1];
			// The native function also fills a second buffer; dummy receives that value and it is
			// then dropped.
			IntPtr[] dummy = new IntPtr[1];
			DCM_get_s_of_g(ds, gnptr, nodes, dummy);
			set = Translator.ObjectOf(nodes[0]);
			// The return value is fixed at 1, not the native result, and only nodes[0] is turned
			// back into an object.
			this.Logger.FunctionLeave(this, GetSOfGMethod2, 1, gn, set);
			return 1;
		}

		public int GetGOfD(Object dn)
		{
			this.Logger.FunctionEnter(this, GetGOfDMethod, dn);
			IntPtr dnptr = Translator.PointerOf(dn);
			// Count only, with the same size-0 and null-buffer call as the G queries.
			int k = DCM_get_g_of_d(ds, dnptr, 0, null, null);
			this.Logger.FunctionLeave(this, GetGOfDMethod, k, dn);
			return k;
		}

		public int GetGOfD(Object dn, out Object[] obj)
		{
			this.Logger.FunctionEnter(this, GetGOfDMethod2, dn);

			IntPtr dnptr = Translator.PointerOf(dn);
			
			// Same two-call steps as GetGOfG(gn, out obj), but the lookup starts from dn and uses
			// DCM_get_g_of_d.
			int k = DCM_get_g_of_d(ds, dnptr, 0, null, null);
			if (k == 0)
			{
				obj = new Object[k];
				this.Logger.FunctionLeave(this, GetGOfDMethod2, 0, dn, obj);
				return 0;
			}
			IntPtr[] nodes = new IntPtr[k];
			DCM_get_g_of_d(ds, dnptr, k, nodes, null);
			obj = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
			this.Logger.FunctionLeave(this, GetGOfDMethod2, k, dn, obj);
			return k;
		}

		public int GetVOfD(Object dn)
		{
			this.Logger.FunctionEnter(this, GetVOfDMethod, dn);
			IntPtr dnptr = Translator.PointerOf(dn);
			// Like DCM_get_s_of_g, this native call takes two buffers and no size; with both null,
			// its raw result is returned.
			int res = DCM_get_v_of_d(ds, dnptr, null, null);
			this.Logger.FunctionLeave(this, GetVOfDMethod, res, dn);
			return res;
		}

	}
}

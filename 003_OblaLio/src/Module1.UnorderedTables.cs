internal partial class Module1
{
    /// <summary>
    /// Returns at once without reading or releasing x; the second DestroyNodeHolder overload
    /// behaves the same way.
    /// </summary>
    internal static unsafe void DestroyNodeHolder(boost.unordered.detail.dkg* x)
    {
        return;
    }

    /// <summary>
    /// Every InitAllocatorWrapper overload returns self unchanged and touches neither its own
    /// memory nor the other arguments. The caller gets back the pointer it passed in and can use it
    /// directly in a longer expression.
    /// </summary>
    internal static unsafe boost.unordered.detail.dkg* InitAllocatorWrapper(boost.unordered.detail.dkg* self, boost.dio* x1, std.dip* x2)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dkz* InitAllocatorWrapper(boost.unordered.detail.dkz* self, std.dhd* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dkk* InitAllocatorWrapper(boost.unordered.detail.dkk* self, std.dhc* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dla* InitAllocatorWrapper(boost.unordered.detail.dla* self, boost.dhb* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dlb* InitAllocatorWrapper(boost.unordered.detail.dlb* self, std.dhh* x)
    {
        return self;
    }

    /// <summary>
    /// Writes the bucket pointer's address into the first eight bytes of the iterator, replacing
    /// whatever node it held, and returns the same iterator. The other SetIteratorNode overloads do
    /// exactly this for their own iterator types.
    /// </summary>
    internal static unsafe boost.unordered.iterator_detail.dhe* SetIteratorNode(boost.unordered.iterator_detail.dhe* self, boost.unordered.detail.ptr_bucket* x)
    {
        *(ulong*)self = (ulong)x;
        return self;
    }

    /// <summary>
    /// The hash is the key itself widened to ulong, so keys 5 and 6 fall into neighbouring buckets.
    /// A negative int is sign-extended first, so -1 becomes 0xFFFFFFFFFFFFFFFF. Every HashInt
    /// overload computes the same value.
    /// </summary>
    internal static unsafe ulong HashInt(boost.unordered.detail.dhg* self, int* k)
    {
        return (ulong)*k;
    }

    internal static unsafe boost.unordered.detail.dlc* InitAllocatorWrapper(boost.unordered.detail.dlc* self, std.dhl* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.iterator_detail.dhj* SetIteratorNode(boost.unordered.iterator_detail.dhj* self, boost.unordered.detail.ptr_bucket* x)
    {
        *(ulong*)self = (ulong)x;
        return self;
    }

    internal static unsafe ulong HashInt(boost.unordered.detail.dhk* self, int* k)
    {
        return (ulong)*k;
    }

    internal static unsafe boost.unordered.detail.dld* InitAllocatorWrapper(boost.unordered.detail.dld* self, std.dhq* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.iterator_detail.dhn* SetIteratorNode(boost.unordered.iterator_detail.dhn* self, boost.unordered.detail.ptr_bucket* x)
    {
        *(ulong*)self = (ulong)x;
        return self;
    }

    internal static unsafe ulong HashInt(boost.unordered.detail.dhp* self, int* k)
    {
        return (ulong)*k;
    }

    internal static unsafe boost.unordered.detail.dle* InitAllocatorWrapper(boost.unordered.detail.dle* self, std.dhv* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.iterator_detail.dhs* SetIteratorNode(boost.unordered.iterator_detail.dhs* self, boost.unordered.detail.ptr_bucket* x)
    {
        *(ulong*)self = (ulong)x;
        return self;
    }

    internal static unsafe ulong HashInt(boost.unordered.detail.dhu* self, int* k)
    {
        return (ulong)*k;
    }

    internal static unsafe boost.unordered.detail.dlf* InitAllocatorWrapper(boost.unordered.detail.dlf* self, std.dia* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.iterator_detail.dhx* SetIteratorNode(boost.unordered.iterator_detail.dhx* self, boost.unordered.detail.ptr_bucket* x)
    {
        *(ulong*)self = (ulong)x;
        return self;
    }

    internal static unsafe ulong HashInt(boost.unordered.detail.dhz* self, int* k)
    {
        return (ulong)*k;
    }

    internal static unsafe boost.unordered.detail.dlg* InitAllocatorWrapper(boost.unordered.detail.dlg* self, std.dic* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dmc* InitAllocatorWrapper(boost.unordered.detail.dmc* self, std.cxl* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dmd* InitAllocatorWrapper(boost.unordered.detail.dmd* self, boost.jg* x)
    {
        return self;
    }

    internal static unsafe ulong HashInt(boost.unordered.detail.dft* self, int* k)
    {
        return (ulong)*k;
    }

    internal static unsafe boost.unordered.iterator_detail.dme* SetIteratorNode(boost.unordered.iterator_detail.dme* self, boost.unordered.detail.ptr_bucket* x)
    {
        *(ulong*)self = (ulong)x;
        return self;
    }

    internal static unsafe boost.unordered.detail.dlh* InitAllocatorWrapper(boost.unordered.detail.dlh* self, std.dif* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dmh* InitAllocatorWrapper(boost.unordered.detail.dmh* self, std.bke* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dmi* InitAllocatorWrapper(boost.unordered.detail.dmi* self, boost.die* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dlj* InitAllocatorWrapper(boost.unordered.detail.dlj* self, std.dim* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dkt* InitAllocatorWrapper(boost.unordered.detail.dkt* self, std.dil* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dlk* InitAllocatorWrapper(boost.unordered.detail.dlk* self, boost.dik* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dll* InitAllocatorWrapper(boost.unordered.detail.dll* self, std.diq* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dkv* InitAllocatorWrapper(boost.unordered.detail.dkv* self, std.dit* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dlm* InitAllocatorWrapper(boost.unordered.detail.dlm* self, std.diw* x)
    {
        return self;
    }

    internal static unsafe boost.unordered.detail.dln* InitAllocatorWrapper(boost.unordered.detail.dln* self, std.dke* x)
    {
        return self;
    }

    /// <summary>
    /// Reinterprets the wrapper's address as the wrapped type with no offset, so the wrapped value
    /// is read from the wrapper's first byte. Every Unwrap and UnwrapValue overload here works this
    /// way.
    /// </summary>
    internal static unsafe boost.jg* Unwrap(boost.unordered.detail.dma* _This)
    {
        return (boost.jg*)_This;
    }

    internal static unsafe std.dmg* Unwrap(boost.unordered.detail.dmx* _This)
    {
        return (std.dmg*)_This;
    }

    /// <summary>
    /// Reads the first eight bytes of n as the address of the following node. A zero word yields a
    /// null pointer, which the caller has to test before following it.
    /// </summary>
    internal static unsafe boost.unordered.detail.dmf* NextNode(boost.unordered.detail.ptr_bucket* n)
    {
        return (boost.unordered.detail.dmf*)*(ulong*)n;
    }

    internal static unsafe boost.die* Unwrap(boost.unordered.detail.dmb* _This)
    {
        return (boost.die*)_This;
    }

    internal static unsafe EDGE** Unwrap(boost.unordered.detail.dli* _This)
    {
        return (EDGE**)_This;
    }

    internal static unsafe std.cxl* Unwrap(boost.unordered.detail.dmc* _This)
    {
        return (std.cxl*)_This;
    }

    internal static unsafe boost.jg* Unwrap(boost.unordered.detail.dmd* _This)
    {
        return (boost.jg*)_This;
    }

    internal static unsafe std.bke* Unwrap(boost.unordered.detail.dmh* _This)
    {
        return (std.bke*)_This;
    }

    internal static unsafe boost.die* Unwrap(boost.unordered.detail.dmi* _This)
    {
        return (boost.die*)_This;
    }

    /// <summary>
    /// Reduces the hash with the remainder operator: hash 23 with 8 buckets gives 7, and hash 16
    /// gives 0. bucket_count must not be zero, because a ulong remainder by zero throws
    /// DivideByZeroException.
    /// </summary>
    internal static ulong BucketIndexForHash(ulong bucket_count, ulong hash)
    {
        return hash % bucket_count;
    }

    /// <summary>
    /// Fetches the head through afdq(afdp(self)). It then hands zxp three values: afdr of the same
    /// afdp result, the eight-byte word stored at the start of the head, and what affs returns for
    /// the key. Whatever zxp returns is passed back unchanged.
    /// </summary>
    internal static unsafe std.dga* LookupNode(std.dfg* self, std.dgt* key)
    {
        std.dgb* head = afdq(afdp((std.dgp*)self));
        return zxp(afdr(afdp((std.dgp*)self)), *(ulong*)head, affs(key));
    }

    internal static unsafe int* ForwardValue(int* t)
    {
        return t;
    }

    internal static unsafe std.dfj* ForwardValue(std.dfj* t)
    {
        return t;
    }

    /// <summary>
    /// Adds the address shifted right by three bits to the address itself. For address 0x1000 that
    /// is 0x200 + 0x1000 = 0x1200. Folding in the shifted copy lets bits above the lowest three
    /// change the low bits that the bucket remainder uses. The EDGE, BODY and ENTITY overloads
    /// compute the same formula.
    /// </summary>
    internal static unsafe ulong HashPointer(FACE** v)
    {
        ulong address = (ulong)*v;
        return (address >> 3) + address;
    }

    internal static unsafe ulong HashInt(boost.jg* hf, int* x)
    {
        return (ulong)*x;
    }

    /// <summary>
    /// Starts from the same shifted-sum seed as HashPointer and then runs four mixing rounds. Each
    /// round combines the value with its complement or with a right-shifted copy of itself, then
    /// multiplies by a constant. This spreads the address bits across the whole 64-bit result.
    /// </summary>
    internal static unsafe ulong MixPointerHash(boost.die* hf, ENTITY** x)
    {
        ulong hash;
        ulong address = (ulong)*x;
        hash = (address >> 3) + address;
        // The first round adds the bitwise complement to a multiplied copy, so even a zero seed
        // becomes nonzero: 0 * 0x200000 + ~0 gives 0xFFFFFFFFFFFFFFFF. In the default unchecked
        // context the products wrap within 64 bits.
        hash = hash * 0x200000ul + ~hash;
        hash = (hash >> 24 ^ hash) * 0x109ul;
        hash = (hash >> 14 ^ hash) * 0x15ul;
        return (hash >> 28 ^ hash) * 0x80000001ul;
    }

    internal static unsafe ulong HashPointer(EDGE** v)
    {
        ulong address = (ulong)*v;
        return (address >> 3) + address;
    }

    internal static unsafe ulong HashPointer(BODY** v)
    {
        ulong address = (ulong)*v;
        return (address >> 3) + address;
    }

    /// <summary>
    /// Runs zvz on the same memory viewed as std.dfz and returns self, so the caller keeps working
    /// with its own table pointer. The std.dff overload does the same.
    /// </summary>
    internal static unsafe std.dfh* InitializeTable(std.dfh* self)
    {
        zvz((std.dfz*)self);
        return self;
    }

    /// <summary>
    /// Views the table as std.dgp and returns the node allocator that afih yields for it.
    /// </summary>
    internal static unsafe std.vi* GetNodeAllocator(std.dfg* self)
    {
        return afih((std.dgp*)self);
    }

    /// <summary>
    /// The key is read from offset zero of the stored value: the value pointer is reinterpreted as
    /// an int pointer, so the int key has to be the value's first field. The GetKey and KeyOf
    /// overloads rely on the same layout for their value types.
    /// </summary>
    internal static unsafe int* ExtractKey(std.dfg* self, std.deq* _Val)
    {
        return (int*)_Val;
    }

    internal static unsafe int* GetKey(std.dhf* v)
    {
        return (int*)v;
    }

    internal static unsafe int* GetKey(std.afc* v)
    {
        return (int*)v;
    }

    internal static unsafe int* GetKey(std.dho* v)
    {
        return (int*)v;
    }

    internal static unsafe int* GetKey(std.dht* v)
    {
        return (int*)v;
    }

    internal static unsafe int* GetKey(std.dhy* v)
    {
        return (int*)v;
    }

    internal static unsafe int* GetKey(std.deq* v)
    {
        return (int*)v;
    }

    internal static unsafe ENTITY** Unwrap(boost.unordered.detail.dnr* _This)
    {
        return (ENTITY**)_This;
    }

    internal static unsafe ENTITY** GetKey(std.dew* v)
    {
        return (ENTITY**)v;
    }

    internal static unsafe std.dff* InitializeTable(std.dff* self)
    {
        zvz((std.dfz*)self);
        return self;
    }

    internal static unsafe BODY** GetKey(std.dfm* v)
    {
        return (BODY**)v;
    }

    internal static unsafe std.dhf* Unwrap(boost.unordered.detail.djk* _This)
    {
        return (std.dhf*)_This;
    }

    internal static unsafe std.afc* Unwrap(boost.unordered.detail.djl* _This)
    {
        return (std.afc*)_This;
    }

    internal static unsafe std.dho* Unwrap(boost.unordered.detail.djm* _This)
    {
        return (std.dho*)_This;
    }

    internal static unsafe std.dht* Unwrap(boost.unordered.detail.djn* _This)
    {
        return (std.dht*)_This;
    }

    internal static unsafe std.dhy* Unwrap(boost.unordered.detail.djo* _This)
    {
        return (std.dhy*)_This;
    }

    internal static unsafe std.deq* Unwrap(boost.unordered.detail.dgi* _This)
    {
        return (std.deq*)_This;
    }

    internal static unsafe std.dfm* Unwrap(boost.unordered.detail.dgl* _This)
    {
        return (std.dfm*)_This;
    }

    internal static unsafe ENTITY** UnwrapValue(boost.unordered.detail.dnr* _This)
    {
        return (ENTITY**)_This;
    }

    internal static unsafe std.dke* Unwrap(boost.unordered.detail.dmq* _This)
    {
        return (std.dke*)_This;
    }

    internal static unsafe std.dew* Unwrap(boost.unordered.detail.dgm* _This)
    {
        return (std.dew*)_This;
    }

    /// <summary>
    /// Returns a pointer to the larger value, not a copy of it. On a tie it returns _Left, so for 4
    /// and 4 the caller gets _Left back.
    /// </summary>
    internal static unsafe ulong* MaxByValue(ulong* _Left, ulong* _Right)
    {
        return *_Left >= *_Right ? _Left : _Right;
    }

    internal static unsafe boost.unordered.detail.dmf* ForwardValue(boost.unordered.detail.dmf* v)
    {
        return v;
    }

    internal static unsafe void DestroyNodeHolder(boost.unordered.detail.dmf* x)
    {
        return;
    }

    /// <summary>
    /// Passes afjp(entity) to ConstructEntityTuple, which applies afjp twice more before storing
    /// the result in the tuple's first eight bytes.
    /// </summary>
    internal static unsafe std.akc* InitEntityTuple(std.akc* self, ENTITY** entity)
    {
        ConstructEntityTuple(self, afjp(entity));
        return self;
    }

    /// <summary>
    /// Forwards the allocator, the target address and the source value to a helper chosen by
    /// pointee type: afjq, afjr, afjs or afjt.
    /// </summary>
    internal static unsafe void ConstructElement(std.dhd* alloc, FACE** address, FACE** value)
    {
        afjq(alloc, address, value);
    }

    internal static unsafe void ConstructElement(std.dim* alloc, EDGE** address, EDGE** value)
    {
        afjr(alloc, address, value);
    }

    internal static unsafe void ConstructElement(std.diq* alloc, BODY** address, BODY** value)
    {
        afjs(alloc, address, value);
    }

    internal static unsafe void ConstructElement(std.dmg* alloc, ENTITY** address, ENTITY** value)
    {
        afjt(alloc, address, value);
    }

    internal static unsafe int* KeyOf(std.deq* _Val)
    {
        return (int*)_Val;
    }

    internal static unsafe ulong HashPointer(ENTITY** v)
    {
        ulong address = (ulong)*v;
        return (address >> 3) + address;
    }

    /// <summary>
    /// Takes the node address stored in self's first word and adds 16 bytes to reach a link slot
    /// inside that node; GetSecondLink adds 8 instead. For a node at 0x5000 these give 0x5010 and
    /// 0x5008.
    /// </summary>
    internal static unsafe std.dga** GetThirdLink(std.dgb* self)
    {
        return (std.dga**)(*(ulong*)self + 16ul);
    }

    internal static unsafe std.dga** GetSecondLink(std.dgb* self)
    {
        return (std.dga**)(*(ulong*)self + 8ul);
    }

    /// <summary>
    /// Reaches the same data block that GetTableData returns, through alss and then alst, and reads
    /// the count from it with afjn.
    /// </summary>
    internal static unsafe ulong GetElementCount(std.dfg* self)
    {
        return afjn(alst(alss((std.dgp*)self)));
    }

    internal static unsafe std.dgc* GetTableData(std.dfg* self)
    {
        return alst(alss((std.dgp*)self));
    }

    /// <summary>
    /// Returns _Node unchanged; self and value are not read.
    /// </summary>
    internal static unsafe std.dga* PassNode(std.dfg* self, std.dga* _Node, std.deq* value)
    {
        return _Node;
    }

    /// <summary>
    /// Runs the argument through afjp twice and stores the resulting address in the tuple's first
    /// word. The overload taking an _Exact_args_t marker stores the same value and does not read
    /// the marker.
    /// </summary>
    internal static unsafe std.akc* ConstructEntityTuple(std.akc* self, ENTITY** _This_arg)
    {
        ENTITY** entity = afjp(_This_arg);
        *(ulong*)self = (ulong)afjp(entity);
        return self;
    }

    internal static unsafe std.akc* ConstructEntityTuple(std.akc* self, std._Exact_args_t exactArgs, ENTITY** _This_arg)
    {
        ENTITY** entity = afjp(_This_arg);
        *(ulong*)self = (ulong)afjp(entity);
        return self;
    }

    /// <summary>
    /// Applies afjp only once, not twice, before storing the address into the first word of the
    /// std.ako tuple.
    /// </summary>
    internal static unsafe std.ako* ConstructEntityTuple(std.ako* self, ENTITY** _Arg)
    {
        *(ulong*)self = (ulong)afjp(_Arg);
        return self;
    }

    /// <summary>
    /// Reads the entity pointer back from the tuple's first word, the slot ConstructEntityTuple
    /// writes, and passes it through afjp before returning it.
    /// </summary>
    internal static unsafe ENTITY** GetTupleEntity(std.akc* _Tuple)
    {
        return afjp((ENTITY**)*(ulong*)_Tuple);
    }

    /// <summary>
    /// The result is marshalled as a single byte. The file name is not read, and false comes back
    /// for every input.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool LoadPMI(string fileName)
    {
        return false;
    }

    /// <summary>
    /// The tolerance is copied into a local once, so the HasValue test and the Value read see the
    /// same value. With a tolerance, the three-argument afkl overload runs; without one, the
    /// two-argument overload runs and afkl's own default handling applies.
    /// </summary>
    internal static unsafe void CallCover(acovr_options* acovrOptions, ENTITY* entity, ref OblaLio.Modeler.GuideConstraint guide)
    {
        double? tolerance = guide.tolerance;
        if(tolerance.HasValue)
        {
            afkl(acovrOptions, entity, tolerance.Value);
        }
        else
            afkl(acovrOptions, entity);
    }

    /// <summary>
    /// Clears the first eight bytes before calling aaar, so that word is zero rather than leftover
    /// memory when aaar receives it. aaar gets the stream that abqu returns for the entity.
    /// </summary>
    internal static unsafe SetHistoryStream* CreateSetHistoryStream(SetHistoryStream* self, ENTITY* entity)
    {
        *(long*)self = 0L;
        aaar(self, abqu(entity));
        return self;
    }

    /// <summary>
    /// Same setup as the entity overload, but the stream is supplied directly instead of being
    /// looked up through abqu.
    /// </summary>
    internal static unsafe SetHistoryStream* CreateSetHistoryStream(SetHistoryStream* self, HISTORY_STREAM* stream)
    {
        *(long*)self = 0L;
        aaar(self, stream);
        return self;
    }

    /// <summary>
    /// Passes aaar the HISTORY_STREAM address that the object's first word holds at this point.
    /// That word was zeroed in CreateSetHistoryStream before aaar first ran.
    /// </summary>
    internal static unsafe void DestroySetHistoryStream(SetHistoryStream* self)
    {
        aaar(self, (HISTORY_STREAM*)*(ulong*)self);
    }

    internal static unsafe void IgnoreHistoryStream(SetHistoryStream* self, HISTORY_STREAM* stream)
    {
        return;
    }

    /// <summary>
    /// Reads the first word of the block returned by acyv and reinterprets it as the first
    /// element's address.
    /// </summary>
    internal static unsafe std.act* GetFirstElement(std.acs* self)
    {
        return (std.act*)*(ulong*)acyv((std.acv*)self);
    }

    internal static unsafe void DestroyContainer(std.acs* self)
    {
        aaaw(self);
    }

    /// <summary>
    /// Delegates to aflp with both objects viewed as ENTITY and returns self, so the copy target
    /// can be used directly afterwards.
    /// </summary>
    internal static unsafe OBLALIO_ENTITY* CopyOblaLioEntity(OBLALIO_ENTITY* self, OBLALIO_ENTITY* other)
    {
        aflp((ENTITY*)self, (ENTITY*)other);
        return self;
    }

    /// <summary>
    /// Identity lookup by derivation level. Levels 0 and 1 give OBLALIO_ENTITY_TYPE, and any
    /// level above 1 gives -1. A negative level goes to aflr raised by one, so level -1 asks aflr
    /// for level 0.
    /// </summary>
    internal static unsafe int GetOblaLioEntityIdentity(OBLALIO_ENTITY* self, int level)
    {
        int identity;
        int result;
        if(level == 0)
        {
            return OBLALIO_ENTITY_TYPE;
        }

        if(level < 0)
            result = aflr((ENTITY*)self, level + 1);
        else
        {
            if(level > 1)
                identity = -1;
            else
            {
                int levelType;
                if(level == 1)
                {
                    levelType = OBLALIO_ENTITY_TYPE;
                }
                else
                    levelType = aflr((ENTITY*)self, level);
                identity = levelType;
            }
            result = identity;
        }
        return result;
    }

    /// <summary>
    /// Reports a fixed byte count of 48 for every instance; self is not inspected.
    /// </summary>
    internal static unsafe uint GetOblaLioEntitySize(OBLALIO_ENTITY* self)
    {
        return 48u;
    }

    /// <summary>
    /// FixOblaLioEntityPointers and FixOblaLioEntityCommon both call aflg with identical arguments,
    /// so either one gives the same result.
    /// </summary>
    internal static unsafe void FixOblaLioEntityPointers(OBLALIO_ENTITY* self, ENTITY** array, SCAN_TYPE reason)
    {
        aflg((ENTITY*)self, array, reason);
    }

    internal static unsafe void DebugOblaLioEntity(OBLALIO_ENTITY* self, _iobuf* file)
    {
        aflo((ENTITY*)self, file);
    }

    internal static unsafe void TerminateOblaLioEntity(OBLALIO_ENTITY* self)
    {
        aflk((ENTITY*)self);
    }

    internal static unsafe int GetOblaLioEntityStatus(OBLALIO_ENTITY* self)
    {
        return aflj((ENTITY*)self);
    }

    /// <summary>
    /// Passes every argument through in its original order, with self and source viewed as ENTITY.
    /// CopySurfaceData reaches afli through this method.
    /// </summary>
    internal static unsafe void CopyOblaLioEntityData(OBLALIO_ENTITY* self, ENTITY_LIST* list, OBLALIO_ENTITY* source, pointer_map* pm, int dpcpy_skip, SCAN_TYPE reason)
    {
        afli((ENTITY*)self, list, (ENTITY*)source, pm, dpcpy_skip, reason);
    }

    internal static unsafe void ScanOblaLioEntityCopy(OBLALIO_ENTITY* self, ENTITY_LIST* list, SCAN_TYPE reason, int dpcpy_skip)
    {
        aflh((ENTITY*)self, list, reason, dpcpy_skip);
    }

    internal static unsafe void FixOblaLioEntityCommon(OBLALIO_ENTITY* self, ENTITY** array, SCAN_TYPE reason)
    {
        aflg((ENTITY*)self, array, reason);
    }

    internal static unsafe void CopyOblaLioEntityCommon(OBLALIO_ENTITY* self, OBLALIO_ENTITY* other)
    {
        afld((ENTITY*)self, (ENTITY*)other);
    }

    internal static unsafe void LoseOblaLioEntity(OBLALIO_ENTITY* self)
    {
        aflc((ENTITY*)self);
    }

    /// <summary>
    /// Views the warp law as a plain law and returns what adea gives for t.
    /// </summary>
    internal static unsafe int WarpLawEvaluate(space_warp_surface3_law* self, int t)
    {
        return adea((law*)self, t);
    }

    /// <summary>
    /// WarpLawId and WarpLawType both return addz(), so an instance reports the same value as the
    /// type-level query.
    /// </summary>
    internal static int WarpLawId()
    {
        return addz();
    }

    internal static unsafe int WarpLawType(space_warp_surface3_law* self)
    {
        return addz();
    }

    /// <summary>
    /// WarpLawReturnSize and WarpLawTakeSize each return a fixed 3, whatever the instance.
    /// </summary>
    internal static unsafe int WarpLawReturnSize(space_warp_surface3_law* self)
    {
        return 3;
    }

    internal static unsafe int WarpLawTakeSize(space_warp_surface3_law* self)
    {
        return 3;
    }

    internal static unsafe void DestroyWarpLaw(space_warp_surface3_law* self)
    {
        adeb((law*)self);
    }

    /// <summary>
    /// Takes the allocator from acdv on the vector viewed as std.qe and returns whatever aflu gives
    /// for the range [_First, _Last) copied to _Dest.
    /// </summary>
    internal static unsafe double* CopyDoubles(std.qa* self, double* _First, double* _Last, double* _Dest)
    {
        std.qb* allocator = acdv((std.qe*)self);
        return aflu(_First, _Last, _Dest, allocator);
    }

    /// <summary>
    /// Always runs aflv first. Only when bit 0 of flags is set is the memory then released with
    /// delete and size 16: flags 1 or 3 free it, flags 0 or 2 do not. self is returned either way
    /// and no longer refers to live memory after a free. The other DeletingDestructor overloads use
    /// their own helper and sizes of 16, 8, 8, 8 and 24.
    /// </summary>
    internal static unsafe void* DeletingDestructor(std.doq* self, uint flags)
    {
        aflv(self);
        if((flags & 1) != 0)
        {
            delete(self, 16ul);
        }
        return self;
    }

    internal static unsafe void* DeletingDestructor(std.dot* self, uint flags)
    {
        afmb(self);
        if((flags & 1) != 0)
        {
            delete(self, 16ul);
        }
        return self;
    }

    internal static unsafe void* DeletingDestructor(std.doy* self, uint flags)
    {
        aflw(self);
        if((flags & 1) != 0)
        {
            delete(self, 8ul);
        }
        return self;
    }

    internal static unsafe void* DeletingDestructor(std.dpb* self, uint flags)
    {
        aflx(self);
        if((flags & 1) != 0)
        {
            delete(self, 8ul);
        }
        return self;
    }

    internal static unsafe void* DeletingDestructor(std.dpf* self, uint flags)
    {
        aflz(self);
        if((flags & 1) != 0)
        {
            delete(self, 8ul);
        }
        return self;
    }

    /// <summary>
    /// Treats self as a _Ref_count_base and hands it to aeis.
    /// </summary>
    internal static unsafe void ReleaseReference(std.dvs* self)
    {
        aeis((std._Ref_count_base*)self);
    }

    internal static unsafe void* DeletingDestructor(std.dwj* self, uint flags)
    {
        afmd(self);
        if((flags & 1) != 0)
        {
            delete(self, 24ul);
        }
        return self;
    }

    /// <summary>
    /// Compares an integer flag with a bool. A flag of 1 yields other, 0 yields the negation of
    /// other, and any other integer yields true. For example, (0, false) gives true, (0, true)
    /// gives false and (2, false) gives true. Both the result and the bool parameter are marshalled
    /// as one byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool SameValue(int acisInt, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool other)
    {
        bool _value = true;
        if(acisInt == 1)
        {
            _value = other;
        }
        else if(acisInt == 0 && other)
            _value = false;
        return _value;
    }

    /// <summary>
    /// Fills the caller's position through abni, reading from self's first byte viewed as an
    /// SPAposition, and returns that same caller-owned buffer.
    /// </summary>
    internal static unsafe SPAposition* GetVertexPosition(SubDivisionControlCageVertex* self, SPAposition* position)
    {
        abni(position, (SPAposition*)self);
        return position;
    }

    /// <summary>
    /// Reads the first four bytes of the edge as its index.
    /// </summary>
    internal static unsafe int GetEdgeIndex(SubDivisionControlCageEdge* self)
    {
        return *(int*)self;
    }

    internal static unsafe void DestroyEdgeSet(std.dwv* self)
    {
        aahe((std.dwx*)self);
    }

    internal static unsafe void DestroySurface(SubDivisionSurface* _This)
    {
        return;
    }

    /// <summary>
    /// Sums the two positions coordinate by coordinate, reading the abyy and abyz values first and
    /// the abza values while the call arguments are built. Every coordinate is read before abni
    /// writes into self, so self may be the same object as p1 or p2. For (1,2,3) and (4,5,6) the
    /// result is (5,7,9).
    /// </summary>
    internal static unsafe SPAposition* AddPositions(SPAposition* self, SPAposition* p1, SPAposition* p2)
    {
        double* p1Z = abyy(p1);
        double* p2Z = abyy(p2);
        double z1 = *p1Z;
        double z2 = *p2Z;
        double* p1Y = abyz(p1);
        double* p2Y = abyz(p2);
        double y1 = *p1Y;
        double y2 = *p2Y;
        double* p1X = abza(p1);
        double* p2X = abza(p2);
        abni(self, *p1X + *p2X, y1 + y2, z1 + z2);
        return self;
    }

    internal static unsafe void DestroyCageFace(SubDivisionControlCageFace* _This)
    {
        return;
    }

    /// <summary>
    /// The same scheme one level deeper. Levels 0 and 2 give SubDivisionSurface_TYPE, level 1 gives
    /// what GetOblaLioEntityIdentity reports for level 1, and levels above 2 give -1. A negative
    /// level is raised by one and handed to GetOblaLioEntityIdentity, so -1 becomes its level 0
    /// and returns OBLALIO_ENTITY_TYPE.
    /// </summary>
    internal static unsafe int GetSubDivisionSurfaceIdentity(SubDivisionSurface* self, int level)
    {
        int identity;
        int result;
        if(level == 0)
        {
            return SubDivisionSurface_TYPE;
        }

        if(level < 0)
            result = GetOblaLioEntityIdentity((OBLALIO_ENTITY*)self, level + 1);
        else
        {
            if(level > 2)
                identity = -1;
            else
            {
                int levelType;
                if(level == 2)
                {
                    levelType = SubDivisionSurface_TYPE;
                }
                else
                    levelType = GetOblaLioEntityIdentity((OBLALIO_ENTITY*)self, level);
                identity = levelType;
            }
            result = identity;
        }
        return result;
    }

    /// <summary>
    /// Reports a fixed byte count of 136 for every surface.
    /// </summary>
    internal static unsafe uint GetSubDivisionSurfaceSize(SubDivisionSurface* _This)
    {
        return 136u;
    }

    /// <summary>
    /// Calls acit with 0 before the list is touched. aagd and then acis both receive the same list,
    /// in that order.
    /// </summary>
    internal static unsafe void CollectSurfaceReferences(SubDivisionSurface* self, ENTITY_LIST* list)
    {
        acit((ENTITY*)self, 0);
        aagd(self, list);
        acis((ENTITY*)self, list);
    }

    /// <summary>
    /// Forwards the pointer array and scan reason unchanged to aagi.
    /// </summary>
    internal static unsafe void FixSurfacePointers(SubDivisionSurface* self, ENTITY** array, SCAN_TYPE reason)
    {
        aagi(self, array, reason);
    }

    /// <summary>
    /// GetSurfaceStatus always returns 0, and IsSurfaceCopyable further down always returns 1;
    /// neither reads the surface.
    /// </summary>
    internal static unsafe int GetSurfaceStatus(SubDivisionSurface* _This)
    {
        return 0;
    }

    /// <summary>
    /// Forwards unchanged to CopyOblaLioEntityData, which passes everything on to afli.
    /// ScanSurfaceCopy and LoseSurface forward the same way to their entity counterparts.
    /// </summary>
    internal static unsafe void CopySurfaceData(SubDivisionSurface* self, ENTITY_LIST* list, SubDivisionSurface* source, pointer_map* pm, int dpcpy_skip, SCAN_TYPE reason)
    {
        CopyOblaLioEntityData((OBLALIO_ENTITY*)self, list, (OBLALIO_ENTITY*)source, pm, dpcpy_skip, reason);
    }

    internal static unsafe void ScanSurfaceCopy(SubDivisionSurface* self, ENTITY_LIST* list, SCAN_TYPE reason, int dpcpy_skip)
    {
        ScanOblaLioEntityCopy((OBLALIO_ENTITY*)self, list, reason, dpcpy_skip);
    }

    internal static unsafe void LoseSurface(SubDivisionSurface* self)
    {
        LoseOblaLioEntity((OBLALIO_ENTITY*)self);
    }

    /// <summary>
    /// Compares the abza, abyz and abyy coordinates in that order, stopping at the first mismatch.
    /// Equality is exact, so 1.0 and 1.0000001 differ, 0.0 and -0.0 match, and any NaN coordinate
    /// makes the result false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SamePosition(SPAposition* p, SPAposition* q)
    {
        bool _value = true;
        double* px = abza(p);
        double* qx = abza(q);
        if(*px == *qx)
        {
            double* py = abyz(p);
            double* qy = abyz(q);
            if(*py == *qy)
            {
                double* pz = abyy(p);
                double* qz = abyy(q);
                if(*pz == *qz)
                    return _value;
            }
        }
        _value = false;
        return _value;
    }

    internal static unsafe int IsSurfaceCopyable(SubDivisionSurface* _This)
    {
        return 1;
    }

    /// <summary>
    /// Copies the head's first word into the iterator and then registers the iterator with the
    /// container that aexu reports for the head, through abxr.
    /// </summary>
    internal static unsafe std.aix* GetBeginIterator(std.aeu* self, std.aix* iterator)
    {
        std.age* head = alsh(alsu((std.aho*)self));
        std.age* container = aexu(head);
        *(ulong*)iterator = *(ulong*)head;
        abxr((std._Iterator_base0*)iterator, container);
        return iterator;
    }

    /// <summary>
    /// Follows one more level than GetBeginIterator: the head's first word is read as an address,
    /// and the word stored there becomes the iterator's node. The iterator is then registered with
    /// abxr just as in GetBeginIterator.
    /// </summary>
    internal static unsafe std.aix* GetNextIterator(std.aeu* self, std.aix* iterator)
    {
        std.age* head = alsh(alsu((std.aho*)self));
        std.age* container;
        std.ajd** first;
        first = (std.ajd**)*(ulong*)head;
        container = aexu(head);
        *(ulong*)iterator = *(ulong*)first;
        abxr((std._Iterator_base0*)iterator, container);
        return iterator;
    }

    /// <summary>
    /// Takes the node address in self's first word and adds 28 bytes; the EdgeStructWithIndex is
    /// read at that offset inside the node.
    /// </summary>
    internal static unsafe EdgeStructWithIndex* GetEdgeStructValue(std.dww* self)
    {
        return (EdgeStructWithIndex*)(*(ulong*)self + 28ul);
    }

    /// <summary>
    /// Computes the slot address as the first-element address plus _Pos * 8. For _Pos 3 that is the
    /// base plus 24. Nothing checks _Pos against the size, so the caller has to keep it inside the
    /// vector.
    /// </summary>
    internal static unsafe SubDivisionControlCageFace** ElementAt(std.adn* self, ulong _Pos)
    {
        SubDivisionControlCageFace*** first = (SubDivisionControlCageFace***)alsx((std.adz*)self);
        return (SubDivisionControlCageFace**)(_Pos * 8ul + *(ulong*)first);
    }

    /// <summary>
    /// Same arithmetic as ElementAt, but the base address comes through afmq instead of alsx. The
    /// edge and vertex versions use the alsy/afms and alsz/afmu pairs in the same way.
    /// </summary>
    internal static unsafe SubDivisionControlCageFace** ConstElementAt(std.adn* self, ulong _Pos)
    {
        SubDivisionControlCageFace*** first = (SubDivisionControlCageFace***)afmq((std.adz*)self);
        return (SubDivisionControlCageFace**)(_Pos * 8ul + *(ulong*)first);
    }

    internal static unsafe void DestroyVector(std.adn* self)
    {
        aaii(self);
    }

    internal static unsafe SubDivisionControlCageEdge** ElementAt(std.ado* self, ulong _Pos)
    {
        SubDivisionControlCageEdge*** first = (SubDivisionControlCageEdge***)alsy((std.aea*)self);
        return (SubDivisionControlCageEdge**)(_Pos * 8ul + *(ulong*)first);
    }

    internal static unsafe SubDivisionControlCageEdge** ConstElementAt(std.ado* self, ulong _Pos)
    {
        SubDivisionControlCageEdge*** first = (SubDivisionControlCageEdge***)afms((std.aea*)self);
        return (SubDivisionControlCageEdge**)(_Pos * 8ul + *(ulong*)first);
    }

    internal static unsafe void DestroyVector(std.ado* self)
    {
        aain(self);
    }

    internal static unsafe SubDivisionControlCageVertex** ElementAt(std.adp* self, ulong _Pos)
    {
        SubDivisionControlCageVertex*** first = (SubDivisionControlCageVertex***)alsz((std.aeb*)self);
        return (SubDivisionControlCageVertex**)(_Pos * 8ul + *(ulong*)first);
    }

    internal static unsafe SubDivisionControlCageVertex** ConstElementAt(std.adp* self, ulong _Pos)
    {
        SubDivisionControlCageVertex*** first = (SubDivisionControlCageVertex***)afmu((std.aeb*)self);
        return (SubDivisionControlCageVertex**)(_Pos * 8ul + *(ulong*)first);
    }

    internal static unsafe void DestroyVector(std.adp* self)
    {
        aais(self);
    }

    /// <summary>
    /// GetHeadNode reaches the head through afmm and aewy, while GetConstHeadNode uses alsu and
    /// alsh, the path the iterator methods use.
    /// </summary>
    internal static unsafe std.age* GetHeadNode(std.aeu* self)
    {
        return aewy(afmm((std.aho*)self));
    }

    internal static unsafe std.age* GetConstHeadNode(std.aeu* self)
    {
        return alsh(alsu((std.aho*)self));
    }

    internal static unsafe std.agf* GetSetData(std.aeu* self)
    {
        return aewz(alsu((std.aho*)self));
    }

    /// <summary>
    /// GetSetAllocator and GetSetValues both start from afmn on the set viewed as std.dxa, then
    /// take afmo or afmp of it.
    /// </summary>
    internal static unsafe std.dwy* GetSetAllocator(std.dwx* self)
    {
        return afmo(afmn((std.dxa*)self));
    }

    internal static unsafe std.dwz* GetSetValues(std.dwx* self)
    {
        return afmp(afmn((std.dxa*)self));
    }

    internal static unsafe SubDivisionControlCageFace*** FirstPointer(std.adn* self)
    {
        return (SubDivisionControlCageFace***)alsx((std.adz*)self);
    }

    internal static unsafe SubDivisionControlCageFace*** ConstFirstPointer(std.adn* self)
    {
        return (SubDivisionControlCageFace***)afmq((std.adz*)self);
    }

    /// <summary>
    /// GetVectorData goes through afmq, the accessor ConstElementAt uses, while GetConstVectorData
    /// goes through alsx, the one ElementAt uses. The same holds for the edge and vertex versions.
    /// </summary>
    internal static unsafe std.adw* GetVectorData(std.adn* self)
    {
        return afmq((std.adz*)self);
    }

    internal static unsafe SubDivisionControlCageEdge*** FirstPointer(std.ado* self)
    {
        return (SubDivisionControlCageEdge***)alsy((std.aea*)self);
    }

    internal static unsafe SubDivisionControlCageEdge*** ConstFirstPointer(std.ado* self)
    {
        return (SubDivisionControlCageEdge***)afms((std.aea*)self);
    }

    internal static unsafe std.adx* GetVectorData(std.ado* self)
    {
        return afms((std.aea*)self);
    }

    internal static unsafe SubDivisionControlCageVertex*** FirstPointer(std.adp* self)
    {
        return (SubDivisionControlCageVertex***)alsz((std.aeb*)self);
    }

    internal static unsafe SubDivisionControlCageVertex*** ConstFirstPointer(std.adp* self)
    {
        return (SubDivisionControlCageVertex***)afmu((std.aeb*)self);
    }

    internal static unsafe std.ady* GetVectorData(std.adp* self)
    {
        return afmu((std.aeb*)self);
    }

    internal static unsafe std.adw* GetConstVectorData(std.adn* self)
    {
        return alsx((std.adz*)self);
    }

    internal static unsafe std.dxc* GetVectorAllocator(std.adn* self)
    {
        return afmw((std.adz*)self);
    }

    internal static unsafe std.dxc* GetConstVectorAllocator(std.adn* self)
    {
        return alta((std.adz*)self);
    }

    /// <summary>
    /// Passes the container base obtained through afmq to abqf. The edge and vertex overloads do
    /// the same with their own accessors.
    /// </summary>
    internal static unsafe void OrphanAll(std.adn* self)
    {
        abqf((std._Container_base0*)afmq((std.adz*)self));
    }

    /// <summary>
    /// Hands the range [_First, _Last) and the allocator from alta to afnm. The edge and vertex
    /// versions use afnn and afno with their own allocators.
    /// </summary>
    internal static unsafe void DestroyRange(std.adn* self, SubDivisionControlCageFace** _First, SubDivisionControlCageFace** _Last)
    {
        afnm(_First, _Last, alta((std.adz*)self));
    }

    internal static unsafe std.adx* GetConstVectorData(std.ado* self)
    {
        return alsy((std.aea*)self);
    }

    internal static unsafe std.dxd* GetVectorAllocator(std.ado* self)
    {
        return afmx((std.aea*)self);
    }

    internal static unsafe std.dxd* GetConstVectorAllocator(std.ado* self)
    {
        return altb((std.aea*)self);
    }

    internal static unsafe void OrphanAll(std.ado* self)
    {
        abqf((std._Container_base0*)afms((std.aea*)self));
    }

    internal static unsafe void DestroyRange(std.ado* self, SubDivisionControlCageEdge** _First, SubDivisionControlCageEdge** _Last)
    {
        afnn(_First, _Last, altb((std.aea*)self));
    }

    internal static unsafe std.ady* GetConstVectorData(std.adp* self)
    {
        return alsz((std.aeb*)self);
    }

    internal static unsafe std.dxe* GetVectorAllocator(std.adp* self)
    {
        return afmy((std.aeb*)self);
    }

    internal static unsafe std.dxe* GetConstVectorAllocator(std.adp* self)
    {
        return altc((std.aeb*)self);
    }

    internal static unsafe void OrphanAll(std.adp* self)
    {
        abqf((std._Container_base0*)afmu((std.aeb*)self));
    }

    internal static unsafe void DestroyRange(std.adp* self, SubDivisionControlCageVertex** _First, SubDivisionControlCageVertex** _Last)
    {
        afno(_First, _Last, altc((std.aeb*)self));
    }

    /// <summary>
    /// Calls aakg with false and a default _Not_a_node_tag, so it fills result, which is then
    /// returned to the caller.
    /// </summary>
    internal static unsafe std.dxf* Insert(std.dwx* self, std.dxf* result, EdgeStructWithIndex* _Val)
    {
        std._Not_a_node_tag tag = default(std._Not_a_node_tag);
        aakg(self, result, false, _Val, tag);
        return result;
    }

    /// <summary>
    /// Differs from Insert only in handing acsn(_Val) to aakh instead of passing _Val itself.
    /// </summary>
    internal static unsafe std.aiu* InsertMoved(std.aeu* self, std.aiu* result, int* _Val)
    {
        std._Not_a_node_tag tag = default(std._Not_a_node_tag);
        aakh(self, result, false, acsn(_Val), tag);
        return result;
    }

    internal static unsafe std.aiu* Insert(std.aeu* self, std.aiu* result, int* _Val)
    {
        std._Not_a_node_tag tag = default(std._Not_a_node_tag);
        aaki(self, result, false, _Val, tag);
        return result;
    }

    /// <summary>
    /// Zeroes the handle's first word and returns the same handle.
    /// </summary>
    internal static unsafe std.dww* ResetNodeHandle(std.dww* self)
    {
        *(ulong*)self = 0L;
        return self;
    }

    /// <summary>
    /// Returns at once; the range is not touched. The edge and vertex ReleaseRange overloads do the
    /// same.
    /// </summary>
    internal static unsafe void ReleaseRange(std.adn* self, SubDivisionControlCageFace** _First, SubDivisionControlCageFace** _Last)
    {
        return;
    }

    /// <summary>
    /// The tag only selects this overload and is not read. _Count elements starting at _Dest are
    /// handed to afny together with the allocator from alta, and afny's result is returned.
    /// </summary>
    internal static unsafe SubDivisionControlCageFace** ValueInitialize(std.adn* self, SubDivisionControlCageFace** _Dest, ulong _Count, std._Value_init_tag valueInitTag)
    {
        std.dxc* allocator = alta((std.adz*)self);
        return afny(_Dest, _Count, allocator);
    }

    internal static unsafe void ReleaseRange(std.ado* self, SubDivisionControlCageEdge** _First, SubDivisionControlCageEdge** _Last)
    {
        return;
    }

    internal static unsafe SubDivisionControlCageEdge** ValueInitialize(std.ado* self, SubDivisionControlCageEdge** _Dest, ulong _Count, std._Value_init_tag valueInitTag)
    {
        std.dxd* allocator = altb((std.aea*)self);
        return afnz(_Dest, _Count, allocator);
    }

    internal static unsafe void ReleaseRange(std.adp* self, SubDivisionControlCageVertex** _First, SubDivisionControlCageVertex** _Last)
    {
        return;
    }

    internal static unsafe SubDivisionControlCageVertex** ValueInitialize(std.adp* self, SubDivisionControlCageVertex** _Dest, ulong _Count, std._Value_init_tag valueInitTag)
    {
        std.dxe* allocator = altc((std.aeb*)self);
        return afoa(_Dest, _Count, allocator);
    }
}

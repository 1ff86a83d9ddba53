using System;

/// <summary>
/// The std containers of the Stride glue that Module1 calls by their native names: the vectors of dk and dp
/// (std.dl, std.dq: first, last and end of storage, 32-byte elements) and the ordered map keyed by Stride.Blob*
/// (std.di / std.df: its first word is the head node). The map's nodes are 48 bytes: left, parent and right links
/// at 0, 8 and 16, the colour byte at 24 (0 red, 1 black), the head marker byte at 25 and the stored value at 32
/// (the Blob* key, then its 8-byte mapped value). The head node's parent is the root, its left the leftmost node and
/// its right the rightmost node. Storage is taken and given back as the file's other helpers do (bjq, bka, bkt).
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Appends a copy of the element (push_back), growing the storage by half when it is full.
    /// </summary>
    internal static unsafe void bfl(std.dl* self, dk* _Val) => PushBackElement(self, _Val, 32UL);

    internal static unsafe void bfw(std.dq* self, dp* _Val) => PushBackElement(self, _Val, 32UL);

    /// <summary>
    /// Frees the vector's storage and leaves it empty (its _Tidy).
    /// </summary>
    internal static unsafe void bhi(std.dl* self) => TidyVector(self);

    internal static unsafe void bhr(std.dq* self) => TidyVector(self);

    /// <summary>
    /// Takes a block of 4096 bytes or more (the allocator's large-block path), the same block as 123's chg.
    /// </summary>
    internal static unsafe void* bmb(ulong _Bytes) => chg(_Bytes);

    /// <summary>
    /// Moves the elements of [_First, _Last) into the uninitialized storage at _Dest and returns the end of the
    /// moved range (_Uninitialized_move); the elements are plain data, so they are copied bytewise.
    /// </summary>
    internal static unsafe dk* blc(dk* _First, dk* _Last, dk* _Dest, std.ev* _Al) => (dk*)MoveElements(_First, _Last, _Dest);

    internal static unsafe dp* blg(dp* _First, dp* _Last, dp* _Dest, std.ex* _Al) => (dp*)MoveElements(_First, _Last, _Dest);

    /// <summary>
    /// The node holding the key, or the head node when no node holds it (find).
    /// </summary>
    internal static unsafe std.eq* bjj(std.di* self, Stride.Blob** _Keyval)
    {
        std.eq* head = *(std.eq**)self;
        std.eq* where = StrideTreeLowerBound(self, _Keyval);
        if (where == head || bjr(self, _Keyval, StrideTreeKey(where)))
        {
            return head;
        }

        return where;
    }

    /// <summary>
    /// Finds the node of the key, or makes one (its mapped value zero) and links it in; result takes the node
    /// (try_emplace by key).
    /// </summary>
    internal static unsafe void bku(std.df* self, std.gj* result, Stride.Blob** _Keyval)
    {
        std.di* tree = (std.di*)self;
        std.eq* head = *(std.eq**)tree;
        std.eq* where = StrideTreeLowerBound(tree, _Keyval);
        if (where != head && !bjr(tree, _Keyval, StrideTreeKey(where)))
        {
            *(std.eq**)result = where;
            return;
        }

        // The parent to hang the new node on, and on which side, found by walking down from the root.
        std.eq* parent = head;
        std.eq* node = StrideTreeParent(head);
        bool addLeft = true;
        while (!StrideTreeIsNil(node))
        {
            parent = node;
            addLeft = bjr(tree, _Keyval, StrideTreeKey(node));
            node = addLeft ? StrideTreeLeft(node) : StrideTreeRight(node);
        }

        std.piecewise_construct_t tag;
        std.gu firstArgs;
        std.cl secondArgs;
        bmn(&firstArgs, _Keyval);
        std.eq* newNode = bmr(tree, &tag, &firstArgs, &secondArgs);
        StrideTreeInsert(head, parent, addLeft, newNode);
        *(std.eq**)result = newNode;
    }

    /// <summary>
    /// Makes the head node of an empty tree: its links point at itself, it is black and marked as the head.
    /// </summary>
    internal static unsafe std.eq* bjl(std.es* _Al)
    {
        std.eq* head = bjq(_Al, 1UL);
        StrideTreeLeft(head) = head;
        StrideTreeParent(head) = head;
        StrideTreeRight(head) = head;
        ((byte*)head)[24] = 1;
        ((byte*)head)[25] = 1;
        return head;
    }

    /// <summary>
    /// Makes a red node whose links point at the head, holding the key of firstArgs and a zero mapped value
    /// (the empty secondArgs).
    /// </summary>
    internal static unsafe std.eq* bnh(std.es* _Al, std.eq* _Myhead, std.piecewise_construct_t* tag, std.gu* firstArgs, std.cl* secondArgs)
    {
        std.eq* node = bjq(_Al, 1UL);
        StrideTreeLeft(node) = _Myhead;
        StrideTreeParent(node) = _Myhead;
        StrideTreeRight(node) = _Myhead;
        ((byte*)node)[24] = 0;
        ((byte*)node)[25] = 0;
        *StrideTreeKey(node) = *bof(firstArgs);
        *(long*)((byte*)node + 40) = 0L;
        return node;
    }

    /// <summary>
    /// Steps the iterator to the next node in key order; from the last node it reaches the head (++).
    /// </summary>
    internal static unsafe void bne(std.ep* self)
    {
        std.eq* node = *(std.eq**)self;
        if (StrideTreeIsNil(node))
        {
            return;
        }

        if (!StrideTreeIsNil(StrideTreeRight(node)))
        {
            node = StrideTreeRight(node);
            while (!StrideTreeIsNil(StrideTreeLeft(node)))
            {
                node = StrideTreeLeft(node);
            }
        }
        else
        {
            std.eq* parent;
            while (!StrideTreeIsNil(parent = StrideTreeParent(node)) && node == StrideTreeRight(parent))
            {
                node = parent;
            }

            node = parent;
        }

        *(std.eq**)self = node;
    }

    /// <summary>
    /// Steps the iterator to the previous node in key order; from the head it reaches the last node (--).
    /// </summary>
    internal static unsafe void bgq(std.ep* self)
    {
        std.eq* node = *(std.eq**)self;
        if (StrideTreeIsNil(node))
        {
            node = StrideTreeRight(node);
        }
        else if (!StrideTreeIsNil(StrideTreeLeft(node)))
        {
            node = StrideTreeLeft(node);
            while (!StrideTreeIsNil(StrideTreeRight(node)))
            {
                node = StrideTreeRight(node);
            }
        }
        else
        {
            std.eq* parent;
            while (!StrideTreeIsNil(parent = StrideTreeParent(node)) && node == StrideTreeLeft(parent))
            {
                node = parent;
            }

            if (!StrideTreeIsNil(node))
            {
                node = parent;
            }
        }

        *(std.eq**)self = node;
    }

    /// <summary>
    /// Frees every node of the tree and then its head node (the tree's teardown).
    /// </summary>
    internal static unsafe void biu(std.er* self, std.es* _Al)
    {
        std.eq* head = *(std.eq**)self;
        if (head == null)
        {
            return;
        }

        StrideTreeErase(_Al, StrideTreeParent(head));
        bkt(_Al, head);
        *(std.eq**)self = null;
    }

    static unsafe ref std.eq* StrideTreeLeft(std.eq* node) => ref *(std.eq**)node;

    static unsafe ref std.eq* StrideTreeParent(std.eq* node) => ref *(std.eq**)((byte*)node + 8);

    static unsafe ref std.eq* StrideTreeRight(std.eq* node) => ref *(std.eq**)((byte*)node + 16);

    static unsafe bool StrideTreeIsNil(std.eq* node) => ((byte*)node)[25] != 0;

    static unsafe bool StrideTreeIsRed(std.eq* node) => ((byte*)node)[24] == 0;

    static unsafe void StrideTreeSetRed(std.eq* node, bool red) => ((byte*)node)[24] = red ? (byte)0 : (byte)1;

    static unsafe Stride.Blob** StrideTreeKey(std.eq* node) => (Stride.Blob**)((byte*)node + 32);

    /// <summary>
    /// The first node whose key is not below the key, or the head.
    /// </summary>
    static unsafe std.eq* StrideTreeLowerBound(std.di* tree, Stride.Blob** key)
    {
        std.eq* head = *(std.eq**)tree;
        std.eq* where = head;
        std.eq* node = StrideTreeParent(head);
        while (!StrideTreeIsNil(node))
        {
            if (bjr(tree, StrideTreeKey(node), key))
            {
                node = StrideTreeRight(node);
            }
            else
            {
                where = node;
                node = StrideTreeLeft(node);
            }
        }

        return where;
    }

    static unsafe void StrideTreeErase(std.es* al, std.eq* node)
    {
        while (!StrideTreeIsNil(node))
        {
            StrideTreeErase(al, StrideTreeRight(node));
            std.eq* left = StrideTreeLeft(node);
            bkt(al, node);
            node = left;
        }
    }

    /// <summary>
    /// Links the new node under parent on the given side and restores the red-black balance.
    /// </summary>
    static unsafe void StrideTreeInsert(std.eq* head, std.eq* parent, bool addLeft, std.eq* node)
    {
        StrideTreeParent(node) = parent;
        if (parent == head)
        {
            StrideTreeParent(head) = node;
            StrideTreeLeft(head) = node;
            StrideTreeRight(head) = node;
        }
        else if (addLeft)
        {
            StrideTreeLeft(parent) = node;
            if (parent == StrideTreeLeft(head))
            {
                StrideTreeLeft(head) = node;
            }
        }
        else
        {
            StrideTreeRight(parent) = node;
            if (parent == StrideTreeRight(head))
            {
                StrideTreeRight(head) = node;
            }
        }

        std.eq* x = node;
        while (StrideTreeIsRed(StrideTreeParent(x)))
        {
            std.eq* p = StrideTreeParent(x);
            std.eq* g = StrideTreeParent(p);
            if (p == StrideTreeLeft(g))
            {
                std.eq* uncle = StrideTreeRight(g);
                if (StrideTreeIsRed(uncle))
                {
                    StrideTreeSetRed(p, false);
                    StrideTreeSetRed(uncle, false);
                    StrideTreeSetRed(g, true);
                    x = g;
                }
                else
                {
                    if (x == StrideTreeRight(p))
                    {
                        x = p;
                        StrideTreeRotateLeft(head, x);
                    }

                    StrideTreeSetRed(StrideTreeParent(x), false);
                    StrideTreeSetRed(StrideTreeParent(StrideTreeParent(x)), true);
                    StrideTreeRotateRight(head, StrideTreeParent(StrideTreeParent(x)));
                }
            }
            else
            {
                std.eq* uncle = StrideTreeLeft(g);
                if (StrideTreeIsRed(uncle))
                {
                    StrideTreeSetRed(p, false);
                    StrideTreeSetRed(uncle, false);
                    StrideTreeSetRed(g, true);
                    x = g;
                }
                else
                {
                    if (x == StrideTreeLeft(p))
                    {
                        x = p;
                        StrideTreeRotateRight(head, x);
                    }

                    StrideTreeSetRed(StrideTreeParent(x), false);
                    StrideTreeSetRed(StrideTreeParent(StrideTreeParent(x)), true);
                    StrideTreeRotateLeft(head, StrideTreeParent(StrideTreeParent(x)));
                }
            }
        }

        StrideTreeSetRed(StrideTreeParent(head), false);
    }

    static unsafe void StrideTreeRotateLeft(std.eq* head, std.eq* x)
    {
        std.eq* y = StrideTreeRight(x);
        StrideTreeRight(x) = StrideTreeLeft(y);
        if (!StrideTreeIsNil(StrideTreeLeft(y)))
        {
            StrideTreeParent(StrideTreeLeft(y)) = x;
        }

        StrideTreeParent(y) = StrideTreeParent(x);
        if (x == StrideTreeParent(head))
        {
            StrideTreeParent(head) = y;
        }
        else if (x == StrideTreeLeft(StrideTreeParent(x)))
        {
            StrideTreeLeft(StrideTreeParent(x)) = y;
        }
        else
        {
            StrideTreeRight(StrideTreeParent(x)) = y;
        }

        StrideTreeLeft(y) = x;
        StrideTreeParent(x) = y;
    }

    static unsafe void StrideTreeRotateRight(std.eq* head, std.eq* x)
    {
        std.eq* y = StrideTreeLeft(x);
        StrideTreeLeft(x) = StrideTreeRight(y);
        if (!StrideTreeIsNil(StrideTreeRight(y)))
        {
            StrideTreeParent(StrideTreeRight(y)) = x;
        }

        StrideTreeParent(y) = StrideTreeParent(x);
        if (x == StrideTreeParent(head))
        {
            StrideTreeParent(head) = y;
        }
        else if (x == StrideTreeRight(StrideTreeParent(x)))
        {
            StrideTreeRight(StrideTreeParent(x)) = y;
        }
        else
        {
            StrideTreeLeft(StrideTreeParent(x)) = y;
        }

        StrideTreeRight(y) = x;
        StrideTreeParent(x) = y;
    }
}

/*
 * Keeps one dictionary from SCObjectId to IHexaBlocking, built only through the static Create
 * factory because the constructor is protected. Callers set, look up, remove or clear entries by
 * id and read every stored blocking through HexaBlockings.
 */
using System;
using System.Collections.Generic;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.BlockModeler
{
    public class BlockingTable
    {
        protected BlockingTable()
        {
            scmBlkToHexaBlk = new Dictionary<SCObjectId, IHexaBlocking>();
        }

        public static BlockingTable Create()
        {
            return new BlockingTable();
        }

        public int GetHexaBlocking(SCObjectId scmBlkId, out IHexaBlocking hexaBlk)
        {
            hexaBlk = null;
            try
            {
                scmBlkToHexaBlk.TryGetValue(scmBlkId, out hexaBlk);
                // A missing key still returns 0, with hexaBlk left null; only an ArgumentException
                // from the lookup makes the method return 1.
                return 0;
            }
            catch (ArgumentException)
            {
            }

            return 1;
        }

        public void SetHexaBlocking(SCObjectId scmBlkId, IHexaBlocking hexaBlk)
        {
            IHexaBlocking hexaBlk_tmp = null;
            GetHexaBlocking(scmBlkId, out hexaBlk_tmp);
            // Any existing entry for the id, even one with a null value, is removed before the Add.
            if (hexaBlk_tmp != null || scmBlkToHexaBlk.ContainsKey(scmBlkId))
            {
                scmBlkToHexaBlk.Remove(scmBlkId);
            }

            // Add throws on a duplicate key, so the Remove above is what lets this call replace an
            // existing entry.
            scmBlkToHexaBlk.Add(scmBlkId, hexaBlk);
        }

        public void RemoveHexaBlocking(SCObjectId scmBlkId)
        {
            IHexaBlocking hexaBlk = null;
            // An entry stored with a null value is left in place here.
            if (GetHexaBlocking(scmBlkId, out hexaBlk) == 0 && hexaBlk != null)
            {
                scmBlkToHexaBlk.Remove(scmBlkId);
            }
        }
        public void ResetHexaBlockings()
        {
            scmBlkToHexaBlk.Clear();
        }

        public ICollection<IHexaBlocking> HexaBlockings
        {
            get
            {
                // This is the dictionary's live Values view, so it reflects later changes and must
                // not be iterated while the table is being modified.
                return scmBlkToHexaBlk.Values;
            }
        }

        /// <summary>
        /// This is a dictionary that stores the SCObjectId and
        /// a pointer to the corresponding Hexa Blocking object
        /// </summary>
        private readonly IDictionary<SCObjectId, IHexaBlocking> scmBlkToHexaBlk;
    }
}

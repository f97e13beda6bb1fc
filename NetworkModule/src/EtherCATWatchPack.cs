/*
 * Binds up to a fixed number of ECATObjects to an ECAT_WATCH_PACK so one block of values read from
 * the drive can be fanned out to them. Call Clear first, then AssignObjects once per object in
 * slot order. After that, UpdateValues copies ObjectValues[i] into the i-th assigned object. The
 * status fields are read straight from the pack.
 */
using System;
using System.Linq;
using USB_Utils;

namespace NetworkModule
{
    public class EtherCATWatchPack
    {
        #region - Initializtion -

        public EtherCATWatchPack(byte nWatchObjCnt)
        {
            m_lstWatchObjects = new ECATObject[nWatchObjCnt];
            WatchPack = new ECAT_WATCH_PACK(nWatchObjCnt);
        }

        #endregion

        #region - Public Properties -

        public byte AlStatus { get { return WatchPack.AlStatus; } }

        public byte SyncType { get { return WatchPack.SyncType; } }

        public sbyte Mode_op { get { return WatchPack.Mode_op; } }

        public sbyte Mode_dp { get { return WatchPack.Mode_dp; } }

        public UInt16 Errorcode { get { return WatchPack.Errorcode; } }

        #endregion

        #region - Public Methods -

        public void Clear()
        {
            for (int i = 0; i < m_lstWatchObjects.Length; i++)
            {
                m_lstWatchObjects[i] = null;
            }
            WatchPack.ClearAdditionalObjectIndex();
            m_nObjectCount = 0;
        }

        /// <summary>
        /// Assigning more objects than the constructor's count throws IndexOutOfRangeException from
        /// the array.
        /// </summary>
        public void AssignObjects(ECATObject obj)
        {
            m_lstWatchObjects[m_nObjectCount] = obj;
            WatchPack.AddObject(obj.Index, obj.Subindex);
            m_nObjectCount++;
        }

        public void UpdateValues()
        {
            for (int i = 0; i < m_nObjectCount; i++)
            {
                // Passes bModified true, so every updated watch object stays marked Modified until
                // cleared.
                m_lstWatchObjects[i].UpdateValue(WatchPack.ObjectValues[i], true);
            }
        }
        #endregion

        #region - Values -

        public ECAT_WATCH_PACK WatchPack;

        private byte m_nObjectCount;

        private ECATObject[] m_lstWatchObjects;

        #endregion
    }
}

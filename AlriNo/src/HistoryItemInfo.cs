/*
 * Builds a display entry for one stored fault history record. The detail strings depend on the
 * record's code type. Name, cause and action come either from a matching error-code description
 * or, when none is given, from the raw code. Both constructors fill the same detail layout, so the
 * two must be kept in step. A small event-argument type carries the edited item when a parameter
 * changes.
 */
using System;

namespace AlriNo
{
    //  HISTORY 정보
    public class HistoryItemInfo
    {
        //  읽어들인 HISTORY ITEM 정보값
        private readonly USB_VCP_V2.HISTORY_ITEM m_HistoryItem;
        //  HISTORY ITEM 이름
        public readonly string   Name;
        //  발생 원인
        public readonly string   Cause;
        //  처리 방안
        public readonly string   Action;
        //  디테일 정보
        private string[]    m_sDetails;

        //  생성자
        public HistoryItemInfo(USB_VCP_V2.HISTORY_ITEM item, ErrorCodeInfo info)
        {
            m_HistoryItem   =   item;

            // Code type 0 gives no details, 1 gives only the time, and 2 gives the time followed
            // by the five Data values in order, six entries in all; any other code type leaves the
            // array null, so Details returns null.
            if (item.CodeType == 0)
            {
                m_sDetails = new string[0];
            }
            else if (item.CodeType == 1)
            {
                m_sDetails      =   new string[1];
                m_sDetails[0]   =   item.Time1.ToString("c");
            }
            else if (item.CodeType == 2)
            {
                m_sDetails      =   new string[6];
                m_sDetails[0]   =   item.Time1.ToString("c");
                m_sDetails[1]   =   item.Data[0].ToString();
                m_sDetails[2]   =   item.Data[1].ToString();
                m_sDetails[3]   =   item.Data[2].ToString();
                m_sDetails[4]   =   item.Data[3].ToString();
                m_sDetails[5]   =   item.Data[4].ToString();
            }

            // The texts are copied once from the error-code entry, and info must not be null or
            // this throws.
            Name    =   info.Name;
            Cause   =   info.Cause;
            Action  =   info.Action;
        }

        public HistoryItemInfo( USB_VCP_V2.HISTORY_ITEM item )
        {
            m_HistoryItem = item;

            if (item.CodeType == 0)
            {
                m_sDetails = new string[0];
            }
            else if (item.CodeType == 1)
            {
                m_sDetails = new string[1];
                m_sDetails[0] = item.Time1.ToString("c");
            }
            else if (item.CodeType == 2)
            {
                m_sDetails = new string[6];
                m_sDetails[0] = item.Time1.ToString("c");
                m_sDetails[1] = item.Data[0].ToString();
                m_sDetails[2] = item.Data[1].ToString();
                m_sDetails[3] = item.Data[2].ToString();
                m_sDetails[4] = item.Data[3].ToString();
                m_sDetails[5] = item.Data[4].ToString();
            }

            // With no description available, the name shows the raw code in hex with at least two
            // digits: code 31 gives "Code 0x1F" and code 300 gives "Code 0x12C".
            Name    = string.Format("Code 0x{0:X2}",item.Code);
            Cause   = Action    =   "-";
        }

        public ushort   Code
        {
            get { return m_HistoryItem.Code; }
        }

        public string[] Details
        {
            // Returns this entry's own array rather than a copy, so changes made by a caller show
            // in this entry.
            get { return m_sDetails; }
        }
    }

    //  파라미터 업데이터 이벤트 아규먼트
    public class ParameterUpdatedEventArgs : EventArgs
    {
        //  입력된 항목
        public IEditableItem Item { get; protected set; }

        //  생성자
        public ParameterUpdatedEventArgs(IEditableItem item)
        {
            this.Item =     item;
        }
    }
}

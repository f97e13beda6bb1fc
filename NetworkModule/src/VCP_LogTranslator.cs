/*
 * Formats device log messages by putting each one's translated time in square brackets in front of
 * it and writing the result back onto the packet; both error-code translations always return an
 * empty string.
 */
using USB_VCP_V2;

namespace NetworkModule
{
    public class VCP_LogTranslator
    {
        //  생성자
        public VCP_LogTranslator()
        {
        }

        //  메세지 트렌슬레이션
        public void TranslateMessage(USB_Utils.LOGMSG_PACKET logpacket)
        {
            logpacket.TranslateMessage(string.Format("[{0}] {1}", logpacket.TranslatedTime, logpacket.Message));
        }

        //  에러코드   트렌슬레이션
        public string   TranslateErrorCode(int errorcode)
        {
            return  "";
        }

        //  에러코드   트렌슬레이션
        public string   TranslateErrorCodeMessage(int errorcode)
        {
            return  "";
        }
    }
}

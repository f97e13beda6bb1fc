/*
 * Declares the log message levels, the members every log entry must expose, and the detailed
 * parameter record with its range, current and default values.
 */
namespace USB_Utils
{
    using System;

    /// <summary>
    /// 日志信息级别定义
    /// </summary>
    public enum LOGLEVEL
    {
        /// <summary>
        /// Enum values number from zero, so they run from SYSTEM at 0 to TRACE at 4.
        /// </summary>
        LOGLEVEL_SYSTEM,
        LOGLEVEL_CRITICAL,
        LOGLEVEL_WARNING,
        LOGLEVEL_DEBUG,
        LOGLEVEL_TRACE
    };

    /// <summary>
    /// 日志信息定义
    /// </summary>
    public interface LOGMSG_PACKET	
    {
        bool Exist { get; }
        bool Continue { get; }
        byte No { get; }
        LOGLEVEL Level { get; }

        TimeSpan TimeOffset { get; }

        /// <summary>
        /// Message is the only settable member; every other member is read-only.
        /// </summary>
        string Message { get; set; }
        string TranslatedMessage { get; }
        string TranslatedTime { get; }

        void TranslateMessage(string message);
        void CalcuratedTime(DateTime timeRef);
    }

    /// <summary>
    /// 对象字典信息的详细定义
    /// </summary>
    public struct MOBJINFO
    {
        public UInt16 ObjectID;		/// <summary>对象ID</summary>
        public UInt16 Index;		/// <summary>对象字典索引</summary>
        public UInt16 Attribute;	/// <summary>属性</summary>
        /// <summary>
        /// The range bounds, value and default are all signed 32-bit integers.
        /// </summary>
        public Int32 RangeMin;	    /// <summary>下限</summary>
        public Int32 RangeMax;	    /// <summary>范围</summary>
        public Int32 Value;		    /// <summary>值</summary>
        public Int32 DefaultValue;  /// <summary>预设值</summary>
    }
}

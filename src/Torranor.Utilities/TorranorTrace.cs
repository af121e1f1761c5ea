namespace Torranor.Utilities.TorranorTrace
{
    /// <summary>
    /// The part of the system a trace record comes from.
    /// </summary>
    public enum eSubSystem
    {
        GENERAL = 0
    }

    /// <summary>
    /// The kind of event a trace record reports.
    /// </summary>
    public enum eEventType
    {
        INFO = 0
    }

    /// <summary>
    /// What a trace record carries: TraceData, or plain text in TraceString.
    /// </summary>
    public enum eTraceType
    {
        TRACEDATA = 0,
        STRING
    }

    /// <summary>
    /// The data that a trace record carries.
    /// </summary>
    public class TraceData
    {
    }

    /// <summary>
    /// One trace record, sent to the utilities service as XML.
    /// </summary>
    public class TraceRecord
    {
        public eSubSystem SubSystemID;
        public eEventType EventType;
        public int EventID;
        public TraceData TraceData;
        public string TraceString;
        public eTraceType TraceType;
    }
}

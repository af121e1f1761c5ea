/*
 * Sends debug lines and trace records from this process to a remote utilities service through one
 * shared WCF client. Every public method first makes sure the static client exists. It creates it
 * on first use under a lock and picks the plain or secure endpoint from the BackEndHttps app
 * setting, then starts an asynchronous one-way send. DebugWrite passes text tagged with the
 * calling thread's id, while the TraceLine and TraceString methods fill a TraceRecord, serialize
 * it to XML and send that string to Trace. Exceptions raised while setting up or starting a send
 * are caught and written to the local diagnostics trace, so they do not reach the caller.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Diagnostics;
using Torranor.Utilities;
using Torranor.Utilities.TorranorTrace;
using EvleTro.TorranorUtilitiesService;
using Torranor.Utilities.XMLSharding;
using System.Configuration;
using System.Threading;
namespace EvleTro
{
    public class TorranorUtilitiesWrapper
    {
        /// <summary>
        /// Shared by all methods and all threads. It is created by whichever method runs first and
        /// then kept, so the endpoint choice is fixed by the BackEndHttps value read at that
        /// moment.
        /// </summary>
        private static UtilitiesServiceClient ovUtilties = null;
        /// <summary>
        /// Guards creation of ovUtilties so that only one thread builds the client.
        /// </summary>
        private static readonly object lvServiceCreateObject = new object();

        public static void DebugWrite(string argApplicationName , string argLine)
        {

            try
            {
                // This outer check lets calls skip the lock once the client exists.
                if (ovUtilties == null)
                {
                    lock (lvServiceCreateObject)
                    {
                        // Checked again inside the lock because another thread may have created
                        // the client while this one waited.
                        if (ovUtilties == null)
                        {
                            bool lvUseHttps = false;

                            if (ConfigurationManager.AppSettings["BackEndHttps"] != null)
                            {
                                // Only the exact string "1" selects the secure endpoint. A missing
                                // key, "0", "true" or any other value keeps the plain one.
                                lvUseHttps = ConfigurationManager.AppSettings["BackEndHttps"].ToString() == "1";
                            }

                            if (lvUseHttps == false)
                            {
                                // The argument names an endpoint configuration that ClientBase
                                // looks up in the application's config. If the constructor throws,
                                // the catch below logs it and the field stays null, so the next
                                // call tries again.
                                ovUtilties = new UtilitiesServiceClient("BasicHttpBinding_IUtilitiesService");
                            }
                            else
                            {
                                ovUtilties = new UtilitiesServiceClient("BasicHttpBinding_IUtilitiesServiceSecure");
                            }
                        }
                    }
                }

                // Prefixes the managed thread id, so thread 12 sending "start" produces "12 :
                // start". The returned task is not awaited, so the method returns once the send
                // has begun.
                ovUtilties.DebugWriteAsync(argApplicationName, Thread.CurrentThread.ManagedThreadId + " : " + argLine);
            }
            catch (Exception ex)
            {
                // Only the exception message is kept, and the line that was being sent is dropped.
                System.Diagnostics.Trace.WriteLine(" DebugWrite : " + ex.Message);
            }
        }

        /// <summary>
        /// Sets up the client the same way as DebugWrite, then builds a trace record from typed
        /// values, turns it into XML and sends that to the service's Trace. Any exception is only
        /// written to the local trace.
        /// </summary>
        public static void TraceLine(Torranor.Utilities.TorranorTrace.eSubSystem SubSystemID
                                , Torranor.Utilities.TorranorTrace.eEventType EventType
                                , int EventID
                                , Torranor.Utilities.TorranorTrace.TraceData argTraceData)
        {
            try
            {
                if (ovUtilties == null)
                {
                    lock (lvServiceCreateObject)
                    {
                        if (ovUtilties == null)
                        {
                                 bool lvUseHttps = false;

                            if (ConfigurationManager.AppSettings["BackEndHttps"] != null)
                            {
                                lvUseHttps = ConfigurationManager.AppSettings["BackEndHttps"].ToString() == "1";
                            }

                            if (lvUseHttps == false)
                            {
                                ovUtilties = new UtilitiesServiceClient("BasicHttpBinding_IUtilitiesService");
                            }
                            else
                            {
                                ovUtilties = new UtilitiesServiceClient("BasicHttpBinding_IUtilitiesServiceSecure");
                            }
                        }
                    }
                }

                // Here the payload goes into TraceData. This method does not set TraceString or
                // TraceType.
                TraceRecord ovTraceRecord = new TraceRecord();

                ovTraceRecord.SubSystemID = SubSystemID;
                ovTraceRecord.EventType = EventType;
                ovTraceRecord.EventID = EventID;
                ovTraceRecord.TraceData = argTraceData;

                // The whole record travels to the service as one XML string, which is the only
                // argument the Trace contract takes.
                string message = XmlSerializeUtils.ToXML<TraceRecord>(ovTraceRecord);
                ovUtilties.TraceAsync(message);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(" DebugWrite : " + ex.Message);
            }
        }

        /// <summary>
        /// Works like the enum overload, except that the subsystem and event type arrive as plain
        /// ints and are cast here.
        /// </summary>
        public static void TraceLine(int    SubSystemID
                                , int  EventType
                                , int  EventID
                                , Torranor.Utilities.TorranorTrace.TraceData argTraceData)
        {
            try
            {
                if (ovUtilties == null)
                {
                    lock (lvServiceCreateObject)
                    {
                        if (ovUtilties == null)
                        {
                                 bool lvUseHttps = false;

                            if (ConfigurationManager.AppSettings["BackEndHttps"] != null)
                            {
                                lvUseHttps = ConfigurationManager.AppSettings["BackEndHttps"].ToString() == "1";
                            }

                            if (lvUseHttps == false)
                            {
                                ovUtilties = new UtilitiesServiceClient("BasicHttpBinding_IUtilitiesService");
                            }
                            else
                            {
                                ovUtilties = new UtilitiesServiceClient("BasicHttpBinding_IUtilitiesServiceSecure");
                            }
                        }
                    }
                }

                TraceRecord ovTraceRecord = new TraceRecord();

                // The casts do no range check. An int such as 3 becomes (eSubSystem)3 even when no
                // named member has that value, and it is handed to ToXML unchanged.
                ovTraceRecord.SubSystemID = (Torranor.Utilities.TorranorTrace.eSubSystem)SubSystemID;
                ovTraceRecord.EventType = (Torranor.Utilities.TorranorTrace.eEventType)EventType;
                ovTraceRecord.EventID = EventID;
                ovTraceRecord.TraceData = argTraceData;

                string message = XmlSerializeUtils.ToXML<TraceRecord>(ovTraceRecord);
                ovUtilties.TraceAsync(message);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(" DebugWrite : " + ex.Message);
            }
        }

        /// <summary>
        /// Carries free text instead of a TraceData object, and otherwise follows the int overload
        /// of TraceLine.
        /// </summary>
        public static void TraceString(int SubSystemID
                                , int EventType
                                , int EventID
                                , string argTraceData)
        {
            try
            {
                if (ovUtilties == null)
                {
                    lock (lvServiceCreateObject)
                    {
                        if (ovUtilties == null)
                        {
                                 bool lvUseHttps = false;

                            if (ConfigurationManager.AppSettings["BackEndHttps"] != null)
                            {
                                lvUseHttps = ConfigurationManager.AppSettings["BackEndHttps"].ToString() == "1";
                            }

                            if (lvUseHttps == false)
                            {
                                ovUtilties = new UtilitiesServiceClient("BasicHttpBinding_IUtilitiesService");
                            }
                            else
                            {
                                ovUtilties = new UtilitiesServiceClient("BasicHttpBinding_IUtilitiesServiceSecure");
                            }
                        }
                    }
                }

                TraceRecord ovTraceRecord = new TraceRecord();

                ovTraceRecord.SubSystemID = (Torranor.Utilities.TorranorTrace.eSubSystem)SubSystemID;
                ovTraceRecord.EventType = (Torranor.Utilities.TorranorTrace.eEventType)EventType;
                ovTraceRecord.EventID = EventID;
                // The text goes into TraceString rather than TraceData. TraceType STRING marks
                // which of the two the record carries.
                ovTraceRecord.TraceString = argTraceData;
                ovTraceRecord.TraceType = Torranor.Utilities.TorranorTrace.eTraceType.STRING;

                string message = XmlSerializeUtils.ToXML<TraceRecord>(ovTraceRecord);
                // As in the other methods, the send is started but not awaited.
                ovUtilties.TraceAsync(message);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(" DebugWrite : " + ex.Message);
            }
        }
    }
}

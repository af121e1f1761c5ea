using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using EvleTro.UtilitiesServiceStub;
using Torranor.Utilities.TorranorTrace;
using Xunit;

namespace EvleTro.Tests
{
    /// <summary>
    /// Calls the wrapper as a caller would, with the stand-in service on localhost as its peer,
    /// and checks the line that the stand-in prints for what it received.
    /// </summary>
    public class TorranorUtilitiesWrapperTests
    {
        /// <summary>
        /// Takes the stand-in's printed lines in place of the console.
        /// </summary>
        private class LineQueue : TextWriter
        {
            public readonly BlockingCollection<string> ovLines = new BlockingCollection<string>();

            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }

            public override void WriteLine(string argLine)
            {
                ovLines.Add(argLine);
            }
        }

        private static readonly LineQueue ovReceived = new LineQueue();

        static TorranorUtilitiesWrapperTests()
        {
            Console.SetOut(ovReceived);
            // The plain endpoint's address in src/app.config, this assembly's config.
            UtilitiesService.Open("http://localhost:8733/UtilitiesService");
        }

        /// <summary>
        /// The next line the stand-in printed. The sends are not awaited, so this waits for it.
        /// </summary>
        private static string Received()
        {
            string lvLine;
            Assert.True(ovReceived.ovLines.TryTake(out lvLine, 10000), "the service received nothing");
            return lvLine;
        }

        [Fact]
        public void DebugWriteSendsAppNameAndThreadIdLine()
        {
            TorranorUtilitiesWrapper.DebugWrite("Tests", "hello");

            Assert.Equal("DebugWrite Tests " + Thread.CurrentThread.ManagedThreadId + " : hello", Received());
        }

        [Fact]
        public void TraceLineByEnumsSendsRecordXml()
        {
            TorranorUtilitiesWrapper.TraceLine(eSubSystem.GENERAL, eEventType.INFO, 7, new TraceData());

            string lvLine = Received();
            Assert.StartsWith("Trace <?xml", lvLine);
            Assert.Contains("<SubSystemID>GENERAL</SubSystemID>   <EventType>INFO</EventType>   <EventID>7</EventID>   <TraceData />", lvLine);
            Assert.Contains("<TraceType>TRACEDATA</TraceType>", lvLine);
        }

        [Fact]
        public void TraceLineByNumbersSendsTheNamesTheyStandFor()
        {
            TorranorUtilitiesWrapper.TraceLine(0, 0, 8, new TraceData());

            Assert.Contains("<SubSystemID>GENERAL</SubSystemID>   <EventType>INFO</EventType>   <EventID>8</EventID>", Received());
        }

        [Fact]
        public void TraceStringSendsTextMarkedString()
        {
            TorranorUtilitiesWrapper.TraceString(0, 0, 9, "some text");

            Assert.Contains("<EventID>9</EventID>   <TraceString>some text</TraceString>   <TraceType>STRING</TraceType>", Received());
        }

        [Fact]
        public void NumberWithNoNamedMemberIsTracedLocallyAndNotSent()
        {
            StringWriter ovTrace = new StringWriter();
            TextWriterTraceListener ovListener = new TextWriterTraceListener(ovTrace);
            Trace.Listeners.Add(ovListener);
            try
            {
                TorranorUtilitiesWrapper.TraceLine(0, 99, 1, new TraceData());
            }
            finally
            {
                Trace.Listeners.Remove(ovListener);
            }

            ovListener.Flush();
            Assert.StartsWith(" DebugWrite : ", ovTrace.ToString());
            string lvLine;
            Assert.False(ovReceived.ovLines.TryTake(out lvLine, 1000), "the service received " + lvLine);
        }

        [Fact]
        public void BackEndHttpsOneSendsThroughTheSecureEndpoint()
        {
            // The client is made once a process, so the call runs in a domain of its own, whose
            // config (Secure.config) sets BackEndHttps to 1 and names only the secure endpoint.
            using (UtilitiesService.Open("http://localhost:8744/UtilitiesService"))
            {
                AppDomainSetup ovSetup = new AppDomainSetup();
                ovSetup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
                ovSetup.ConfigurationFile = Path.Combine(ovSetup.ApplicationBase, "Secure.config");
                AppDomain ovDomain = AppDomain.CreateDomain("Secure", null, ovSetup);
                try
                {
                    ovDomain.DoCallBack(SecureDomain.DebugWrite);
                    Assert.EndsWith(" : from the secure domain", Received());
                }
                finally
                {
                    AppDomain.Unload(ovDomain);
                }
            }
        }

        /// <summary>
        /// Runs in the secure test's domain, apart from this class, whose static constructor
        /// would host the stand-in there a second time.
        /// </summary>
        private static class SecureDomain
        {
            public static void DebugWrite()
            {
                TorranorUtilitiesWrapper.DebugWrite("Secure", "from the secure domain");
            }
        }
    }
}

using System.Threading;
using Torranor.Utilities.TorranorTrace;

namespace EvleTro
{
    /// <summary>
    /// Makes each of the wrapper's calls once. Arguments: SUBSYSTEM EVENTTYPE EVENTID TEXT.
    /// </summary>
    public static class Example
    {
        public static void Main(string[] argArgs)
        {
            int lvSubSystem = int.Parse(argArgs[0]);
            int lvEventType = int.Parse(argArgs[1]);
            int lvEventID = int.Parse(argArgs[2]);

            TorranorUtilitiesWrapper.DebugWrite("Example", argArgs[3]);
            TorranorUtilitiesWrapper.TraceLine((eSubSystem)lvSubSystem, (eEventType)lvEventType, lvEventID, new TraceData());
            TorranorUtilitiesWrapper.TraceLine(lvSubSystem, lvEventType, lvEventID, new TraceData());
            TorranorUtilitiesWrapper.TraceString(lvSubSystem, lvEventType, lvEventID, argArgs[3]);

            // The sends are one-way and not awaited: give them time to leave.
            Thread.Sleep(1000);
        }
    }
}

// Stands in for the utilities service, which can't be had here. It takes every call that the
// wrapper's client sends and prints one line for each: the operation, then the values of the
// body's parts.
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.Xml.Linq;

namespace EvleTro.UtilitiesServiceStub
{
    /// <summary>
    /// One operation that takes every message. Mono's client names the body after the Task
    /// method (DebugWriteAsync), which a host typed on IUtilitiesService would reject.
    /// </summary>
    [ServiceContract]
    public interface IAnyMessage
    {
        [OperationContract(IsOneWay = true, Action = "*")]
        void Receive(Message argMessage);
    }

    public class UtilitiesService : IAnyMessage
    {
        public void Receive(Message argMessage)
        {
            string lvAction = argMessage.Headers.Action;
            string lvLine = lvAction.Substring(lvAction.LastIndexOf('/') + 1);
            XElement ovBody = (XElement)XNode.ReadFrom(argMessage.GetReaderAtBodyContents());

            foreach (XElement ovPart in ovBody.Elements())
            {
                lvLine += " " + ovPart.Value;
            }

            // Trace records arrive as indented XML; their line breaks are folded so each call
            // stays one line.
            Console.WriteLine(lvLine.Replace("\r", "").Replace("\n", " "));
        }

        /// <summary>
        /// Hosts the service at argAddress, with transport security when it is https.
        /// </summary>
        public static ServiceHost Open(string argAddress)
        {
            BasicHttpBinding ovBinding = new BasicHttpBinding(argAddress.StartsWith("https:")
                ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            ServiceHost ovHost = new ServiceHost(typeof(UtilitiesService));

            ovHost.AddServiceEndpoint(typeof(IAnyMessage), ovBinding, argAddress);
            ovHost.Open();
            return ovHost;
        }

        /// <summary>
        /// Listens at the address given first, or at the plain endpoint's address in
        /// src/app.config, until Enter is pressed or the input ends.
        /// </summary>
        public static void Main(string[] argArgs)
        {
            ClientSection ovClient = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            string lvAddress = argArgs.Length > 0 ? argArgs[0] : ovClient.Endpoints[0].Address.ToString();

            using (ServiceHost ovHost = Open(lvAddress))
            {
                Console.WriteLine("Listening at " + lvAddress + ". Press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}

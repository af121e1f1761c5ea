namespace EvleTro.TorranorUtilitiesService
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "TorranorUtilitiesService.IUtilitiesService")]
    public interface IUtilitiesService
    {

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true, Action = "http://tempuri.org/IUtilitiesService/DebugWrite")]
        void DebugWrite(string ApplicationName, string argMessage);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true, Action = "http://tempuri.org/IUtilitiesService/DebugWrite")]
        System.Threading.Tasks.Task DebugWriteAsync(string ApplicationName, string argMessage);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true, Action = "http://tempuri.org/IUtilitiesService/Trace")]
        void Trace(string argTraceInfo);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true, Action = "http://tempuri.org/IUtilitiesService/Trace")]
        System.Threading.Tasks.Task TraceAsync(string argTraceInfo);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UtilitiesServiceClient : System.ServiceModel.ClientBase<IUtilitiesService>, IUtilitiesService
    {

        public UtilitiesServiceClient()
        {
        }

        public UtilitiesServiceClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public UtilitiesServiceClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public UtilitiesServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public UtilitiesServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public void DebugWrite(string ApplicationName, string argMessage)
        {
            base.Channel.DebugWrite(ApplicationName, argMessage);
        }

        public System.Threading.Tasks.Task DebugWriteAsync(string ApplicationName, string argMessage)
        {
            return base.Channel.DebugWriteAsync(ApplicationName, argMessage);
        }

        public void Trace(string argTraceInfo)
        {
            base.Channel.Trace(argTraceInfo);
        }

        public System.Threading.Tasks.Task TraceAsync(string argTraceInfo)
        {
            return base.Channel.TraceAsync(argTraceInfo);
        }
    }
}

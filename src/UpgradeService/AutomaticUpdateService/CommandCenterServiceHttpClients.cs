/*
 * Declares two WCF client proxy classes, one for each of the two command center service contracts.
 * Each is a ClientBase<T> subclass whose constructors only pass endpoint choices on to the base
 * class. Warning 1591 (missing XML documentation on public members) is turned off for the whole
 * namespace block and restored after it.
 */
#pragma warning disable 1591

namespace UpgradeService.AutomaticUpdateService {
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members instead of into them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CommandCenterServiceHttpGetClient : System.ServiceModel.ClientBase<AutomaticUpdateService.CommandCenterServiceHttpGet>, AutomaticUpdateService.CommandCenterServiceHttpGet {
        
        /// <summary>
        /// With no arguments, ClientBase takes the endpoint for this contract from the
        /// application's configuration file.
        /// </summary>
        public CommandCenterServiceHttpGetClient() {
        }
        
        public CommandCenterServiceHttpGetClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// The named configuration entry supplies the binding and behaviors, and the given address
        /// replaces the address it configures.
        /// </summary>
        public CommandCenterServiceHttpGetClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommandCenterServiceHttpGetClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// No configuration file is read here, so the caller's binding and address fully define the
        /// channel.
        /// </summary>
        public CommandCenterServiceHttpGetClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CommandCenterServiceHttpPostClient : System.ServiceModel.ClientBase<AutomaticUpdateService.CommandCenterServiceHttpPost>, AutomaticUpdateService.CommandCenterServiceHttpPost {
        
        public CommandCenterServiceHttpPostClient() {
        }
        
        public CommandCenterServiceHttpPostClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CommandCenterServiceHttpPostClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommandCenterServiceHttpPostClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommandCenterServiceHttpPostClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
    }
}

#pragma warning restore 1591

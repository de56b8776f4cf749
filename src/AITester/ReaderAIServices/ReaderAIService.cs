#pragma warning disable 1591

namespace AITester.ReaderAIServices {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="State", Namespace="http://schemas.datacontract.org/2004/07/Brimerel.MIP.AI.AIServices")]
    public enum State : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartUp = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Resetting = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standby = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Initializing = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Idle = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Paused = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorHandling = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InError = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Substate", Namespace="http://sila-standard.org")]
    public enum Substate : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        pauseRequested = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        asynchPaused = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        processing = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        responseWaiting = 3,
    }
}
#pragma warning restore 1591

namespace AITester.ReaderAIServices {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceIdentificationResponse", WrapperNamespace="http://sila-standard.org", IsWrapped=true)]
    public class GetDeviceIdentificationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://sila-standard.org", Order=0)]
        public AITester.SiLAReturnValue GetDeviceIdentificationResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://sila-standard.org", Order=1)]
        public AITester.ReaderAIServices.SiLADeviceIdentification deviceDescription;
        
        public GetDeviceIdentificationResponse() {
        }
        
        public GetDeviceIdentificationResponse(AITester.SiLAReturnValue GetDeviceIdentificationResult, AITester.ReaderAIServices.SiLADeviceIdentification deviceDescription) {
            this.GetDeviceIdentificationResult = GetDeviceIdentificationResult;
            this.deviceDescription = deviceDescription;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStatus", WrapperNamespace="http://sila-standard.org", IsWrapped=true)]
    public class GetStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://sila-standard.org", Order=0)]
        public int requestId;
        
        public GetStatusRequest() {
        }
        
        public GetStatusRequest(int requestId) {
            this.requestId = requestId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStatusResponse", WrapperNamespace="http://sila-standard.org", IsWrapped=true)]
    public class GetStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://sila-standard.org", Order=0)]
        public AITester.SiLAReturnValue GetStatusResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://sila-standard.org", Order=1)]
        public string deviceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://sila-standard.org", Order=2)]
        public AITester.ReaderAIServices.State state;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://sila-standard.org", Order=3)]
        public System.Collections.ObjectModel.ObservableCollection<AITester.ReaderAIServices.CommandDescription> subStates;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://sila-standard.org", Order=4)]
        public bool locked;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://sila-standard.org", Order=5)]
        public string PMSId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://sila-standard.org", Order=6)]
        public System.DateTime currentTime;
        
        public GetStatusResponse() {
        }
        
        public GetStatusResponse(AITester.SiLAReturnValue GetStatusResult, string deviceId, AITester.ReaderAIServices.State state, System.Collections.ObjectModel.ObservableCollection<AITester.ReaderAIServices.CommandDescription> subStates, bool locked, string PMSId, System.DateTime currentTime) {
            this.GetStatusResult = GetStatusResult;
            this.deviceId = deviceId;
            this.state = state;
            this.subStates = subStates;
            this.locked = locked;
            this.PMSId = PMSId;
            this.currentTime = currentTime;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://sila-standard.org", ConfigurationName="ReaderAIServices.ReaderAIService")]
    public interface ReaderAIService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/Abort", ReplyAction="http://sila-standard.org/ReaderAIService/AbortResponse")]
        AITester.SiLAReturnValue Abort(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/Abort", ReplyAction="http://sila-standard.org/ReaderAIService/AbortResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> AbortAsync(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetDeviceIdentification", ReplyAction="http://sila-standard.org/ReaderAIService/GetDeviceIdentificationResponse")]
        GetDeviceIdentificationResponse GetDeviceIdentification(GetDeviceIdentificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetDeviceIdentification", ReplyAction="http://sila-standard.org/ReaderAIService/GetDeviceIdentificationResponse")]
        System.Threading.Tasks.Task<GetDeviceIdentificationResponse> GetDeviceIdentificationAsync(GetDeviceIdentificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetStatus", ReplyAction="http://sila-standard.org/ReaderAIService/GetStatusResponse")]
        GetStatusResponse GetStatus(GetStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetStatus", ReplyAction="http://sila-standard.org/ReaderAIService/GetStatusResponse")]
        System.Threading.Tasks.Task<GetStatusResponse> GetStatusAsync(GetStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/Initialize", ReplyAction="http://sila-standard.org/ReaderAIService/InitializeResponse")]
        AITester.SiLAReturnValue Initialize(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/Initialize", ReplyAction="http://sila-standard.org/ReaderAIService/InitializeResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> InitializeAsync(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/LockDevice", ReplyAction="http://sila-standard.org/ReaderAIService/LockDeviceResponse")]
        AITester.SiLAReturnValue LockDevice(int requestId, string lockId, string lockTimeout, string eventReceiverURI, string PMSId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/LockDevice", ReplyAction="http://sila-standard.org/ReaderAIService/LockDeviceResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> LockDeviceAsync(int requestId, string lockId, string lockTimeout, string eventReceiverURI, string PMSId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/Reset", ReplyAction="http://sila-standard.org/ReaderAIService/ResetResponse")]
        AITester.SiLAReturnValue Reset(int requestId, string lockId, string deviceId, string eventReceiverURI, string PMSId, string errorHandlingTimeout, bool simulationMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/Reset", ReplyAction="http://sila-standard.org/ReaderAIService/ResetResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> ResetAsync(int requestId, string lockId, string deviceId, string eventReceiverURI, string PMSId, string errorHandlingTimeout, bool simulationMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/UnlockDevice", ReplyAction="http://sila-standard.org/ReaderAIService/UnlockDeviceResponse")]
        AITester.SiLAReturnValue UnlockDevice(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/UnlockDevice", ReplyAction="http://sila-standard.org/ReaderAIService/UnlockDeviceResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> UnlockDeviceAsync(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetParameters", ReplyAction="http://sila-standard.org/ReaderAIService/GetParametersResponse")]
        AITester.SiLAReturnValue GetParameters(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetParameters", ReplyAction="http://sila-standard.org/ReaderAIService/GetParametersResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> GetParametersAsync(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/SetParameters", ReplyAction="http://sila-standard.org/ReaderAIService/SetParametersResponse")]
        AITester.SiLAReturnValue SetParameters(int requestId, string lockId, string paramsXML);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/SetParameters", ReplyAction="http://sila-standard.org/ReaderAIService/SetParametersResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> SetParametersAsync(int requestId, string lockId, string paramsXML);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/PrepareForInput", ReplyAction="http://sila-standard.org/ReaderAIService/PrepareForInputResponse")]
        AITester.SiLAReturnValue PrepareForInput(int requestId, string lockId, int position);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/PrepareForInput", ReplyAction="http://sila-standard.org/ReaderAIService/PrepareForInputResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> PrepareForInputAsync(int requestId, string lockId, int position);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/PrepareForOutput", ReplyAction="http://sila-standard.org/ReaderAIService/PrepareForOutputResponse")]
        AITester.SiLAReturnValue PrepareForOutput(int requestId, string lockId, int position);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/PrepareForOutput", ReplyAction="http://sila-standard.org/ReaderAIService/PrepareForOutputResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> PrepareForOutputAsync(int requestId, string lockId, int position);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/OpenDoor", ReplyAction="http://sila-standard.org/ReaderAIService/OpenDoorResponse")]
        AITester.SiLAReturnValue OpenDoor(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/OpenDoor", ReplyAction="http://sila-standard.org/ReaderAIService/OpenDoorResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> OpenDoorAsync(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/CloseDoor", ReplyAction="http://sila-standard.org/ReaderAIService/CloseDoorResponse")]
        AITester.SiLAReturnValue CloseDoor(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/CloseDoor", ReplyAction="http://sila-standard.org/ReaderAIService/CloseDoorResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> CloseDoorAsync(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/ExecuteMethod", ReplyAction="http://sila-standard.org/ReaderAIService/ExecuteMethodResponse")]
        AITester.SiLAReturnValue ExecuteMethod(int requestId, string methodName, string lockId, int priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/ExecuteMethod", ReplyAction="http://sila-standard.org/ReaderAIService/ExecuteMethodResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> ExecuteMethodAsync(int requestId, string methodName, string lockId, int priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/ReadPlate", ReplyAction="http://sila-standard.org/ReaderAIService/ReadPlateResponse")]
        AITester.SiLAReturnValue ReadPlate(int requestId, string lockId, int index);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/ReadPlate", ReplyAction="http://sila-standard.org/ReaderAIService/ReadPlateResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> ReadPlateAsync(int requestId, string lockId, int index);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/ReadWell", ReplyAction="http://sila-standard.org/ReaderAIService/ReadWellResponse")]
        AITester.SiLAReturnValue ReadWell(int requestId, string lockId, int index);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/ReadWell", ReplyAction="http://sila-standard.org/ReaderAIService/ReadWellResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> ReadWellAsync(int requestId, string lockId, int index);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/SetTemperature", ReplyAction="http://sila-standard.org/ReaderAIService/SetTemperatureResponse")]
        AITester.SiLAReturnValue SetTemperature(int requestId, string lockId, double temperature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/SetTemperature", ReplyAction="http://sila-standard.org/ReaderAIService/SetTemperatureResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> SetTemperatureAsync(int requestId, string lockId, double temperature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetTemperature", ReplyAction="http://sila-standard.org/ReaderAIService/GetTemperatureResponse")]
        AITester.SiLAReturnValue GetTemperature(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetTemperature", ReplyAction="http://sila-standard.org/ReaderAIService/GetTemperatureResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> GetTemperatureAsync(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetReport", ReplyAction="http://sila-standard.org/ReaderAIService/GetReportResponse")]
        AITester.SiLAReturnValue GetReport(int requestId, string lockId, string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetReport", ReplyAction="http://sila-standard.org/ReaderAIService/GetReportResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> GetReportAsync(int requestId, string lockId, string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetErrors", ReplyAction="http://sila-standard.org/ReaderAIService/GetErrorsResponse")]
        AITester.SiLAReturnValue GetErrors(int requestId, string lockId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://sila-standard.org/ReaderAIService/GetErrors", ReplyAction="http://sila-standard.org/ReaderAIService/GetErrorsResponse")]
        System.Threading.Tasks.Task<AITester.SiLAReturnValue> GetErrorsAsync(int requestId, string lockId);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ReaderAIServiceClient : System.ServiceModel.ClientBase<AITester.ReaderAIServices.ReaderAIService>, AITester.ReaderAIServices.ReaderAIService {
        
        public ReaderAIServiceClient() {
        }
        
        public ReaderAIServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReaderAIServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReaderAIServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReaderAIServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public AITester.SiLAReturnValue Abort(int requestId, string lockId) {
            return base.Channel.Abort(requestId, lockId);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> AbortAsync(int requestId, string lockId) {
            return base.Channel.AbortAsync(requestId, lockId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeviceIdentificationResponse AITester.ReaderAIServices.ReaderAIService.GetDeviceIdentification(GetDeviceIdentificationRequest request) {
            return base.Channel.GetDeviceIdentification(request);
        }
        
        public AITester.SiLAReturnValue GetDeviceIdentification(int requestId, string lockId, out AITester.ReaderAIServices.SiLADeviceIdentification deviceDescription) {
            GetDeviceIdentificationRequest inValue = new GetDeviceIdentificationRequest();
            inValue.requestId = requestId;
            inValue.lockId = lockId;
            GetDeviceIdentificationResponse retVal = ((AITester.ReaderAIServices.ReaderAIService)(this)).GetDeviceIdentification(inValue);
            deviceDescription = retVal.deviceDescription;
            return retVal.GetDeviceIdentificationResult;
        }
        
        public System.Threading.Tasks.Task<GetDeviceIdentificationResponse> GetDeviceIdentificationAsync(GetDeviceIdentificationRequest request) {
            return base.Channel.GetDeviceIdentificationAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetStatusResponse AITester.ReaderAIServices.ReaderAIService.GetStatus(GetStatusRequest request) {
            return base.Channel.GetStatus(request);
        }
        
        public AITester.SiLAReturnValue GetStatus(int requestId, out string deviceId, out AITester.ReaderAIServices.State state, out System.Collections.ObjectModel.ObservableCollection<AITester.ReaderAIServices.CommandDescription> subStates, out bool locked, out string PMSId, out System.DateTime currentTime) {
            GetStatusRequest inValue = new GetStatusRequest();
            inValue.requestId = requestId;
            GetStatusResponse retVal = ((AITester.ReaderAIServices.ReaderAIService)(this)).GetStatus(inValue);
            deviceId = retVal.deviceId;
            state = retVal.state;
            subStates = retVal.subStates;
            locked = retVal.locked;
            PMSId = retVal.PMSId;
            currentTime = retVal.currentTime;
            return retVal.GetStatusResult;
        }
        
        public System.Threading.Tasks.Task<GetStatusResponse> GetStatusAsync(GetStatusRequest request) {
            return base.Channel.GetStatusAsync(request);
        }
        
        public AITester.SiLAReturnValue Initialize(int requestId, string lockId) {
            return base.Channel.Initialize(requestId, lockId);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> InitializeAsync(int requestId, string lockId) {
            return base.Channel.InitializeAsync(requestId, lockId);
        }
        
        public AITester.SiLAReturnValue LockDevice(int requestId, string lockId, string lockTimeout, string eventReceiverURI, string PMSId) {
            return base.Channel.LockDevice(requestId, lockId, lockTimeout, eventReceiverURI, PMSId);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> LockDeviceAsync(int requestId, string lockId, string lockTimeout, string eventReceiverURI, string PMSId) {
            return base.Channel.LockDeviceAsync(requestId, lockId, lockTimeout, eventReceiverURI, PMSId);
        }
        
        public AITester.SiLAReturnValue Reset(int requestId, string lockId, string deviceId, string eventReceiverURI, string PMSId, string errorHandlingTimeout, bool simulationMode) {
            return base.Channel.Reset(requestId, lockId, deviceId, eventReceiverURI, PMSId, errorHandlingTimeout, simulationMode);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> ResetAsync(int requestId, string lockId, string deviceId, string eventReceiverURI, string PMSId, string errorHandlingTimeout, bool simulationMode) {
            return base.Channel.ResetAsync(requestId, lockId, deviceId, eventReceiverURI, PMSId, errorHandlingTimeout, simulationMode);
        }
        
        public AITester.SiLAReturnValue UnlockDevice(int requestId, string lockId) {
            return base.Channel.UnlockDevice(requestId, lockId);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> UnlockDeviceAsync(int requestId, string lockId) {
            return base.Channel.UnlockDeviceAsync(requestId, lockId);
        }
        
        public AITester.SiLAReturnValue GetParameters(int requestId, string lockId) {
            return base.Channel.GetParameters(requestId, lockId);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> GetParametersAsync(int requestId, string lockId) {
            return base.Channel.GetParametersAsync(requestId, lockId);
        }
        
        public AITester.SiLAReturnValue SetParameters(int requestId, string lockId, string paramsXML) {
            return base.Channel.SetParameters(requestId, lockId, paramsXML);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> SetParametersAsync(int requestId, string lockId, string paramsXML) {
            return base.Channel.SetParametersAsync(requestId, lockId, paramsXML);
        }
        
        public AITester.SiLAReturnValue PrepareForInput(int requestId, string lockId, int position) {
            return base.Channel.PrepareForInput(requestId, lockId, position);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> PrepareForInputAsync(int requestId, string lockId, int position) {
            return base.Channel.PrepareForInputAsync(requestId, lockId, position);
        }
        
        public AITester.SiLAReturnValue PrepareForOutput(int requestId, string lockId, int position) {
            return base.Channel.PrepareForOutput(requestId, lockId, position);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> PrepareForOutputAsync(int requestId, string lockId, int position) {
            return base.Channel.PrepareForOutputAsync(requestId, lockId, position);
        }
        
        public AITester.SiLAReturnValue OpenDoor(int requestId, string lockId) {
            return base.Channel.OpenDoor(requestId, lockId);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> OpenDoorAsync(int requestId, string lockId) {
            return base.Channel.OpenDoorAsync(requestId, lockId);
        }
        
        public AITester.SiLAReturnValue CloseDoor(int requestId, string lockId) {
            return base.Channel.CloseDoor(requestId, lockId);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> CloseDoorAsync(int requestId, string lockId) {
            return base.Channel.CloseDoorAsync(requestId, lockId);
        }
        
        public AITester.SiLAReturnValue ExecuteMethod(int requestId, string methodName, string lockId, int priority) {
            return base.Channel.ExecuteMethod(requestId, methodName, lockId, priority);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> ExecuteMethodAsync(int requestId, string methodName, string lockId, int priority) {
            return base.Channel.ExecuteMethodAsync(requestId, methodName, lockId, priority);
        }
        
        public AITester.SiLAReturnValue ReadPlate(int requestId, string lockId, int index) {
            return base.Channel.ReadPlate(requestId, lockId, index);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> ReadPlateAsync(int requestId, string lockId, int index) {
            return base.Channel.ReadPlateAsync(requestId, lockId, index);
        }
        
        public AITester.SiLAReturnValue ReadWell(int requestId, string lockId, int index) {
            return base.Channel.ReadWell(requestId, lockId, index);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> ReadWellAsync(int requestId, string lockId, int index) {
            return base.Channel.ReadWellAsync(requestId, lockId, index);
        }
        
        public AITester.SiLAReturnValue SetTemperature(int requestId, string lockId, double temperature) {
            return base.Channel.SetTemperature(requestId, lockId, temperature);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> SetTemperatureAsync(int requestId, string lockId, double temperature) {
            return base.Channel.SetTemperatureAsync(requestId, lockId, temperature);
        }
        
        public AITester.SiLAReturnValue GetTemperature(int requestId, string lockId) {
            return base.Channel.GetTemperature(requestId, lockId);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> GetTemperatureAsync(int requestId, string lockId) {
            return base.Channel.GetTemperatureAsync(requestId, lockId);
        }
        
        public AITester.SiLAReturnValue GetReport(int requestId, string lockId, string filename) {
            return base.Channel.GetReport(requestId, lockId, filename);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> GetReportAsync(int requestId, string lockId, string filename) {
            return base.Channel.GetReportAsync(requestId, lockId, filename);
        }
        
        public AITester.SiLAReturnValue GetErrors(int requestId, string lockId) {
            return base.Channel.GetErrors(requestId, lockId);
        }
        
        public System.Threading.Tasks.Task<AITester.SiLAReturnValue> GetErrorsAsync(int requestId, string lockId) {
            return base.Channel.GetErrorsAsync(requestId, lockId);
        }
    }
}

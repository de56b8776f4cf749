// A stand-in for the ReaderAI device, not the device itself: it serves the SiLA ReaderAIService that
// AITester's ReaderAIServiceClient calls, answers each command, and reports the end of each asynchronous
// command to the event receiver given with Reset (or LockDevice), so that AITester runs without an instrument.
// Start: ReaderAIDevice.exe [address]  (on Linux: mono ReaderAIDevice.exe); the address defaults to the
// client endpoint in AITester's App.config.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using AITester.ReaderAIServices;

namespace AITester.Stubs
{
    /// <summary>
    /// The synchronous operations of the proxy's ReaderAIService contract; the contract's name gives the same Actions.
    /// </summary>
    [ServiceContract(Namespace = Statics.NAMESPACE, Name = "ReaderAIService")]
    public interface IReaderAIDevice
    {
        [OperationContract] SiLAReturnValue Abort(int requestId, string lockId);
        [OperationContract] SiLAReturnValue GetDeviceIdentification(int requestId, string lockId, out SiLADeviceIdentification deviceDescription);
        [OperationContract] SiLAReturnValue GetStatus(int requestId, out string deviceId, out State state, out ObservableCollection<CommandDescription> subStates, out bool locked, out string PMSId, out DateTime currentTime);
        [OperationContract] SiLAReturnValue Initialize(int requestId, string lockId);
        [OperationContract] SiLAReturnValue LockDevice(int requestId, string lockId, string lockTimeout, string eventReceiverURI, string PMSId);
        [OperationContract] SiLAReturnValue Reset(int requestId, string lockId, string deviceId, string eventReceiverURI, string PMSId, string errorHandlingTimeout, bool simulationMode);
        [OperationContract] SiLAReturnValue UnlockDevice(int requestId, string lockId);
        [OperationContract] SiLAReturnValue GetParameters(int requestId, string lockId);
        [OperationContract] SiLAReturnValue SetParameters(int requestId, string lockId, string paramsXML);
        [OperationContract] SiLAReturnValue PrepareForInput(int requestId, string lockId, int position);
        [OperationContract] SiLAReturnValue PrepareForOutput(int requestId, string lockId, int position);
        [OperationContract] SiLAReturnValue OpenDoor(int requestId, string lockId);
        [OperationContract] SiLAReturnValue CloseDoor(int requestId, string lockId);
        [OperationContract] SiLAReturnValue ExecuteMethod(int requestId, string methodName, string lockId, int priority);
        [OperationContract] SiLAReturnValue ReadPlate(int requestId, string lockId, int index);
        [OperationContract] SiLAReturnValue ReadWell(int requestId, string lockId, int index);
        [OperationContract] SiLAReturnValue SetTemperature(int requestId, string lockId, double temperature);
        [OperationContract] SiLAReturnValue GetTemperature(int requestId, string lockId);
        [OperationContract] SiLAReturnValue GetReport(int requestId, string lockId, string filename);
        [OperationContract] SiLAReturnValue GetErrors(int requestId, string lockId);
    }

    [ServiceBehavior(Namespace = Statics.NAMESPACE, InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ReaderAIDevice : IReaderAIDevice
    {
        private const int DeviceClass = 0;
        // how long each asynchronous command runs: its reply goes out long before it finishes
        private static readonly TimeSpan RunTime = TimeSpan.FromMilliseconds(300);
        private readonly object _sync = new object();
        private readonly List<CommandDescription> _running = new List<CommandDescription>();
        private readonly string _address;
        private State _state = State.StartUp;
        private State _restingState = State.StartUp;
        private bool _locked;
        private string _deviceId, _pmsId, _eventReceiverURI;
        private double _temperature = 25.0;
        private XElement _parameters = new XElement("ParameterSet",
            new XElement("Parameter", new XAttribute("name", "ReadMode"), "Absorbance"),
            new XElement("Parameter", new XAttribute("name", "Wavelength"), "450"));

        private ReaderAIDevice(string address)
        {
            _address = address;
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0]
                : ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints[0].Address.AbsoluteUri;
            Start(address);
            Console.WriteLine("ReaderAI stand-in listening on {0} (Ctrl+C stops it)", address);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Opens the stand-in on the given address, on that host name only.
        /// </summary>
        public static ServiceHost Start(string address)
        {
            var host = new ServiceHost(new ReaderAIDevice(address), new Uri(address));
            host.AddServiceEndpoint(typeof(IReaderAIDevice), new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, "");
            host.Description.Behaviors.Add(new ServiceMetadataBehavior { HttpGetEnabled = true });
            host.Open();
            return host;
        }

        public SiLAReturnValue GetDeviceIdentification(int requestId, string lockId, out SiLADeviceIdentification deviceDescription)
        {
            deviceDescription = new SiLADeviceIdentification
            {
                DeviceManufacturer = "AITester",
                DeviceName = "ReaderAI stand-in",
                DeviceSerialNumber = "0",
                DeviceFirmwareVersion = "1.0",
                SiLADeviceClass = DeviceClass,
                SiLADeviceClassVersion = "1.0",
                SiLAInterfaceVersion = "1.2",
                Wsdl = _address + "?wsdl"
            };
            return Reply(ReturnCodes.Success);
        }

        public SiLAReturnValue GetStatus(int requestId, out string deviceId, out State state, out ObservableCollection<CommandDescription> subStates, out bool locked, out string PMSId, out DateTime currentTime)
        {
            lock (_sync)
            {
                deviceId = _deviceId;
                state = _state;
                subStates = new ObservableCollection<CommandDescription>(_running);
                locked = _locked;
                PMSId = _pmsId;
            }
            currentTime = DateTime.Now;
            return Reply(ReturnCodes.Success);
        }

        public SiLAReturnValue Reset(int requestId, string lockId, string deviceId, string eventReceiverURI, string PMSId, string errorHandlingTimeout, bool simulationMode)
        {
            lock (_sync)
            {
                _deviceId = deviceId;
                _eventReceiverURI = eventReceiverURI;
                _pmsId = PMSId;
            }
            return Accept(requestId, "Reset", State.Resetting, State.Standby);
        }

        public SiLAReturnValue Initialize(int requestId, string lockId)
        {
            return Accept(requestId, "Initialize", State.Initializing, State.Idle);
        }

        public SiLAReturnValue LockDevice(int requestId, string lockId, string lockTimeout, string eventReceiverURI, string PMSId)
        {
            lock (_sync)
            {
                _locked = true;
                _eventReceiverURI = eventReceiverURI;
                _pmsId = PMSId;
            }
            return Accept(requestId, "LockDevice");
        }

        public SiLAReturnValue UnlockDevice(int requestId, string lockId)
        {
            lock (_sync) _locked = false;
            return Accept(requestId, "UnlockDevice");
        }

        public SiLAReturnValue GetParameters(int requestId, string lockId)
        {
            string parameters;
            lock (_sync) parameters = new XElement("ResponseData", _parameters).ToString();
            return Accept(requestId, "GetParameters", responseData: parameters);
        }

        public SiLAReturnValue SetParameters(int requestId, string lockId, string paramsXML)
        {
            XElement parameters = XDocument.Parse(paramsXML).Root;
            lock (_sync) _parameters = parameters;
            return Accept(requestId, "SetParameters");
        }

        public SiLAReturnValue SetTemperature(int requestId, string lockId, double temperature)
        {
            lock (_sync) _temperature = temperature;
            return Accept(requestId, "SetTemperature");
        }

        public SiLAReturnValue GetTemperature(int requestId, string lockId)
        {
            string temperature;
            lock (_sync) temperature = _temperature.ToString(CultureInfo.InvariantCulture);
            return Accept(requestId, "GetTemperature", message: "DoGetTemperature(): Completed", responseData:
                "<?xml version=\"1.0\"?><ResponseData><ParameterSet><Parameter name=\"IncubatorTemperature\">" + temperature + "</Parameter></ParameterSet></ResponseData>");
        }

        public SiLAReturnValue Abort(int requestId, string lockId) { return Accept(requestId, "Abort"); }
        public SiLAReturnValue PrepareForInput(int requestId, string lockId, int position) { return Accept(requestId, "PrepareForInput"); }
        public SiLAReturnValue PrepareForOutput(int requestId, string lockId, int position) { return Accept(requestId, "PrepareForOutput"); }
        public SiLAReturnValue OpenDoor(int requestId, string lockId) { return Accept(requestId, "OpenDoor"); }
        public SiLAReturnValue CloseDoor(int requestId, string lockId) { return Accept(requestId, "CloseDoor"); }
        public SiLAReturnValue ExecuteMethod(int requestId, string methodName, string lockId, int priority) { return Accept(requestId, "ExecuteMethod"); }
        public SiLAReturnValue ReadPlate(int requestId, string lockId, int index) { return Accept(requestId, "ReadPlate"); }
        public SiLAReturnValue ReadWell(int requestId, string lockId, int index) { return Accept(requestId, "ReadWell"); }
        public SiLAReturnValue GetReport(int requestId, string lockId, string filename) { return Accept(requestId, "GetReport"); }
        public SiLAReturnValue GetErrors(int requestId, string lockId) { return Accept(requestId, "GetErrors"); }

        private static SiLAReturnValue Reply(int returnCode, string message = null)
        {
            return new SiLAReturnValue { ReturnCode = returnCode, Message = message ?? ReturnCodes.GetCode(returnCode), Duration = "PT0S", DeviceClass = DeviceClass };
        }

        /// <summary>
        /// Accepts an asynchronous command: the device is in the running state until the command is finished, then
        /// in the given finished state, or back in the state it was in.
        /// </summary>
        private SiLAReturnValue Accept(int requestId, string command, State running = State.Busy, State? finished = null,
            string message = null, string responseData = "")
        {
            Console.WriteLine("{0}({1})", command, requestId);
            var description = new CommandDescription
            {
                requestId = requestId,
                commandName = command,
                currentState = Substate.processing,
                dataWaiting = 0,
                startedAt = DateTime.Now
            };
            lock (_sync)
            {
                description.queuePosition = _running.Count + 1;
                _running.Add(description);
                _state = running;
            }
            Task.Delay(RunTime).ContinueWith(t => Finish(description, finished, message ?? command + "(): Completed", responseData));
            return Reply(ReturnCodes.AsyncCmdAccepted);
        }

        private void Finish(CommandDescription description, State? finished, string message, string responseData)
        {
            string eventReceiverURI;
            lock (_sync)
            {
                _running.Remove(description);
                if (finished.HasValue) _restingState = finished.Value;
                if (_running.Count == 0) _state = _restingState;
                eventReceiverURI = _eventReceiverURI;
            }
            if (eventReceiverURI == null) return;

            var factory = new ChannelFactory<IEventReceiver>(new BasicHttpBinding(), eventReceiverURI);
            try
            {
                factory.CreateChannel().ResponseEvent(description.requestId, Reply(ReturnCodes.AsyncCmdFinished, message), responseData);
                factory.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("ResponseEvent to {0} failed: {1}", eventReceiverURI, ex.Message);
                factory.Abort();
            }
        }
    }
}

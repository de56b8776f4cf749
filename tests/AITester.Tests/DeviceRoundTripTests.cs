using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ServiceModel;
using AITester.ReaderAIServices;
using AITester.Stubs;
using Xunit;

namespace AITester.Tests
{
    /// <summary>
    /// The windows' command round trip: ReaderAIServiceClient from the program's config to the ReaderAI stand-in,
    /// which reports back to the event receiver hosted from the same config.
    /// </summary>
    [Collection("EventReceiverHost")]
    public class DeviceRoundTripTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        private readonly ServiceHost _device;
        private readonly ServiceHost _receiverHost;
        private readonly ReaderAIServiceClient _client = new ReaderAIServiceClient();
        /// <summary>
        /// Each pair is a request id and a return code, as the assertions compare them, for example
        /// (1, AsyncCmdFinished) after Reset. The collection blocks because events arrive on
        /// service threads some time after the command call has returned.
        /// </summary>
        private readonly BlockingCollection<Tuple<int, int>> _states = new BlockingCollection<Tuple<int, int>>();
        private readonly BlockingCollection<string> _parameters = new BlockingCollection<string>();
        private readonly string _eventReceiverURI;

        public DeviceRoundTripTests()
        {
            _device = ReaderAIDevice.Start(_client.Endpoint.Address.Uri.AbsoluteUri);
            var receiver = new EventReceiver();
            receiver.NewMessage += (s, e) => { };
            receiver.NewState += (s, e) => _states.Add(e);
            receiver.UpdateGetSetParameters += (s, e) => _parameters.Add(e);
            _receiverHost = new ServiceHost(receiver);
            _receiverHost.Open();
            _eventReceiverURI = _receiverHost.BaseAddresses[0].AbsoluteUri;
        }

        public void Dispose()
        {
            // Abort drops the client channel without the closing exchange, and unlike Close it
            // does not throw on a faulted channel.
            _client.Abort();
            _receiverHost.Close();
            _device.Close();
        }

        private Tuple<int, int> NextState()
        {
            Tuple<int, int> state;
            Assert.True(_states.TryTake(out state, Wait), "no ResponseEvent arrived");
            return state;
        }

        private void Reset()
        {
            // The device id "ReaderAI" and PMS id "AITester" given here are what the GetStatus
            // test later expects back.
            Assert.Equal(ReturnCodes.AsyncCmdAccepted, _client.Reset(1, "", "ReaderAI", _eventReceiverURI, "AITester", string.Empty, false).ReturnCode);
            Assert.Equal(Tuple.Create(1, ReturnCodes.AsyncCmdFinished), NextState());
        }

        [Fact]
        public void ResetThenInitializeAreAcceptedAndReportedFinished()
        {
            Reset();

            Assert.Equal(ReturnCodes.AsyncCmdAccepted, _client.Initialize(2, "").ReturnCode);
            Assert.Equal(Tuple.Create(2, ReturnCodes.AsyncCmdFinished), NextState());
        }

        [Fact]
        public void GetStatusAndGetDeviceIdentificationBringTheirOutValues()
        {
            Reset();

            string deviceId, pmsId;
            State state;
            ObservableCollection<CommandDescription> subStates;
            bool locked;
            DateTime currentTime;
            var status = _client.GetStatus(2, out deviceId, out state, out subStates, out locked, out pmsId, out currentTime);
            SiLADeviceIdentification identification;
            var ident = _client.GetDeviceIdentification(3, "", out identification);

            Assert.Equal(ReturnCodes.Success, status.ReturnCode);
            Assert.Equal("ReaderAI", deviceId);
            Assert.Equal("AITester", pmsId);
            Assert.Equal(State.Standby, state);
            Assert.Empty(subStates);
            Assert.False(locked);
            Assert.NotEqual(default(DateTime), currentTime);
            Assert.Equal(ReturnCodes.Success, ident.ReturnCode);
            Assert.Equal("ReaderAI stand-in", identification.DeviceName);
            Assert.StartsWith(_client.Endpoint.Address.Uri.AbsoluteUri, identification.Wsdl);
        }

        [Fact]
        public void GetParametersUpdatesTheParametersWithTheParameterSet()
        {
            Reset();

            Assert.Equal(ReturnCodes.AsyncCmdAccepted, _client.GetParameters(2, "").ReturnCode);
            string parameters;
            // GetParameters returns only AsyncCmdAccepted. The parameter set arrives later,
            // through UpdateGetSetParameters.
            Assert.True(_parameters.TryTake(out parameters, Wait), "no parameters arrived");

            Assert.StartsWith("<ResponseData>", parameters);
            Assert.Contains("<ParameterSet>", parameters);
        }
    }
}

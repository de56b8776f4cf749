/*
 * Tests the EventReceiver hosted the way the windows host it, as a ServiceHost configured from the
 * program's config. It is called through a plain BasicHttpBinding channel, as a device would call
 * it. The lists are checked right after each call returns, so the tests rely on the receiver
 * raising its events before it answers. EventReceiverWsdlTests checks the served WSDL and the
 * documentation that WsdlDocumentationAttribute exports. Each run happens in an AppDomain of its
 * own, and the result comes back as a string through SetData and GetData. All classes share the
 * EventReceiverHost collection, so xUnit never runs them in parallel while each opens hosts from
 * the same config.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace AITester.Tests
{
    /// <summary>
    /// The event receiver hosted from the program's config, as the windows host it, and called over HTTP as a device calls it.
    /// </summary>
    [Collection("EventReceiverHost")]
    public class EventReceiverTests : IDisposable
    {
        private readonly EventReceiver _receiver = new EventReceiver();
        private readonly ServiceHost _host;
        private readonly IEventReceiver _device;
        private readonly List<string> _messages = new List<string>();
        private readonly List<Tuple<int, int>> _states = new List<Tuple<int, int>>();
        private readonly List<string> _parameters = new List<string>();

        public EventReceiverTests()
        {
            _receiver.NewMessage += (s, e) => _messages.Add(e);
            _receiver.NewState += (s, e) => _states.Add(e);
            _receiver.UpdateGetSetParameters += (s, e) => _parameters.Add(e);
            _host = new ServiceHost(_receiver);
            _host.Open();
            // The channel is built from code, not from config, to stand for a device calling the
            // receiver's address.
            _device = new ChannelFactory<IEventReceiver>(new BasicHttpBinding(), _host.BaseAddresses[0].AbsoluteUri).CreateChannel();
        }

        public void Dispose()
        {
            ((ICommunicationObject)_device).Abort();
            _host.Close();
        }

        [Fact]
        public void ResponseEventReportsMessageAndStateAndAnswersSuccess()
        {
            var rv = _device.ResponseEvent(5, new SiLAReturnValue { ReturnCode = ReturnCodes.AsyncCmdFinished, Message = "Reset(): Completed" }, string.Empty);

            Assert.Equal(ReturnCodes.Success, rv.ReturnCode);
            // Assert.Single fails unless exactly one message was raised, and returns it for the
            // requestID check.
            Assert.Contains("requestID=5", Assert.Single(_messages));
            Assert.Contains(ReturnCodes.GetReplyString(ReturnCodes.AsyncCmdFinished), _messages[0]);
            Assert.Equal(Tuple.Create(5, ReturnCodes.AsyncCmdFinished), Assert.Single(_states));
            // The finished command is not GetParameters, so the parameters must stay untouched.
            Assert.Empty(_parameters);
        }

        [Fact]
        public void OnlyGetParametersCompletionUpdatesTheParameters()
        {
            const string data = "<ResponseData><ParameterSet /></ResponseData>";
            // Both events carry the same data and differ only in their message text. Only the
            // GetParameters completion may reach UpdateGetSetParameters.
            _device.ResponseEvent(1, new SiLAReturnValue { ReturnCode = ReturnCodes.AsyncCmdFinished, Message = "GetReport(): Completed" }, data);
            _device.ResponseEvent(2, new SiLAReturnValue { ReturnCode = ReturnCodes.AsyncCmdFinished, Message = "GetParameters(): Completed" }, data);

            Assert.Equal(data, Assert.Single(_parameters));
        }

        [Fact]
        public void StatusEventHandsItsDescriptionOn()
        {
            // A status event's description is expected to reach NewMessage unchanged, as the only
            // message.
            var rv = _device.StatusEvent("ReaderAI", new SiLAReturnValue { ReturnCode = ReturnCodes.Success }, "<StatusMessage>Instrument not connected</StatusMessage>");

            Assert.Equal(ReturnCodes.Success, rv.ReturnCode);
            Assert.Equal("<StatusMessage>Instrument not connected</StatusMessage>", Assert.Single(_messages));
        }

        [Fact]
        public void DeviceClientTakesTheConfiguredAddress()
        {
            var clients = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            var client = new ReaderAIServices.ReaderAIServiceClient();

            // A client built without arguments must take the first client endpoint in the config.
            Assert.Equal(clients.Endpoints[0].Address, client.Endpoint.Address.Uri);
        }
    }

    [Collection("EventReceiverHost")]
    public class EventReceiverWsdlTests
    {
        // Under Mono, exporting the WSDL swaps the process's config for System.Web's, after which no client endpoint
        // is found: the host that serves it runs in an AppDomain of its own, with the same config.
        [Fact]
        public void ServedWsdlDescribesEachEventCommand()
        {
            // The count covers the main WSDL and every document it imports, as FetchWsdl joins
            // them.
            Assert.Equal(4, Regex.Matches((string)RunInOwnDomain(FetchWsdl, "wsdl"), "<SiLACommandDescription").Count);
        }

        // Runs the callback in an AppDomain of its own and returns the data it set under the name. The domain is
        // left to end with the test run: unloading it after a WCF host or export crashed Mono now and then.
        private static object RunInOwnDomain(CrossAppDomainDelegate callback, string name)
        {
            // The new domain gets the current setup information, so it reads the same
            // configuration file.
            var domain = AppDomain.CreateDomain(name, null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(callback);
            // Only data the callback stored under this name comes back. A string crosses domains
            // by value.
            return domain.GetData(name);
        }

        private static void FetchWsdl()
        {
            var host = new ServiceHost(new EventReceiver());
            host.Open();
            var web = new WebClient();
            string wsdl = web.DownloadString(host.BaseAddresses[0].AbsoluteUri + "?wsdl");
            // The served WSDL can be split into documents linked by wsdl:import location
            // attributes. Each one is downloaded and appended, so descriptions in imported parts
            // are counted too.
            foreach (Match import in Regex.Matches(wsdl, "<wsdl:import [^>]*location=\"([^\"]+)\""))
                wsdl += web.DownloadString(import.Groups[1].Value);
            host.Close();
            // The key must match the name the test passes to RunInOwnDomain, or GetData returns
            // null.
            AppDomain.CurrentDomain.SetData("wsdl", wsdl);
        }

        /// <summary>
        /// A contract used only for export. GetReport has two return documentations, a complex one
        /// with a TypeName and a standard one with a ParameterSetCount. GetErrors has no attribute
        /// at all.
        /// </summary>
        [ServiceContract]
        public interface IComplexResponseCommand
        {
            [OperationContract, WsdlDocumentation("Returns the report.")]
            [return: WsdlParamOrReturnDocumentation("The report.", Type = WsdlParamOrReturnDocumentationAttribute.ResponseType.complexResponse, TypeName = "ReportData")]
            [return: WsdlParamOrReturnDocumentation("The number of pages.", Type = WsdlParamOrReturnDocumentationAttribute.ResponseType.standardResponse, ParameterSetCount = 1)]
            string GetReport(int requestId);

            [OperationContract]
            string GetErrors(int requestId);
        }

        [Fact]
        public void ComplexResponseNamesItsDeclaredTypeName()
        {
            // Inside the GetReport element, finds the Response whose Description is 'The report.'
            // and reads its TypeName.
            Assert.Equal("ReportData", ExportedDocumentation().SelectSingleNode("//GetReport//Response[Description='The report.']/TypeName").InnerText);
        }

        [Fact]
        public void EachResponseAndACustomSummaryElementAreExported()
        {
            var documentation = ExportedDocumentation();

            // One Response for each return documentation attribute on GetReport.
            Assert.Equal(2, documentation.SelectNodes("//GetReport//Response").Count);
            var pages = documentation.SelectSingleNode("//GetReport//Response[Description='The number of pages.']");
            Assert.Equal("1", pages.Attributes["parameterSetCount"].Value);
            // A standard response carries its parameterSetCount but writes no TypeName.
            Assert.Null(pages.SelectSingleNode("TypeName"));
            // The Errors element given to the attribute for GetErrors must appear under that
            // operation's Summary.
            Assert.NotNull(documentation.SelectSingleNode("//GetErrors//Summary/Errors"));
        }

        // Each operation's exported documentation, under an element named by the operation.
        private static XmlDocument ExportedDocumentation()
        {
            var documentation = new XmlDocument();
            documentation.LoadXml((string)RunInOwnDomain(ExportComplexResponseCommand, "documentation"));
            return documentation;
        }

        private static void ExportComplexResponseCommand()
        {
            var contract = ContractDescription.GetContract(typeof(IComplexResponseCommand));
            // GetErrors has no documentation attribute of its own. Without this one, Find in the
            // loop below would give null for it.
            contract.Operations.Find("GetErrors").Behaviors.Add(new WsdlDocumentationAttribute(new XmlDocument().CreateElement("Errors")));
            foreach (var operation in contract.Operations)
                operation.Behaviors.Find<WsdlDocumentationAttribute>().ApplyDispatchBehavior(operation, null);
            var exporter = new WsdlExporter();
            exporter.ExportContract(contract);

            // The exporter can produce several documents. Only the one holding a port type has the
            // operations with their documentation.
            var operations = exporter.GeneratedWsdlDocuments.Cast<System.Web.Services.Description.ServiceDescription>().Single(d => d.PortTypes.Count > 0).PortTypes[0].Operations;
            // Wraps each operation's documentation in an element named after it, for example
            // GetReport around its documentation, so XPath like //GetReport can find it.
            AppDomain.CurrentDomain.SetData("documentation", "<Operations>" + string.Concat(operations.Cast<System.Web.Services.Description.Operation>()
                .Select(o => string.Format("<{0}>{1}</{0}>", o.Name, o.DocumentationElement.OuterXml))) + "</Operations>");
        }
    }
}

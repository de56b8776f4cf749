/*
 * Defines the service contract that a device uses to call back into this tester with asynchronous
 * results: data, errors, completions and status reports. Each operation is bound to a fixed SOAP
 * action URI, and each returns a SiLAReturnValue to the caller. The contract namespace comes from
 * Statics, so any implementation of the interface is exposed under the same namespace as the
 * ReaderAIService client proxy. The delegates declared alongside carry string or integer-pair
 * payloads from handlers to listeners elsewhere in the program.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using System;
using AITester.ReaderAIServices;

namespace AITester
{
    /// <summary>
    /// The contract namespace is taken from Statics.NAMESPACE, so editing that constant changes the
    /// namespace this endpoint answers under on the wire.
    /// </summary>
    [ServiceContract(Namespace = Statics.NAMESPACE, Name = "EventReceiver")]
    public interface IEventReceiver
    {
        /// <summary>
        /// Incoming messages are dispatched by the Action URI, so it must match exactly what the
        /// device sends. The requestId range of 1 to 2147483647 exists only as WSDL documentation
        /// and is not checked here.
        /// </summary>
        [OperationContract(Action = "http://sila-standard.org/DataEvent", ReplyAction = "http://sila-standard.org/EventReceiver/DataEventResponse"), WsdlDocumentation("<SiLACommandDescription xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" isCommonCommand=\"true\" estimatedDuration=\"PT1M\"><Summary xsi:type=\"xsd:string\">This command is used to enable the transmisson of data generated during an asynchronous command execution.</Summary><Parameter name=\"requestId\" minValue=\"1\" maxValue=\"2147483647\">This parameter is the unique identification of this command call.</Parameter><Parameter name=\"dataValue\">The description and values of the data transferred.</Parameter></SiLACommandDescription>")]
        SiLAReturnValue DataEvent(int requestId, string dataValue);
        /// <summary>
        /// continuationTask is passed by ref, so whatever the implementation assigns to it travels
        /// back to the device in the reply.
        /// </summary>
        [OperationContract(Action = "http://sila-standard.org/ErrorEvent", ReplyAction = "http://sila-standard.org/EventReceiver/ErrorEventResponse"), WsdlDocumentation("<SiLACommandDescription xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" isCommonCommand=\"true\" estimatedDuration=\"PT10M\"><Summary xsi:type=\"xsd:string\">This event reports the occurrence of a recoverable error and sends the required information for intelligent error handling (list of possible actions for error recovery).</Summary><Parameter name=\"requestId\" minValue=\"1\" maxValue=\"2147483647\">This parameter is the unique identification of the command that generated the error.</Parameter><Parameter name=\"returnValue\">The complex type describing all details of the return value.</Parameter><Parameter name=\"continuationTask\">The complex type describing the possible recovery actions.</Parameter></SiLACommandDescription>")]
        SiLAReturnValue ErrorEvent(int requestId, SiLAReturnValue returnValue, ref string continuationTask);
        [OperationContract(Action = "http://sila-standard.org/ResponseEvent", ReplyAction = "http://sila-standard.org/EventReceiver/ResponseEventResponse"), WsdlDocumentation("<SiLACommandDescription xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" isCommonCommand=\"true\" estimatedDuration=\"PT1M\"><Summary xsi:type=\"xsd:string\">This command is used to return the successful completion of an asynchronous command.</Summary><Parameter name=\"requestId\" minValue=\"1\" maxValue=\"2147483647\">This parameter is the unique identification of the asynchronous command, which is now finished.</Parameter><Parameter name=\"returnValue\">The complex type describing all details of the return value as would be for a synchronous call.</Parameter><Parameter name=\"responseData\">The XML document describing additional data.</Parameter></SiLACommandDescription>")]
        SiLAReturnValue ResponseEvent(int requestId, SiLAReturnValue returnValue, string responseData);
        /// <summary>
        /// Unlike the other three operations, this one is keyed by deviceId rather than requestId.
        /// </summary>
        [OperationContract(Action = "http://sila-standard.org/StatusEvent", ReplyAction = "http://sila-standard.org/EventReceiver/StatusEventResponse"), WsdlDocumentation("<SiLACommandDescription xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" isCommonCommand=\"true\" estimatedDuration=\"PT1M\"><Summary xsi:type=\"xsd:string\">This command is used to report device events.</Summary><Parameter name=\"deviceId\">The identification the device returns to identify itself at the PMS.</Parameter><Parameter name=\"returnValue\">The complex type describing all details of the return value.</Parameter><Parameter name=\"eventDescription\">The complex type describing the event.</Parameter></SiLACommandDescription>")]
        SiLAReturnValue StatusEvent(string deviceId, SiLAReturnValue returnValue, string eventDescription);
    }

    /// <summary>
    /// Carries a single string message to subscribers.
    /// </summary>
    public delegate void NewMessageEventHandler(object sender, string e);

    public static class Statics
    {
        /// <summary>
        /// This is the same namespace that the generated ReaderAIService client declares in its
        /// attributes.
        /// </summary>
        public const string NAMESPACE = "http://sila-standard.org";
    }

    public static class Targets
    {
        /// <summary>
        /// A flags combination meant for use as an AttributeUsage target set. OR-ing the three
        /// members lets one attribute apply to parameters, return values and generic parameters
        /// alike.
        /// </summary>
        public const AttributeTargets ParamReturnTargets = AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter;
    }

    public delegate void UpdateGetSetParametersHandler(object sender, string e);

    public delegate void UpdateSessionEventHandler(object sender, string e);

    /// <summary>
    /// The payload is a pair of ints rather than a string, so handlers read e.Item1 and e.Item2.
    /// </summary>
    public delegate void UpdateStateEventHandler(object sender, Tuple<int, int> e);
}

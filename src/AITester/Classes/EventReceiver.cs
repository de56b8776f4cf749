using System;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;

namespace AITester
{
    /// <summary>
    /// One instance serves every call, so handlers attached to its events once receive all incoming
    /// callbacks.
    /// </summary>
    [ServiceBehavior(Namespace = "http://sila-standard.org",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class EventReceiver : IEventReceiver
    {        
        // define event to enable us to do 
        // processing from the receiver object to the main form. 
        public event NewMessageEventHandler NewMessage;
                         
        // define another event 
        public event UpdateStateEventHandler NewState;

        // define event to be fired when the GetParameters-command completes
        public event UpdateGetSetParametersHandler UpdateGetSetParameters;

        // This method implements the DataEvent method in the IEventReceiver interface
        public SiLAReturnValue DataEvent(int requestId, string xmldocument)
        {
            NewMessage(this, "\nDataEvent()");
            // Every reply acknowledges with Success whatever arrived; this one reports DeviceClass
            // 0 and Duration "?" instead of echoing the caller.
            return new SiLAReturnValue { DeviceClass = 0, Duration = "?", Message = "OK", ReturnCode = ReturnCodes.Success };
        }

        // This method implements the ErrorEvent method in the IEventReceiver interface
        public SiLAReturnValue ErrorEvent(int requestId, SiLAReturnValue returnValue, ref string continuationTask)
        {
            // continuationTask is left unchanged, so the caller gets back the value it passed in.
            NewMessage(this, "\nErrorEvent()");
            return new SiLAReturnValue
            {
                DeviceClass = returnValue.DeviceClass,
                Duration = "PT1S",
                Message = "OK",
                ReturnCode = ReturnCodes.Success
            };
        }

        // This method implements the ResponseEvent method in the IEventReceiver interface
        public SiLAReturnValue ResponseEvent(int requestId, SiLAReturnValue returnValue, string responseData)
        {
            string msg = FormatReturnValue(requestId, returnValue, responseData);
            // display input
            NewMessage(this, msg);
            // The form receives the request id paired with its return code, so it can track state
            // per request.
            NewState(this, Tuple.Create(requestId, returnValue.ReturnCode));
            // Parameters are forwarded only when data is present and the message equals this exact
            // text; any other wording skips the update.
            if (responseData != string.Empty && returnValue.Message.CompareTo("GetParameters(): Completed") == 0){
				UpdateGetSetParameters(this, responseData);
            }	
            
            return new SiLAReturnValue
            {
                DeviceClass = returnValue.DeviceClass,
                Duration = "PT1S",
                Message = "OK",
                ReturnCode = ReturnCodes.Success
            };
        }

        // This method implements the StatusEvent method in the IEventReceiver interface
        public SiLAReturnValue StatusEvent(string deviceId, SiLAReturnValue returnValue, string eventDescription)
        {
            NewMessage(this, eventDescription);
            return new SiLAReturnValue
            {
                DeviceClass = returnValue.DeviceClass,
                Duration = "PT1S",
                Message = "OK",
                ReturnCode = ReturnCodes.Success
            };
        }

        /// <summary>
        /// Builds one tab-indented line per field, e.g. request 5 starts "\nResponseEvent with
        /// requestID=5 arrived".
        /// </summary>
        private string FormatReturnValue(int requestId, SiLAReturnValue rv, string responseData)
        {
            string msg = string.Empty;
            msg += String.Format("\nResponseEvent with requestID={0} arrived", requestId);
            msg += String.Format("\n\treturnValue.ReturnCode:\t{0}", ReturnCodes.GetReplyString(rv.ReturnCode));
            msg += String.Format("\n\treturnValue.Message:\t{0}", rv.Message);
            msg += String.Format("\n\treturnValue.Duration:\t{0}", rv.Duration);
            msg += String.Format("\n\treturnValue.DeviceClass:\t{0}", rv.DeviceClass);
            msg += String.Format("\n\tresponseData:\t\t{0}", responseData);
            return msg;
        }
    }
}

/*
 * Names the integer reply codes the instrument service returns and turns them into readable text
 * for the tester's output.
 */
namespace AITester
{
    public class ReturnCodes
    {
        public const int Success = 1;
        public const int AsyncCmdAccepted = 2;
        public const int AsyncCmdFinished = 3;
        public const int DeviceBusy = 4;
        public const int LockIdError = 5;
        public const int RequestIdError = 6;
        public const int DeviceIdError = 7;
        public const int CertificateCheckError = 8;
        public const int CommandNotAllowed = 9;
        public const int EventReceivedInvalidData = 10;
        public const int InvalidCmdParameter = 11;
        public const int FinishedWithWarning = 12;
        public const int ErrorInPreviousCmdExecution = 13;

        /// <summary>
        /// Any value outside 1 to 13, such as 0 or 99, falls to the default "Invalid return code".
        /// </summary>
        public static string GetCode(int returnCode)
        {
            switch (returnCode)
            {
                case Success: return "Success";
                case AsyncCmdAccepted: return "Async command accepted";
                case AsyncCmdFinished: return "Async command finished";
                case DeviceBusy: return "Device busy";
                case LockIdError: return "LockId error";
                case RequestIdError: return "RequestId error";
                case DeviceIdError: return "DeviceId error";
                case CertificateCheckError: return "CertificateCheck error";
                case CommandNotAllowed: return "Command not allowed";
                case EventReceivedInvalidData: return "EventReceived invalid data";
                case InvalidCmdParameter: return "Invalid command parameter";
                case FinishedWithWarning: return "Finished with warning";
                case ErrorInPreviousCmdExecution: return "Error in previous command execution";
                default: return "Invalid return code";
            }
        }

        public static string GetReplyString(int returnCode)
        {
            // Pairs the number with its text, separated by two spaces: GetReplyString(2) gives 2
            // ("Async command accepted").
            return string.Format("{0}  (\"{1}\")", returnCode, GetCode(returnCode));
        }
    }
}

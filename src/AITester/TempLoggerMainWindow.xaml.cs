/*
 * Drives a lab device from a WPF window over a generated WCF client, and turns its temperature
 * replies into an on-screen display and a daily log file. Each button handler opens a fresh
 * ReaderAIServiceClient, sends one command tagged with a new request id, shows the reply code in
 * the text box and then closes or aborts the channel. Asynchronous commands are recorded in
 * _requestCatalog until the hosted EventReceiver reports a new state for that id. Temperature
 * replies arrive as messages through the receiver. WriteMessageToEventReceiver parses them,
 * updates the log, history and min/max fields, then starts Looper. Looper waits one poll interval
 * and asks for the next temperature, so each reply triggers the next request.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using AITester.ReaderAIServices;
using System.IO;
using System.Xml;
using System.Threading.Tasks;
using System.Threading;
using System.Configuration;

namespace AITester
{
    public partial class TempLoggerMainWindow : Window
    {
        /// <summary>
        /// Label templates whose "REPLACE" marker is swapped for a day.month.year string; the total
        /// label keeps the start date, while the daily label is rewritten whenever a reading
        /// arrives on a new calendar day.
        /// </summary>
        private string _totalString = "Total  (since REPLACE)";
        private string _dailyString = "Daily  (  of  REPLACE)";
        private const string IssueFormat = "{0} was clicked and there seems to be an issue: {1}";
        /// <summary>
        /// Starts at 0, so the first id handed out by GetNextRequestId is 1; handlers read this
        /// field right after the call to print the id they just sent.
        /// </summary>
        private int _currentRequestId;
        private DateTime _currentDate;
        private DateTime _totalStartDate;
        private ObservableCollection<CommandDescription> _subStates;
        private DateTime _dateTime;
        private SiLADeviceIdentification _deviceIdentification;
        private ServiceHost _eventReceiverHost;
        private EventReceiver _eventReceiver;
        private string _eventReceiverURI;
        private string _deviceID;
        private string _pmsID;
        /// <summary>
        /// Maps request ids of asynchronous commands to a lowercase-insensitive tag; an entry lives
        /// from the moment its command is sent until a NewState event for that id arrives.
        /// </summary>
        private Dictionary<int, string> _requestCatalog;
        private MainWindowViewModel _vm;
        private int _historyCounter;
        /// <summary>
        /// Sentinels chosen so that the first parsed reading is both below the minimum and above
        /// the maximum, and therefore sets both at once; the clear buttons restore these same
        /// values.
        /// </summary>
        private double _totalMin = double.MaxValue;
        private double _totalMax = double.MinValue;

        private double _dailyMin = double.MaxValue;
        private double _dailyMax = double.MinValue;

        private string _lastHistoryEntry = string.Empty;
        private string _lastLogEntry = string.Empty;
        /// <summary>
        /// Number of temperature readings between two lines added to the history box; see the
        /// counter logic in WriteMessageToEventReceiver.
        /// </summary>
        private int _historyInterval = 30;
        /// <summary>
        /// Milliseconds Looper sleeps before each temperature request, i.e. 60 seconds between a
        /// reply and the next poll.
        /// </summary>
        private int _pollInterval = 60000;

        /// <summary>
        /// Constructor
        /// </summary>
        public TempLoggerMainWindow()
        {
            InitializeComponent();
            _vm = new MainWindowViewModel();
            DataContext = _vm;
            // Must run before any Reset click, because Reset sends the device and PMS ids read
            // here.
            ReadAppConfig();
            // Created before the receiver host opens, so a NewState event can never find the
            // catalog null.
            _requestCatalog = new Dictionary<int, string>();
            // Runs after InitializeComponent because it writes its status into EventReceiverTB.
            CreateEventReceiverServiceHost();

            // Starting the counter at the interval makes the very first reading go into the
            // history box.
            this._historyCounter = this._historyInterval;

            this._totalStartDate = DateTime.Now;
            this._currentDate = DateTime.Now;
            // Day and month are not zero-padded, so day 5 of month 3 gives "5.3." followed by the
            // year.
            var startDateString = string.Format("{0}.{1}.{2}", this._totalStartDate.Day, this._totalStartDate.Month, this._totalStartDate.Year);
            this.totalLbl.Content = this._totalString.Replace("REPLACE", startDateString);
            this.dailyLbl.Content = this._dailyString.Replace("REPLACE", startDateString);

        }
        /// <summary>
        /// retrieves state  substates
        /// </summary>
        private void GetStatus_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServiceClient client = null;
            try
            {
                // Communication to the device is encapsulated in the ReaderAIServiceClient class.
                // It implements the generated ReaderAIService WCF interface that encapsulates all load & read functions of the device.
                client = new ReaderAIServiceClient();
                string deviceId, pmsId;
                bool locked;
                State deviceState;
                // The substates and timestamp are written straight into fields, so they persist
                // after the click, unlike the other out values.
                SiLAReturnValue res = client.GetStatus(GetNextRequestId(), out deviceId, out deviceState, out _subStates,
                                                        out locked, out pmsId, out _dateTime);

                string output = string.Format("-> GetStatus( {0} )\n", _currentRequestId);
                output += string.Format("\tREPLY value:\t{0}\n\t\tOUT values\n", ReturnCodes.GetReplyString(res.ReturnCode));
                output += string.Format("\tDeviceId:\t{0}\n\tState:\t\t{1}\n\tSubStates:\t{2}\n\tLocked:\t\t{3}\n\tPMS ID:\t\t{4}\n\tCurrent time:\t{5}",
                                         deviceId,
                                         deviceState.ToString(),
                                         _subStates == null ? "Null" : "???", locked, pmsId, _dateTime.ToString());
                textbox.Text = output;
            }
            catch (Exception exp)
            {
                // The caption of the clicked button names the failed command in the message; this
                // relies on every handler being wired to a Button.
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, exp.Message);
            }
            finally
            {
                // A faulted WCF channel throws on Close, so it is aborted instead; a healthy one
                // is closed to release the connection.
                if (client != null)
                    if (client.State == CommunicationState.Faulted) client.Abort(); else client.Close();
            }
        }
        /// <summary>
        /// retrieves device identification
        /// </summary>
        private void GetDeviceID_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServiceClient client = null;
            try
            {
                // Communication to the device is encapsulated in the ReaderAIServiceClient class.
                // It implements the generated ReaderAIService WCF interface that encapsulates all load & read functions of the device.
                client = new ReaderAIServiceClient();

                // Stored in a field so the identification stays available after the click; an
                // empty string is passed for the second argument.
                SiLAReturnValue res = client.GetDeviceIdentification(GetNextRequestId(), "", out this._deviceIdentification);
                string output = string.Format("-> GetDeviceIdentification( {0} )\n", _currentRequestId);
                output += string.Format("\tREPLY value:\t{0}\n\t\tOUT values\n", ReturnCodes.GetReplyString(res.ReturnCode));
                output += string.Format("\tWSDL:\t\t\t{0}\n", this._deviceIdentification.Wsdl);
                output += string.Format("\tSiLA interface version:\t{0}\n", this._deviceIdentification.SiLAInterfaceVersion);
                output += string.Format("\tSiLA device class:\t\t{0}\n", this._deviceIdentification.SiLADeviceClass);
                output += string.Format("\tSiLA subdevice classes:\t{0}\n",
                                                             _deviceIdentification.SiLASubDeviceClass == null ? "no sub classes" : "???");
                output += string.Format("\tDevice manufacturer:\t{0}\n", this._deviceIdentification.DeviceManufacturer);
                output += string.Format("\tDevice name:\t\t{0}\n", this._deviceIdentification.DeviceName);
                output += string.Format("\tDevice serial:\t\t{0}\n", this._deviceIdentification.DeviceSerialNumber);
                output += string.Format("\tDevice firmware:\t\t{0}\n", this._deviceIdentification.DeviceFirmwareVersion);
                textbox.Text = output;
            }
            catch (Exception exp)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, exp.Message);
            }
            finally
            {
                if (client != null)
                    if (client.State == CommunicationState.Faulted) client.Abort(); else client.Close();
            }
        }

        /// <summary>
        /// closes the door
        /// </summary>
        private void CloseDoorBtn_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServiceClient client = null;
            try
            {
                // Communication to the device is encapsulated in the ReaderAIServiceClient class.
                // It implements the generated ReaderAIService WCF interface that encapsulates all load & read functions of the device.
                client = new ReaderAIServiceClient();

                SiLAReturnValue res = client.CloseDoor(GetNextRequestId(), "");
                // The reply here only acknowledges the command; completion comes later as a
                // NewState event, which removes this entry again.
                this._requestCatalog.Add(this._currentRequestId, "genericAsyncCmd");
                string output = string.Format("-> CloseDoor( {0} )\n", _currentRequestId);
                output += string.Format("\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(res.ReturnCode));
                textbox.Text = output;
            }
            catch (Exception exp)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, exp.Message);
            }
            finally
            {
                if (client != null)
                    if (client.State == CommunicationState.Faulted) client.Abort(); else client.Close();
            }
        }

        /// <summary>
        /// opens the door
        /// </summary>
        private void OpenDoorBtn_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServiceClient client = null;
            try
            {
                // Communication to the device is encapsulated in the ReaderAIServiceClient class.
                // It implements the generated ReaderAIService WCF interface that encapsulates all load & read functions of the device.
                client = new ReaderAIServiceClient();

                SiLAReturnValue res = client.OpenDoor(GetNextRequestId(), "");
                this._requestCatalog.Add(this._currentRequestId, "genericAsyncCmd");
                string output = string.Format("-> OpenDoor( {0} )\n", _currentRequestId);
                output += string.Format("\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(res.ReturnCode));
                textbox.Text = output;
            }
            catch (Exception exp)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, exp.Message);
            }
            finally
            {
                if (client != null)
                    if (client.State == CommunicationState.Faulted) client.Abort(); else client.Close();
            }
        }

        /// <summary>
        /// aborts current request
        /// </summary>
        private void Abort_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServiceClient client = null;
            try
            {
                // Communication to the device is encapsulated in the ReaderAIServiceClient class.
                // It implements the generated ReaderAIService WCF interface that encapsulates all load & read functions of the device.
                client = new ReaderAIServiceClient();

                // Sent as its own request with a fresh id rather than naming a specific earlier
                // request.
                SiLAReturnValue res = client.Abort(GetNextRequestId(), "");
                this._requestCatalog.Add(this._currentRequestId, "abort");
                string output = string.Format("-> Abort( {0} )\n", _currentRequestId);
                output += string.Format("\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(res.ReturnCode));
                textbox.Text = output;
            }
            catch (Exception exp)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, exp.Message);
            }
            finally
            {
                if (client != null)
                    if (client.State == CommunicationState.Faulted) client.Abort(); else client.Close();
            }
        }
        /// <summary>
        /// resets module
        /// </summary>
        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServiceClient client = null;
            try
            {
                // Communication to the device is encapsulated in the ReaderAIServiceClient class.
                // It implements the generated ReaderAIService WCF interface that encapsulates all load & read functions of the device.
                client = new ReaderAIServiceClient();

                // Hands the device the event receiver's URI so that later messages and state
                // changes come back to the host created in the constructor; the ids come from app
                // settings and are null if those keys are absent.
                SiLAReturnValue res = client.Reset(GetNextRequestId(), "", _deviceID, _eventReceiverURI, _pmsID, "", false);
                this._requestCatalog.Add(this._currentRequestId, "reset");
                string output = string.Format("-> Reset( {0} )\n", _currentRequestId);
                output += string.Format("\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(res.ReturnCode));
                textbox.Text = output;
            }
            catch (Exception exp)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, exp.Message);
            }
            finally
            {
                if (client != null)
                    if (client.State == CommunicationState.Faulted) client.Abort(); else client.Close();
            }
        }
        /// <summary>
        /// reinitialize
        /// </summary>
        private void InitializeBtn_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServiceClient client = null;
            try
            {
                // Communication to the device is encapsulated in the ReaderAIServiceClient class.
                // It implements the generated ReaderAIService WCF interface that encapsulates all load & read functions of the device.
                client = new ReaderAIServiceClient();

                SiLAReturnValue res = client.Initialize(GetNextRequestId(), "");
                this._requestCatalog.Add(this._currentRequestId, "initializing");
                string output = string.Format("-> Initialize( {0} )\n", _currentRequestId);
                output += string.Format("\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(res.ReturnCode));
                textbox.Text = output;
            }
            catch (Exception exp)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, exp.Message);
            }
            finally
            {
                if (client != null)
                    if (client.State == CommunicationState.Faulted) client.Abort(); else client.Close();
            }
        }



        /// <summary>
        /// sets temperature
        /// </summary>
        private void SetTempBtn_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServiceClient client = null;
            try
            {
                // Communication to the device is encapsulated in the ReaderAIServiceClient class.
                // It implements the generated ReaderAIService WCF interface that encapsulates all load & read functions of the device.
                client = new ReaderAIServiceClient();

                // Commas are turned into dots and parsed with the invariant culture, so "37,5" and
                // "37.5" both become 37.5; text that still fails to parse throws and is reported
                // through the catch block.
                SiLAReturnValue res = client.SetTemperature(GetNextRequestId(), "", Convert.ToDouble(this.setTemp.Text.Replace(',', '.'), CultureInfo.InvariantCulture));
                this._requestCatalog.Add(this._currentRequestId, "genericasynccmd");
                string output = string.Format("-> SetTemperature( {0} )\n", _currentRequestId);
                output += string.Format("\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(res.ReturnCode));
                textbox.Text = output;
            }
            catch (Exception exp)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, exp.Message);
            }
            finally
            {
                if (client != null)
                    if (client.State == CommunicationState.Faulted) client.Abort(); else client.Close();
            }
        }

        /// <summary>
        /// gets temperature
        /// </summary>
        private void GetTempBtn_Click(object sender, RoutedEventArgs e)
        {
            // Only touches the log directory; its results are not used and a missing directory is
            // ignored.
            this.GetStats();
            ReaderAIServiceClient client = null;
            try
            {
                // Communication to the device is encapsulated in the ReaderAIServiceClient class.
                // It implements the generated ReaderAIService WCF interface that encapsulates all load & read functions of the device.
                client = new ReaderAIServiceClient();

                // Starting the poll by hand: the value itself is not in this reply but arrives
                // later as a DoGetTemperature message handled in WriteMessageToEventReceiver.
                SiLAReturnValue res = client.GetTemperature(GetNextRequestId(), "");
                this._requestCatalog.Add(this._currentRequestId, "genericasynccmd");
                string output = string.Format("-> GetTemperature( {0} )\n", _currentRequestId);
                output += string.Format("\tREPLY value:\t{0}\n\t\tOUT values\n", ReturnCodes.GetReplyString(res.ReturnCode));
                textbox.Text = output;
            }
            catch (Exception exp)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, exp.Message);
            }
            finally
            {
                if (client != null)
                    if (client.State == CommunicationState.Faulted) client.Abort(); else client.Close();
            }
        }

        private void GetStats()
        {
            try
            {
                var logs = Directory.GetFiles(@"c:\temp\TempLogger");
                var months = Directory.EnumerateDirectories(@"c:\temp\TempLogger");
            }
            catch (DirectoryNotFoundException)
            {
            }
        }

        /// <summary>
        /// Read an individual parameter of application.config
        /// </summary>
        private void ReadAppConfig()
        {
            // Keys are compared after lowercasing, so "DeviceID" and "deviceid" both match; a
            // later matching key overwrites an earlier one.
            string[] keys = ConfigurationManager.AppSettings.AllKeys;
            foreach (string key in keys)
            {
                if (key.ToLower() == "deviceid")
                    _deviceID = ConfigurationManager.AppSettings[key];
                if (key.ToLower() == "pmsid")
                    _pmsID = ConfigurationManager.AppSettings[key];
            }
        }
        /// <summary>
        /// create hosting WCF instance for event receiver
        /// </summary>
        private void CreateEventReceiverServiceHost()
        {
            // setup event receiver service host
            _eventReceiver = new EventReceiver();
            // Handlers are attached before the host opens so no message received right after
            // opening is lost.
            _eventReceiver.NewMessage += new NewMessageEventHandler(WriteMessageToEventReceiver);
            _eventReceiver.NewState += new UpdateStateEventHandler(_eventReceiver_NewState);
            try
            {
                _eventReceiverHost = new ServiceHost(_eventReceiver);

                _eventReceiverHost.Open();
                // Prefers the first configured base address; without one it falls back to the
                // listen URI of the first endpoint in the service description.
                if (_eventReceiverHost.BaseAddresses.Count > 0)
                    _eventReceiverURI = _eventReceiverHost.BaseAddresses[0].AbsoluteUri;
                else
                    _eventReceiverURI = _eventReceiverHost.Description.Endpoints[0].ListenUri.AbsoluteUri;

                EventReceiverTB.Text = string.Format("EventReceiver running on: {0}", _eventReceiverURI);
            }
            catch (FaultException ex)
            {
                EventReceiverTB.Text = string.Format("EventReceiver fault exception: {0}: ", ex.Message);
                // Aborting releases whatever the host has half-opened; the window keeps running
                // without an event receiver.
                _eventReceiverHost.Abort();
            }
            catch (AddressAccessDeniedException ex)
            {
                EventReceiverTB.Text = string.Format("EventRecevier communication exception: {0}\n" +
                    "Most likely caused by starting the process without administrator rights.", ex.Message);
                _eventReceiverHost.Abort();
            }
            catch (CommunicationException ex)
            {
                EventReceiverTB.Text = string.Format("EventReceiver communication exception: {0}", ex.Message);
                _eventReceiverHost.Abort();
            }
            catch (TimeoutException ex)
            {
                EventReceiverTB.Text = string.Format("EventReceiver timeout exception: {0}", ex.Message);
                _eventReceiverHost.Abort();
            }
            catch (Exception ex)
            {
                EventReceiverTB.Text = string.Format("EventReceiver unknown exception: {0}", ex.Message);
                _eventReceiverHost.Abort();
            }
        }
        /// <summary>
        /// get next request Id to send to server
        /// </summary>
        private int GetNextRequestId()
        {
            // Only ever incremented on the UI thread; Looper marshals its call through the
            // dispatcher for that reason.
            _currentRequestId++;
            return _currentRequestId;
        }
        /// <summary>
        /// append new message to the eventand output
        /// </summary>
        void WriteMessageToEventReceiver(object sender, string e)
        {
            
            // Only temperature replies take this branch; every other message is appended as text
            // at the end of the method.
            if (e.Contains(@"DoGetTemperature"))
            {
                // Drops the text before the XML declaration so the remainder can be loaded as a
                // document.
                string msg = e.Substring(e.IndexOf("<?xml"));

                var currentTime = System.DateTime.Now;

                // On the first reading of a new calendar day the daily extremes are reset and the
                // daily label gets the new date; the total extremes carry on.
                if (this._currentDate.Date != currentTime.Date)
                {
                    this._currentDate = currentTime;
                    this._dailyMin = double.MaxValue;
                    this._dailyMax = double.MinValue;
                    var nowString = string.Format("{0}.{1}.{2}", currentTime.Day, currentTime.Month, currentTime.Year);
                    this.dailyLbl.Content = this._dailyString.Replace("REPLACE", nowString);
                }
                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(msg);
                // Takes the text of the first Parameter element whose name attribute is
                // IncubatorTemperature.
                string temp = xdoc.SelectNodes("/ResponseData/ParameterSet/Parameter[@name='IncubatorTemperature']")[0].InnerText;
                // Whole numbers get a decimal part, e.g. "37" becomes "37.0", so log and history
                // lines share one format.
                if (!temp.Contains('.'))
                    temp = temp + ".0";

                var dir = string.Format(@"C:\temp\TempLogger");
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                // One file per day, named year-month-day with zero padding; the fourth argument
                // has no placeholder and is ignored by string.Format.
                var name = string.Format("{0}-{1}-{2}.txt", currentTime.ToString("yyyy"), currentTime.ToString("MM"), currentTime.ToString("dd"), currentTime.Day);
                var path = dir + "\\" + name;
                // The entry holds only hour and minute, so a second identical reading within the
                // same minute is skipped by the comparison below.
                var logEntry = string.Format("{0}\t{1}:{2}\t{3}", currentTime.ToString("d"), currentTime.ToString("HH"), currentTime.ToString("mm"), temp);
                if (this._lastLogEntry != logEntry)
                {
                    // File.AppendText creates the file on the first write of the day and appends
                    // afterwards.
                    using (StreamWriter sw = File.AppendText(path))
                    {
                        sw.WriteLine(logEntry);
                    }
                    this._lastLogEntry = logEntry;
                }

                // The large font is for the temperature display; the end of the method sets a
                // small one again when a plain message arrives.
                this.EventReceiverTB.FontSize = 150;
                this.EventReceiverTB.Text = string.Format("{0}°C", temp);
                var time = string.Format("{0}:{1} {2}", currentTime.ToString("HH"), currentTime.ToString("mm"), currentTime.ToString("d"));
                this.CurrentTimeLbl.FontSize = 10;
                this.CurrentTimeLbl.Content = "(last reading at " + time + ")";
                var historyEntry = string.Format("{0} {1}:{2}  {3}°C", currentTime.ToString("d"), currentTime.ToString("HH"), currentTime.ToString("mm"), temp);

                // With an interval of 30 the counter runs 30, 1, 2, ... 29, 30, so readings 1, 31,
                // 61 and so on are written, newest at the top, unless the line equals the last one
                // written.
                if (_historyCounter == _historyInterval)
                {
                    if (this._lastHistoryEntry != historyEntry)
                    {
                        HistoryTB.Text = historyEntry + "\n" + HistoryTB.Text;
                        this._lastHistoryEntry = historyEntry;
                    }

                    _historyCounter = 1;
                }
                else
                    _historyCounter++;



                double numTemp;
                // Parsed with the invariant culture because the device's value uses a dot as the
                // decimal separator.
                double.TryParse(temp, NumberStyles.Float, CultureInfo.InvariantCulture, out numTemp);



                // Each of the four checks stores the whole history line, so the min and max boxes
                // show when the extreme was seen as well as its value.
                if (numTemp < this._totalMin)
                {
                    this.MinTB.Text = historyEntry;
                    _totalMin = numTemp;
                }

                if (numTemp > this._totalMax)
                {
                    MaxTB.Text = historyEntry;
                    _totalMax = numTemp;
                }

                if (numTemp < this._dailyMin)
                {
                    DailyMinTB.Text = historyEntry;
                    _dailyMin = numTemp;
                }

                if (numTemp > this._dailyMax)
                {
                    DailyMaxTB.Text = historyEntry;
                    this._dailyMax = numTemp;
                }
                    
                // Replaces whatever command output the text box showed with a fixed notice on
                // every reading.
                this.textbox.Text = "\n\n\tTrend chart not available in ACADEMIC version.\n\tPlease upgrade to CORPORATE version.";
                // Schedules the next poll on a worker thread; Looper sleeps there, so the UI
                // thread is not blocked for the poll interval.
                new Task(() => Looper()).Start();
                return;
            }

            this.EventReceiverTB.FontSize = 12;
            // Non-temperature messages accumulate in the same box until ClearMessages_Click
            // empties it.
            this.EventReceiverTB.Text += e;
        }

        private void Looper()
        {

            // The wait comes before the request, so a poll is sent one full interval after the
            // reply that started this loop.
            Thread.Sleep(this._pollInterval);
            ReaderAIServiceClient client = null;
            try
            {
                client = new ReaderAIServiceClient();

                // The request id is taken on the UI thread through the dispatcher so the counter
                // is only changed on that thread. The request is not put into _requestCatalog, and
                // its reply starts the next loop through WriteMessageToEventReceiver.
                client.GetTemperature(Dispatcher.Invoke(() => GetNextRequestId()), "");
                return;

            }
            catch (Exception )
            {
                // no reply, so no event starts the next poll: schedule it here
                new Task(() => Looper()).Start();
                return;
            }
            finally
            {
                // Null-conditional because the client constructor itself may have thrown, leaving
                // client null.
                if (client?.State == CommunicationState.Faulted) client.Abort(); else client?.Close();
            }

        }
        // demo for receiving new states delivered by event receiver. can handle new state info here.
        void _eventReceiver_NewState(object sender, System.Tuple<int, int> e)
        {
            // Item1 is the request id reported by the device; ids not in the catalog, such as
            // Looper's polls, yield an empty string and are ignored.
            var commandToCompleteIfFound = this._requestCatalog.ContainsKey(e.Item1) ? this._requestCatalog[e.Item1].ToLower() : string.Empty;

            if (commandToCompleteIfFound == string.Empty)
                return;
            // Removing the entry marks the command as completed; the new state in Item2 is not
            // evaluated here.
            this._requestCatalog.Remove(e.Item1);
        }

        void _eventReceiver_UpdateSessions(object sender, List<Tuple<Guid, string>> e)
        {
        }

        /// <summary>
        /// clears message textbox
        /// </summary>
        private void ClearMessages_Click(object sender, RoutedEventArgs e)
        {
            EventReceiverTB.Text = string.Empty;
        }

        private void ClearHistory_Click(object sender, RoutedEventArgs e)
        {
            this.HistoryTB.Text = string.Empty;
            // Resetting the counter to the interval makes the next reading appear in the emptied
            // history at once.
            this._historyCounter = this._historyInterval;
        }

        private void ClearMinBtn_Click(object sender, RoutedEventArgs e)
        {
            this.MinTB.Text = "waiting for next reading...";
            // Restores the sentinel so the next reading becomes the new minimum; the max and daily
            // buttons below do the same for their values.
            this._totalMin = double.MaxValue;
        }

        private void ClearMaxBtn_Click(object sender, RoutedEventArgs e)
        {
            this.MaxTB.Text = "waiting for next reading...";
            this._totalMax = double.MinValue;
        }

        private void ClearDailyMinMaxBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DailyMaxTB.Text = "waiting for next reading...";
            this._dailyMax = double.MinValue;
            this.DailyMinTB.Text = "waiting for next reading...";
            this._dailyMin = double.MaxValue;

        }
    }
}

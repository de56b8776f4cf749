/*
 * Drives a reader instrument from a WPF window through a WCF client and tracks the instrument's
 * state from both direct replies and asynchronous events. Each button handler opens a fresh
 * ReaderAIServiceClient, sends one command under a new id from GetNextRequestId, writes the
 * formatted reply into textbox and then closes or aborts the channel. Asynchronous commands are
 * recorded in _requestCatalog under their request id. An in-process EventReceiver, hosted by a
 * ServiceHost, later reports (request id, return code) pairs, and _eventReceiver_NewState looks
 * the id up to pick the next state. UpdateState turns a state into indicator lights and button
 * enablement, and the receiver's URI is passed to the device in Reset as the address for its
 * events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.ServiceModel;
using System.Windows;

namespace AITester
{
    public partial class QuickReadMainWindow : Window
    {
        #region Members

        /// <summary>
        /// Used by every handler's catch block: {0} is the clicked button's Content and {1} is the
        /// exception message.
        /// </summary>
        private const string IssueFormat = "{0} was clicked and there seems to be an issue: {1}";
        /// <summary>
        /// Last request id handed out; starts at 0, so the first command sent carries id 1.
        /// </summary>
        private int _currentRequestId = 0;
        /// <summary>
        /// Cached instrument state; GetStatus compares against it to skip redundant UpdateState
        /// calls.
        /// </summary>
        private ReaderAIServices.State _state;
        private ObservableCollection<ReaderAIServices.CommandDescription> _subStates;
        private DateTime _dateTime;
        private ReaderAIServices.SiLADeviceIdentification _deviceIdentification;
        private ServiceHost _eventReceiverHost;
        private EventReceiver _eventReceiver;
        private string _eventReceiverURI;
        private string _deviceID;
        private string _pmsID;
        private string _debugging;
        /// <summary>
        /// Maps each outstanding asynchronous request id to a command keyword;
        /// _eventReceiver_NewState lowercases the keyword and switches on it when the matching
        /// event arrives.
        /// </summary>
        private Dictionary<int, string> _requestCatalog;
        private MainWindowViewModel _vm;

        #endregion

        #region Properties

        public bool IsDebug
        {
            get
            {
                // A missing "debugging" setting leaves this null, which counts as not debugging.
                if (_debugging == null) return false;
                // Case-insensitive, so "True" and "TRUE" both enable debug; any other text, such
                // as "1", does not.
                return _debugging.ToLower() == "true";
            }
        }

        #endregion

        #region Constructor

        public QuickReadMainWindow()
        {
            InitializeComponent();

            // Disables the command buttons and enables Reset until a state update arrives; this
            // has to follow InitializeComponent because it touches named controls.
            ToggleCommandButtons(false, false);
            _vm = new MainWindowViewModel();
            this.DataContext = _vm;

            // Runs after InitializeComponent because a debug setting makes textbox and
            // EventReceiverTB visible.
            ReadAppConfig();
            // The catalog is created before the host opens, so an incoming state event can always
            // look up ids.
            _requestCatalog = new Dictionary<int, string>();
            CreateEventReceiverServiceHost();
            InstrumentNameCaption.Text = "No instrument connected. Press ⚡ to continue.";
        }

        #endregion

        #region EventHandlers

        private void GetStatus_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServices.ReaderAIServiceClient client = null;

            try
            {
                client = new ReaderAIServices.ReaderAIServiceClient();
                bool isLocked;
                string deviceId;
                string pmsId;
                ReaderAIServices.State state;
                // The sub-states and device time are written straight into the fields _subStates
                // and _dateTime, so they hold the last reply even after this method returns.
                var rv = client.GetStatus(GetNextRequestId(), out deviceId, out state, out _subStates, out isLocked, out pmsId, out _dateTime);
                if (_state != state) UpdateState(state);

                // _currentRequestId has already been incremented by the call above, so this shows
                // the id that was actually sent.
                string result = $"-> GetStatus( {_currentRequestId} )\n";
                result += $"\tREPLY value:\t{ReturnCodes.GetReplyString(rv.ReturnCode)}\n\t\tOUT values\n";
                // Starts empty when there are sub-states so that the loop below appends one block
                // per entry; otherwise it reads "no substate".
                string substates = _subStates != null && _subStates.Count > 0 ? string.Empty : "no substate";
                if (_subStates != null)
                {
                    foreach (var subState in _subStates)
                    {
                        substates += $"\n\t\t\tQueuePosition:\t{subState.queuePosition.ToString()}\n\t\t\tCommand:\t{subState.commandName.ToString()}\n\t\t\tCurrentState:\t{subState.currentState.ToString()}";
                    }
                }
                result += $"\tDeviceId:\t{deviceId}\n\tState:\t\t{state.ToString()}\n\tSubStates:\t{substates}\n\tLocked:\t\t{isLocked}\n\tPMS ID:\t\t{pmsId}\n\tCurrent time:\t{_dateTime.ToString()}";
                textbox.Text = result;
                textbox.ScrollToEnd();
            }
            catch (Exception ex)
            {
                // Any failure, including a connection error, is shown in textbox instead of
                // propagating out of the click handler.
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, ex.Message);
            }
            finally
            {
                // A faulted WCF channel throws on Close, so it is aborted instead; client stays
                // null if its constructor threw, which the null-conditional operators cover.
                if (client?.State == CommunicationState.Faulted) client.Abort(); else client?.Close();
            }
        }

        private void GetDeviceID_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServices.ReaderAIServiceClient client = null;

            try
            {
                client = new ReaderAIServices.ReaderAIServiceClient();
                var rv = client.GetDeviceIdentification(GetNextRequestId(), "", out _deviceIdentification);

                string result = $"-> GetDeviceIdentification( {_currentRequestId} )\n";
                result += $"\tREPLY value:\t{ReturnCodes.GetReplyString(rv.ReturnCode)}\n\t\tOUT values\n";
                result += $"\tWSDL:\t\t\t{_deviceIdentification.Wsdl}\n";
                result += $"\tSiLA interface version:\t{_deviceIdentification.SiLAInterfaceVersion}\n";
                result += $"\tSiLA device class:\t\t{_deviceIdentification.SiLADeviceClass}\n";
                result += $"\tSiLA subdevice classes:\t{(_deviceIdentification.SiLASubDeviceClass == null ? "no sub classes" : "???")}\n";
                result += $"\tDevice manufacturer:\t{_deviceIdentification.DeviceManufacturer}\n";
                result += $"\tDevice name:\t\t{_deviceIdentification.DeviceName}\n";
                result += $"\tDevice serial:\t\t{_deviceIdentification.DeviceSerialNumber}\n";
                result += $"\tDevice firmware:\t\t{_deviceIdentification.DeviceFirmwareVersion}\n";
                textbox.Text = result;
            }
            catch (Exception ex)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, ex.Message);
            }
            finally
            {
                if (client?.State == CommunicationState.Faulted) client.Abort(); else client?.Close();
            }
        }

        private void CloseDoorBtn_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServices.ReaderAIServiceClient client = null;

            try
            {
                client = new ReaderAIServices.ReaderAIServiceClient();
                var rv = client.CloseDoor(GetNextRequestId(), "");
                // Marks the UI busy at once on acceptance; the finishing event later moves it back
                // to Idle through the "genericAsyncCmd" entry.
                if (rv.ReturnCode == ReturnCodes.AsyncCmdAccepted) UpdateState(ReaderAIServices.State.Busy);

                // Recorded whatever the reply code, so any later event carrying this id can be
                // matched; ids only grow, so Add never meets an existing key.
                _requestCatalog.Add(_currentRequestId, "genericAsyncCmd");

                string result = $"-> CloseDoor( {_currentRequestId} )\n";
                result += $"\tREPLY value:\t{ReturnCodes.GetReplyString(rv.ReturnCode)}\n\t\tNo OUT values\n";
                textbox.Text = result;
            }
            catch (Exception ex)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, ex.Message);
            }
            finally
            {
                if (client?.State == CommunicationState.Faulted) client.Abort(); else client?.Close();
            }
        }

        private void OpenDoorBtn_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServices.ReaderAIServiceClient client = null;

            try
            {
                client = new ReaderAIServices.ReaderAIServiceClient();
                var rv = client.OpenDoor(GetNextRequestId(), "");
                if (rv.ReturnCode == ReturnCodes.AsyncCmdAccepted) UpdateState(ReaderAIServices.State.Busy);

                _requestCatalog.Add(_currentRequestId, "genericAsyncCmd");

                string result = $"-> OpenDoor( {_currentRequestId} )\n";
                result += $"\tREPLY value:\t{ReturnCodes.GetReplyString(rv.ReturnCode)}\n\t\tNo OUT values\n";
                textbox.Text = result;
            }
            catch (Exception ex)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, ex.Message);
            }
            finally
            {
                if (client?.State == CommunicationState.Faulted) client.Abort(); else client?.Close();
            }
        }

        private void Abort_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServices.ReaderAIServiceClient client = null;

            try
            {
                client = new ReaderAIServices.ReaderAIServiceClient();
                var rv = client.Abort(GetNextRequestId(), "");
                // On acceptance the UI goes straight to Idle and does not wait for the finishing
                // event.
                if (rv.ReturnCode == ReturnCodes.AsyncCmdAccepted) UpdateState(ReaderAIServices.State.Idle);

                _requestCatalog.Add(_currentRequestId, "abort");

                string result = $"-> Abort( {_currentRequestId} )\n";
                result += $"\tREPLY value:\t{ReturnCodes.GetReplyString(rv.ReturnCode)}\n\t\tNo OUT values\n";
                textbox.Text = result;
            }
            catch (Exception ex)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, ex.Message);
            }
            finally
            {
                if (client?.State == CommunicationState.Faulted) client.Abort(); else client?.Close();
            }
        }

        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServices.ReaderAIServiceClient client = null;

            try
            {
                client = new ReaderAIServices.ReaderAIServiceClient();
                try
                {
                    // Uses its own request id, so if the counter stands at 3, identification goes
                    // out as 4 and Reset as 5, and 5 is what gets catalogued.
                    client.GetDeviceIdentification(GetNextRequestId(), "", out _deviceIdentification);
                    if (_deviceIdentification != null)
                        InstrumentNameCaption.Text = "Connected to " + _deviceIdentification.DeviceName;
                }
                catch (Exception) { }

                // Passes the configured device and PMS ids and the event receiver's URI, the
                // address the device is given for sending events back to this window.
                var rv = client.Reset(GetNextRequestId(), "", _deviceID, _eventReceiverURI, _pmsID, "", false);
                // Resetting shows red and yellow lights; the finishing event for the "reset" entry
                // moves the state to Standby, which enables Initialize.
                if (rv.ReturnCode == ReturnCodes.AsyncCmdAccepted) UpdateState(ReaderAIServices.State.Resetting);

                _requestCatalog.Add(_currentRequestId, "reset");

                string result = $"-> Reset( {_currentRequestId} )\n";
                result += $"\tREPLY value:\t{ReturnCodes.GetReplyString(rv.ReturnCode)}\n\t\tNo OUT values\n";
                textbox.Text = result;
            }
            catch (Exception ex)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, ex.Message);
            }
            finally
            {
                if (client?.State == CommunicationState.Faulted) client.Abort(); else client?.Close();
            }
        }

        private void InitializeBtn_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServices.ReaderAIServiceClient client = null;

            try
            {
                client = new ReaderAIServices.ReaderAIServiceClient();
                // No immediate state change here; the "initializing" entry turns into Idle when
                // the finishing event arrives.
                var rv = client.Initialize(GetNextRequestId(), "");

                _requestCatalog.Add(_currentRequestId, "initializing");

                string result = $"-> Initialize( {_currentRequestId} )\n";
                result += $"\tREPLY value:\t{ReturnCodes.GetReplyString(rv.ReturnCode)}\n\t\tNo OUT values\n";
                textbox.Text = result;
            }
            catch (Exception ex)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, ex.Message);
            }
            finally
            {
                if (client?.State == CommunicationState.Faulted) client.Abort(); else client?.Close();
            }
        }

        private void StartBtn_Click(object sender, RoutedEventArgs e)
        {
            ReaderAIServices.ReaderAIServiceClient client = null;

            try
            {
                client = new ReaderAIServices.ReaderAIServiceClient();
                // A finished "executemethod" entry returns the UI to Idle.
                var rv = client.ReadPlate(GetNextRequestId(), "", 0);
                if (rv.ReturnCode == ReturnCodes.AsyncCmdAccepted) UpdateState(ReaderAIServices.State.Busy);

                _requestCatalog.Add(_currentRequestId, "executemethod");

                string result = $"-> ReadPlate( {_currentRequestId} )\n";
                result += $"\tREPLY value:\t{ReturnCodes.GetReplyString(rv.ReturnCode)}\n\t\tOUT values\n";
                textbox.Text = result;
            }
            catch (Exception ex)
            {
                textbox.Text = string.Format(IssueFormat, ((System.Windows.Controls.Button)e.Source).Content, ex.Message);
            }
            finally
            {
                if (client?.State == CommunicationState.Faulted) client.Abort(); else client?.Close();
            }
        }

        #endregion

        #region Methods

        private void ReadAppConfig()
        {
            // Keys are matched case-insensitively; if two keys differ only in case, the later one
            // in AllKeys wins.
            String[] allKeys = ConfigurationManager.AppSettings.AllKeys;

            foreach (var key in allKeys)
            {
                if (key.ToLower() == "deviceid")
                    _deviceID = ConfigurationManager.AppSettings[key];

                if (key.ToLower() == "pmsid")
                    _pmsID = ConfigurationManager.AppSettings[key];

                if (key.ToLower() == "debugging")
                {
                    _debugging = ConfigurationManager.AppSettings[key];
                    // Debug output is only revealed here; nothing in this method hides those
                    // controls again.
                    if (IsDebug)
                    {
                        textbox.Visibility = Visibility.Visible;
                        EventReceiverTB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        private void CreateEventReceiverServiceHost()
        {
            _eventReceiver = new EventReceiver();
            // Handlers are attached before the host opens, so they are in place for the first
            // incoming call.
            _eventReceiver.NewMessage += new NewMessageEventHandler(WriteMessageToEventReceiver);
            _eventReceiver.NewState += new UpdateStateEventHandler(_eventReceiver_NewState);
            _eventReceiver.UpdateGetSetParameters += new UpdateGetSetParametersHandler(_eventReceiver_UpdateGetSetParameters);

            try
            {
                // Hosts this single receiver instance, so every incoming call lands on the same
                // object and raises its events for this window.
                _eventReceiverHost = new ServiceHost(_eventReceiver);
                _eventReceiverHost.Open();
                // Prefers the first configured base address and otherwise falls back to the first
                // endpoint's listen URI.
                if (_eventReceiverHost.BaseAddresses.Count > 0)
                {
                    _eventReceiverURI = _eventReceiverHost.BaseAddresses[0].AbsoluteUri;
                }
                else
                {
                    _eventReceiverURI = _eventReceiverHost.Description.Endpoints[0].ListenUri.AbsoluteUri;
                }
                EventReceiverTB.Text = string.Format("EventReceiver running on: {0}", _eventReceiverURI);
            }
            catch (FaultException ex)
            {
                EventReceiverTB.Text = string.Format("EventReceiver fault exception: {0}: ", ex.Message);
                _eventReceiverHost.Abort();
            }
            catch (AddressAccessDeniedException ex)
            {
                // Opening an HTTP listen address without the needed URL permission typically
                // raises this exception.
                EventReceiverTB.Text = string.Format("EventRecevier communication exception: {0}\nMost likely caused by starting the process without administrator rights.", ex.Message);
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
        /// Pre-increments the shared counter: with _currentRequestId at 4, the call returns 5 and
        /// leaves 5 stored for the reply text.
        /// </summary>
        private int GetNextRequestId()
        {
            _currentRequestId = _currentRequestId + 1;
            return _currentRequestId;
        }

        private void WriteMessageToEventReceiver(object sender, string e)
        {
            // Appends the raw event text unchanged, without adding any separator.
            EventReceiverTB.AppendText(e);
            EventReceiverTB.ScrollToEnd();

            // A plain substring test on the raw message text; this status message forces the UI
            // into the error state.
            if (e.Contains("<StatusMessage>Instrument not connected</StatusMessage>"))
            {
                UpdateState(ReaderAIServices.State.InError);
            }
        }

        /// <summary>
        /// e.Item1 is the request id and e.Item2 is a ReturnCodes value. Example: Reset sent as id
        /// 5 is catalogued as "reset", so an event (5, 3) with AsyncCmdFinished gives Standby and
        /// removes entry 5.
        /// </summary>
        private void _eventReceiver_NewState(object sender, Tuple<int, int> e)
        {
            // Stored keywords are lowercased before the switch, so "genericAsyncCmd" matches the
            // case "genericasynccmd".
            string command = _requestCatalog.ContainsKey(e.Item1) ? _requestCatalog[e.Item1].ToLower() : string.Empty;
            // An id that was never catalogued, or was already removed, is treated as an error.
            if (command == string.Empty)
            {
                UpdateState(ReaderAIServices.State.InError);
                return;
            }

            if (e.Item2 == ReturnCodes.AsyncCmdFinished)
            {
                switch (command)
                {
                    case "reset":
                        UpdateState(ReaderAIServices.State.Standby);
                        break;
                    case "docontinue":
                        UpdateState(ReaderAIServices.State.Busy);
                        break;
                    case "initializing":
                    case "abort":
                    case "executemethod":
                    case "getmethods":
                    case "genericasynccmd":
                        UpdateState(ReaderAIServices.State.Idle);
                        break;
                    case "delay":
                    case "pause":
                        UpdateState(ReaderAIServices.State.Paused);
                        break;
                    case "lock":
                        UpdateState(ReaderAIServices.State.Standby);
                        break;
                    default:
                        UpdateState(ReaderAIServices.State.InError);
                        break;
                }
                // The entry is removed once finished, so a second event with the same id falls
                // into the error branch above.
                _requestCatalog.Remove(e.Item1);
            }
            else if (e.Item2 == ReturnCodes.CommandNotAllowed || e.Item2 == ReturnCodes.InvalidCmdParameter)
            {
                _requestCatalog.Remove(e.Item1);
            }
            else
            {
                // Any other code, such as an event for id 5 with DeviceBusy (4), puts the UI into
                // the error state and drops the entry.
                UpdateState(ReaderAIServices.State.InError);
                _requestCatalog.Remove(e.Item1);
            }
        }

        private void _eventReceiver_UpdateSessions(object sender, List<Tuple<Guid, string>> e)
        {
            // do nothing
        }

        private void _eventReceiver_UpdateGetSetParameters(object sender, string e)
        {
            // do nothing
        }

        /// <summary>
        /// enable controls the door and start buttons; isBusy swaps Abort and Reset and shows the
        /// run animation in place of the start caption.
        /// </summary>
        private void ToggleCommandButtons(bool enable, bool isBusy = false)
        {
            OpenDoorBtn.IsEnabled = enable;
            CloseDoorBtn.IsEnabled = enable;
            StartBtn.IsEnabled = enable;

            if (enable)
            {
                OpenDoorBtn.Foreground = System.Windows.Media.Brushes.Black;
                CloseDoorBtn.Foreground = System.Windows.Media.Brushes.Black;
                StartBtn.Foreground = System.Windows.Media.Brushes.Black;
            }
            else
            {
                OpenDoorBtn.Foreground = System.Windows.Media.Brushes.Gray;
                CloseDoorBtn.Foreground = System.Windows.Media.Brushes.Gray;
                StartBtn.Foreground = System.Windows.Media.Brushes.Gray;
            }

            StaticStartCaption.Visibility = Visibility.Visible;
            RunAnimation.Visibility = Visibility.Hidden;
            if (isBusy)
            {
                AbortBtn.IsEnabled = true;
                AbortBtn.Foreground = System.Windows.Media.Brushes.Black;
                Reset.IsEnabled = false;
                Reset.Foreground = System.Windows.Media.Brushes.Gray;
                StaticStartCaption.Visibility = Visibility.Hidden;
                RunAnimation.Visibility = Visibility.Visible;
            }
            else
            {
                AbortBtn.IsEnabled = false;
                AbortBtn.Foreground = System.Windows.Media.Brushes.Gray;
                Reset.IsEnabled = true;
                Reset.Foreground = System.Windows.Media.Brushes.Black;
            }

            // Initialize is disabled on every call; UpdateState re-enables it for Standby only
            // after calling this method, so that order must be kept.
            InitializeBtn.IsEnabled = false;
        }

        private void UpdateState(ReaderAIServices.State state)
        {
            _state = state;
            // A state with no case here only updates _state and leaves the lights and buttons
            // unchanged.
            switch (state)
            {
                case ReaderAIServices.State.StartUp:
                    RedLight.Visibility = Visibility.Visible;
                    YellowLight.Visibility = Visibility.Hidden;
                    GreenLight.Visibility = Visibility.Hidden;
                    ToggleCommandButtons(false, false);
                    break;
                case ReaderAIServices.State.Resetting:
                    RedLight.Visibility = Visibility.Visible;
                    YellowLight.Visibility = Visibility.Visible;
                    GreenLight.Visibility = Visibility.Hidden;
                    ToggleCommandButtons(false, false);
                    break;
                case ReaderAIServices.State.Standby:
                    RedLight.Visibility = Visibility.Hidden;
                    YellowLight.Visibility = Visibility.Visible;
                    GreenLight.Visibility = Visibility.Hidden;
                    ToggleCommandButtons(false, false);
                    InitializeBtn.IsEnabled = true;
                    InitializeBtn.Foreground = System.Windows.Media.Brushes.Black;
                    break;
                case ReaderAIServices.State.Initializing:
                    RedLight.Visibility = Visibility.Visible;
                    YellowLight.Visibility = Visibility.Visible;
                    GreenLight.Visibility = Visibility.Hidden;
                    ToggleCommandButtons(false, false);
                    break;
                case ReaderAIServices.State.Idle:
                    RedLight.Visibility = Visibility.Hidden;
                    YellowLight.Visibility = Visibility.Hidden;
                    GreenLight.Visibility = Visibility.Visible;
                    ToggleCommandButtons(true, false);
                    break;
                // Busy hides all three lights and, through isBusy, enables only Abort among the
                // command buttons.
                case ReaderAIServices.State.Busy:
                    RedLight.Visibility = Visibility.Hidden;
                    YellowLight.Visibility = Visibility.Hidden;
                    GreenLight.Visibility = Visibility.Hidden;
                    ToggleCommandButtons(false, true);
                    break;
                case ReaderAIServices.State.ErrorHandling:
                    RedLight.Visibility = Visibility.Visible;
                    YellowLight.Visibility = Visibility.Hidden;
                    GreenLight.Visibility = Visibility.Visible;
                    ToggleCommandButtons(false, false);
                    break;
                case ReaderAIServices.State.InError:
                    RedLight.Visibility = Visibility.Visible;
                    YellowLight.Visibility = Visibility.Hidden;
                    GreenLight.Visibility = Visibility.Hidden;
                    ToggleCommandButtons(false, false);
                    // Replaces any "Connected to" caption set during Reset, prompting the user to
                    // reconnect.
                    InstrumentNameCaption.Text = "Error: no instrument connected. Press ⚡ to reconnect.";
                    break;
            }
        }

        #endregion
    }
}

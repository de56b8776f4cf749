/*
 * Runs a WPF test window that drives a reader device through a generated ReaderAIServiceClient
 * proxy and listens for its asynchronous completions through a self-hosted EventReceiver. Each
 * button handler opens a fresh client and sends one command tagged with the next request ID and
 * the lock ID typed by the user. It prints the reply code into the main text box, then closes or
 * aborts the client. Commands that may finish later are recorded in _requestCatalog under their
 * request ID, and the state label is set at once when the device answers AsyncCmdAccepted. When
 * the EventReceiver later raises NewState with that request ID and a final return code,
 * _eventReceiver_NewState maps the stored command key to a device state through UpdateState and
 * drops the entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.ServiceModel;
using Microsoft.Win32;
using System.Configuration;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using AITester.ReaderAIServices;

namespace AITester
{
	/// <summary>
	/// Interaction logic for ReaderMainWindow.xaml
	/// </summary>
	public partial class ReaderMainWindow : System.Windows.Window
	{
		/// <summary>
		/// Composite format used by every handler's catch block: {0} is the Content of the Button
		/// that raised the event and {1} is the exception message. A button whose content is
		/// "Reset" and a timeout would give "Reset was clicked and there seems to be an issue: "
		/// followed by the timeout message.
		/// </summary>
		private const string IssueFormat     = "{0} was clicked and there seems to be an issue: {1}";

		/// <summary>
		/// Last request ID handed out. GetNextRequestId pre-increments it, so the first command
		/// carries 1, and each handler reads this field again after the call to label its output
		/// and its catalog entry.
		/// </summary>
		private int _currentRequestId        = 0;
		/// <summary>
		/// State last shown by UpdateState; GetStatus compares the device's reported state with it
		/// to skip repainting when nothing changed.
		/// </summary>
		private ReaderAIServices.State _state;
		private ReaderAIServices.State _stateBeforePause;
		/// <summary>
		/// Filled as an out argument by GetStatus and then walked to build the substate text; it
		/// may come back null, which GetStatus checks before iterating.
		/// </summary>
		private ObservableCollection<CommandDescription> _subStates = null;
		/// <summary>
		/// Also an out target of GetStatus, holding the device's reported current time for display.
		/// </summary>
		private DateTime _dateTime;

		/// <summary>
		/// Out target of GetDeviceIdentification; its properties are printed only when the reply is
		/// not FinishedWithWarning.
		/// </summary>
		private ReaderAIServices.SiLADeviceIdentification _deviceIdentification = null;
		/// <summary>
		/// Hosts _eventReceiver; if opening failed, the host was aborted in
		/// CreateEventReceiverServiceHost.
		/// </summary>
		private ServiceHost _eventReceiverHost                                  = null;
		private EventReceiver _eventReceiver                                    = null;
		/// <summary>
		/// Absolute URI the host listens on, passed to the device by Reset and LockDevice; it stays
		/// null if the host could not be opened.
		/// </summary>
		private string _eventReceiverURI;
		/// <summary>
		/// Read from appSettings by ReadAppConfig; null when no matching key exists. Passed to the
		/// device by Reset.
		/// </summary>
		private string _deviceID;
		/// <summary>
		/// Read from appSettings by ReadAppConfig; null when no matching key exists. Passed to the
		/// device by Reset and LockDevice.
		/// </summary>
		private string _pmsID;
		/// <summary>
		/// Maps each outstanding request ID to the command key that _eventReceiver_NewState
		/// switches on. Keys are lowered there, so "genericAsyncCmd" and "genericasynccmd" are
		/// treated alike, and each entry is removed when its NewState event arrives.
		/// </summary>
		private Dictionary<int, String> _requestCatalog;
		/// <summary>
		/// Set as the window's DataContext.
		/// </summary>
		private MainWindowViewModel _vm;
		/// <summary>
		/// Parameter dialog created by GetSetParameters_Click;
		/// _eventReceiver_UpdateGetSetParameters writes into it, so it must exist before that event
		/// is handled.
		/// </summary>
		private GetSetParameters _getSetParams;

		/// <summary>
		/// Parameterless constructor for this window.  Sets class-wide variables
		/// and opens the event receiver host.
		/// </summary>
		public ReaderMainWindow()
		{
			// Must run first: CreateEventReceiverServiceHost writes to EventReceiverTB, which only
			// exists after the XAML content is loaded.
			this.InitializeComponent();
			
			_vm = new MainWindowViewModel();
			this.DataContext = _vm;

			// Device and PMS IDs are loaded before any button can send Reset or LockDevice.
			ReadAppConfig();
            // The catalog is created before the host opens so that a NewState event arriving right
            // after opening finds a dictionary to look up.
            _requestCatalog = new Dictionary<int, string>();
			CreateEventReceiverServiceHost();
		}

        /// <summary>
        /// Calls the GetStatus() command on the reader.
        /// </summary>
        /// <param name="sender">The object calling this command.</param>
        /// <param name="e">Arguments the user has sent.</param>
        private void GetStatus_Click( object sender, RoutedEventArgs e )
		{
			// Declared outside the try so the finally block can dispose of the proxy even when the
			// call throws.
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                // A new proxy per click; the parameterless generated constructor takes its
                // endpoint from the application configuration.
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the GetStatus() method
                String devId;
                String pmsId;
                Boolean locked;
                ReaderAIServices.State state;
                // GetStatus answers synchronously with all values as out parameters, so unlike the
                // other commands it adds nothing to _requestCatalog. GetNextRequestId runs first,
                // so _currentRequestId below already holds the ID sent.
                SiLAReturnValue retval = client.GetStatus( GetNextRequestId(), out devId, out state,
                            out _subStates, out locked, out pmsId, out _dateTime );

                // sets the UI state based on the actual state
                if ( _state != state )
                {
                    // Only a state change reported by the device repaints the label, keeping
                    // StatusExtraLbl untouched when the state is unchanged.
                    UpdateState( state );
                }

                // show the results
                string textBoxText = String.Format( "-> GetStatus( {0} )\n",_currentRequestId);
                textBoxText +=  String.Format( "\tREPLY value:\t{0}\n\t\tOUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 

                // Starts as "no substate" when the list is null or empty; otherwise it starts
                // empty and each entry appends its own indented block, so two substates give two
                // blocks of three lines each.
                string subStates = _subStates != null && _subStates.Count > 0 ? String.Empty : "no substate";
                if (_subStates != null)
                {
                    foreach( var subState in _subStates )
                    {
                        subStates +=  String.Format( "\n\t\t\tQueuePosition:\t{0}\n\t\t\tCommand:\t{1}\n\t\t\tCurrentState:\t{2}", 
                            subState.queuePosition.ToString(),
                            subState.commandName.ToString(),
                            subState.currentState.ToString() ); 
                    }
                }

                textBoxText +=  String.Format( "\tDeviceId:\t{0}\n\tState:\t\t{1}\n\tSubStates:\t{2}\n\tLocked:\t\t{3}\n\tPMS ID:\t\t{4}\n\tCurrent time:\t{5}", 
                    devId, state.ToString(), subStates, locked, pmsId, _dateTime.ToString() );

				// Replaces rather than appends, so only the latest reply is visible; ScrollToEnd
				// keeps long substate lists readable.
				textbox.Text = textBoxText;
				textbox.ScrollToEnd();
			}
			catch ( Exception ex )
			{
				// The cast assumes the routed event's source is a Button; the text box then shows
				// only the error, replacing any earlier reply.
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					// A faulted channel cannot be closed gracefully, so it is aborted; a healthy
					// one is closed to release the connection.
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

        /// <summary>
        /// Calls the GetDeviceIdentification() command on the reader.
        /// </summary>
        /// <param name="sender">The object calling this command.</param>
        /// <param name="e">Arguments the user has sent.</param>
        private void GetDeviceID_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the command method
                SiLAReturnValue retval = client.GetDeviceIdentification( GetNextRequestId(), LockIdTbx.Text, out _deviceIdentification );

                // show the results
				string textBoxText = String.Format( "-> GetDeviceIdentification( {0} )\n",_currentRequestId);
				textBoxText +=  String.Format( "\tREPLY value:\t{0}\n\t\tOUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 

				// On FinishedWithWarning only the message is shown and the identification fields
				// are skipped; an empty message prints "no message passed".
				if (retval.ReturnCode == ReturnCodes.FinishedWithWarning)
				{
					textBoxText += retval.Message == String.Empty ? "\tno message passed" : String.Format("\tSiLAReturnValue.Message = \"{0}\"\n",retval.Message);
				}
				else
				{
					textBoxText += String.Format("\tWSDL:\t\t\t{0}\n",_deviceIdentification.Wsdl);
					textBoxText += String.Format("\tSiLA interface version:\t{0}\n",_deviceIdentification.SiLAInterfaceVersion);
					textBoxText += String.Format("\tSiLA device class:\t\t{0}\n",_deviceIdentification.SiLADeviceClass);
					textBoxText += String.Format("\tSiLA subdevice classes:\t{0}\n", _deviceIdentification.SiLASubDeviceClass == null ? "no sub classes" : "???");
					textBoxText += String.Format("\tDevice manufacturer:\t{0}\n",_deviceIdentification.DeviceManufacturer);
					textBoxText += String.Format("\tDevice name:\t\t{0}\n",_deviceIdentification.DeviceName);
					textBoxText += String.Format("\tDevice serial:\t\t{0}\n",_deviceIdentification.DeviceSerialNumber);
					textBoxText += String.Format("\tDevice firmware:\t\t{0}\n",_deviceIdentification.DeviceFirmwareVersion);
				}
				
				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}
		
		/// <summary>
		/// Calls the PrepareForInput() command on the reader.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void CloseDoorBtn_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the command method
                SiLAReturnValue retval = client.PrepareForInput( 
                    GetNextRequestId(), 
                    LockIdTbx.Text, 
                    1 );

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    // The label turns Busy as soon as the command is accepted; the final state
                    // comes later from _eventReceiver_NewState when the completion event arrives.
                    UpdateState( State.Busy );
                }

                // Recorded whatever the reply code; "genericAsyncCmd" is lowered to
                // "genericasynccmd" on completion and maps to Idle.
                _requestCatalog.Add( _currentRequestId, "genericAsyncCmd" );

                // show the result
                string textBoxText = String.Format( "-> CloseDoor( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 

                textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Calls the PrepareForOutput() command on the reader.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void OpenDoorBtn_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the command method
                SiLAReturnValue retval = client.PrepareForOutput( GetNextRequestId(), 
                    LockIdTbx.Text,
                    1);

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    UpdateState( State.Busy );
                }

                _requestCatalog.Add( _currentRequestId, "genericAsyncCmd" );

                // show the result
                string textBoxText = String.Format( "-> OpenDoor( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 
				
				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Calls the Abort() command on the reader.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void Abort_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the command method
                SiLAReturnValue retval = client.Abort( GetNextRequestId(), LockIdTbx.Text );

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    // Abort shows Idle immediately on acceptance, and its catalog key "abort" also
                    // maps to Idle when the completion event arrives.
                    UpdateState( State.Idle );
                }

                _requestCatalog.Add( _currentRequestId, "abort" );

                // show the result
                string textBoxText = String.Format( "-> Abort( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 

				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Sends Reset with the configured device and PMS IDs and the event receiver URI, so the
		/// device is told where to report completions; the label shows Resetting until the finish
		/// event moves it to Standby.
		/// </summary>
		private void Reset_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the command method
                SiLAReturnValue retval = client.Reset( GetNextRequestId(), LockIdTbx.Text, _deviceID, _eventReceiverURI, _pmsID, string.Empty, SimCbx.IsChecked.Value );

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    UpdateState( State.Resetting );
                }

                _requestCatalog.Add( _currentRequestId, "reset" );

                // show the result
                string textBoxText = String.Format( "-> Reset( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 

				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Calls the LockDevice-function on the readerai.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void LockBtn_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the command
                SiLAReturnValue retval = client.LockDevice( GetNextRequestId(), LockIdTbx.Text, LockDelayTbx.Text, _eventReceiverURI, _pmsID );

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    UpdateState( State.Busy );
                }
                
                // Stored as "lock", which moves the label to Standby when the completion event
                // reports AsyncCmdFinished.
                _requestCatalog.Add( _currentRequestId, "lock" );

                // show the result
                string textBoxText = String.Format( "-> LockDevice( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 
				
				textbox.Text = textBoxText;

			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Calls the UnlockDevice() command on the reader.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void UnlockBtn_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // unlock the device
                SiLAReturnValue retval = client.UnlockDevice( GetNextRequestId(), LockIdTbx.Text );

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    UpdateState( State.Busy );
                }

                // Unlock shares the "lock" key, so its completion also ends in Standby.
                _requestCatalog.Add( _currentRequestId, "lock" );
                
                // show the result
                string textBoxText = String.Format( "-> UnlockDevice( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 
				
				textbox.Text = textBoxText;

			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}		

		/// <summary>
		/// Calls the Initialize() command on the reader.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void InitializeBtn_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the command method
                SiLAReturnValue retval = client.Initialize( GetNextRequestId(), LockIdTbx.Text );

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    // Initializing shows while the command runs; the "initializing" key maps to
                    // Idle on completion, which re-enables ExecuteMethodBtn.
                    UpdateState( State.Initializing );
                }

                _requestCatalog.Add( _currentRequestId, "initializing" );

                // show the result
                string textBoxText = String.Format( "-> Initialize( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 

				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Calls the ExecuteMethod() command on the reader.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void ExecuteMethodBtn_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;

            try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

				// The session check runs after the proxy is created; returning here still passes
				// through finally, which closes it, and no request ID is consumed.
				if ( String.IsNullOrEmpty( SessionTbx.Text ) )
				{
					textbox.Text = String.Format( "No session file given." );
					return;
				}

                // call the command method
                SiLAReturnValue retval = client.ExecuteMethod( GetNextRequestId(), SessionTbx.Text, LockIdTbx.Text, 1 );

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    UpdateState( State.Busy );
                }
                

                // "ExecuteMethod" is lowered to "executemethod" on completion and maps to Idle.
                _requestCatalog.Add( _currentRequestId, "ExecuteMethod" );

                // show the result
                string textBoxText = String.Format( "-> ExecuteMethod( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 

				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Calls the SetTemperature() command on the reader.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void SetTempBtn_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the command method
                SiLAReturnValue retval = client.SetTemperature( GetNextRequestId(), LockIdTbx.Text, Convert.ToDouble( SetTempTbx.Text.Replace( ',', '.' ), System.Globalization.CultureInfo.InvariantCulture ) );

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    // Temperature, report and error commands show Idle on acceptance rather than
                    // Busy, and their "genericasynccmd" key maps to Idle on completion as well.
                    UpdateState( State.Idle );
                }

                _requestCatalog.Add( _currentRequestId, "genericasynccmd" );

                // show the result
                string textBoxText = String.Format( "-> SetTemperature( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 

				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Calls the GetTemperature() command on the reader.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void GetTempBtn_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the command method
                SiLAReturnValue retval = client.GetTemperature( GetNextRequestId(), LockIdTbx.Text );

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    UpdateState( State.Idle );
                }

                _requestCatalog.Add( _currentRequestId, "genericasynccmd" );

                // show the result
                string textBoxText = String.Format( "-> GetTemperature( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tOUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 

				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Two-step flow: GetParameters is sent with a first client that is disposed of before the
		/// modal dialog opens. If the user changes the parameters there, a second client sends
		/// SetParameters with the dialog's text. The parameter text itself arrives through the
		/// event receiver's UpdateGetSetParameters event.
		/// </summary>
		private void GetSetParameters_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			// Captured inside the try so the dialog decision can be made after the first client is
			// closed; it keeps 0 if the first call threw.
			int returnValue = 0;

			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                SiLAReturnValue retval = client.GetParameters( GetNextRequestId(), LockIdTbx.Text );

                _requestCatalog.Add( _currentRequestId, "genericasynccmd" );

                returnValue = retval.ReturnCode;

                string textBoxText = String.Format( "-> GetSetParameters( {0} )\n", _currentRequestId);
                textBoxText +=  String.Format( "\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 
				
				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
			
			// The dialog opens for Success, AsyncCmdAccepted or AsyncCmdFinished; any other code
			// ends the handler after the reply is shown.
			if ( returnValue == ReturnCodes.Success ||
			     returnValue == ReturnCodes.AsyncCmdAccepted ||
			     returnValue == ReturnCodes.AsyncCmdFinished )
			{
				// A new dialog per click replaces the previous one, so
				// _eventReceiver_UpdateGetSetParameters writes into the dialog that is currently
				// open.
				_getSetParams = new GetSetParameters();
				// ShowDialog blocks this handler until the user closes the dialog.
				_getSetParams.ShowDialog();
				
				// Only a modified parameter set is sent back; otherwise nothing more happens.
				if ( _getSetParams.SetParametersModified == true )
				{
					// Reset to null so that, if the second constructor throws, the inner finally
					// does not touch the already closed first client.
					client = null;

					try
					{
		                client = new ReaderAIServices.ReaderAIServiceClient();

		                // The edited XML is taken verbatim from the dialog's SetParametersTB.
		                string xmlConfig = _getSetParams.SetParametersTB.Text;

		                SiLAReturnValue retval = client.SetParameters( GetNextRequestId(), LockIdTbx.Text, xmlConfig );

		                // if asynch
		                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
		                {
		                    UpdateState( State.Idle );
		                }

		                _requestCatalog.Add( _currentRequestId, "genericasynccmd" );

		                // show the result
		                string textBoxText = String.Format( "-> SetParameters( {0} )\n", _currentRequestId);
		                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tNo OUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) );
						
						textbox.Text = textBoxText;
					}
					catch ( Exception ex )
					{
						textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
					}
					finally
					{
						if ( client != null )
						{
							if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Calls the GetReport() command on the reader.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void GetReport_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the command method
                SiLAReturnValue retval = client.GetReport( GetNextRequestId(), LockIdTbx.Text, GetReportTbx.Text );

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    UpdateState( State.Idle );
                }

                _requestCatalog.Add( _currentRequestId, "genericasynccmd" );

                // show the result
                string textBoxText = String.Format( "-> GetReport( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tOUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 

				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Calls the GetErrors() command on the reader.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void GetErrors_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;
			
			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // call the command method
                SiLAReturnValue retval = client.GetErrors( GetNextRequestId(), LockIdTbx.Text );

                // if asynch
                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    UpdateState( State.Idle );
                }
                
                _requestCatalog.Add( _currentRequestId, "genericasynccmd" );

                // show the result
                string textBoxText = String.Format( "-> GetErrors( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tOUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 

				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Calls the ReadPlate() command.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void ReadPlateBtn_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;

			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // ReadPlate sends a fixed 0 as its last argument; its "executemethod" key returns
                // the label to Idle on completion.
                SiLAReturnValue retval = client.ReadPlate( GetNextRequestId(), LockIdTbx.Text, 0 );

                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    UpdateState( State.Busy );
                }
                
                _requestCatalog.Add( _currentRequestId, "executemethod" );

                // show the result
                string textBoxText = String.Format( "-> ReadPlate( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tOUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 
				
				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Calls the ReadWell() command.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void ReadWellBtn_Click( object sender, RoutedEventArgs e )
		{
			ReaderAIServices.ReaderAIServiceClient client = null;

			try
			{
                client = new ReaderAIServices.ReaderAIServiceClient();

                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException beyond the Int32 range, after the request ID was already
                // taken; the catch block shows either.
                SiLAReturnValue retval = client.ReadWell( GetNextRequestId(), LockIdTbx.Text, Convert.ToInt32( WellIndexTbx.Text ) );

                if ( retval.ReturnCode == ReturnCodes.AsyncCmdAccepted )
                {
                    UpdateState( State.Busy );
                }
                
                _requestCatalog.Add( _currentRequestId, "executemethod" );

                // show the result
                string textBoxText = String.Format( "-> ReadWell( {0} )\n", _currentRequestId);
                textBoxText += String.Format( "\tREPLY value:\t{0}\n\t\tOUT values\n", ReturnCodes.GetReplyString(retval.ReturnCode) ); 
				
				textbox.Text = textBoxText;
			}
			catch ( Exception ex )
			{
				textbox.Text = String.Format( IssueFormat, ((Button)e.Source).Content, ex.Message );
			}
			finally
			{
				if ( client != null )
				{
					if ( client.State == CommunicationState.Faulted ) client.Abort(); else client.Close();
				}
			}
		}

		/// <summary>
		/// Reads the appconfig file for specific values.
		/// </summary>
		private void ReadAppConfig()
		{
			// Keys are matched case-insensitively by lowering them, so "DeviceID" and "deviceid"
			// both match. If several variants exist, the last one in AllKeys wins, and an absent
			// key leaves the field null.
			String[] keys = ConfigurationManager.AppSettings.AllKeys;

			foreach ( String s in keys )
			{
				if ( s.ToLower() == "deviceid" )
				{
					_deviceID = ConfigurationManager.AppSettings[s];
				}
				if ( s.ToLower() == "pmsid" )
				{
					_pmsID = ConfigurationManager.AppSettings[s];
				}
			}
		}

		/// <summary>
		/// Records the new state and repaints the status label. Startup, Resetting, Standby and
		/// Initializing disable ExecuteMethodBtn and Idle enables it, while Busy, Paused,
		/// ErrorHandling and InError leave the button as it was. A state not listed changes only
		/// _state.
		/// </summary>
		private void UpdateState( State state )
		{
			_state = state;

			switch ( state )
			{
				case ReaderAIServices.State.StartUp:
					ExecuteMethodBtn.IsEnabled = false;
					StateStatusLbl.Content      = "Startup";
					StateStatusLbl.Background   = new SolidColorBrush( Colors.Yellow );
					break;
					
				case ReaderAIServices.State.Resetting:
					ExecuteMethodBtn.IsEnabled = false;
					StateStatusLbl.Content      = "Resetting";
					StateStatusLbl.Background   = new SolidColorBrush( Colors.Orange );
					break;

				case ReaderAIServices.State.Standby:
					ExecuteMethodBtn.IsEnabled = false;
					StateStatusLbl.Content      = "Standby";
					StateStatusLbl.Background   = new SolidColorBrush( Colors.Gray );
					break;
					
				case ReaderAIServices.State.Initializing:
					ExecuteMethodBtn.IsEnabled = false;
					StateStatusLbl.Content      = "Initializing";
					StateStatusLbl.Background   = new SolidColorBrush( Colors.Orange );
					break;

				case ReaderAIServices.State.Idle:
					ExecuteMethodBtn.IsEnabled = true;
					StateStatusLbl.Content      = "Idle";
					StateStatusLbl.Background   = new SolidColorBrush( Colors.Green );
					break;

				case ReaderAIServices.State.Busy:
					StateStatusLbl.Content      = "Busy";
					StateStatusLbl.Background   = new SolidColorBrush( Colors.Orange );
					break;
				
				case ReaderAIServices.State.Paused:
					StateStatusLbl.Content      = "Paused";
					StateStatusLbl.Background   = new SolidColorBrush( Colors.Gray );
					break;
					
				case ReaderAIServices.State.ErrorHandling:
					StateStatusLbl.Content      = "ErrorHandling";
					StateStatusLbl.Background   = new SolidColorBrush( Colors.OrangeRed );
					break;
					
				case ReaderAIServices.State.InError:
					StateStatusLbl.Content      = "InError";
					StateStatusLbl.Background   = new SolidColorBrush( Colors.Red );
					break;
			}
			
			
			// The extra status text is cleared for every state except InError, so callers that set
			// StatusExtraLbl before switching to InError keep their message visible.
			if (state != ReaderAIServices.State.InError)
			{
				StatusExtraLbl.Content = string.Empty;
			}
		}

        /// <summary>
        /// Creates and opens the event receiver service host.
        /// </summary>
        private void CreateEventReceiverServiceHost()
        {
            // Handlers are attached before the host opens so that no incoming event is raised
            // without a subscriber.
            _eventReceiver = new EventReceiver();

            _eventReceiver.NewMessage += WriteMessageToEventReceiver;
            _eventReceiver.NewState += _eventReceiver_NewState;
            _eventReceiver.UpdateGetSetParameters += _eventReceiver_UpdateGetSetParameters;

            try
            {
                // open the host
                _eventReceiverHost = new ServiceHost( _eventReceiver );
                _eventReceiverHost.Open();

                // Prefer the first base address; without one, fall back to the first endpoint's
                // listen URI.
                if ( _eventReceiverHost.BaseAddresses.Count > 0 )
                {
                    _eventReceiverURI = _eventReceiverHost.BaseAddresses[0].AbsoluteUri;
                }
                else
                {
                    _eventReceiverURI = _eventReceiverHost.Description.Endpoints[0].ListenUri.AbsoluteUri;
                }

                // Shows the address at the top of the event log so the user can see where the
                // device is expected to call back.
                EventReceiverTB.Text = String.Format( "EventReceiver running on: {0}", _eventReceiverURI );
            }
            catch ( FaultException ex )
            {
                // FaultException and AddressAccessDeniedException both derive from
                // CommunicationException, so these clauses must precede the CommunicationException
                // clause to be reached.
                EventReceiverTB.Text = String.Format( "EventReceiver fault exception: {0}: ", ex.Message );
                _eventReceiverHost.Abort();
            }
            catch ( AddressAccessDeniedException ex )
            {
                EventReceiverTB.Text = string.Format( "EventRecevier communication exception: {0}\nMost likely caused by starting the process without administrator rights.", ex.Message );
                _eventReceiverHost.Abort();
            }
            catch ( CommunicationException ex )
            {
                EventReceiverTB.Text = String.Format( "EventReceiver communication exception: {0}", ex.Message );
                _eventReceiverHost.Abort();
            }
            catch ( TimeoutException ex )
            {
                EventReceiverTB.Text = String.Format( "EventReceiver timeout exception: {0}", ex.Message );
                _eventReceiverHost.Abort();
            }
            catch ( Exception ex )
            {
                EventReceiverTB.Text = String.Format( "EventReceiver unknown exception: {0}", ex.Message );
                _eventReceiverHost.Abort();
            }
        }
		
		/// <summary>
		/// Increments the current request id and returns the next number.
		/// </summary>
		/// <returns>Next integer in the request sequence.</returns>
		private int GetNextRequestId()
		{
			// Pre-increment: the value returned is also the one left in _currentRequestId, which
			// callers read again right after the service call.
			_currentRequestId++;
			return _currentRequestId;
		}
		

		/// <summary>
		/// Writes a message to the event receiver text box.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void WriteMessageToEventReceiver( object sender, String e )
		{
			// Appends raw text with no separator, so each message must carry its own line break;
			// ScrollToEnd keeps the newest one visible.
			EventReceiverTB.AppendText( e );
			EventReceiverTB.ScrollToEnd();
		}

		/// <summary>
		/// Item1 is the request ID and Item2 the final return code. Unknown IDs are rejected first,
		/// then results other than AsyncCmdFinished, and only finished commands map their key to a
		/// state. For example, request 5 stored as "reset" and finishing with AsyncCmdFinished sets
		/// Standby and removes entry 5.
		/// </summary>
		void _eventReceiver_NewState( object sender, Tuple<Int32, Int32> e )
		{
			// The stored key is lowered here, so mixed-case keys from the click handlers match the
			// lowercase cases below.
			string command = _requestCatalog.ContainsKey( e.Item1 ) ? _requestCatalog[e.Item1].ToLower() : string.Empty;
		    if ( command == string.Empty )
		    {
		    	// The message is written before UpdateState because UpdateState keeps
		    	// StatusExtraLbl only for InError.
		    	StatusExtraLbl.Content = "Unknown request ID: " + e.Item1;
		    
		        // action: update the state LBL
		        UpdateState( ReaderAIServices.State.InError );
		        return;
		    }
		    
		    
		    // check the command
		    if ( e.Item2 != ReturnCodes.AsyncCmdFinished )
		    {
		    	// CommandNotAllowed only shows this message and leaves the state label unchanged;
		    	// every other code forces InError. Either way the entry is removed so the ID is
		    	// not handled twice.
		    	StatusExtraLbl.Content = "Command did not exit successfully. Return code: " + e.Item2;
				
				if ( e.Item2 != ReturnCodes.CommandNotAllowed )
				{
			        // action: update the state LBL
			        UpdateState( ReaderAIServices.State.InError );
				}
		        
		        
		        _requestCatalog.Remove( e.Item1 );
		        return;
		    }
		    
		    switch ( command )
		    {
			    case "reset":
			        UpdateState( State.Standby );
			        break;

			    case "docontinue":
			        UpdateState( State.Busy );
			        break;

			    case "initializing":
			    case "abort":
			    case "executemethod":
			    case "genericasynccmd":
			        UpdateState( State.Idle );
			        break;

			    case "delay":
			    case "pause":
			        UpdateState( State.Paused );
			        break;

			    case "lock":
			        UpdateState( State.Standby );
			        break;

			    // A key without a case here is reported and treated as an error, so a new catalog
			    // key added in a click handler needs a matching case.
			    default:
					StatusExtraLbl.Content = "Unknown command: " + command;
			        UpdateState( ReaderAIServices.State.InError );
			        break;
		    }

		    // Reached only for finished commands with a known key; the earlier branches remove
		    // their own entries before returning.
		    _requestCatalog.Remove( e.Item1 );
		}

		/// <summary>
		/// Fills the parameter dialog: the raw reply goes unchanged into GetParametersTB and an
		/// edited copy into SetParametersTB, ready to be sent back by SetParameters.
		/// </summary>
		void _eventReceiver_UpdateGetSetParameters( object sender, String e)
		{
			// Depends on _getSetParams having been created by GetSetParameters_Click.
			_getSetParams.GetParametersTB.Text = e;
			
			// Only the wrapper tags are removed; the content between them is kept.
			String setParam = e.Replace( "<ResponseData>", String.Empty ).Replace( "</ResponseData>", String.Empty );
			
			// Each "\n  " becomes "\n", removing two spaces of indent after every line break,
			// including "\r\n" breaks.
			setParam = setParam.Replace("\n  ", "\n");

			// Everything up to and including the first Environment.NewLine is dropped. On Windows,
			// "<?xml version=\"1.0\"?>\r\n<ResponseData>\r\n  <P/>\r\n</ResponseData>" becomes
			// "\r\n<P/>\r\n" at this point, and "<?xml version=\"1.0\"?>\n\r\n<P/>\r\n" after the
			// prefix below.
			if ( setParam.IndexOf( Environment.NewLine ) >= 0 )
			{
				setParam = setParam.Substring( setParam.IndexOf( Environment.NewLine ) + Environment.NewLine.Length );
			}

			// A fresh XML declaration is put in front of the trimmed text.
			_getSetParams.SetParametersTB.Text = string.Format (
                    "<?xml version=\"1.0\"?>\n" +
                    setParam );
		}

		/// <summary>
		/// Clears the event receiver text box.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void ClearMessages_Click( object sender, RoutedEventArgs e )
		{
			// Clears only the event log; _requestCatalog is left as it is, so pending completions
			// are still handled.
			EventReceiverTB.Text = String.Empty;
		}
		
		/// <summary>
		/// Allows the user to select a specific session file for the ExecuteMethod() command. The file must be a *.skax file.
		/// </summary>
		/// <param name="sender">The object calling this command.</param>
		/// <param name="e">Arguments the user has sent.</param>
		private void Browse_Click( object sender, RoutedEventArgs e )
		{
			// Only .skax files are offered; cancelling makes ShowDialog return false or null and
			// leaves SessionTbx unchanged.
			OpenFileDialog dlg = new OpenFileDialog();

			dlg.DefaultExt = ".skax";
			dlg.Filter = "SKAX Files (*.skax)|*.skax";

			Nullable<bool> result = dlg.ShowDialog();

			if ( result == true )
			{
				SessionTbx.Text = dlg.FileName;
			}
		}
	}
}

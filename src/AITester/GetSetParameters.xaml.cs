using System.Windows;

namespace AITester
{
	/// <summary>
	/// Shows the parameters the device reported and lets the user edit the set that SetParameters sends.
	/// </summary>
	public partial class GetSetParameters : Window
	{
		/// <summary>
		/// True once the user closed the dialog with the SetParameters button.
		/// </summary>
		public bool SetParametersModified { get; private set; }

		public GetSetParameters()
		{
			InitializeComponent();
		}

		private void SetParametersBtn_Click( object sender, RoutedEventArgs e )
		{
			SetParametersModified = true;
			Close();
		}
	}
}

namespace AITester
{
    /// <summary>
    /// The DataContext of the main windows.
    /// </summary>
    public class MainWindowViewModel
    {
    }
}

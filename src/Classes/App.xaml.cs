/*
 * Chooses the startup window from the aiType app setting, and stops startup with an
 * ApplicationException when that setting is missing or unusable.
 */
using System;
using System.Configuration;

namespace AITester {
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application {

        private const string MissingAiType = "Missing or invalid aiType element in the settings_ai.config's appSettings-section";

        public App(){
            ReadAppConfig();
        }

        private void ReadAppConfig() {
            string[] keys = System.Configuration.ConfigurationManager.AppSettings.AllKeys;
            foreach (string key in keys) {
                // The key matches regardless of case, and the value is lower-cased, so
                // aiType=Reader gives /AITester;component/readerMainWindow.xaml.
                if (key.ToLower() == "aitype") {
                    string aiType = System.Configuration.ConfigurationManager.AppSettings[key].ToLower();
                    try {
                        StartupUri = new System.Uri(String.Format("/AITester;component/{0}MainWindow.xaml",
                            aiType),UriKind.Relative);
                    } catch (Exception ) {
                        throw new ApplicationException(MissingAiType);
                    }
                }
            }
            // StartupUri is still null here only when no key matched.
            if (StartupUri == null)
                throw new ApplicationException(MissingAiType);
        }
    }
}

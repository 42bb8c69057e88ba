/*
 * Moves the application's per-user settings to and from an external XML file. Import finds the
 * element of the file named by the settings group and uses it as the raw XML of that section in
 * the per-user config. It then saves the config and reloads Settings.Default so the new values
 * take effect. Export saves the current settings and copies the whole per-user configuration to
 * the file. Errors are logged, not rethrown, and Import reloads the settings on either path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using NorviVan.Properties;
using System.Xml;
using System.Xml.Linq;
using System.Configuration;
using System.Xml.XPath;
using AlbezaLogNET10;
using System.Globalization;

namespace NorviVan.Infrastructure
{
    static class RemoteConfiguration
    {

        internal static void Import(string settingsFilePath)
        {
            // validate path
            if (!File.Exists(settingsFilePath))
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(	"VLB", 
											    "App.xaml.cs", 
											    'w',  
												string.Format(CultureInfo.InvariantCulture, "Remote configuration file not found: {0}", settingsFilePath));
            }

            Settings settings = Settings.Default;


            try
            {
                Configuration configuration =
                  ConfigurationManager.OpenExeConfiguration(
                  ConfigurationUserLevel.PerUserRoamingAndLocal);

                // The section name under userSettings comes from the settings context, so the file
                // must use that same element name.
                string groupName = Settings.Default.Context["GroupName"].ToString();
                XDocument doc;
                // DTDs are rejected and no resolver is set, so the file cannot pull in external
                // entities.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(settingsFilePath, readerSettings))
                {
                    doc = XDocument.Load(reader);
                }

                IEnumerable<XElement> elem = doc.XPathSelectElements("//userSettings/" + groupName);

                configuration.GetSectionGroup("userSettings").Sections[groupName].SectionInformation.SetRawXml(
                  elem.Single().ToString());

                configuration.Save(ConfigurationSaveMode.Modified);
                // Refresh the section and reload so that Settings.Default reads the saved values
                // instead of cached ones.
                ConfigurationManager.RefreshSection("userSettings");

                settings.Reload();
            }
            catch (Exception ex)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(	"VLB",
												"App.xaml.cs", 
												'E', 
												String.Format(CultureInfo.InvariantCulture, "Error reading remote configuration: {0}", ex.Message));
                settings.Reload();
            }
        }


        internal static void Export(string settingsFilePath)
        {
            Settings.Default.Save();
            try
            {
                Configuration configuration =
                  ConfigurationManager.OpenExeConfiguration(
                  ConfigurationUserLevel.PerUserRoamingAndLocal);

                configuration.SaveAs(settingsFilePath);
            }
            catch (ConfigurationErrorsException ex)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(	"VLB",
												"App.xaml.cs", 
												'E', 
												String.Format(CultureInfo.InvariantCulture, "Error writing remote configuration: {0}", ex.Message));
            }
        }
    }
}

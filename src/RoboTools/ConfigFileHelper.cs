using System;
using System.IO;

namespace RoboTools
{
    public class ConfigFileHelper
    {
        public string AppSettingsFileName { get; private set; }

        public string ProductName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigFileHelper"/> class.
        /// </summary>
        /// <param name="appSettingsFileName">Name of the app settings file.</param>
        /// <param name="productName">Name of the product.</param>
        public ConfigFileHelper(string appSettingsFileName, string productName)
        {
            this.AppSettingsFileName = appSettingsFileName;
            this.ProductName = productName;
        }

        /// <summary>
        /// Get the ini filename for Path Common Application Data.
        /// </summary>
        public string GetIniFileName(string iniName)
        {
            string ret = "";
            // CommonApplicationData is shared by all users of the machine, whereas
            // GetUserIniFileName uses the per-user ApplicationData folder.
            string tmp = GetIniFileBasePath(Environment.SpecialFolder.CommonApplicationData);
            // If iniName is a rooted path, Path.Combine returns iniName unchanged and the base
            // folder is ignored.
            ret = Path.Combine(tmp, iniName);
            return ret;
        }

        /// <summary>
        /// Get the ini filename for Path Common Application Data.
        /// </summary>
        public static string GetIniFileName(string iniName, string productName)
        {
            string ret = "";
            string tmp = GetIniFileBasePath(Environment.SpecialFolder.CommonApplicationData, productName);
            ret = Path.Combine(tmp, iniName);
            return ret;
        }

        public static string GetCommonAppPath()
        {
            // Path.Combine returns the first path unchanged when the second is empty, so this
            // yields the folder ending in "Example Instruments".
            string ret = GetIniFileBasePath(Environment.SpecialFolder.CommonApplicationData, "");

            return ret;
        }

        /// <summary>
        /// Gets the user ini file name.
        /// </summary>
        /// <param name="iniName">Name of the ini.</param>
        public string GetUserIniFileName(string iniName)
        {
            string ret = "";
            string tmp = GetIniFileBasePath(Environment.SpecialFolder.ApplicationData);
            ret = Path.Combine(tmp, iniName);
            return ret;
        }

        public string GetUserAppSettingsIniFileName()
        {
            string ret = "";
            string tmp = GetIniFileBasePath(Environment.SpecialFolder.ApplicationData);
            ret = Path.Combine(tmp, AppSettingsFileName);
            return ret;
        }

        /// <summary>
        /// Gets the Path.
        /// </summary>
        public string GetIniFileBasePath(Environment.SpecialFolder sf)
        {
            string ret = Environment.GetFolderPath(sf);
            ret = Path.Combine(ret,"Example Instruments");
            // A null ProductName makes Path.Combine throw ArgumentNullException.
            ret = Path.Combine(ret, ProductName);
            return ret;
        }

        /// <summary>
        /// Gets the Path.
        /// </summary>
        public static string GetIniFileBasePath(Environment.SpecialFolder sf, string productName)
        {
            string ret = Environment.GetFolderPath(sf);
            ret = Path.Combine(ret, "Example Instruments");
            ret = Path.Combine(ret, productName);
            return ret;
        }

        /// <summary>
        /// Returns the same folder as GetIniFileBasePath(CommonApplicationData, productName).
        /// </summary>
        public static string GetConfigDataPath(string productName)
        {
            string ret = "";
            string tmp = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            ret = Path.Combine(tmp, "Example Instruments");
            ret = Path.Combine(ret, productName);

            return ret;
        }
    }
}

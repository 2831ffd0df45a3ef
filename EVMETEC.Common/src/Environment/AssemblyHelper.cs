using System;
using System.IO;
using System.Reflection;

namespace EVMETEC.Common.Environment
{
    public class AssemblyHelper
    {
        /// <summary>  
        /// Gets the directory of the executing assembly  
        /// </summary>  
        public static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }
        /// <summary>  
        /// Gets the parent directory of the assembly directory  
        /// </summary>  
        public static string AssemblyParentDirectory
        {
            get
            {
                return Directory.GetParent(AssemblyDirectory).ToString();
            }
        }
    }
}

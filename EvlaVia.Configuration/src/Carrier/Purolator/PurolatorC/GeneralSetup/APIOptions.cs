/*
 * Holds the carrier's connection, output-file and FTP settings, each read from and written to the
 * shared key-value store on every access. Most properties pass text through unchanged, while the
 * output-file properties hand GetKeyValue a fallback value. Reading OutputFilePath first makes
 * sure a default export folder exists under the application's base directory, then returns the
 * stored path or that folder.
 */
using System;
using System.IO;

namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC.GeneralSetup
{
	public class APIOptions
	{
		/// <summary>
		/// Each property uses exactly one of these keys, so changing a string orphans any value
		/// saved under it.
		/// </summary>
		private string ServerIpPropName = "PurolatorCGeneralSetupAPIOptionsServerIp";
		private string UserIDPropName = "PurolatorCGeneralSetupAPIOptionsUserID";
		private string PasswordPropName = "PurolatorCGeneralSetupAPIOptionsPassword";
		private string SFCustNumPropName = "PurolatorCGeneralSetupAPIOptionsSFCustNum";
		private string OutputFilePathPropName = "PurolatorCGeneralSetupAPIOptionsOutputFilePath";
		private string OutputFileDelimiterPropName = "PurolatorCGeneralSetupAPIOptionsOutputFileDelimiter";
		private string OutputFileTypePropName = "PurolatorCGeneralSetupAPIOptionsOutputFileType";
		private string FtpHostPropName = "PurolatorCGeneralSetupAPIOptionsFtpHost";
		private string FtpUserNamePropName = "PurolatorCGeneralSetupAPIOptionsFtpUserName";
		private string FtpPasswordPropName = "PurolatorCGeneralSetupAPIOptionsFtpPassword";
		private string FtpDirectoryPathPropName = "PurolatorCGeneralSetupAPIOptionsFtpDirectoryPath";

		public string UserID
		{
			get { return Config.GetKeyValue(UserIDPropName, ""); }
			set { Config.SetKeyValue(UserIDPropName, value); }
		}

		public string Password
		{
			get { return Config.GetKeyValue(PasswordPropName, ""); }
			set { Config.SetKeyValue(PasswordPropName, value); }
		}

		public string ServerIp
		{
			get { return Config.GetKeyValue(ServerIpPropName, ""); }
			set { Config.SetKeyValue(ServerIpPropName, value); }
		}

		public string SFCustNum
		{
			get { return Config.GetKeyValue(SFCustNumPropName, ""); }
			set { Config.SetKeyValue(SFCustNumPropName, value); }
		}

		public string OutputFilePath
		{
			get {
				// Example: with a base directory of C:\App\ the default folder is
				// C:\App\AppData\Purolator\FtpOutputFiles.
				var basePath = AppDomain.CurrentDomain.BaseDirectory;
				var folderPath = Path.Combine(basePath, @"AppData\Purolator\FtpOutputFiles");
				// The default folder is created on every read, even when a different path has been
				// stored, because creation runs before the stored value is looked up.
				CreateFolder(folderPath);
				// The default folder goes in as the second argument, the same place the delimiter
				// and file-type getters put their defaults.
				return Config.GetKeyValue(OutputFilePathPropName, folderPath);
			}
			set { Config.SetKeyValue(OutputFilePathPropName, value); }
		}
		//私有函数，创建文件夹
		private void CreateFolder(string folderPath)
		{
			// Every exception is swallowed, so a folder that cannot be created still lets the
			// getter return its path.
			try
			{
				// 如果文件夹不存在则创建它
				if (!Directory.Exists(folderPath))
				{
					// Creates any missing parent folders too, which matters on a first run when
					// AppData does not yet exist.
					Directory.CreateDirectory(folderPath);
				}
			}
			catch
			{
			}
		}

		public string OutputFileDelimiter
		{
			// The second argument supplies a pipe character as the delimiter fallback.
			get { return Config.GetKeyValue(OutputFileDelimiterPropName, "|"); }
			set { Config.SetKeyValue(OutputFileDelimiterPropName, value); }
		}
		public string OutputFileType
		{
			// 'txt' is passed as the fallback file type, with no leading dot.
			get { return Config.GetKeyValue(OutputFileTypePropName,"txt"); }
			set { Config.SetKeyValue(OutputFileTypePropName, value); }
		}

		public string FtpHost
		{
			get { return Config.GetKeyValue(FtpHostPropName, ""); }
			set { Config.SetKeyValue(FtpHostPropName, value); }
		}

		public string FtpUserName
		{
			get { return Config.GetKeyValue(FtpUserNamePropName, ""); }
			set { Config.SetKeyValue(FtpUserNamePropName, value); }
		}

		public string FtpPassword
		{
			get { return Config.GetKeyValue(FtpPasswordPropName, ""); }
			set { Config.SetKeyValue(FtpPasswordPropName, value); }
		}

		public string FtpDirectoryPath
		{
			get { return Config.GetKeyValue(FtpDirectoryPathPropName, ""); }
			set { Config.SetKeyValue(FtpDirectoryPathPropName, value); }
		}
	}
}

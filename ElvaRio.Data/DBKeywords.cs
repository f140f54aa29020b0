/*
 * Loads a database keyword INI file from an ElvaRio.Resources folder under the application's
 * startup path and exposes its DATATYPES and MISC sections as string dictionaries. When the file
 * is missing, its content is first copied out of an embedded resource with the same name in the
 * given assembly, so the file on disk takes precedence once it exists. Loading happens in the
 * constructor unless the resource name is blank.
 */
#region Using Directives

using System;
using System.IO;
using System.Reflection;

using ElvaRio.Common;

#endregion

namespace ElvaRio.Data
{
	#region DBKeyWords class

	/// <summary>
	/// 
	/// </summary>
	public class DBKeywords
	{

		#region Protected member variable

		/// <summary>
		/// 
		/// </summary>
		protected string _resourceFileName = string.Empty;

		/// <summary>
		/// 
		/// </summary>
		protected string _filePath = string.Empty;

		/// <summary>
		/// 
		/// </summary>
		protected INISetting _iniKeyword = null;

		/// <summary>
		/// 
		/// </summary>
		private Assembly _excutingAssembly = null;

		#endregion

		#region Default Contructor(s)

		/// <summary>
		/// 
		/// </summary>
		/// <param name="assembly"></param>
		public DBKeywords(Assembly assembly)
			: this(assembly, "ElvaRio.Data.Keywords.ini")
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="assembly"></param>
		/// <param name="resourceFileName"></param>
		public DBKeywords(Assembly assembly, string resourceFileName)
		{
			_resourceFileName = resourceFileName;
			_excutingAssembly = assembly;
			// With a blank name Load is skipped and _iniKeyword stays null, so DataTypes and Misc
			// throw until IniKeyword is set or Load is called. A null name throws
			// NullReferenceException at Trim.
			if (_resourceFileName.Trim().Length > 0)
			{
				Load();
			}
		}

		#endregion

		#region Public Property(s)

		/// <summary>
		/// 
		/// </summary>
		public DictionaryFx<string, string> DataTypes
		{
			get { return _iniKeyword.Settings["DATATYPES"]; }
			set { _iniKeyword.Settings["DATATYPES"] = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public DictionaryFx<string, string> Misc
		{
			get { return _iniKeyword.Settings["MISC"]; }
			set { _iniKeyword.Settings["MISC"] = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public INISetting IniKeyword
		{
			get { return _iniKeyword; }
			set { _iniKeyword = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		protected Assembly ExcutingAssembly
		{
			get { return _excutingAssembly; }
			set { _excutingAssembly = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// 
		/// </summary>
		public void Load()
		{
			LoadDBKeyword();
		}

		#endregion

		#region Private Methods 

		/// <summary>
		/// 
		/// </summary>
		private void LoadDBKeyword()
		{
			// Replace by Application Startup Path.
			_filePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "ElvaRio.Resources", _resourceFileName);
			// With the default name the file is <startup
			// folder>\ElvaRio.Resources\ElvaRio.Data.Keywords.ini. The same full name must also
			// match the embedded resource.
			FileInfo file = new FileInfo(_filePath);

			// An existing file is never overwritten, so edits made on disk take priority over the
			// embedded copy.
			if (!file.Exists)
			{
				DirectoryInfo dir = new DirectoryInfo(file.DirectoryName);
				if (!dir.Exists)
					dir.Create();

				// If the resource is missing, this throws after the directory has been created but
				// before the empty file is written.
				byte[] data = GetResourceFileContent(_resourceFileName);
				FileStream stream = file.Create();
				if (data != null && data.Length > 0)
				{
					stream.Write(data, 0, data.Length);
				}
				stream.Close();
			}

			_iniKeyword = new INISetting(_filePath);
			// Keys are case-sensitive, so lookups such as DataTypes["datetime"] must match the
			// case used in the file.
			_iniKeyword.IsKeyCaseSensetive = true;
			_iniKeyword.Load();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="resourceFileName"></param>
		/// <returns></returns>
		public byte[] GetResourceFileContent(string resourceFileName)
		{
			string content = string.Empty;
			// Manifest resource names must match exactly, including the namespace prefix that is
			// part of the default name.
			using (Stream stream = _excutingAssembly.GetManifestResourceStream(resourceFileName))
			{
				if (stream == null)
				{
					throw new NullReferenceException("Resource file not found.");
				}
				StreamReader sr = new StreamReader(stream);
				content = sr.ReadToEnd();
			}
			// The text is decoded by StreamReader, which uses a byte-order mark if one is present
			// and UTF-8 otherwise, and then re-encoded with Encoding.Default. Non-ASCII characters
			// can change bytes when the system code page is not UTF-8.
			return System.Text.Encoding.Default.GetBytes(content);
		}

		#endregion

	}

	#endregion
}

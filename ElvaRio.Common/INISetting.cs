using System;
using System.IO;
using System.Text;

namespace ElvaRio.Common
{
	/// <summary>
	/// Reads an INI file: [SECTION] lines, key=value lines, ';' or '#' comments.
	/// </summary>
	public class INISetting
	{
		private readonly string _filePath;
		private DictionaryFx<string, DictionaryFx<string, string>> _settings = new DictionaryFx<string, DictionaryFx<string, string>>();

		public INISetting(string filePath)
		{
			_filePath = filePath;
			Encode = Encoding.Default;
		}

		/// <summary>
		/// Whether keys (and section names) are matched case sensitively; applies from the next Load.
		/// </summary>
		public bool IsKeyCaseSensetive { get; set; }

		/// <summary>
		/// Encoding of the file, known after Load (from its byte order mark, else the system default).
		/// </summary>
		public Encoding Encode { get; private set; }

		public DictionaryFx<string, DictionaryFx<string, string>> Settings
		{
			get { return _settings; }
		}

		public void Load()
		{
			StringComparer comparer = IsKeyCaseSensetive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;
			_settings = new DictionaryFx<string, DictionaryFx<string, string>>(comparer);
			DictionaryFx<string, string> section = null;
			using (StreamReader sr = new StreamReader(_filePath, Encoding.Default, true))
			{
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					line = line.Trim();
					if (line.Length == 0 || line[0] == ';' || line[0] == '#')
						continue;
					if (line[0] == '[' && line.EndsWith("]"))
					{
						string name = line.Substring(1, line.Length - 2).Trim();
						if (!_settings.TryGetValue(name, out section))
							_settings[name] = section = new DictionaryFx<string, string>(comparer);
						continue;
					}
					int eq = line.IndexOf('=');
					if (section == null || eq <= 0)
						continue;
					section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
				Encode = sr.CurrentEncoding;
			}
		}
	}
}

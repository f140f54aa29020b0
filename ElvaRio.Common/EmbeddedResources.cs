using System.IO;
using System.Reflection;

namespace ElvaRio.Common
{
	/// <summary>
	/// Reads the embedded resources of one assembly by their full manifest names.
	/// </summary>
	public class EmbeddedResources
	{
		private readonly Assembly _assembly;

		public EmbeddedResources(Assembly assembly)
		{
			_assembly = assembly;
		}

		public string LoadResourceAsString(string resourceName)
		{
			using (Stream stream = _assembly.GetManifestResourceStream(resourceName))
			{
				if (stream == null)
					throw new FileNotFoundException("Resource not found in " + _assembly.GetName().Name + ".", resourceName);
				using (StreamReader sr = new StreamReader(stream))
					return sr.ReadToEnd();
			}
		}
	}
}

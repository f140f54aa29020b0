using System.Collections.Generic;

namespace ElvaRio.Common
{
	/// <summary>
	/// Dictionary used for INI sections and keys; the comparer decides whether keys are case sensitive.
	/// </summary>
	public class DictionaryFx<TKey, TValue> : Dictionary<TKey, TValue>
	{
		public DictionaryFx()
		{
		}

		public DictionaryFx(IEqualityComparer<TKey> comparer)
			: base(comparer)
		{
		}
	}
}

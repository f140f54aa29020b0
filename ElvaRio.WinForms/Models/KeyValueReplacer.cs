using System;
using System.Collections.Generic;
using System.Text;

namespace ElvaRio.WinForms.Models
{
    /// <summary>
    /// Dictionary of placeholder names to values, applied to a StringBuilder in place.
    /// </summary>
    public class KeyValueReplacer : Dictionary<string, string>
    {
        #region .Constructors.

        public KeyValueReplacer() { }
        #endregion

        #region .Methods.

        public System.Text.StringBuilder ReplaceKeys(System.Text.StringBuilder source)
        {
            foreach (KeyValuePair<string, string> pair in this)
            {
                // Keys are matched inside square brackets, so key "_id_" replaces "[_id_]"; the
                // passed builder itself is changed and returned.
                source.Replace(string.Format("{0}{1}{2}", "[", pair.Key, "]"), pair.Value);
            }
            return source;
        }
        #endregion

        #region .Overrides.

        /// <summary>
        /// Add new key and value.
        /// </summary>
        /// <param name="key">Name of key which should start and end with underscore ( _ ).</param>
        /// <param name="value">Replacement value.</param>
        public new void Add(string key, string value)
        {
            // Keys are trimmed and must both start and end with an underscore. Declared with new,
            // so calls through a Dictionary reference skip this check.
            key = key.Trim();
            if (!key.StartsWith("_") || !key.EndsWith("_")) throw new Exception("Key must start or end with underscore ( _ )");
            base.Add(key, value);
        }
        #endregion
    }
}

using System.Collections.Generic;

namespace ElvaRio.Core.Collections
{
    /// <summary>
    /// This is a simple derivation of List&lt;T&gt; class for custom functionality
    /// </summary>
    public class CrudeList<T> : List<T>
    {
        /// <summary>
        /// This is the non-parameterized default constructor
        /// </summary>
        public CrudeList()
            : base()
        {
        }
        /// <summary>
        /// This adds item to list and returns the item
        /// </summary>
        public new T Add(T item)
        {
            // This hides List<T>.Add and is used only when the call is made through a CrudeList
            // reference. Returning the item allows a call such as var c = list.Add(new X()).
            base.Add(item);
            return item;
        }
    }
}

/*
 * Pairs a key with a display value for list controls: the control shows the value's text, and code
 * reads the key back from the selected item.
 */
namespace PelleNix
{
    class ComboboxItem
    {
        private object key;
        public object Key
        {
            get { return key; }
            set { key = value; }
        }
        private object val;
        public object Value
        {
            get { return val; }
            set { val = value; }
        }

        public ComboboxItem(object key, object val)
        {
            this.key = key;
            this.val = val;
        }

        /// <summary>
        /// Returns the value's text, so a null val throws here.
        /// </summary>
        public override string ToString()
        {
            return val.ToString();
        }
    }
}

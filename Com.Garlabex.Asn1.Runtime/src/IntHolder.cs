namespace Com.Garlabex.Asn1.Runtime
{
    /**
     * This structure is used for generating pattern to hold an integer.
     * 
     */

    public sealed class IntHolder
    {
        /// <summary>
        /// The value is a public field, so callers can read and set it directly. It starts at zero
        /// when the default constructor is used.
        /// </summary>
        public int mValue;

        /**
         * Default constructor.
         */

        public IntHolder()
        {
        }

        /**
         * Constructor which initializes the structure.
         *
         * @param value - value used to initialize structure.
         */

        public IntHolder(int value)
        {
            mValue = value;
        }
    }
}

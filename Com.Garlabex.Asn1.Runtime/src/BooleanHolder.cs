using System;

namespace Com.Garlabex.Asn1.Runtime {

	/// <summary> This class is used by the ASN.1 runtime APIs to return a Boolean value
	/// by reference.  It basically acts as a wrapper around an instance of
	/// System.Boolean (bool in C#).
	/// </summary>
	public sealed class BooleanHolder {
		/// <summary>
		/// An instance member which contains the actual Boolean value
		/// that is maintained by this object.
		/// </summary>
		public bool mValue;

		/// <summary>
		/// Constructor for class BooleanHolder which takes no arguments and
		/// thus defines the Boolean value held by this object to be false.
		/// </summary>
		public BooleanHolder() {
		}

		/// <summary> Class constructor with a Boolean value argument.
		/// 
		/// </summary>
		/// <param name="value">
		/// The Boolean value that will be stored in the BooleanHolder object as a bool.
		/// </param>
		public BooleanHolder(bool value) {
			mValue = value;
		}
	}
}

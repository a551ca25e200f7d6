using System;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> Base of every error the runtime and the generated code throw.</summary>
	[Serializable]
	public class Asn1Exception : Exception
	{
		public Asn1Exception() { }
		public Asn1Exception(string message) : base(message) { }
		public Asn1Exception(string message, Exception cause) : base(message, cause) { }
	}

	/// <summary> A required SEQUENCE/SET element is absent.</summary>
	[Serializable]
	public class Asn1MissingRequiredException : Asn1Exception
	{
		public Asn1MissingRequiredException(string elemName) : base("SEQUENCE or SET is missing a required element: " + elemName) { }
		public Asn1MissingRequiredException(Asn1DecodeBuffer buffer) : base("SEQUENCE or SET is missing a required element at byte " + buffer.ByteCount) { }
	}

	/// <summary> A value lies outside its constraint.</summary>
	[Serializable]
	public class Asn1ConsVioException : Asn1Exception
	{
		public Asn1ConsVioException(string name, long value) : base("constraint violation: " + name + " = " + value) { }
		public Asn1ConsVioException(string name, string value) : base("constraint violation: " + name + " = " + value) { }
	}

	/// <summary> An XML element that the type does not define was met.</summary>
	[Serializable]
	public class Asn1XmlUnexpElemExc : Asn1Exception
	{
		public Asn1XmlUnexpElemExc(string elemName) : base("unexpected element: " + elemName) { }
	}

	/// <summary> An ENUMERATED value that is not in the root list.</summary>
	[Serializable]
	public class Asn1InvalidEnumException : Asn1Exception
	{
		public Asn1InvalidEnumException(long value) : base("invalid enumerated value: " + value) { }
	}

	/// <summary> A CHOICE index that names no alternative.</summary>
	[Serializable]
	public class Asn1InvalidChoiceOptionException : Asn1Exception
	{
		public Asn1InvalidChoiceOptionException() : base("invalid CHOICE option") { }
		public Asn1InvalidChoiceOptionException(Asn1DecodeBuffer buffer, int choiceIndex)
			: base("invalid CHOICE option index " + choiceIndex + " at bit " + ((buffer is Asn1DecodeBitBuffer) ? ((Asn1DecodeBitBuffer) buffer).BitOffset : buffer.ByteCount * 8)) { }
	}

	/// <summary> A decoded length does not match the contents.</summary>
	[Serializable]
	public class Asn1InvalidLengthException : Asn1Exception
	{
		public Asn1InvalidLengthException() : base("invalid length") { }
	}

	/// <summary> A method was called with an argument it cannot take.</summary>
	[Serializable]
	public class Asn1InvalidArgException : Asn1Exception
	{
		public Asn1InvalidArgException(string message, string arg) : base(message + ": " + arg) { }
	}

	/// <summary> The decoder ran past the end of its input.</summary>
	[Serializable]
	public class Asn1EndOfBufferException : Asn1Exception
	{
		public Asn1EndOfBufferException(Asn1DecodeBuffer buffer) : base("end of buffer reached after " + buffer.ByteCount + " bytes") { }
	}
}

namespace Agilent.B1500.Nls {
	using System;
	using System.Runtime.Serialization;
	
	/// <summary>
	/// Base exception of the B1500 libraries.
	/// </summary>
	[Serializable]
	public class NlsException : Exception {
		/// <summary>Initializes a default exception instance.</summary>
		public NlsException() {}
		
		/// <summary>Initializes a exception instance which wraps
		/// the given exception and takes its message.</summary>
		/// <param name="e">Wrapped exception.</param>
		public NlsException(Exception e) : base(e != null ? e.Message : null, e) {}
		
		/// <summary>
		/// Initializes a exception instance with the given information.
		/// </summary>
		public NlsException(SerializationInfo info,
		StreamingContext context) : base(info, context) {}
	}
}

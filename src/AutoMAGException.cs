/*
 * Root exception type for this library; it can be created empty, from a message with optional
 * format arguments, or wrap a message and an inner exception.
 */
using System;

namespace SymeRo.AutoMAG.API
{
	public partial class AutoMAGException : Exception
	{
		/// <summary>
		/// With args the message is a composite format: ("Level {0} does not exist", 3).
		/// </summary>
		public AutoMAGException(string message, params object[] args)
			: base(args != null && args.Length > 0 ? string.Format(message, args) : message)
		{
		}
		public AutoMAGException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}

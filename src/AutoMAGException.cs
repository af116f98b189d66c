/*
 * Root exception type for this library; it can be created empty or wrap a message and an inner
 * exception.
 */
using System;

namespace SymeRo.AutoMAG.API
{
	public class AutoMAGException : Exception
	{
		public AutoMAGException()
		{
		}
		public AutoMAGException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}

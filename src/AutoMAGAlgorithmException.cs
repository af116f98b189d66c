/*
 * Builds a chain under AutoMAGException: AutoMAGAlgorithmException, then
 * AutoMAGAlgorithmNoMovesException beneath it. A catch of the general algorithm type therefore
 * also takes the no-moves case, and each type offers an empty form and a
 * message-plus-inner-exception form.
 */
using System;
namespace SymeRo.AutoMAG.API
{
	public class AutoMAGAlgorithmException : AutoMAGException
	{
		public AutoMAGAlgorithmException()
		{
		}
		public AutoMAGAlgorithmException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
	public class AutoMAGAlgorithmNoMovesException : AutoMAGAlgorithmException
	{
		public AutoMAGAlgorithmNoMovesException()
		{
		}
		public AutoMAGAlgorithmNoMovesException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}

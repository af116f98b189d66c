/*
 * Plain record of one HTTP exchange: URL, request and response text, and duration.
 */
namespace SymeRo.AutoMAG.API.Types
{
	public partial class HttpLogEntry
	{

		public virtual string Request { get; set; }
	}
}

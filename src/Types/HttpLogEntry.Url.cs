/*
 * Adds request URL, response text and a duration value to an HTTP log entry.
 */
namespace SymeRo.AutoMAG.API.Types {
    public partial class HttpLogEntry {
        public virtual string Url { get; set; }
        public virtual string Response { get; set; }
        public virtual long Duration { get; set; }
    }
}

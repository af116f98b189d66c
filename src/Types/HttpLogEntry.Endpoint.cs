/*
 * One logged HTTP exchange, with id, time, endpoint, method, client IP, and the reply body with
 * its status code.
 */
namespace SymeRo.AutoMAG.API.Types
{
    public partial class HttpLogEntry
    {
        public int Id { get; set; }
        public System.DateTime Date { get; set; }
        public string Endpoint { get; set; }
        public string Method { get; set; }
        public string Reply { get; set; }
        public int ReplyCode { get; set; }
        public string Ip { get; set; }
    }
}

/*
 * Generic wrapper carrying a string Type, a Data payload of type T and a description.
 */
namespace SymeRo.AutoMAG.API.Types.Event
{
    public class LiveEvent<T>
    {
        public virtual string Type { get; set; }

        public virtual T Data { get; set; }

        public virtual string Description { get; set; }
    }
}

/*
 * A generic envelope that pairs a type string and a description with a payload of any type.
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

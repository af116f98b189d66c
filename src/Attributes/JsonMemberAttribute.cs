using System;

namespace SymeRo.AutoMAG.API.Attributes
{
  /// <summary>
  /// Marks a member for JSON mapping; Name, when set, gives the serialized name.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Constructor)]
  public class JsonMemberAttribute : Attribute
  {
    public string Name { get; set; }
  }
}

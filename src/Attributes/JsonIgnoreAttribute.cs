using System;

namespace SymeRo.AutoMAG.API.Attributes
{
  /// <summary>
  /// Marks a field or property to be left out of JSON output.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
  public class JsonIgnoreAttribute : Attribute
  {
  }
}

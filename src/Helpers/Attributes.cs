using System;

// ReSharper disable CheckNamespace

namespace SymeRo.AutoMAG.API.Helpers
{
  /// <summary>
  /// Marks a property that must hold a value.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public class NotNullAttribute : Attribute
  {
  }

  /// <summary>
  /// Marks a property that identifies its owning object.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public class IdentityAttribute : Attribute
  {
  }
}

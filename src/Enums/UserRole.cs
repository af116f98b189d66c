namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// What kind of account a user is.
  /// </summary>
  public enum UserRole {
    /// <summary>
    /// A regular account, with the rights of its groups.
    /// </summary>
    Operator = 0,

    /// <summary>
    /// An administrator (the Administrator group).
    /// </summary>
    Administrator = 1,

    /// <summary>
    /// An external integration: an ERP, a WMS, another automation program that asks the service for things
    /// (rather than watching it).
    /// </summary>
    Integration = 2
  }
}

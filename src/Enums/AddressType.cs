/*
 * Kind of place an address points to, such as a rack position or a control point.
 */
namespace SymeRo.AutoMAG.API.Enums {
  public enum AddressType {
    Unknown = 0,

    Rack = 1,

    ControlPoint = 2
  }

}

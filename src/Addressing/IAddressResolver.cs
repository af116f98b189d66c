/*
 * Converts addresses both ways between the MFC form and the rack form, and tells which side blocks
 * lie on.
 */
namespace SymeRo.AutoMAG.API.Addressing {
  using System.Collections.Generic;
  using SymeRo.AutoMAG.API.Enums;
  using SymeRo.AutoMAG.API.Types;
  using SymeRo.AutoMAG.API.Types.Structure;

  /// <summary>
  /// Converts between MFC addresses and rack addresses.
  /// </summary>
  public interface IAddressResolver {
    string RackId { get; }

    Address FromMfc(MfcAddress address);
    MfcAddress ToMfc(Address address);

    /// <summary>
    /// The side is found either from rail and block ids or from a full address.
    /// </summary>
    BlockSide GetSide(string railId, string blockId);
    BlockSide GetSide(Address address);

    IReadOnlyCollection<Block> GetBlocks(string railId, BlockSide side);
  }
}

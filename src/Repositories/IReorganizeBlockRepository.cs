/*
 * Reorganize blocks keyed by address. Add takes an optional container and an otherLevels count
 * that defaults to 1.
 */
namespace SymeRo.AutoMAG.API.Repositories {
  using Types;
  using System.Collections.Generic;

  public interface IReorganizeBlockRepository {
    IList<ReorganizeBlock> GetAll();
    ReorganizeBlock GetByAddress(Address address);
    bool Add(Address address, Container container = null, int otherLevels = 1);
    bool Remove(Address address);
  }
}

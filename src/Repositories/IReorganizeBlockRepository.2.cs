/*
 * Lists, adds and removes reorganize blocks, identified by Address.
 */
using System.Collections.Generic;
using SymeRo.AutoMAG.API.Types;

namespace SymeRo.AutoMAG.API.Repositories
{
    public interface IReorganizeBlockRepository
    {
        IList<ReorganizeBlock> GetAll();
        /// <summary>
        /// otherLevels defaults to 1, as ReorganizeBlock.Levels does.
        /// </summary>
        bool Add(Address address, Container container = null, int otherLevels = 1);
        bool Remove(Address address);
    }
}

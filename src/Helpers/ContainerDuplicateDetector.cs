/*
 * Finds every rack entry that holds the same container id and code as a given container, and
 * reports them only when more than one entry matches.
 */
using System;
using System.Collections.Generic;
using SymeRo.AutoMAG.API.Types;
using System.Linq;

namespace SymeRo.AutoMAG.API.Helpers
{
    public static class ContainerDuplicateDetector
    {
        public static IReadOnlyList<RackContent> FindLocations(
            IEnumerable<RackContent> content,
            Container container)
        {
            // Null inputs, blocker containers and containers missing an id or code yield an empty
            // list instead of being matched.
            if ( content == null
                || container == null
                || container.Id == Container.BLOCKER
                || String.IsNullOrEmpty( container.Id )
                || String.IsNullOrEmpty( container.Code ) )
            {
                return Array.Empty<RackContent>();
            }

            var locations = content
                .Where( x => x.Id != Container.BLOCKER
                    && String.Equals( x.Id, container.Id, StringComparison.Ordinal )
                    && String.Equals( x.Code, container.Code, StringComparison.Ordinal ) )
                .ToArray();

            // One match returns empty, and two or more return all of them; comparisons are ordinal
            // and case-sensitive.
            return locations.Length > 1
                ? locations
                : Array.Empty<RackContent>();
        }
    }
}

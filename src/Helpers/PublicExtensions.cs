/*
 * Grid helpers over Vector3 items: one computes the bounding box of a set of points, and the other
 * nests elements into sorted lists keyed by Z, then X, then Y.
 */
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;
using System.Collections.Generic;
using System.Linq;

namespace SymeRo.AutoMAG.API.Helpers {
    public static class PublicExtensions {
        public static Vector3Size Measure<T>(
            this IEnumerable<Vector3<T>> list
        ) {
            // Materialises the sequence once so the six Min/Max passes do not re-enumerate it; an
            // empty input makes Min throw.
            var li = list as Vector3<T>[] ?? list.ToArray();

            return new Vector3Size(
                new Vector3(
                    li.Min(x => x.X),
                    li.Min(x => x.Y),
                    li.Min(x => x.Z)
                ),
                new Vector3(
                    li.Max(x => x.X),
                    li.Max(x => x.Y),
                    li.Max(x => x.Z)
                )
            );
        }

        public static SortedList<int, SortedList<int, SortedList<int, T>>>
            SortedZXYLists<T>(
                this IEnumerable<Vector3<T>> list
            ) {
            var ll = new SortedList<int,
                SortedList<int, SortedList<int, T>>>();

            foreach (var v in list) {
                if (!ll.ContainsKey(v.Z)) {
                    ll.Add(v.Z, new SortedList<int, SortedList<int, T>>());
                }

                var zl = ll[v.Z];

                if (!zl.ContainsKey(v.X)) {
                    zl.Add(v.X, new SortedList<int, T>());
                }

                // Indexer assignment overwrites, so two points with the same Z, X and Y keep the
                // later element; for example, (1,2,3) given twice leaves the second.
                zl[v.X][v.Y] = v.Element;
            }

            return ll;
        }
    }
}

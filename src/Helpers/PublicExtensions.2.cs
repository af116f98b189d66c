/*
 * Extension methods over Vector3<T> sequences: one finds the bounding box of their coordinates,
 * the other indexes their elements into nested sorted lists keyed by Z, then X, then Y.
 */
using System.Collections.Generic;
using System.Linq;

using SymeRo.AutoMAG.API.Types.Structure.VectorMap;

// ReSharper disable CheckNamespace
namespace SymeRo.AutoMAG.API.Helpers
{
  public static class PublicExtensions
  {
    public static Vector3Size Measure<T>( this IEnumerable<Vector3<T>> list )
    {
      // Materialises the sequence once so the six Min and Max passes don't enumerate it again; an
      // empty sequence makes Min throw.
      var l = list as Vector3<T>[] ?? list.ToArray( );
      return new Vector3Size(
        new Vector3( l.Min( x => x.X ), l.Min( x => x.Y ), l.Min( x => x.Z ) ),
        new Vector3( l.Max( x => x.X ), l.Max( x => x.Y ), l.Max( x => x.Z ) ) );
    }

    public static SortedList<int, SortedList<int, SortedList<int, T>>> SortedZXYLists<T>( 
      this IEnumerable<Vector3<T>> list )
    {
      var sl = new SortedList<int, SortedList<int, SortedList<int, T>>>( );

      foreach( var item in list )
      {
        if( !sl.ContainsKey( item.Z ) ) sl.Add( item.Z,
          new SortedList<int, SortedList<int, T>>( ) );

        var dlX = sl[item.Z];

        if( !dlX.ContainsKey( item.X ) ) dlX.Add( item.X,
          new SortedList<int, T>( ) );

        // Indexer assignment means a later element at the same Z, X and Y replaces the earlier one
        // instead of throwing.
        dlX[item.X][item.Y] = item.Element;
      }

      return sl;
    }
  }
}

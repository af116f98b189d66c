/*
 * Validates a rack layout and indexes the blocks on each physical face. Each rail has two faces,
 * one per side, and a block listed on several rail sides merges those faces through a union-find,
 * so rails that share blocks share a face. The constructor then checks two things: no two blocks
 * on one face overlap in level and span, and rails and faces form one unbranched chain, face,
 * rail, face, rail, face. A lookup by rail and side goes through the stored root of that face to
 * its block list, sorted by Order and then Id.
 */
using System.Collections.Generic;
using System.Linq;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types.Structure;

namespace SymeRo.AutoMAG.API.Addressing
{
    public sealed class RackTopology
    {
        private readonly Rack _rack;
        private readonly Dictionary<string,Rail> _rails;
        private readonly Dictionary<string,Block> _blocks;
        /// <summary>
        /// Maps a rail/side key to the union-find root of its face; _faceBlocks maps that root, as
        /// a string, to the face's blocks.
        /// </summary>
        private readonly Dictionary<string,int> _parents=new Dictionary<string,int>();
        private readonly Dictionary<string,Block[]> _faceBlocks=new Dictionary<string,Block[]>();
        public RackTopology(Rack rack)
        {
            _rack=rack??throw new System.ArgumentNullException("rack");
            var rails=rack.Rails??System.Array.Empty<Rail>();
            var blocks=rack.Blocks??System.Array.Empty<Block>();
            if(rails.Length==0)
                throw Error("rack has no rails");
            _rails=Unique(rails,x=>x.Id,"rail");
            _blocks=Unique(blocks,x=>x.Id,"block");
            // Face i*2 is side A and i*2+1 is side B of rail i; each starts as its own root.
            var parent=Enumerable.Range(0,rails.Length*2).ToArray();
            System.Func<int,int> find=null;
            // find returns the root and repoints every visited entry straight at it; union
            // attaches the right root under the left one.
            find=value=>{if(parent[value]!=value)return parent[value]=find(parent[value]);return value;};
            System.Action<int,int> union=(left,right)=>{left=find(left);right=find(right);if(left!=right)parent[right]=left;};
            // Holds the first face that listed each block, so a later listing on another rail side
            // is merged with it.
            var occurrences=new Dictionary<string,int>(System.StringComparer.Ordinal);
            for(int i=0;i<rails.Length;i++){
                // Each side is validated before the intersection test, which would fail on a null
                // list.
                ValidateSide(rails[i],BlockSide.A,rails[i].BlockA);
                ValidateSide(rails[i],BlockSide.B,rails[i].BlockB);
                if(rails[i].BlockA.Intersect(rails[i].BlockB,System.StringComparer.Ordinal).Any())
                    throw Error("rail '"+rails[i].Id+"' assigns a block to both sides");
                // For example, if block X is on rail 0 side B (face 1) and on rail 1 side A (face
                // 2), face 2 is merged under face 1.
                AddOccurrences(rails[i].BlockA,i*2,occurrences,union);
                AddOccurrences(rails[i].BlockB,i*2+1,occurrences,union);
            }
            for(int i=0;i<rails.Length;i++){
                // Roots are read only after every union, because a root found earlier could still
                // be merged away.
                _parents[Key(rails[i].Id,BlockSide.A)]=find(i*2);
                _parents[Key(rails[i].Id,BlockSide.B)]=find(i*2+1);
            }
            foreach(var face in _parents.Values.Distinct())
            {
                var ids=new HashSet<string>(System.StringComparer.Ordinal);
                for(int i=0;i<rails.Length;i++){
                    // Gathers the blocks of every rail side on this face; the set removes a shared
                    // block's repeats.
                    if(find(i*2)==face)
                        ids.UnionWith(rails[i].BlockA);
                    if(find(i*2+1)==face)
                        ids.UnionWith(rails[i].BlockB);
                }
                // The lookup cannot miss, since ValidateSide already required each id to be a
                // defined block.
                var members=ids.Select(id=>_blocks[id]).OrderBy(x=>x.Order).ThenBy(x=>x.Id).ToArray();
                // Lists the rail sides on this face for error text, showing the key separator as
                // '/'.
                var locations=string.Join(", ",_parents.Where(item=>item.Value==face).Select(item=>item.Key.Replace('\0','/')));
                ValidateCoordinates(face,locations,members);
                _faceBlocks[face.ToString()]=members;
            }
            ValidateGraph(rails);
        }
        internal Rail GetRail(string railId)
        {
            Rail rail;
            if(string.IsNullOrWhiteSpace(railId)||!_rails.TryGetValue(railId,out rail))
                throw Error("rail '"+railId+"' is not defined");
            return rail;
        }
        public IReadOnlyCollection<Block> GetBlocks(string railId,BlockSide side)
        {
            ValidateSideValue(side);
            // Called only for its check: a blank or unknown rail id throws
            // RackConfigurationException.
            GetRail(railId);
            return _faceBlocks[_parents[Key(railId,side)].ToString()];
        }
        private static Dictionary<string,T> Unique<T>(IEnumerable<T> values,System.Func<T,string> id,string kind)
        {
            var result=new Dictionary<string,T>(System.StringComparer.Ordinal);
            foreach(var value in values){
                var key=id(value);
                if(string.IsNullOrWhiteSpace(key)||result.ContainsKey(key))
                    throw new RackConfigurationException("Invalid or duplicate "+kind+" id '"+key+"'.");
                result.Add(key,value);
            }
            return result;
        }
        private void ValidateSide(Rail rail,BlockSide side,string[] ids)
        {
            if(ids==null)
                throw Error(string.Format("rail '{0}', side '{1}' has a null block list",rail.Id,side));
            var seen=new HashSet<string>(System.StringComparer.Ordinal);
            foreach(var id in ids){
                if(string.IsNullOrWhiteSpace(id))
                    throw Error(string.Format("rail '{0}', side '{1}' contains an empty block id",rail.Id,side));
                if(!seen.Add(id))
                    throw Error(string.Format("rail '{0}', side '{1}' repeats block '{2}'",rail.Id,side,id));
                if(!_blocks.ContainsKey(id))
                    throw Error(string.Format("rail '{0}', side '{1}' references missing block '{2}'",rail.Id,side,id));
            }
        }
        private static void AddOccurrences(IEnumerable<string> ids,int face,IDictionary<string,int> occurrences,System.Action<int,int> union)
        {
            foreach(var id in ids){
                int previous;
                if(occurrences.TryGetValue(id,out previous))
                    union(previous,face);
                else
                    occurrences.Add(id,face);
            }
        }
        private void ValidateCoordinates(int face,string locations,IEnumerable<Block> blocks)
        {
            // Keyed by level:span with the owning block id, so a second block claiming the same
            // pair on this face throws.
            var coordinates=new Dictionary<string,string>();
            foreach(var block in blocks)foreach(var level in block.Levels??System.Array.Empty<Lvl>())foreach(var bin in level.Bins??System.Array.Empty<Bin>())
            {
                var key=level.Level+":"+bin.Span;
                string owner;
                if(coordinates.TryGetValue(key,out owner))
                    throw Error(string.Format("physical face {0} ({1}): blocks '{2}' and '{3}' overlap at level {4}, span {5}",face,locations,owner,block.Id,level.Level,bin.Span));
                coordinates.Add(key,block.Id);
            }
        }
        private void ValidateGraph(Rail[] rails)
        {
            var adjacency=new Dictionary<string,HashSet<string>>();
            // Undirected graph with one node per rail (R:) and per face root (F:), each rail
            // linked to its two faces.
            System.Action<string,string> link=(a,b)=>{if(!adjacency.ContainsKey(a))adjacency[a]=new HashSet<string>();if(!adjacency.ContainsKey(b))adjacency[b]=new HashSet<string>();adjacency[a].Add(b);adjacency[b].Add(a);};
            foreach(var rail in rails)
            {
                var node="R:"+rail.Id;
                var a="F:"+_parents[Key(rail.Id,BlockSide.A)];
                var b="F:"+_parents[Key(rail.Id,BlockSide.B)];
                // Both sides of a rail can share a root only when other rails merged them, because
                // a block on both sides of one rail is rejected earlier.
                if(a==b)
                    throw Error("rail '"+rail.Id+"' connects a physical face to itself (cycle)");
                link(node,a); link(node,b);
            }
            var first=adjacency.Keys.First();
            var visited=new HashSet<string>();
            var queue=new Queue<string>();
            queue.Enqueue(first);
            while(queue.Count>0){var n=queue.Dequeue();if(visited.Add(n))foreach(var next in adjacency[n])queue.Enqueue(next);}
            if(visited.Count!=adjacency.Count)
                throw Error("rail/face topology is disconnected");
            // Each rail node has degree 2, so a degree above 2 means a face is joined to three or
            // more rails.
            var branch=adjacency.FirstOrDefault(x=>x.Value.Count>2);
            if(branch.Key!=null)
                throw Error(string.Format("topology branches at '{0}' with degree {1}",branch.Key,branch.Value.Count));
            // Half the degree sum is the edge count, and a connected graph with one fewer edge
            // than nodes is a tree; for example, two rails both joining faces F0 and F1 give 4
            // nodes and 4 edges and are rejected.
            if(adjacency.Sum(x=>x.Value.Count)/2!=adjacency.Count-1)
                throw Error("rail/face topology contains a cycle");
        }
        private RackConfigurationException Error(string detail){return new RackConfigurationException("Rack '"+_rack.Id+"': "+detail+".");}
        private static string Key(string railId,BlockSide side){return railId+"\0"+((int)side);}
        internal static void ValidateSideValue(BlockSide side)
        {
            // Accepts only the zero value and BlockSide.B; any other integer cast to BlockSide
            // throws before any lookup.
            if(side!=BlockSide.A&&side!=BlockSide.B)
                throw new AddressResolutionException(string.Format("Undefined block side value '{0}'.",(int)side));
        }
    }
}

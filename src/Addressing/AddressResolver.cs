/*
 * Converts bin addresses between the controller's rail, side, level and span form (MfcAddress) and
 * the warehouse form that names a rack and a block. It does this through a RackTopology built once
 * from the rack. From the controller form, the resolver searches the face for that rail and side
 * for the single block that holds the level and span. In the other direction, it finds the block's
 * side on the rail and checks the coordinate against that block. Position is copied across
 * unchecked, and resolution failures throw AddressResolutionException.
 */
using System.Collections.Generic;
using System.Linq;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Structure;

namespace SymeRo.AutoMAG.API.Addressing
{
    public sealed class AddressResolver : IAddressResolver
    {
        private readonly Rack _rack;
        private readonly RackTopology _topology;
        public string RackId { get { return _rack.Id; } }
        public AddressResolver(Rack rack)
        {
            _rack=rack??throw new System.ArgumentNullException("rack");
            // Building the topology validates the whole rack, so a bad layout throws
            // RackConfigurationException here rather than on the first lookup.
            _topology=new RackTopology(rack);
        }
        public Address FromMfc(MfcAddress address)
        {
            if(address==null)
                throw new AddressResolutionException("MFC address is null.");
            var railId=NormalizeRailId(address.RailId);
            // A face can gather blocks from several rails, so the coordinate is matched across all
            // of them; construction rejects two blocks of one face sharing a level and span, so
            // zero matches means no block holds it.
            var matches=_topology.GetBlocks(railId,address.Side).Where(block=>HasCoordinate(block,address.Level,address.Span)).ToArray();
            if(matches.Length!=1)
                throw new AddressResolutionException(string.Format("Rack '{0}', rail '{1}', side '{2}': coordinate level {3}, span {4} resolves to {5} blocks.",RackId,railId,address.Side,address.Level,address.Span,matches.Length));
            return new Address{RackId=RackId,RailId=railId,BlockId=matches[0].Id,Level=address.Level,Span=address.Span,Position=address.Position};
        }
        public MfcAddress ToMfc(Address address)
        {
            if(address==null)
                throw new AddressResolutionException("AutoMAG address is null.");
            // Ordinal comparison, so rack ids differing only in case are rejected.
            if(!string.Equals(address.RackId,RackId,System.StringComparison.Ordinal))
                throw new AddressResolutionException("Address rack '"+address.RackId+"' does not match resolver rack '"+RackId+"'.");
            var railId=NormalizeRailId(address.RailId);
            // The side comes from which face of the rail lists the block; the incoming address
            // carries no side.
            var side=GetSide(railId,address.BlockId);
            var block=_topology.GetBlocks(railId,side).SingleOrDefault(x=>x.Id==address.BlockId);
            if(block==null||!HasCoordinate(block,address.Level,address.Span))
                throw new AddressResolutionException(string.Format("Block '{0}' does not define level {1}, span {2} on rail '{3}'.",address.BlockId,address.Level,address.Span,railId));
            return new MfcAddress{RailId=railId,Side=side,Level=address.Level,Span=address.Span,Position=address.Position};
        }
        public BlockSide GetSide(string railId,string blockId)
        {
            if(string.IsNullOrWhiteSpace(blockId))
                throw new AddressResolutionException("BlockId is required.");
            railId=NormalizeRailId(railId);
            var inA=_topology.GetBlocks(railId,BlockSide.A).Any(x=>x.Id==blockId);
            var inB=_topology.GetBlocks(railId,BlockSide.B).Any(x=>x.Id==blockId);
            // Equal flags mean the block is on neither face of the rail, or on both, so no single
            // side can be chosen.
            if(inA==inB)
                throw new AddressResolutionException("Block '"+blockId+"' resolves to "+(inA?"both":"neither")+" sides of rail '"+railId+"'.");
            return inA?BlockSide.A:BlockSide.B;
        }
        public BlockSide GetSide(Address address)
        {
            if(address==null)
                throw new AddressResolutionException("Address is null.");
            var railId=NormalizeRailId(address.RailId);
            return GetSide(railId,address.BlockId);
        }
        public IReadOnlyCollection<Block> GetBlocks(string railId,BlockSide side)
        {
            return _topology.GetBlocks(NormalizeRailId(railId),side);
        }
        private string NormalizeRailId(string railId)
        {
            // A blank rail id is accepted only when the rack has exactly one rail, which is then
            // used; the topology has already rejected a null or empty rail list.
            if(!string.IsNullOrWhiteSpace(railId))
                return railId;
            if(_rack.Rails.Length==1)
                return _rack.Rails[0].Id;
            throw new AddressResolutionException(string.Format("Rack '{0}' has {1} rails; RailId is required.",RackId,_rack.Rails.Length));
        }
        private static bool HasCoordinate(Block block,int level,int span)
        {
            // Null Levels or Bins count as empty; for example, a level 3 entry with bins of span 1
            // and 2 matches (3, 2) but not (3, 4).
            return (block.Levels??System.Array.Empty<Lvl>()).Any(x=>x.Level==level&&(x.Bins??System.Array.Empty<Bin>()).Any(bin=>bin.Span==span));
        }
    }
    public sealed class MfcAddress
    {
        public string RailId{get;set;}
        public BlockSide Side{get;set;}
        public int Level{get;set;}
        public int Span{get;set;}
        public int? Position{get;set;}
    }
}

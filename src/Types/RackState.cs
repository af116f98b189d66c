/*
 * Holds the live container layout of one rack as a tree of block, level and bin states, and
 * answers questions about it by pairing each state element with its matching element in a Rack
 * definition. That definition supplies the enabled flags and each block's LowRail and HighRail.
 * The side a rail serves decides which end of a bin it can reach: low works on the first
 * container, high on the last. Moves and content lists are applied by removing and adding
 * containers in the bin states. GetContent flattens the tree into RackContent rows, which Diff
 * compares between two snapshots.
 */
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types.Structure;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Helpers;

namespace SymeRo.AutoMAG.API.Types
{
    /// <summary>
    /// The data contract serializes only Id and Blocks; both indexers are marked JsonIgnore, so a
    /// copy carries only the state tree and must be paired with a Rack definition again before
    /// rail-based queries work.
    /// </summary>
    [DataContract]
    [DebuggerDisplay("Rack: {Id};")]
    public partial class RackState : ICloneable<RackState>
    {
        /// <summary>
        /// Matches Rack.Id; every Address-based method compares it with address.RackId before doing
        /// anything else.
        /// </summary>
        [JsonMember(Name = "i")]
        [DataMember]
        public string Id { get; set; }

        /// <summary>
        /// Each entry corresponds by Id to a block of the Rack definition. GetContent silently
        /// skips state blocks with no such match.
        /// </summary>
        [JsonMember(Name = "b")]
        [DataMember]
        public BlockState[] Blocks { get; set; }

        /// <summary>
        /// Resolves an Address to a bin state. Unlike the string indexer, the throw flag defaults
        /// to false here.
        /// </summary>
        [JsonIgnore]
        public BinState this[Address address, bool tex = false]
        {
            get
            {
                // An address for another rack is rejected before any lookup: it returns null, or
                // throws when tex is true.
                if (Id != address.RackId)
                {
                    if (tex)
                        throw new AutoMAGException("This is not a state of rack {0}.", address.RackId);
                    else
                        return null;
                }

                // The ?. chain stops at the first missing block, level or span and returns null
                // when tex is false.
                return this[address.BlockId, tex]?[address.Level, tex]?[address.Span, tex];
            }
        }

        /// <summary>
        /// Builds a state that mirrors the definition with every bin empty. A null definition
        /// yields null, and a null Blocks, Levels, Bins or Depths collection in the definition
        /// stays null in the state.
        /// </summary>
        public static RackState CreateEmpty(Rack rd)
        {
            if (rd == null) return null;
            // Runs on the definition before its blocks are copied, as the other definition-based
            // methods here also do first.
            rd.ChainBlocksAndRails();
            // Each bin starts with CurrentDepth equal to DefaultDepth and a new empty Containers
            // list. The depth table is copied per container type, so the state does not share
            // BinDepth objects with the definition.
            return new RackState
            {
                Id = rd.Id,
                Blocks = rd.Blocks?
                .Select(blk => new BlockState
                {
                    Id = blk.Id,
                    Levels = blk.Levels?
                        .Select(level => new LevelState
                        {
                            BlockId = blk.Id,
                            Level = level.Level,
                            Bins = level.Bins?
                            .Select(bin => new BinState
                            {
                                Span = bin.Span,
                                Depths = bin.Depths?.Select(d => new BinDepth
                                {
                                    ContainerType = d.ContainerType,
                                    Depth = d.Depth
                                }).ToArray(),
                                CurrentDepth = bin.DefaultDepth,
                                DefaultDepth = bin.DefaultDepth,
                                Containers = new List<Container>()
                            }).ToArray()
                        }).ToArray()
                }).ToArray()
            };
        }

        /// <summary>
        /// Tells whether a container can be taken out right now. It must sit at the lowest position
        /// of its bin with a low rail that can get, or at the highest position with a high rail
        /// that can get.
        /// </summary>
        public bool IsAvailable(Rack rd, string id, string railId = null)
        {
            rd.ChainBlocksAndRails();
            // Walks the definition's blocks and looks up each one's state with a throwing lookup,
            // so a definition block missing from the state raises an exception.
            foreach (var block in rd.Blocks)
            {
                var bins = this[block.Id, true].Levels
                    .SelectMany(x => x.Bins)
                    .Where(x => x.Containers.Any(c => c.Id == id));
                // The first bin holding the id that is reachable from an end decides the result,
                // and the loop stops there. A container in the middle, such as position 2 of
                // positions 1, 2 and 3, matches neither branch, and the search goes on to other
                // bins.
                foreach (var bin in bins)
                {
                    // Min is taken over all containers in the bin, including ones with an empty
                    // id, so a placeholder at a lower position hides the container from the low
                    // rail.
                    if (
                    bin.Containers.Where(x => x.Id == id && x.Position == bin.Containers.Min(y => y.Position)).FirstOrDefault() != null
                    && block.LowRail != null && block.LowRail.CanGet
                    )
                    {
                        // With no railId, reachability alone gives true. Otherwise the low rail's
                        // id must match it.
                        return railId == null || block.LowRail.Id == railId;
                    }
                    else if (
                    bin.Containers.Where(x => x.Id == id && x.Position == bin.Containers.Max(y => y.Position)).FirstOrDefault() != null
                    && block.HighRail != null && block.HighRail.CanGet
                    )
                    {
                        return railId == null || block.HighRail.Id == railId;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the rail that carries the given lift, then defers to CanStore for that rail. If
        /// the lift id is on no rail, the result is false.
        /// </summary>
        public bool CanStoreLift(Rack rd, Container c, int l, int b, string blockId, string liftId)
        {
            rd.ChainBlocksAndRails();
            foreach (var rail in rd.Rails)
            {
                foreach (var lift in rail.Lifts)
                {
                    if (lift.Id == liftId)
                    {
                        return CanStore(rd, c, l, b, blockId, rail.Id);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the rack id and unpacks the Address into the positional CanStoreDetails call,
        /// dropping the message.
        /// </summary>
        public bool CanStore(Rack rd, Container c, Address address)
        {
            if (rd.Id != address.RackId) throw new ArgumentException("Rack id mismatch.");
            return CanStoreDetails(rd, c, address.Level, address.Span, address.BlockId, address.RailId, out _);
        }
        /// <summary>
        /// Same check as the Address overload. A null railId accepts whichever rail could serve the
        /// bin.
        /// </summary>
        public bool CanStore(Rack rd, Container c, int l, int b, string blockId, string railId = null)
        {
            return CanStoreDetails(rd, c, l, b, blockId, railId, out _);
        }
        /// <summary>
        /// Checks, in order, whether container c can go into level l, bin b of the block, and
        /// explains the answer in message. The order is: rack enabled, block enabled, block state,
        /// level state, level enabled, bin enabled, bin state, bin not blocked, then rail side. The
        /// first failing check sets the message and returns false.
        /// </summary>
        public bool CanStoreDetails(Rack rd, Container c, int l, int b, string blockId, string railId, out string message)
        {
            rd.ChainBlocksAndRails();
            if (!rd.Enabled)
            {
                message = "Rack '" + rd.Id + "' is disabled.";
                return false;
            }
            // When the block is missing, block?.Id leaves an empty name in the message instead of
            // throwing.
            var block = rd[blockId];
            if (block == null || !block.Enabled)
            {
                message = "Block '" + block?.Id + "' in rack '" + rd.Id + "' is disabled.";
                return false;
            }
            var blockState = this[block.Id, false];
            if (blockState == null)
            {
                message = "Block state '" + block?.Id + "' in rack '" + rd.Id + "' is null.";
                return false;
            }
            var levelState = blockState[l, false];
            if (levelState == null)
            {
                message = $"Level state '{l}' in block '{block?.Id}' in rack '{rd.Id}' is null.";
                return false;
            }
            var level = block[l];
            if (level == null || !level.Enabled)
            {
                message = $"Level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is disabled.";
                return false;
            }
            var bin = level[b];
            if (bin == null || !bin.Enabled)
            {
                message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is disabled.";
                return false;
            }
            var binState = levelState[b, false];
            if (binState == null)
            {
                message = $"Bin state '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is null.";
                return false;
            }
            // A blocked bin is refused before either rail is looked at.
            if (binState.IsBlocked())
            {
                message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is blocked.";
                return false;
            }
            // The low side is tried first, so when both sides would accept, the message reports
            // low. The bin must accept c at its first end.
            if (block.LowRail != null && block.LowRail.CanStore && binState.CanStoreAtFirst(c))
            {
                // With no rail requested, the low rail's CanStore flag and the bin decide; the
                // rail's Enabled flag is checked only when a rail id is given.
                if (string.IsNullOrEmpty(railId))
                {
                    message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is good to go without a rail on low.";
                    return true;
                }
                else if (block.LowRail.Id == railId && block.LowRail.Enabled)
                {
                    message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is good to go with rail '{railId}' on low.";
                    return true;
                }
            }
            // Mirrors the low-side check for the last end of the bin, using the high rail.
            if (block.HighRail != null && block.HighRail.CanStore && binState.CanStoreAtLast(c))
            {
                if (string.IsNullOrEmpty(railId))
                {
                    message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is good to go without a rail on high.";
                    return true;
                }
                else if (block.HighRail.Id == railId && block.HighRail.Enabled)
                {
                    message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is good to go with rail '{railId}' on high.";
                    return true;
                }
            }
            // Reached when neither side accepts, including when a given railId names neither of
            // the block's rails.
            message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is unable to store container.";
            return false;
        }

        /// <summary>
        /// Address form of IsEmpty. It throws on a rack mismatch instead of returning false.
        /// </summary>
        public bool IsEmpty(Rack rd, Address address)
        {
            if (rd.Id != address.RackId)
                throw new ArgumentException("Rack ID '" + rd.Id + "' does not match address rack ID '" + address.RackId + "'.");
            return IsEmpty(rd, address.Level, address.Span, address.BlockId);
        }

        public bool IsFull(Rack rd, Address address)
        {
            if (rd.Id != address.RackId)
                throw new ArgumentException("Rack ID '" + rd.Id + "' does not match address rack ID '" + address.RackId + "'.");
            return IsFull(rd, address.Level, address.Span, address.BlockId);
        }

        /// <summary>
        /// Missing elements give false; otherwise the bin state's own IsFull decides.
        /// </summary>
        public bool IsFull(Rack rd, int l, int b, string blockId)
        {
            rd.ChainBlocksAndRails();
            var block = rd[blockId];
            if (block == null) return false;
            var blockState = this[block.Id, false];
            if (blockState == null) return false;
            var levelState = blockState[l, false];
            if (levelState == null) return false;
            var binState = levelState[b, false];
            if (binState == null) return false;
            return binState.IsFull;
        }

        public bool IsBlocked(Rack rd, Address address)
        {
            if (rd.Id != address.RackId)
                throw new ArgumentException("Rack ID '" + rd.Id + "' does not match address rack ID '" + address.RackId + "'.");
            return IsBlocked(rd, address.Level, address.Span, address.BlockId);
        }

        /// <summary>
        /// Missing elements give false; otherwise the bin's IsBlocked decides.
        /// </summary>
        public bool IsBlocked(Rack rd, int l, int b, string blockId)
        {
            rd.ChainBlocksAndRails();
            var block = rd[blockId];
            if (block == null) return false;
            var blockState = this[block.Id, false];
            if (blockState == null) return false;
            var levelState = blockState[l, false];
            if (levelState == null) return false;
            var binState = levelState[b, false];
            if (binState == null) return false;
            return binState.IsBlocked();
        }

        /// <summary>
        /// Passes the address position as d, so the container at that position must be the one
        /// reachable from the chosen end.
        /// </summary>
        public bool CanGet(Rack rd, Address address)
        {
            if (rd.Id != address.RackId) throw new ArgumentException("Rack id mismatch.");
            return CanGetDetails(rd, address.Level, address.Span, address.BlockId, address.Position, address.RailId, out _);
        }
        /// <summary>
        /// With d null, any reachable end will do. With railId null, either rail may be used.
        /// </summary>
        public bool CanGet(Rack rd, int l, int b, string blockId, int? d = null, string railId = null)
        {
            return CanGetDetails(rd, l, b, blockId, d, railId, out _);
        }

        /// <summary>
        /// Counts free slots on the side a rail works from. Missing block, level or bin gives 0.
        /// </summary>
        public int GetSpaceLeft(Rack rd, int l, int b, string blockId, string railId = null)
        {
            rd.ChainBlocksAndRails();
            var block = rd[blockId];
            if (block == null) return 0;
            var blockState = this[block.Id, false];
            if (blockState == null) return 0;
            var levelState = blockState[l, false];
            if (levelState == null) return 0;
            var binState = levelState[b, false];
            if (binState == null) return 0;

            // For an occupied bin, the first side whose rail can get and matches railId decides.
            // This checks the rail's CanGet flag and ignores its Enabled flag.
            if (binState.Containers.Where(x => !string.IsNullOrEmpty(x.Id)).Any())
            {
                if (block.LowRail != null && block.LowRail.CanGet)
                {
                    if (string.IsNullOrEmpty(railId) || block.LowRail.Id == railId)
                    {
                        // Slots in front of the first container: if it sits at position 3,
                        // positions 1 and 2 are free, so the result is 2.
                        return binState.FirstContainer(false).Position - 1;
                    }
                }
                if (block.HighRail != null && block.HighRail.CanGet)
                {
                    if (string.IsNullOrEmpty(railId) || block.HighRail.Id == railId)
                    {
                        // Slots behind the last container: with CurrentDepth 5 and the last
                        // container at 3, the result is 2.
                        return binState.CurrentDepth - binState.LastContainer(false).Position;
                    }
                }
            }
            // Reached by an empty bin, or by an occupied one no matching rail can get from. A
            // CurrentDepth of 0 falls back to MaxDepth.
            if (binState.CurrentDepth == 0) return binState.MaxDepth;
            return binState.CurrentDepth;
        }

        /// <summary>
        /// Reads the id at an exact position using throwing lookups for block, level and bin. A
        /// free position gives null, as does a container with a null id.
        /// </summary>
        public string GetContainerId(Rack rd, int l, int b, string blockId, int d)
        {
            rd.ChainBlocksAndRails();
            var cont = this[blockId, true]
                [l, true]
                [b, true]
                [d];
            if (cont == null)
                return null;
            return cont.Id;
        }

        /// <summary>
        /// Lists the bin's containers starting from the end the address rail serves: ascending
        /// positions for the low rail, descending for the high rail. An unmatched rail gives an
        /// empty list.
        /// </summary>
        public List<Container> GetContainersInOrder(Rack rd, Address address)
        {
            if (rd.Id != address.RackId) throw new ArgumentException("Rack id mismatch.");
            rd.ChainBlocksAndRails();
            var block = rd[address.BlockId];
            var bin = this[block.Id, true][address.Level, true][address.Span, true];
            if (block.LowRail != null && block.LowRail.Id == address.RailId)
            {
                return bin.Containers.OrderBy(x => x.Position).ToList();
            }
            else
            {
                if (block.HighRail != null && block.HighRail.Id == address.RailId)
                {
                    return bin.Containers.OrderByDescending(x => x.Position).ToList();
                }
            }
            return new List<Container>();
        }

        /// <summary>
        /// Positional twin of GetContainer(Rack, Address) without the rack id check.
        /// </summary>
        public Container GetContainer(Rack rd, int l, int b, string blockId, string railId)
        {
            rd.ChainBlocksAndRails();
            var block = rd[blockId];
            var bin = this[block.Id, true][l, true][b, true];
            Container res = null;
            if (block.LowRail != null && block.LowRail.Id == railId)
            {
                res = bin.FirstContainer(false);
            }
            else
            if (block.HighRail != null && block.HighRail.Id == railId)
            {
                res = bin.LastContainer(false);
            }
            return res;
        }

        /// <summary>
        /// Null when no container is at the rail's end or the rail matches neither side.
        /// </summary>
        public string GetContainerId(Rack rd, int l, int b, string blockId, string railId)
        {
            var container = GetContainer(rd, l, b, blockId, railId);
            if (container == null) return null;
            return container.Id;
        }

        /// <summary>
        /// Maps the lift to its rail, then reads the container at that rail's end; an unknown lift
        /// gives null.
        /// </summary>
        public Container GetContainerLift(Rack rd, int l, int b, string blockId, string liftId)
        {
            rd.ChainBlocksAndRails();
            foreach (var rail in rd.Rails)
            {
                foreach (var lift in rail.Lifts)
                {
                    if (lift.Id == liftId)
                    {
                        return GetContainer(rd, l, b, blockId, rail.Id);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the bin's first container regardless of rails or enabled flags.
        /// </summary>
        public Container FirstContainer(Rack rd, Address address)
        {
            if (rd.Id != address.RackId) throw new ArgumentException("Rack id mismatch.");
            rd.ChainBlocksAndRails();
            var bin = this[address.BlockId, true][address.Level, true][address.Span, true];
            return bin.FirstContainer(false);
        }

        /// <summary>
        /// Returns the bin's last container regardless of rails or enabled flags.
        /// </summary>
        public Container LastContainer(Rack rd, int l, int b, string blockId)
        {
            rd.ChainBlocksAndRails();
            var bin = this[blockId, true][l, true][b, true];
            return bin.LastContainer(false);
        }

        /// <summary>
        /// True when any block on either side of the rail is mixed, as judged by the block state's
        /// IsMixed. Each block listed by the rail is looked up with a throwing lookup.
        /// </summary>
        public bool IsMixedRail(Rack rd, string railId)
        {
            rd.ChainBlocksAndRails();
            var rail = rd.GetRail(railId);
            if (rail.BlockADefinition.Any(block => this[block.Id, true].IsMixed())) return true;
            if (rail.BlockBDefinition.Any(block => this[block.Id, true].IsMixed())) return true;
            return false;
        }

        /// <summary>
        /// Adds at the end the address rail serves: first for the low rail, last for the high rail.
        /// A rail that matches neither side gives false without touching the bin.
        /// </summary>
        public bool Add(Rack rd, Container container, Address address, Guid? tid = null, bool allowOverflow = false)
        {
            if (rd.Id != address.RackId) throw new ArgumentException("Rack id mismatch.");
            rd.ChainBlocksAndRails();
            var block = rd[address.BlockId];
            var bin = this[block.Id, true][address.Level, true][address.Span, true];
            if (block.LowRail != null && block.LowRail.Id == address.RailId)
            {
                return bin.AddFirst(container, allowOverflow);
            }
            else if (block.HighRail != null && block.HighRail.Id == address.RailId)
            {
                return bin.AddLast(container, allowOverflow);
            }
            return false;
        }

        /// <summary>
        /// Maps the lift to its rail and adds at that rail's end. allowOverflow is not passed on,
        /// so it stays false.
        /// </summary>
        public bool AddLift(Rack rd, int l, int b, string blockId, Container container, string liftId, Guid? tid = null)
        {
            rd.ChainBlocksAndRails();
            foreach (var rail in rd.Rails)
            {
                foreach (var lift in rail.Lifts)
                {
                    if (lift.Id == liftId)
                    {
                        return Add(rd, l, b, blockId, container, rail.Id, tid);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Positional form of the rail-based remove, without a rack id check.
        /// </summary>
        public bool Remove(Rack rd, int l, int b, string blockId, string railId, Guid? tid = null)
        {
            rd.ChainBlocksAndRails();
            var block = rd[blockId];
            var bin = this[block.Id, true][l, true][b, true];
            if (block.LowRail != null && block.LowRail.Id == railId)
            {
                return bin.RemoveFirst();
            }
            else
            if (block.HighRail != null && block.HighRail.Id == railId)
            {
                return bin.RemoveLast();
            }
            return false;
        }

        /// <summary>
        /// Maps the lift to its rail, then removes from that rail's end; an unknown lift gives
        /// false.
        /// </summary>
        public bool RemoveLift(Rack rd, int l, int b, string blockId, string liftId, Guid? tid = null)
        {
            rd.ChainBlocksAndRails();
            foreach (var rail in rd.Rails)
            {
                foreach (var lift in rail.Lifts)
                {
                    if (lift.Id == liftId)
                    {
                        return Remove(rd, l, b, blockId, rail.Id, tid);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Flattens every container of the state into a row with its location and data. Each row is
        /// flagged Available when a rail that can get reaches it; a given railId limits this to
        /// that rail. Blocks with no definition entry are left out, and SingleOrDefault throws if
        /// the definition repeats a block id.
        /// </summary>
        public RackContent[] GetContent(Rack rd, string railId = null)
        {
            rd.ChainBlocksAndRails();
            return Blocks.SelectMany(bl => bl.Levels, (bl, l) => new
            {
                bl,
                l,
                bd = rd.Blocks.SingleOrDefault(x => x.Id == bl.Id),
            })
                 .Where(x => x.bd != null)
                 .SelectMany(l => l.l.Bins, (l, b) => new
                 {
                     blc = l,
                     b
                 })
                 .SelectMany(t => t.b.Containers, (t, c) => new RackContent
                 {
                     RackId = rd.Id,
                     Level = t.blc.l.Level,
                     Span = t.b.Span,
                     BlockId = t.blc.bl.Id,
                     Position = c.Position,
                     Id = c.Id,
                     Data = c.Data,
                     Description = c.Description,
                     Code = c.Code,
                     Type = c.Type,
                     Available = (t.b.Containers.Min(x => x.Position) == c.Position && t.blc.bd.LowRail != null && t.blc.bd.LowRail.CanGet && (string.IsNullOrEmpty(railId) || t.blc.bd.LowRail.Id == railId))
                     || (t.b.Containers.Max(x => x.Position) == c.Position && t.blc.bd.HighRail != null && t.blc.bd.HighRail.CanGet && (string.IsNullOrEmpty(railId) || t.blc.bd.HighRail.Id == railId))
                 })
                .ToArray();
        }

        /// <summary>
        /// Passes the full content, unfiltered by rail, to ContainerDuplicateDetector.
        /// </summary>
        public IReadOnlyList<RackContent> FindDuplicateContainerLocations(Rack rd, Container container)
        {
            return ContainerDuplicateDetector.FindLocations(GetContent(rd), container);
        }

        /// <summary>
        /// Copies Id and clones each block state, so changes to the copy's bins don't reach this
        /// state through the block objects.
        /// </summary>
        object ICloneable.Clone() => new RackState
        {
            Id = Id,
            Blocks = Blocks.Select(x => x.CloneTyped()).ToArray()
        };
    }
}

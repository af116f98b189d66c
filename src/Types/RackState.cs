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
    public class RackState : ICloneable<RackState>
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
        /// Finds a block state by id. The flag decides what happens on a miss: true throws
        /// AutoMAGException, false returns null.
        /// </summary>
        [JsonIgnore]
        public BlockState this[string id, bool tex = true]
        {
            get
            {
                // FirstOrDefault means duplicate block ids resolve to the first one in the array.
                var x = Blocks.FirstOrDefault(blk => blk.Id == id);
                if (x == null && tex)
                    throw new AutoMAGException("Block {0} does not exist.", id);
                return x;
            }
        }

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

                // The ?. chain stops at the first missing block or level and returns null when tex
                // is false. The final span lookup always passes true, so it follows the bin
                // indexer's own rule for a miss.
                return this[address.BlockId, tex]?[address.Level, tex]?[address.Span, true];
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
        /// Searches every bin of the state for a container with this id. It ignores rails and
        /// enabled flags, so a container buried between others still counts as in stock.
        /// </summary>
        public bool IsInStock(Rack rd, string id)
        {
            return Blocks.Any(bl => bl.Levels.Any(l => l.Bins.Any(b => b.Containers.Any(c => c.Id == id))));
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
                        // With no railId, reachability alone gives true. Otherwise the low rail
                        // object's Equals with the given string decides the result.
                        return railId == null || block.LowRail.Equals(railId);
                    }
                    else if (
                    bin.Containers.Where(x => x.Id == id && x.Position == bin.Containers.Max(y => y.Position)).FirstOrDefault() != null
                    && block.HighRail != null && block.HighRail.CanGet
                    )
                    {
                        return railId == null || block.HighRail.Equals(railId);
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
            string _;
            return CanStoreDetails(rd, c, address.Level, address.Span, address.BlockId, address.RailId, out _);
        }
        /// <summary>
        /// Same check as the Address overload. A null railId accepts whichever rail could serve the
        /// bin.
        /// </summary>
        public bool CanStore(Rack rd, Container c, int l, int b, string blockId, string railId = null)
        {
            string _;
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

        /// <summary>
        /// A missing block, level or bin counts as not empty, so false here doesn't prove a
        /// container is present.
        /// </summary>
        public bool IsEmpty(Rack rd, int l, int b, string blockId)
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
            // A bin whose containers all have empty ids counts as empty. For example, one entry
            // with Id "" gives true.
            if (binState.Containers != null && binState.Containers.Any())
            {
                return binState.Containers.All(x => string.IsNullOrEmpty(x.Id));
            }
            return true;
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
        /// Checks one position of a bin. A missing block, level or bin gives false, but a position
        /// with no container or a container with an empty id gives true.
        /// </summary>
        public bool IsEmpty(Rack rd, int l, int b, string blockId, int position)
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

            var c = binState[position];
            if (c == null || string.IsNullOrEmpty(c.Id)) return true;
            return false;
        }

        /// <summary>
        /// Finds the rail carrying the lift and defers to CanGet with that rail; an unknown lift
        /// gives false.
        /// </summary>
        public bool CanGetLift(Rack rd, int l, int b, string blockId, int? d, string liftId)
        {
            rd.ChainBlocksAndRails();
            foreach (var rail in rd.Rails)
            {
                foreach (var lift in rail.Lifts)
                {
                    if (lift.Id == liftId)
                    {
                        return CanGet(rd, l, b, blockId, d, rail.Id);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Passes the address position as d, so the container at that position must be the one
        /// reachable from the chosen end.
        /// </summary>
        public bool CanGet(Rack rd, Address address)
        {
            if (rd.Id != address.RackId) throw new ArgumentException("Rack id mismatch.");
            string _;
            return CanGetDetails(rd, address.Level, address.Span, address.BlockId, address.Position, address.RailId, out _);
        }
        /// <summary>
        /// With d null, any reachable end will do. With railId null, either rail may be used.
        /// </summary>
        public bool CanGet(Rack rd, int l, int b, string blockId, int? d = null, string railId = null)
        {
            string _;
            return CanGetDetails(rd, l, b, blockId, d, railId, out _);
        }
        /// <summary>
        /// Runs the same lookup and enabled checks as CanStoreDetails, without the blocked check,
        /// then decides whether a container can be taken from the bin.
        /// </summary>
        public bool CanGetDetails(Rack rd, int l, int b, string blockId, int? d, string railId, out string message)
        {
            rd.ChainBlocksAndRails();
            if (!rd.Enabled)
            {
                message = "Rack '" + rd.Id + "' is disabled.";
                return false;
            }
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
            // Only containers with a non-empty id count. A bin holding just placeholders falls
            // through to the failure message.
            if (binState.Containers.Where(x => !string.IsNullOrEmpty(x.Id)).Any())
            {
                if (block.LowRail != null && block.LowRail.CanGet)
                {
                    // Unlike CanStoreDetails, an empty railId and a matching enabled rail are
                    // tested in one condition here.
                    if (string.IsNullOrEmpty(railId) || (block.LowRail.Id == railId && block.LowRail.Enabled))
                    {
                        if (!d.HasValue)
                        {
                            message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is good to go without position on low.";
                            return true;
                        }
                        else
                        {
                            // With d given, it must equal the position of the container
                            // FirstContainer(false) returns. For example, if that container is at
                            // 2 and d is 3, the low side fails and the high side is tried.
                            if (binState.FirstContainer(false).Position == d.Value)
                            {
                                message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is good to go with position '{d.Value}' on low.";
                                return true;
                            }
                        }
                    }
                }
                if (block.HighRail != null && block.HighRail.CanGet)
                {
                    if (string.IsNullOrEmpty(railId) || (block.HighRail.Id == railId && block.HighRail.Enabled))
                    {
                        if (!d.HasValue)
                        {
                            message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is good to go without position on high.";
                            return true;
                        }
                        else
                        {
                            // The high side compares d with the position of the container
                            // LastContainer(false) returns.
                            if (binState.LastContainer(false).Position == d.Value)
                            {
                                message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is good to go with position '{d.Value}' on high.";
                                return true;
                            }
                        }
                    }
                }
            }
            message = $"Bin '{b}' in level '{l}' in block '{block?.Id}' in rack '{rd.Id}' is unable to get container.";
            return false;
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
        /// Same lookup as GetContainerId by position, returning the container itself.
        /// </summary>
        public Container GetContainer(Rack rd, int l, int b, string blockId, int d)
        {
            rd.ChainBlocksAndRails();
            return this[blockId, true]
                [l, true]
                [b, true]
                [d];
        }

        /// <summary>
        /// Returns the container at the end the address rail serves: the first for the low rail,
        /// the last for the high rail. A rail id that matches neither gives null.
        /// </summary>
        public Container GetContainer(Rack rd, Address address)
        {
            if (rd.Id != address.RackId) throw new ArgumentException("Rack id mismatch.");
            rd.ChainBlocksAndRails();
            var block = rd[address.BlockId];
            var bin = this[block.Id, true][address.Level, true][address.Span, true];
            Container res = null;
            if (block.LowRail != null && block.LowRail.Id == address.RailId)
            {
                res = bin.FirstContainer(false);
            }
            else
            if (block.HighRail != null && block.HighRail.Id == address.RailId)
            {
                res = bin.LastContainer(false);
            }
            return res;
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

        public string GetContainerIdLift(Rack rd, int l, int b, string blockId, string liftId)
        {
            var container = GetContainerLift(rd, l, b, blockId, liftId);
            if (container == null) return null;
            return container.Id;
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

        public Container FirstContainer(Rack rd, int l, int b, string blockId)
        {
            rd.ChainBlocksAndRails();
            var bin = this[blockId, true][l, true][b, true];
            return bin.FirstContainer(false);
        }

        public Container LastContainer(Rack rd, Address address)
        {
            if (rd.Id != address.RackId) throw new ArgumentException("Rack id mismatch.");
            rd.ChainBlocksAndRails();
            var bin = this[address.BlockId, true][address.Level, true][address.Span, true];
            return bin.LastContainer(false);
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

        public bool IsMixed(Rack rd, string blockId)
        {
            rd.ChainBlocksAndRails();
            return this[blockId, true].IsMixed();
        }

        public bool IsMixed(Rack rd, int l, string blockId)
        {
            rd.ChainBlocksAndRails();
            return this[blockId, true][l, true].IsMixed();
        }

        public bool IsMixed(Rack rd, int l, int b, string blockId)
        {
            rd.ChainBlocksAndRails();
            return this[blockId, true][l, true][b, true].IsMixed();
        }

        /// <summary>
        /// Loads stored content into this state. Only rows for this rack that carry a position are
        /// used, and each one is placed at its exact position with overflow allowed.
        /// </summary>
        public bool ApplyState(Rack r, IEnumerable<RackContent> content, bool reblock = true)
        {
            foreach (var rc in content.Where(x => x.Position.HasValue && x.RackId == r.Id))
            {
                // The first row that fails to add stops the load and returns false. Rows added
                // before it stay in the state.
                if (!Add(r, rc.Level, rc.Span, rc.BlockId, new Container { Id = rc.Id, Data = rc.Data, Code = rc.Code, Type = rc.Type, Description = rc.Description }, rc.Position.GetValueOrDefault(-1), null, true)) return false;
            }
            // Re-applies channel blocks after loading. Each blocked bin is unblocked, then blocked
            // again at its first end when UnblockChannel returns 1, and at its last end otherwise.
            if (reblock)
            {
                foreach (var block in Blocks)
                    foreach (var level in block.Levels)
                        foreach (var b in level.Bins)
                            if (b.IsBlocked())
                                if (b.UnblockChannel() == 1)
                                    b.BlockChannelFirst();
                                else
                                    b.BlockChannelLast();
            }
            return true;
        }

        /// <summary>
        /// Applies moves in sequence. The first failure returns false, and the moves before it stay
        /// applied.
        /// </summary>
        public bool ApplyState(Rack r, IEnumerable<AlgorithmMove> moves)
        {
            foreach (var move in moves)
            {
                if (!ApplyState(r, move)) return false;
            }
            return true;
        }

        /// <summary>
        /// Applies one planned move in two phases. The first phase removes from the source for
        /// Load, Unload and TransferBetweenRacks; the second adds at the destination for
        /// Load, Reorganize and TransferBetweenRacks. Other task types change nothing and return
        /// true.
        /// </summary>
        public bool ApplyState(Rack r, AlgorithmMove move)
        {
            Container spread = null;
            switch (move.TaskType)
            {
                case TransportTaskType.Load:
                case TransportTaskType.Unload:
                    // The container is read before removal, because once it is removed that end of
                    // the bin no longer holds it. A source ElementId is treated as a lift id;
                    // otherwise the source RailId picks the end.
                    spread = !string.IsNullOrEmpty(move.Source.ElementId) ?
                        GetContainerLift(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.ElementId) :
                        GetContainer(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.RailId);
                    if (
                        !(string.IsNullOrEmpty(move.Source.ElementId) ?
                        Remove(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.RailId) :
                        RemoveLift(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.ElementId))
                        )
                    {
                        return false;
                    }
                    break;
                case TransportTaskType.TransferBetweenRacks:
                    // When this rack is not the transfer's source, the move returns true at once
                    // and this rack is left unchanged.
                    if (r.Id != move.Source.RackId)
                    {
                        return true;
                    }
                    spread = !string.IsNullOrEmpty(move.Source.ElementId) ?
                        GetContainerLift(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.ElementId) :
                        GetContainer(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.RailId);

                    if (
                    !(string.IsNullOrEmpty(move.Source.ElementId) ?
                    Remove(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.RailId) :
                    RemoveLift(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.ElementId)))
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }
            // A container taken from a source bin is added as a clone rather than as the object
            // read from that bin. When nothing was removed, as for Load, the container carried by
            // the move is placed instead.
            if (spread != null)
            {
                spread = spread.CloneTyped();
            }
            else
            {
                spread = move.Container;
            }
            switch (move.TaskType)
            {
                case TransportTaskType.Load:
                case TransportTaskType.Reorganize:
                    // The end of the destination bin is chosen with the source's RailId, or the
                    // source's ElementId when the destination has an ElementId.
                    if (!(string.IsNullOrEmpty(move.Destination.ElementId) ?
                        Add(r, move.Destination.Level, move.Destination.Span, move.Destination.BlockId, spread, move.Source.RailId) :
                        AddLift(r, move.Destination.Level, move.Destination.Span, move.Destination.BlockId, spread, move.Source.ElementId)))
                    {
                        return false;
                    }
                    break;
                case TransportTaskType.TransferBetweenRacks:
                    // The add phase of a transfer runs only when the destination is this rack.
                    if (r.Id == move.Destination.RackId)
                    {
                        if (!(string.IsNullOrEmpty(move.Destination.ElementId) ?
                        Add(r, move.Destination.Level, move.Destination.Span, move.Destination.BlockId, spread, move.Source.RailId) :
                        AddLift(r, move.Destination.Level, move.Destination.Span, move.Destination.BlockId, spread, move.Source.ElementId)))
                        {
                            return false;
                        }
                    }
                    break;
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Places a container at an exact position p, bypassing rail logic; the bin's Add decides
        /// whether the position is accepted. Block, level and bin lookups throw when missing.
        /// </summary>
        internal bool Add(Rack rd, int l, int b, string blockId, Container container, int p, Guid? tid = null, bool allowOverflow = false)
        {
            rd.ChainBlocksAndRails();
            return this[blockId, true]
                [l, true]
                [b, true]
                .Add(container, p, allowOverflow);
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
        /// Positional form of the rail-based add; the rack id is not checked here.
        /// </summary>
        public bool Add(Rack rd, int l, int b, string blockId, Container container, string railId, Guid? tid = null, bool allowOverflow = false)
        {
            rd.ChainBlocksAndRails();
            var block = rd[blockId];
            var bin = this[block.Id, true][l, true][b, true];
            if (block.LowRail != null && block.LowRail.Id == railId)
            {
                return bin.AddFirst(container, allowOverflow);
            }
            else if (block.HighRail != null && block.HighRail.Id == railId)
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
        /// Blocks the bin channel at the end the rail serves. An unmatched rail gives false.
        /// </summary>
        public bool BlockChannel(Rack rd, int l, int b, string blockId, string railId)
        {
            rd.ChainBlocksAndRails();
            var block = rd[blockId];
            var bin = this[block.Id, true][l, true][b, true];

            if (block.LowRail != null && block.LowRail.Id == railId)
            {
                return bin.BlockChannelFirst();
            }
            else if (block.HighRail != null && block.HighRail.Id == railId)
            {
                return bin.BlockChannelLast();
            }

            return false;
        }

        /// <summary>
        /// Removes whatever sits at position p. It uses no definition and no rail, and the bin's
        /// Remove decides the result.
        /// </summary>
        public bool Remove(int l, int b, string blockId, int p, Guid? tid = null)
        {
            return this[blockId, true][l, true][b, true].Remove(p);
        }

        /// <summary>
        /// Removes from the end the address rail serves. An unmatched rail gives false.
        /// </summary>
        public bool Remove(Rack rd, Address address, Guid? tid = null)
        {
            if (rd.Id != address.RackId) throw new ArgumentException("Rack id mismatch.");
            rd.ChainBlocksAndRails();
            var block = rd[address.BlockId];
            var bin = this[block.Id, true][address.Level, true][address.Span, true];
            if (block.LowRail != null && block.LowRail.Id == address.RailId)
            {
                return bin.RemoveFirst();
            }
            else
            if (block.HighRail != null && block.HighRail.Id == address.RailId)
            {
                return bin.RemoveLast();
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
        /// The same rows as GetContent, keeping only those flagged Available.
        /// </summary>
        public RackContent[] GetAvailableContent(Rack rd, string railId = null)
        {
            return GetContent(rd, railId).Where(x => x.Available).ToArray();
        }

        /// <summary>
        /// Lists what changed from old to this state, judged per slot. A new or changed slot gives
        /// the current row. An emptied slot gives a row with only its location and Available false.
        /// An old state that is null or belongs to another rack gives an empty result.
        /// </summary>
        public RackContent[] Diff(Rack rd, RackState old, bool includeAvailable = true)
        {
            if (old == null || Id != old.Id) return Array.Empty<RackContent>();
            // Both snapshots are flattened against the same definition with no rail filter, so
            // Available reflects any rail.
            var c = GetContent(rd); // new
            var o = old.GetContent(rd); // old
            // Keys are rack, block, level, span and position joined with dashes. ToDictionary
            // throws if two containers share a slot in either snapshot.
            var cdict = c.ToDictionary(x => string.Format("{0}-{1}-{2}-{3}-{4}", x.RackId, x.BlockId, x.Level, x.Span, x.Position), x => x);
            var odict = o.ToDictionary(x => string.Format("{0}-{1}-{2}-{3}-{4}", x.RackId, x.BlockId, x.Level, x.Span, x.Position), x => x);
            var l = new List<RackContent>();
            // The union covers slots present in either snapshot.
            foreach (var k in cdict.Keys.Union(odict.Keys))
            {
                cdict.TryGetValue(k, out var cdictv);
                odict.TryGetValue(k, out var odictv);
                if (cdictv != null && odictv == null)
                {
                    l.Add(cdictv);
                    continue;
                }
                if (cdictv == null && odictv != null)
                {
                    l.Add(new RackContent
                    {
                        RackId = odictv.RackId,
                        BlockId = odictv.BlockId,
                        Level = odictv.Level,
                        Span = odictv.Span,
                        Position = odictv.Position,
                        Available = false
                    });
                    continue;
                }
                if (cdictv != null)
                {
                    // Id must match exactly; for Code, Data, Description and Type a null equals an
                    // empty string. Available counts only when includeAvailable is true.
                    if (cdictv.Id == odictv.Id
                        && (cdictv.Code ?? string.Empty) == (odictv.Code ?? string.Empty)
                        && (cdictv.Data ?? string.Empty) == (odictv.Data ?? string.Empty)
                        && (cdictv.Description ?? string.Empty) == (odictv.Description ?? string.Empty)
                        && (cdictv.Type ?? string.Empty) == (odictv.Type ?? string.Empty)
                        && (!includeAvailable || cdictv.Available == odictv.Available))
                    {
                        continue;
                    }
                    l.Add(cdictv);
                }
            }
            return l.ToArray();
        }

        /// <summary>
        /// Builds an empty state from the definition, then loads the content into it. state is set
        /// even when loading fails, and then holds whatever rows were added before the failure.
        /// </summary>
        public static bool TryCreateFromRackContent(Rack rack, IEnumerable<RackContent> content, out RackState state, bool reblock = true)
        {
            state = CreateEmpty(rack);
            return state.ApplyState(rack, content, reblock);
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

        /// <summary>
        /// Typed wrapper over the explicit ICloneable.Clone.
        /// </summary>
        public RackState CloneTyped() => (this as ICloneable).Clone() as RackState;
    }
}

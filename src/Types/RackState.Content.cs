using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types.Structure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Schema;
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Types;

namespace SymeRo.AutoMAG.API.Types
{
    /// <summary>
    /// The state of a rack, fitting to the associated rack definition.
    /// </summary>
    public partial class RackState : ICloneable<RackState>, ICloneable
    {
        public RackState CloneTyped()
        {
            // The cast through ICloneable reaches the explicit implementation below, which builds
            // the deep copy.
            return (this as ICloneable).Clone() as RackState;
        }

        /// <summary>
        /// Gets the block state with the specified <paramref name="id"/>.
        /// </summary>
        /// <param name="id">The block id.</param>
        /// <param name="tex">Throw an exception if not found.</param>
        /// <returns>The block state.</returns>
        [JsonIgnore]
        public BlockState this[string id, bool tex = true]
        {
            get
            {
                var b = Blocks.FirstOrDefault(blk => blk.Id == id);

                // With tex false a missing block gives null, letting callers chain with ?. instead
                // of catching.
                if (b == null && tex)
                {
                    throw new AutoMAGException("Block {0} does not exist.", id);
                }

                return b;
            }
        }

        /// <summary>
        /// Checks if the rack contains a container with the specified id.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="id">The container barcode of the entry to look for.</param>
        /// <returns>Whether it contains the container or not.</returns>
        public bool IsInStock(Rack rd, string id)
        {
            // The rack definition is not used; any bin holding a container with this id counts,
            // whatever its side or rail.
            return Blocks.Any(bl => bl.Levels.Any(l => l.Bins.Any(b => b.Containers.Any(c => c.Id == id))));
        }

        /// <summary>
        /// Checks if a bin is empty.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="l">The rack level.</param>
        /// <param name="b">The rack bin.</param>
        /// <param name="blockId">The block id.</param>
        /// <returns>Whether the bin is empty or not.</returns>
        public bool IsEmpty(Rack rd, int l, int b, string blockId)
        {
            rd.ChainBlocksAndRails();
            var bd = rd[blockId];
            // A missing block, level or bin answers false, not empty, so callers never store into
            // a spot that does not exist.
            if (bd == null) return false;

            BlockState blc = this[bd.Id, tex: false];
            if (blc == null) return false;

            LevelState ls = blc[l, tex: false];
            if (ls == null) return false;

            BinState bins = ls[b, tex: false];
            if (bins == null) return false;

            // Containers with an empty id are treated as free slots, so a bin holding only such
            // entries counts as empty.
            if (bins.Containers != null && bins.Containers.Any())
            {
                return bins.Containers.All(x => string.IsNullOrEmpty(x.Id));
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Checks if the bin is empty at the specified <paramref name="position"/>.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="l">The rack level.</param>
        /// <param name="b">The rack bin.</param>
        /// <param name="blockId">The block id.</param>
        /// <param name="position">The position to check.</param>
        /// <returns>Whether the position is empty or not.</returns>
        public bool IsEmpty(Rack rd, int l, int b, string blockId, int position)
        {
            rd.ChainBlocksAndRails();
            var bd = rd[blockId];
            if (bd == null) return false;

            BlockState blc = this[bd.Id, tex: false];
            if (blc == null) return false;

            LevelState ls = blc[l, tex: false];
            if (ls == null) return false;

            BinState bins = ls[b, tex: false];
            if (bins == null) return false;

            // A position with no container or one with an empty id counts as empty.
            if (bins[position] == null || string.IsNullOrEmpty(bins[position].Id))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if the container can be retrieved with the lift.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="l">The rack level.</param>
        /// <param name="b">The rack span.</param>
        /// <param name="blockId">The block id.</param>
        /// <param name="position">The container position.</param>
        /// <param name="liftId">The lift id.</param>
        /// <returns>Whether container can be retrieved or not.</returns>
        public bool CanGetLift(Rack rd, int l, int b, string blockId, int? position, string liftId)
        {
            rd.ChainBlocksAndRails();
            foreach (var rail in rd.Rails)
            {
                foreach (var lift in rail.Lifts)
                {
                    if (lift.Id == liftId)
                    {
                        return CanGet(rd, l, b, blockId, position, rail.Id);
                    }
                }
            }

            return false;
        }

        public bool CanGetDetails(Rack rd, int l, int b, string blockId, int? position, string railId, out string message)
        {
            rd.ChainBlocksAndRails();

            if (!rd.Enabled)
            {
                message = $"Rack '{rd.Id}' is disabled.";
                return false;
            }

            var bd = rd[blockId];
            if (bd == null || !bd.Enabled)
            {
                message = $"Block '{bd?.Id}' in rack '{rd.Id}' is disabled.";
                return false;
            }

            BlockState blc = this[bd.Id, false];
            if (blc == null)
            {
                message = $"Block state '{bd?.Id}' in rack '{rd.Id}' is null.";
                return false;
            }

            LevelState ls = blc[l, false];
            if (ls == null)
            {
                message = $"Level state '{l}' in block '{bd?.Id}' in rack '{rd.Id}' is null.";
                return false;
            }

            var ld = bd[l];
            if (ld == null || !ld.Enabled)
            {
                message = $"Level '{l}' in block '{bd?.Id}' in rack '{rd.Id}' is disabled.";
                return false;
            }

            var bind = ld[b];
            if (bind == null || !bind.Enabled)
            {
                message = $"Bin '{b}' in level '{l}' in block '{bd?.Id}' in rack '{rd.Id}' is disabled.";
                return false;
            }

            BinState bins = ls[b, false];
            if (bins == null)
            {
                message = $"Bin state '{b}' in level '{l}' in block '{bd?.Id}' in rack '{rd.Id}' is null.";
                return false;
            }

            // Only bins with at least one container with an id can give; an empty bin always
            // fails.
            if (bins.Containers.Where(x => !string.IsNullOrEmpty(x.Id)).Any())
            {
                if (bd.LowRail != null && bd.LowRail.CanGet)
                {
                    if (string.IsNullOrEmpty(railId) ||
                        (bd.LowRail.Id == railId && bd.LowRail.Enabled))
                    {
                        // Without a position any container on a usable side qualifies; with one it
                        // must be the first container for low or the last for high.
                        if (position == null)
                        {
                            message = $"Bin '{b}' in level '{l}' in block '{bd?.Id}' in rack '{rd.Id}' is good to go without position on low.";
                            return true;
                        }
                        else if (bins.FirstContainer(false).Position == position.Value)
                        {
                            message = $"Bin '{b}' in level '{l}' in block '{bd?.Id}' in rack '{rd.Id}' is good to go with position '{position.Value}' on low.";
                            return true;
                        }
                    }
                }
                if (bd.HighRail != null && bd.HighRail.CanGet)
                {
                    if (string.IsNullOrEmpty(railId) ||
                        (bd.HighRail.Id == railId && bd.HighRail.Enabled))
                    {
                        if (position == null)
                        {
                            message = $"Bin '{b}' in level '{l}' in block '{bd?.Id}' in rack '{rd.Id}' is good to go without position on high.";
                            return true;
                        }
                        else if (bins.LastContainer(false).Position == position.Value)
                        {
                            message = $"Bin '{b}' in level '{l}' in block '{bd?.Id}' in rack '{rd.Id}' is good to go with position '{position.Value}' on high.";
                            return true;
                        }
                    }
                }
            }

            message = $"Bin '{b}' in level '{l}' in block '{bd?.Id}' in rack '{rd.Id}' is unable to get container.";
            return false;
        }

        #region Get

        /// <summary>
        /// Gets the container at the provided hierarchy location <paramref name="b"/>, <paramref name="l"/> and <paramref name="d"/>.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="l">The rack level.</param>
        /// <param name="b">The rack span.</param>
        /// <param name="blockId">The block id.</param>
        /// <param name="d">The bin position.</param>
        /// <returns>The cargo.</returns>
        public Container GetContainer(Rack rd, int l, int b, string blockId, int d)
        {
            rd.ChainBlocksAndRails();

            return this[blockId, true][l, true][b, true][d];
        }

        /// <summary>
        /// Gets the container at the given <see cref="Address"/>.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="address">The address.</param>
        /// <returns>The container.</returns>
        public Container GetContainer(Rack rd, Address address)
        {
            if (rd.Id != address.RackId)
            {
                throw new ArgumentException("Rack id mismatch.");
            }

            rd.ChainBlocksAndRails();

            // A block missing from the definition gives null here and the next line throws.
            var blc = rd[address.BlockId];

            BinState bins = this[blc.Id, true][address.Level, true][address.Span, true];

            Container ret = null;
            // The rail picks the side: the low rail reads the first container, the high rail the
            // last; a rail serving neither side gives null.
            if (blc.LowRail != null && blc.LowRail.Id == address.RailId)
            {
                ret = bins.FirstContainer(false);
            }
            else if (blc.HighRail != null && blc.HighRail.Id == address.RailId)
            {
                ret = bins.LastContainer(false);
            }

            return ret;
        }

        /// <summary>
        /// Gets container id from the specified lift location.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="l">The level.</param>
        /// <param name="b">The span.</param>
        /// <param name="blockId">The block id.</param>
        /// <param name="liftId">The lift id.</param>
        /// <returns>The container id.</returns>
        public string GetContainerIdLift(Rack rd, int l, int b, string blockId, string liftId)
        {
            var cnt = GetContainerLift(rd, l, b, blockId, liftId);
            if (cnt == null)
            {
                return null;
            }

            return cnt.Id;
        }

        /// <summary>
        /// Gets the first container in the bin of the given <paramref name="b"/> and <paramref name="l"/>.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="l">The level.</param>
        /// <param name="b">The span.</param>
        /// <param name="blockId">The block id.</param>
        /// <returns>The container instance.</returns>
        public Container FirstContainer(Rack rd, int l, int b, string blockId)
        {
            rd.ChainBlocksAndRails();

            return this[blockId, true][l, true][b, true].FirstContainer(false);
        }

        /// <summary>
        /// Gets the last container in the bin at the given <paramref name="address"/>.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="address">The address.</param>
        /// <returns>The container instance.</returns>
        public Container LastContainer(Rack rd, Address address)
        {
            if (rd.Id != address.RackId)
            {
                throw new ArgumentException("Rack id mismatch.");
            }

            rd.ChainBlocksAndRails();

            return this[address.BlockId, true][address.Level, true][address.Span, true].LastContainer(false);
        }

        #endregion

        #region Mixed container

        /// <summary>
        /// Checks if the specified block has both containers with overhang and non overhang
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="blockId">The block id.</param>
        /// <returns>Whether there's a mix of containers or not.</returns>
        public bool IsMixed(Rack rd, string blockId)
        {
            rd.ChainBlocksAndRails();

            return this[blockId, tex: true].IsMixed();
        }

        /// <summary>
        /// Checks if the specified level of the specified block is mixed.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="l">The level.</param>
        /// <param name="blockId">The block id.</param>
        /// <returns>Whether there's a mix of containers or not.</returns>
        public bool IsMixed(Rack rd, int l, string blockId)
        {
            rd.ChainBlocksAndRails();

            return this[blockId, tex: true][l, tex: true].IsMixed();
        }

        /// <summary>
        /// Checks if the bin of the specified level of the specified block is mixed.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="l">The level.</param>
        /// <param name="blockId">The block id.</param>
        /// <param name="b">The bin.</param>
        /// <returns>Whether there's a mix of containers or not.</returns>
        public bool IsMixed(Rack rd, int l, int b, string blockId)
        {
            rd.ChainBlocksAndRails();

            return this[blockId, tex: true][l, tex: true][b, tex: true].IsMixed();
        }

        #endregion

        #region Content Controlers

        /// <summary>
        /// Updates the state bins to apply the provided rack content.
        /// </summary>
        /// <param name="r">The rack definition.</param>
        /// <param name="content">The <see cref="RackContent"/> to update.</param>
        /// <param name="reblock">Reblock after completing adding. This is required for some logic reasons.</param>
        public bool ApplyState(Rack r, IEnumerable<RackContent> content, bool reblock = true)
        {
            // Entries without a position or for another rack are skipped, so content for several
            // racks can be passed in at once.
            var list = content.Where(x => x.Position != null && x.RackId == r.Id);

            foreach (var rc in list)
            {
                // Content is added with overflow allowed so a stored snapshot can be rebuilt even
                // if it exceeds the current depth; the first failed add stops and returns false,
                // leaving the earlier adds in place.
                if (!Add(r,
                    rc.Level,
                    rc.Span,
                    rc.BlockId,
                    new Container()
                    {
                        Id = rc.Id,
                        Data = rc.Data,
                        Code = rc.Code,
                        Type = rc.Type,
                        Description = rc.Description
                    },
                    rc.Position.GetValueOrDefault(-1),
                    allowOverflow: true))
                {
                    return false;
                }
            }

            // Reblock.
            if (reblock)
            {
                foreach (var blc in Blocks)
                {
                    foreach (var lvl in blc.Levels)
                    {
                        foreach (var bin in lvl.Bins)
                        {
                            if (bin.IsBlocked())
                            {
                                int first = bin.UnblockChannel();

                                // A result of 1 from the unblock means the channel was on the
                                // first side, so it is blocked again there; any other value blocks
                                // the last side.
                                if (first == 1)
                                {
                                    bin.BlockChannelFirst();
                                }
                                else
                                {
                                    bin.BlockChannelLast();
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the state by applying all algorithm moves sequentially.
        /// </summary>
        /// <param name="r">The rack definition.</param>
        /// <param name="moves">The algorithm moves to apply.</param>
        /// <returns>True if all moves were applied successfully, false if any move failed.</returns>
        public bool ApplyState(Rack r, IEnumerable<AlgorithmMove> moves)
        {
            foreach (AlgorithmMove move in moves)
            {
                if (!ApplyState(r, move))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the state by applying an algorithm move, which will execute two commands:<br />
        /// Retrieve the container from the source bin position if it is from this rack;<br />
        /// Store the container at the destination bin position, if so configured and if it is to this rack.
        /// </summary>
        /// <param name="r">The rack definition.</param>
        /// <param name="move">The algorithm move to apply.</param>
        public bool ApplyState(Rack r, AlgorithmMove move)
        {
            Container c = null;

            // Retrieve the container.
            switch (move.TaskType)
            {
                // A load's source is a lift or rail with no bin, so nothing is removed for it.
                case TransportTaskType.Unload:
                case TransportTaskType.Reorganize:
                    {
                        // Without an element id the source is taken as a rail side; with one it is
                        // taken as a lift, and the rail carrying that lift picks the bin side.
                        c = string.IsNullOrEmpty(move.Source.ElementId) ?
                            GetContainer(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.RailId) :
                            GetContainerLift(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.ElementId);

                        // Remove the container.
                        if (string.IsNullOrEmpty(move.Source.ElementId) ?
                            Remove(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.RailId) :
                            RemoveLift(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.ElementId))
                        {
                            // All ok.
                            break;
                        }

                        // None ok.
                        return false;
                    }
                // A transfer is handled by both racks: the source rack only removes and then
                // returns true at the destination check, and the destination rack skips removal
                // and places the container carried by the move.
                case TransportTaskType.TransferBetweenRacks:
                    {
                        if (r.Id != move.Source.RackId)
                        {
                            // Not the source rack: nothing to remove.
                            break;
                        }

                        c = string.IsNullOrEmpty(move.Source.ElementId) ?
                            GetContainer(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.RailId) :
                            GetContainerLift(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.ElementId);

                        // Remove the container.
                        if (string.IsNullOrEmpty(move.Source.ElementId) ?
                            Remove(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.RailId) :
                            RemoveLift(r, move.Source.Level, move.Source.Span, move.Source.BlockId, move.Source.ElementId))
                        {
                            // All ok.
                            break;
                        }

                        // None ok.
                        return false;
                    }
            }

            // A copy is stored at the destination so the container removed from the source is not
            // shared with the new bin; with no container found at the source, the one carried by
            // the move is used.
            if (c != null)
            {
                c = c.CloneTyped();
            }
            else
            {
                c = move.Container;
            }

            // Add the container at the destination location.
            switch (move.TaskType)
            {
                // Unload has no case here, so an unload only removes the container.
                case TransportTaskType.Load:
                case TransportTaskType.Reorganize:
                    {
                        // The destination side is chosen by the source rail or lift id, not the
                        // destination's, so the container enters the bin from the side the
                        // carrying rail serves.
                        if (string.IsNullOrEmpty(move.Destination.ElementId) ?
                                Add(r, move.Destination.Level, move.Destination.Span, move.Destination.BlockId,
                                    c, move.Source.RailId) :
                                AddLift(r, move.Destination.Level, move.Destination.Span, move.Destination.BlockId,
                                    c, move.Source.ElementId))
                        {
                            // All ok.
                            break;
                        }

                        // None ok.
                        return false;
                    }
                case TransportTaskType.TransferBetweenRacks:
                    {
                        // Returning true here, not false, lets a list of moves continue when a
                        // transfer does not touch this rack.
                        if (r.Id != move.Destination.RackId)
                        {
                            // This is not our rack.
                            return true;
                        }

                        if (string.IsNullOrEmpty(move.Destination.ElementId) ?
                                Add(r, move.Destination.Level, move.Destination.Span, move.Destination.BlockId,
                                    c, move.Source.RailId) :
                                AddLift(r, move.Destination.Level, move.Destination.Span, move.Destination.BlockId,
                                    c, move.Source.ElementId))
                        {
                            // All ok.
                            break;
                        }

                        // None ok.
                        return false;
                    }
            }

            // The container was added.
            return true;
        }

        /// <summary>
        /// Adds a container at the provided hierarchy location <paramref name="b"/>, <paramref name="l"/> and
        /// <paramref name="p"/>.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="l">The rack level.</param>
        /// <param name="b">The rack span.</param>
        /// <param name="blockId">The block id.</param>
        /// <param name="container">The container description to be added.</param>
        /// <param name="p">The bin position.</param>
        /// <param name="tid">The task id.</param>
        /// <param name="allowOverflow">Allows overflow of depth</param>
        internal bool Add(Rack rd, int l, int b, string blockId, Container container, int p, Guid? tid = null,
            bool allowOverflow = false)
        {
            rd.ChainBlocksAndRails();

            // The container is placed at the exact position p, not at an end of the bin.
            return this[blockId, true][l, true][b, true].Add(container, p, allowOverflow);
        }

        /// <summary>
        /// Adds a container at the provided rail location <paramref name="railId"/>.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="l">The rack level.</param>
        /// <param name="b">The rack span.</param>
        /// <param name="blockId">The block id.</param>
        /// <param name="container">The container description to be added.</param>
        /// <param name="railId">The rail id.</param>
        /// <param name="tid">The task id.</param>
        /// <param name="allowOverflow">Allows overflow of depth</param>
        public bool Add(Rack rd, int l, int b, string blockId, Container container, string railId, Guid? tid = null, bool allowOverflow = false)
        {
            rd.ChainBlocksAndRails();

            var blc = rd[blockId];

            BinState bins = this[blc.Id, true][l, true][b, true];

            if (blc.LowRail != null && blc.LowRail.Id == railId)
            {
                return bins.AddFirst(container, allowOverflow);
            }
            else if (blc.HighRail != null && blc.HighRail.Id == railId)
            {
                return bins.AddLast(container, allowOverflow);
            }
            return false;
        }

        /// <summary>
        /// Blocks the channel which is required from the given direction.<br />
        /// The most common case is the block representing a built in second retrieval channel. Even if a container is stored at position 3, a position of 1 can be blocked, so position 4 is not able to be stocked before that.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="l">The rack level.</param>
        /// <param name="b">The rack span.</param>
        /// <param name="blockId">The block id.</param>
        /// <param name="railId">The rail id.</param>
        public bool BlockChannel(Rack rd, int l, int b, string blockId, string railId)
        {
            rd.ChainBlocksAndRails();

            var blc = rd[blockId];

            BinState bins = this[blc.Id, true][l, true][b, true];

            // The channel is blocked on the side the rail serves; a rail serving neither side
            // blocks nothing.
            if (blc.LowRail != null && blc.LowRail.Id == railId)
            {
                return bins.BlockChannelFirst();
            }
            else if (blc.HighRail != null && blc.HighRail.Id == railId)
            {
                return bins.BlockChannelLast();
            }

            return false;
        }

        /// <summary>
        /// Removes a container at the provided hierarchy location <paramref name="b"/>, <paramref name="l"/> and <paramref name="p"/>.
        /// </summary>
        /// <param name="l">The rack level.</param>
        /// <param name="b">The rack bin.</param>
        /// <param name="blockId">The block id.</param>
        /// <param name="p">The bin position.</param>
        /// <param name="tid">The task id.</param>
        public bool Remove(int l, int b, string blockId, int p, Guid? tid = null)
        {
            // No rack definition is needed here because the position is given directly.
            return this[blockId, true][l, true][b, true].Remove(p);
        }

        /// <summary>
        /// Removes a container at the given <see cref="Address"/>.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="address">The address.</param>
        /// <param name="tid">The task id.</param>
        public bool Remove(Rack rd, Address address, Guid? tid = null)
        {
            if (rd.Id != address.RackId)
            {
                throw new ArgumentException("Rack id mismatch.");
            }

            rd.ChainBlocksAndRails();

            var blc = rd[address.BlockId];

            BinState bins = this[blc.Id, true][address.Level, true][address.Span, true];

            // The rail picks which end is removed, first for the low rail, last for the high rail.
            if (blc.LowRail != null && blc.LowRail.Id == address.RailId)
            {
                return bins.RemoveFirst();
            }
            else if (blc.HighRail != null && blc.HighRail.Id == address.RailId)
            {
                return bins.RemoveLast();
            }
            return false;
        }

        /// <summary>
        /// Gets the available content from this state.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="railId">The rail id.</param>
        /// <returns>The content available.</returns>
        public RackContent[] GetAvailableContent(Rack rd, string railId = null)
        {
            // Only containers reachable from a usable side, and from the given rail when one is
            // given, are returned.
            return GetContent(rd, railId).Where(x => x.Available).ToArray();
        }

        /// <summary>
        /// Compare with another rack state.
        /// </summary>
        /// <param name="rd">The rack definition.</param>
        /// <param name="old">The rack state to be compared with.</param>
        /// <param name="includeAvailable">Whether a change in availability counts as a difference.</param>
        public RackContent[] Diff(Rack rd, RackState old, bool includeAvailable = true)
        {
            // A removed container is reported as its old spot with no id and Available false, so
            // callers can tell an emptied position from a changed one.
            static RackContent NotFound(RackContent c)
            {
                return new RackContent() { RackId = c.RackId, BlockId = c.BlockId, Level = c.Level, Span = c.Span, Position = c.Position, Available = false };
            }

            // A missing state or one for another rack gives no differences rather than treating
            // every container as new.
            if (old == null || Id != old.Id)
            {
                return [];
            }

            var c1 = GetContent(rd);
            var c2 = old.GetContent(rd);

            // Keys join rack, block, level, span and position, so two entries at the same spot
            // make ToDictionary throw; each state must hold at most one container per position.
            var dict1 = c1.ToDictionary(x => $"{x.RackId}-{x.BlockId}-{x.Level}-{x.Span}-{x.Position}");
            var dict2 = c2.ToDictionary(x => $"{x.RackId}-{x.BlockId}-{x.Level}-{x.Span}-{x.Position}");
            var diff = new List<RackContent>();

            // The union of keys covers spots filled only now, spots filled only before and spots
            // filled in both, so additions, removals and changes are all found in one pass.
            foreach (var key in dict1.Keys.Union(dict2.Keys))
            {
                dict1.TryGetValue(key, out var item1);
                dict2.TryGetValue(key, out var item2);

                // Only the first differing field adds the entry, so each spot appears at most once
                // in the result.
                if (item1 != null && item2 == null)
                {
                    // New item added
                    diff.Add(item1);
                }
                else if (item1 == null && item2 != null)
                {
                    // Item removed, null means position is empty.
                    diff.Add(NotFound(item2));
                }
                else if (item1 != null)
                {
                    // Different ids.
                    if (item1.Id != item2.Id) diff.Add(item1);

                    // Different External Code.
                    else if ((item1.Code ?? string.Empty) != (item2.Code ?? string.Empty)) diff.Add(item1);
                    else if ((item1.Data ?? string.Empty) != (item2.Data ?? string.Empty)) diff.Add(item1);
                    else if ((item1.Description ?? string.Empty) != (item2.Description ?? string.Empty)) diff.Add(item1);
                    else if ((item1.Type ?? string.Empty) != (item2.Type ?? string.Empty)) diff.Add(item1);

                    // Changed available without any other difference in id or position, this means a container got stuck or proceeded.
                    else if (includeAvailable && item1.Available != item2.Available) diff.Add(item1);
                }
            }

            return [.. diff];
        }

        #endregion

        /// <summary>
        /// Tries to create a rack state from the rack definition and a list of content.
        /// </summary>
        /// <param name="rack">The rack definition to which these containers belong.</param>
        /// <param name="content">The list of containers to stock in the state.</param>
        /// <param name="state">The state to create.</param>
        /// <param name="reblock">Reblock after completing adding.</param>
        /// <returns>Whether the state has been created with success or not.</returns>
        public static bool TryCreateFromRackContent(Rack rack, IEnumerable<RackContent> content, out RackState state, bool reblock = true)
        {
            // CreateEmpty returns null for a null rack, so ApplyState would throw here on a null
            // rack.
            state = CreateEmpty(rack);
            // On false the out state is still set, holding every container added before the
            // failing one.
            return state.ApplyState(rack, content, reblock);
        }
    }
}

/*
 * Models a rack snapshot as blocks of numbered levels, levels of bins found by span, and bins of
 * containers at numbered positions, and each level of this tree clones its children one by one.
 * Most logic sits in the bin. Its working depth comes from the type of its first container. Adds
 * at either end pick the next position from the occupied ones, lift any blocker entries that pad
 * the bin to that depth, then pad the same side again. Removals discard blockers met on the way,
 * empty a bin left holding only blockers and recompute the depth.
 */
using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Structure;
using SymeRo.AutoMAG.API.Types.Transport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SymeRo.AutoMAG.API.Attributes;
using System.Runtime.Serialization;
using System.Diagnostics;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types
{
    /// <summary>
    /// Contains information about a bin on a VSR at some point in time.
    /// </summary>
    [DataContract, DebuggerDisplay("Span: {Span}; Depth: {CurrentDepth};")]
    public class BinState : ICloneable<BinState>
    {

        // method, because we can't change an automatic property to a function or similar required by the interface
        public BinState CloneTyped() { return (this as System.ICloneable).Clone() as BinState; }

        #region ICloneable implementations
        /// <summary>
        /// A null Containers or Depths stays null in the copy rather than becoming empty;
        /// containers are cloned one by one, so positions can be changed on the clone without
        /// touching this bin.
        /// </summary>
        object ICloneable.Clone() => new BinState()
        {
            Span = this.Span,
            CurrentDepth = this.CurrentDepth,
            Containers = Containers?.Select(x => x.CloneTyped()).ToList(),
            DefaultDepth = this.DefaultDepth,
            Depths = this.Depths?.Select(x => x.CloneTyped()).ToArray()
        };
        #endregion ICloneable implementations

        /// <summary>
        /// Span of the bin.
        /// </summary>
        [JsonMember(Name = "s"), DataMember]
        public int Span { get; set; }

        /// <summary>
        /// Current set depth value.
        /// </summary>
        [JsonMember(Name = "cd"), DataMember]
        public int CurrentDepth { get; set; }

        /// <summary>
        /// Depth of the bin.
        /// </summary>
        [JsonMember(Name = "dd"), DataMember]
        public int DefaultDepth { get; set; }

        /// <summary>
        /// Containers at bin.
        /// </summary>
        [JsonMember(Name = "c"), DataMember]
        public List<Container> Containers { get; set; }

        /// <summary>
        /// Differing bin depth by container.
        /// </summary>
        [JsonMember(Name = "bds"), DataMember]
        public BinDepth[] Depths { get; set; }

        public BinState()
        {
            // Starts with an empty list so a new bin can take containers at once; the null checks
            // in other members cover a list that is later set to null.
            this.Containers = new List<Container>();
        }

        /// <summary>
        /// Maximum depth for the bin.
        /// </summary>
        [JsonIgnore]
        public virtual int MaxDepth => Math.Max(this.Depths?.Max(x => x.Depth) ?? 0, this.DefaultDepth);

        [JsonIgnore]
        public Container this[int p]
        {
            // Returns null when the position is empty. Throws if two containers share the
            // position, so Add checks for occupancy first.
            get => Containers.SingleOrDefault(c => c.Position == p);
        }

        /// <summary>
        /// Amount of free slots.
        /// </summary>
        [JsonIgnore]
        public virtual int Free
        {
            get
            {
                // Reading Free changes state: it zeroes and recomputes CurrentDepth from the first
                // container in list order, so an empty bin ends with CurrentDepth 0.
                SetCurrentDepth();
                // Blockers count as containers here. Example: a depth of 3 for the first
                // container's type and two entries give Free 1, while an empty bin falls through
                // and reports MaxDepth, such as 5 when DefaultDepth is 5 and no type depth is
                // larger.
                if (CurrentDepth > 0)
                    return CurrentDepth - Containers.Count;
                return MaxDepth;
            }
        }

        /// <summary>
        /// Checks if bin is empty.
        /// </summary>
        [JsonIgnore]
        public virtual bool IsEmpty
        {
            get
            {
                // Blocker entries count as content, so a bin holding only blockers reads as not
                // empty until a removal purges them.
                return !(Containers?.Any() ?? false);
            }
        }

        /// <summary>
        /// Checks of bin is full.
        /// </summary>
        [JsonIgnore]
        public virtual bool IsFull
        {
            get
            {
                // Unlike Free, this uses the stored CurrentDepth without recomputing it and falls
                // back to MaxDepth when no depth is set. The count includes blockers, so a padded
                // bin is full. Example: depth 4 with two containers and two blockers is full.
                return (Containers?.Count() ?? 0) >= (CurrentDepth > 0 ? CurrentDepth : MaxDepth);
            }
        }

        /// <summary>
        /// Set the correct depth.
        /// </summary>
        private void SetCurrentDepth(Container container = null)
        {
            // Repairs a null list first, because every branch below counts or scans Containers.
            if (this.Containers == null)
                this.Containers = new List<Container>();

            // With no incoming container the depth is rebuilt from scratch, using the first
            // container in list order rather than the one at the lowest position.
            if (container == null)
            {
                // Zeroing forces the lookup below to run; if the bin is empty the depth stays 0,
                // which the other members read as no working depth.
                CurrentDepth = 0;
                container = this.Containers.FirstOrDefault();
            }

            // When a container is passed into an occupied bin that already has a depth, that depth
            // is kept, so a new container's type never changes the depth of an occupied bin; only
            // an empty bin or an unset depth takes the incoming container's depth.
            if (CurrentDepth == 0 || Containers.Count == 0)
            {
                if (container != null)
                {
                    if (Depths != null)
                    {
                        // The first Depths entry whose ContainerType equals the container's Type
                        // wins, and a type with no entry, or a bin with no Depths, gets
                        // DefaultDepth. Example: Depths {X: 3} with DefaultDepth 5 gives 3 for
                        // type X and 5 for type Y.
                        var cd = Depths.FirstOrDefault(x => x.ContainerType == container.Type);
                        if (cd != null)
                            CurrentDepth = cd.Depth;
                        else
                            CurrentDepth = DefaultDepth;
                    }
                    else
                        CurrentDepth = DefaultDepth;

                }
            }

        }

        /// <summary>
        /// First container by position.
        /// </summary>
        /// <param name="blocked">Include blocking containers.</param>
        /// <returns></returns>
        public Container FirstContainer(bool blocked = false)
        {
            // Repairs a null list so that callers get null for an empty bin instead of an
            // exception.
            if (this.Containers == null)
                this.Containers = new List<Container>();

            if (!this.Containers.Any())
                return null;

            // The lowest position counts as first; null entries are skipped, and blockers are
            // skipped unless blocked is true, so with blocked false a bin holding only blockers
            // yields null.
            foreach (var c in this.Containers.OrderBy(x=> x.Position))
            {
                if (c == null)
                    continue;

                if (blocked || c.Id != Container.BLOCKER)
                    return c;
            }
            return null;
        }

        public Container LastContainer(bool blocked = false)
        {
            if (Containers == null) Containers = new System.Collections.Generic.List<Container>();

            if (!Containers.Any()) return null;

            foreach (var container in Containers.OrderByDescending(x => x.Position))
            {
                if (container != null && (blocked || container.Id != Container.BLOCKER)) return container;
            }

            return null;
        }

        /// <summary>
        /// Add a container to specified position in the bin.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="position"></param>
        /// <exception cref="AutoMAGException">Thrown if the bin does not have the capacity, and allowOverflow has not been set.</exception>
        /// <param name="allowOverflow"></param>
        /// <returns></returns>
        public bool Add(Container container, int position, bool allowOverflow = false)
        {
            // Takes its depth from this container only if the bin has no depth yet, so the limit
            // checked next is the bin's established depth.
            SetCurrentDepth(container);
            // Blocker entries count toward the limit, so a padded bin rejects Add even though it
            // has no real container in those slots; allowOverflow skips this count check but never
            // the occupied-position check below.
            if (Containers.Count >= CurrentDepth && !allowOverflow)
                throw new AutoMAGException($"Bin is full at span {Span}.");
            // A taken position is always an error, even if a blocker holds it. The position is not
            // checked against the depth, so values outside 1..CurrentDepth are accepted, and
            // SingleOrDefault throws if two entries already share the position.
            if (this[position] != null)
                throw new AutoMAGException($"There is something in stock at position {position} in span {Span}.");

            // The caller's container object is stored, not a copy, and its Position is
            // overwritten.
            container.Position = position;
            this.Containers.Add(container);
            return true;
        }

        public bool AddFirst(Container container, bool allowOverflow = false)
        {
            bool withinDepth = true;
            SetCurrentDepth(container);

            Int32 unblocked = 0;
            if (Containers.Count >= CurrentDepth)
            {
                // If a blocker padding is in the way, it is lifted first to see whether a real
                // slot frees up. The same kind of padding is put back at the end.
                if (IsBlocked()) unblocked = UnblockChannel();
                if (Containers.Count >= CurrentDepth)
                {
                    if (!allowOverflow) throw new AutoMAGException("Bin is full.");
                    withinDepth = false;
                }
            }

            // The new container goes in front of the lowest occupied position. In an empty bin it
            // goes at CurrentDepth. Example: occupied positions 3 and 4 give position 2.
            // Containers with an empty Id are ignored.
            Int32 position = Containers.Any(x => !string.IsNullOrEmpty(x.Id)) ? Containers.Where(x => !string.IsNullOrEmpty(x.Id)).Min(x => x.Position) - 1 : CurrentDepth;
            // Position 0 or below means the front is exhausted. With allowOverflow the container
            // is still stored there, and false is returned as AddLast does.
            if (position <= 0)
            {
                if (!allowOverflow) throw new AutoMAGException("Bin overflow.");
                withinDepth = false;
            }

            container.Position = position;
            Containers.Add(container);

            // 1 means blockers were trailing at the high end and are put back there. 2 means they
            // were at the low end.
            if (unblocked == 1) BlockChannelFirst();
            else if (unblocked == 2) BlockChannelLast();

            return withinDepth;
        }

        /// <summary>
        /// Add to the last position.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="allowOverflow"></param>
        /// <returns></returns>
        public bool AddLast(Container container, bool allowOverflow = false)
        {
            var withinDepth = true;
            var unblocked = 0;
            // Same depth and full-bin handling as AddFirst: blockers are lifted only when the
            // count has reached the depth, and a bin that stays full throws unless allowOverflow.
            SetCurrentDepth(container);
            //check conditions
            if (Containers.Count >= CurrentDepth)
            {
                //check blocks
                if (IsBlocked())
                    unblocked = UnblockChannel();
                //check remains
                if (Containers.Count >= CurrentDepth)
                {
                    //throw?
                    if (!allowOverflow)
                        throw new AutoMAGException("Bin is full.");
                    //is overflow
                    withinDepth = false;
                }
            }

            //calculate code location
            var p = Containers.Any(x => !string.IsNullOrEmpty(x.Id)) ? (Containers.Where(x => !string.IsNullOrEmpty(x.Id)).Max(x => x.Position)) + 1 : 1;
            // The last end fills upward: one above the highest position among entries with a
            // non-empty Id, blockers included, or 1 for a bin with none. Example: depth 4 with
            // containers at 1 and 2 gives 3; a result above CurrentDepth throws, or with
            // allowOverflow is stored and makes the method return false.
            if(p > CurrentDepth)
            {
                if (!allowOverflow)
                    throw new AutoMAGException("Bin overflow.");

                withinDepth = false;
            }

            //set position
            container.Position = p;
            // Padding again can move the new container. Example: depth 4 padded on the low side
            // has blockers at 1 and 2 and containers at 3 and 4; unblocking moves the containers
            // to 1 and 2, the new one goes to 3, and BlockChannelLast then moves them to 2, 3 and
            // 4 with a blocker at 1.
            this.Containers.Add(container);

            // re-block
            if (unblocked == 1)
                BlockChannelFirst();
            else if (unblocked == 2)
                BlockChannelLast();

            //all set
            return withinDepth;
        }


        /// <summary>
        /// Removes any existing blocker.
        /// </summary>
        /// <returns>0 for none, 1 for top, 2 for bottom</returns>
        internal int UnblockChannel()
        {
            // An empty bin has nothing to lift, and 0 tells the add methods to skip padding again.
            if (Containers.Count == 0)
                return 0;
            // A blocker at the highest position is the layout BlockChannelFirst leaves, so it is
            // undone with UnblockChannelFirst and reported as 1; only the two extreme entries are
            // inspected.
            if (Containers.OrderByDescending(x => x.Position).FirstOrDefault()?.Id == Container.BLOCKER)
                return UnblockChannelFirst() ? 1 : 0;
            // A blocker at the lowest position is the layout BlockChannelLast leaves and is
            // reported as 2.
            if (Containers.OrderBy(x => x.Position).FirstOrDefault()?.Id == Container.BLOCKER)
                return UnblockChannelLast() ? 2 : 0;
            return 0;
        }

        /// <summary>
        /// Blocks the first channel.
        /// </summary>
        /// <returns></returns>
        public bool BlockChannelFirst()
        {
            //assumptions
            if(CurrentDepth <= Containers.Count || Containers.Count == 0)
                return false;

            //reset positions
            var p = 1;
            // An empty, full or overflowing bin is left alone and false returned. Otherwise the
            // containers are renumbered 1..n in position order, closing any gaps, so all the free
            // slots end up at the high end.
            foreach (var c in Containers.OrderBy(x => x.Position).ToList())
                    c.Position = p++;

            //fill in
            bool was = false;
            // Blocker entries take positions n+1 upward until the count reaches CurrentDepth.
            // Example: depth 5 with containers at 4 and 5 leaves the containers at 1 and 2 and
            // blockers at 3, 4 and 5.
            while (CurrentDepth != Containers.Count)
            {
                Containers.Add(new Container()
                {
                    Position = p++,
                    Id = Container.BLOCKER
                });
                was = true;
            }
            // True only when at least one blocker was added.
            return was;
        }

        /// <summary>
        /// Unblocks the first channel.
        /// </summary>
        /// <returns></returns>
        internal bool UnblockChannelFirst()
        {
            //assumptions
            if (Containers.Count == 0)
                return false;

            //reset positions
            if (Containers.RemoveAll(x => x.Id == Container.BLOCKER) == 0)
                return false;

            //refit
            var p = CurrentDepth;
            // Every blocker is removed first, returning false if there were none. The remaining
            // containers are then packed against CurrentDepth in their current order, which undoes
            // BlockChannelFirst. Example: depth 5 with containers at 1 and 2 moves them to 4 and
            // 5.
            foreach (var c in Containers.OrderByDescending(x => x.Position).ToList())
                c.Position = p--;
            return true;
        }

        public bool BlockChannelLast()
        {
            if (CurrentDepth <= Containers.Count || Containers.Count == 0) return false;

            Int32 position = CurrentDepth; // last container
            // Real containers are packed against CurrentDepth, and blockers count down from just
            // below the first of them. Example: depth 4 with 2 pallets gives pallets at 4 and 3,
            // blockers at 2 and 1.
            foreach (var container in Containers.OrderByDescending(x => x.Position).ToList()) container.Position = position--;

            bool ret = false;
            while (CurrentDepth != Containers.Count)
            {
                Containers.Add(new Container { Position = position--, Id = Container.BLOCKER });
                ret = true;
            }

            return ret;
        }

        internal bool UnblockChannelLast()
        {
            if (Containers.Count == 0) return false;
            // Removing the blockers repacks the remaining containers to 1..n, which mirrors
            // BlockChannelLast.
            if (Containers.RemoveAll(x => x.Id == Container.BLOCKER) == 0) return false;

            Int32 position = 1;
            foreach (var container in Containers.OrderBy(x => x.Position).ToList()) container.Position = position++;

            return true;
        }

        /// <summary>
        /// Removes a container from the given position.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool Remove(int position)
        {
            // Looks up the exact position, blockers included, so a single blocker can be removed
            // this way; SingleOrDefault throws if two entries share the position.
            var c = this[position];
            if (c == null)
                return false;
            Containers.Remove(c);
            // If only blockers remain they are cleared, and the depth is then recomputed from the
            // first remaining container, dropping to 0 for an empty bin.
            PurgeIfBlocked();
            SetCurrentDepth();
            return true;
        }

        /// <summary>
        /// Removes the first container.
        /// </summary>
        /// <returns></returns>
        public bool RemoveFirst()
        {
            // Starts at the lowest position with blockers included, because a blocker there has to
            // come off before the real container behind it.
            var c = FirstContainer(true);
            if (c == null)
                return false;

            // Each blocker met at the front is discarded; if nothing but blockers was left, all of
            // them are removed and false is returned.
            while (c.Id == Container.BLOCKER)
            {
                Containers.Remove(c);
                c = FirstContainer(true);
                if (c == null)
                    return false;
            }
            // Only one real container is removed per call, followed by the same clean-up as
            // Remove.
            Containers.Remove(c);
            PurgeIfBlocked();
            SetCurrentDepth();
            return true;
        }

        public bool RemoveLast()
        {
            Container container = LastContainer(true);
            if (container == null) return false;
            while (container.Id == Container.BLOCKER)
            {
                Containers.Remove(container);
                container = LastContainer(true);
                if (container == null) return false;
            }

            Containers.Remove(container);
            PurgeIfBlocked();
            SetCurrentDepth();
            return true;
        }

        /// <summary>
        /// Removes container entries if bin is only blocked.
        /// </summary>
        private void PurgeIfBlocked()
        {
            if (Containers != null)
            {
                // A bin of only blockers holds nothing real, so it is emptied; on an empty list
                // All returns true and Clear changes nothing.
                if (Containers.All(x => x.Id == Container.BLOCKER))
                    Containers.Clear();
            }
        }

        /// <summary>
        /// Check if bin is mixed.
        /// </summary>
        /// <returns></returns>
        public bool IsMixed()
        {
            // Mixing is judged by container Id, not by Type; a null or empty list is never mixed.
            if (this.Containers == null || !this.Containers.Any())
                return false;

            // One distinct Id, as in several entries with the same Id or only blockers, is not
            // mixed.
            if (this.Containers.Select(x => x.Id).Distinct().Count() <= 1)
                return false;

            if (this.Containers.Select(x => x.Id).Distinct().Count() > 1)
            {
                if(this.Containers.Select(x => x.Id).Distinct().Count() == 2)
                {
                    // Two distinct Ids where one is the blocker mean one real Id plus padding,
                    // which is not mixed. Example: {"A", "A", BLOCKER} gives false, while {"A",
                    // "B"} and {"A", "B", BLOCKER} give true.
                    if (Containers.Any(x => x.Id == Container.BLOCKER))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Check if bin is blocked.
        /// </summary>
        /// <returns></returns>
        public bool IsBlocked()
        {
            // A null or empty bin is never blocked.
            if (this.Containers == null || !this.Containers.Any())
                return false;

            if (!this.Containers.Any(x => x.Id == Container.BLOCKER))
            {
                // Without blocker entries a bin still counts as blocked when it holds more
                // containers than its depth, which is CurrentDepth or MaxDepth if none is set.
                // Example: depth 3 with 4 containers, as an overflowing add can leave it, is
                // blocked.
                return Containers?.Count() > (CurrentDepth > 0 ? CurrentDepth : MaxDepth);
            }

            // Any blocker entry at all marks the bin as blocked.
            return true;
        }

        /// <summary>
        /// Checks if first position fits.
        /// </summary>
        /// <returns></returns>
        internal bool CanStoreAtFirst(Container c) => CanStoreAt(c, 1);
        internal bool CanStoreAtLast(Container c)
        {
            // This checks the slot at CurrentDepth. When the depth is 0, the check in CanStoreAt
            // returns true first.
            return CanStoreAt(c, CurrentDepth);
        }

        /// <summary>
        /// Checks if the position fits.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool CanStoreAt(Container c, int p)
        {
            // With no working depth set, any container is accepted at any position.
            if (CurrentDepth == 0)
                return true;

            // The slot must be empty or hold an entry with an empty Id; a real container or a
            // blocker there refuses it.
            if (this[p] == null || string.IsNullOrEmpty(this[p].Id))
            {
                // Type compatibility is checked against the first container in list order, and an
                // empty bin or a null candidate always passes.
                var fc = this.Containers.FirstOrDefault();
                if (fc == null)
                    return true;

                if (c == null)
                    return true;

                // Ordinal string comparison of Type, so a null Type only matches another null.
                return fc.Type == c.Type;
            }
            return false;
        }
    }
}

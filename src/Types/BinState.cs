using System;
using System.Linq;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types.Structure;

namespace SymeRo.AutoMAG.API.Types
{
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("Span: {Span}; Depth: {CurrentDepth};")]
    public class BinState : Interfaces.ICloneable<BinState>, System.ICloneable
    {
        [JsonMember(Name = "s")]
        [DataMember]
        public int Span { get; set; }
        [JsonMember(Name = "cd")]
        [DataMember]
        public int CurrentDepth { get; set; }
        [JsonMember(Name = "dd")]
        [DataMember]
        public int DefaultDepth { get; set; }
        [JsonMember(Name = "c")]
        [DataMember]
        public System.Collections.Generic.List<Container> Containers { get; set; }
        [JsonMember(Name = "bds")]
        [DataMember]
        public BinDepth[] Depths { get; set; }

        public BinState()
        {
            Containers = new System.Collections.Generic.List<Container>();
        }

        [JsonIgnore]
        public virtual int MaxDepth => Math.Max(Depths?.Max(x => x.Depth) ?? 0, DefaultDepth);

        [JsonIgnore]
        public Container this[int p]
        {
            // Returns null when the position is empty. Throws if two containers share the
            // position, so Add checks for occupancy first.
            get => Containers.SingleOrDefault(c => c.Position == p);
        }

        [JsonIgnore]
        public virtual int Free
        {
            get
            {
                // Free recomputes CurrentDepth from the first container, so reading it can change
                // state. On an empty bin CurrentDepth becomes 0 and the result is MaxDepth.
                SetCurrentDepth();
                if (CurrentDepth > 0)
                    return CurrentDepth - Containers.Count;

                return MaxDepth;
            }
        }

        [JsonIgnore]
        public virtual bool IsEmpty => !Containers?.Any() ?? true;
        [JsonIgnore]
        public virtual bool IsFull => (Containers?.Count() ?? 0) >= (CurrentDepth > 0 ? CurrentDepth : MaxDepth);

        /// <summary>
        /// Called without a container, this resets the depth and derives it again from the first
        /// stored container. Called with a container, the depth is only set when it is 0 or the bin
        /// is empty. The depth comes from the Depths entry for that container's Type, otherwise
        /// from DefaultDepth. An empty bin with no container keeps depth 0.
        /// </summary>
        private void SetCurrentDepth(Container container = null)
        {
            if (Containers == null) Containers = new System.Collections.Generic.List<Container>();

            if (container == null)
            {
                CurrentDepth = 0;
                container = Containers.FirstOrDefault();
            }

            if (CurrentDepth == 0 || Containers.Count == 0)
            {
                if (container != null)
                {
                    if (Depths != null)
                    {
                        var bd = Depths.FirstOrDefault(x => x.ContainerType == container.Type);
                        if (bd != null)
                        {
                            CurrentDepth = bd.Depth;
                            return;
                        }
                    }
                    CurrentDepth = DefaultDepth;
                }
            }
        }

        public Container FirstContainer(bool blocked = false)
        {
            if (Containers == null) Containers = new System.Collections.Generic.List<Container>();

            if (!Containers.Any()) return null;

            foreach (var container in Containers.OrderBy(x => x.Position))
            {
                // Blocker markers are skipped unless blocked is true, so the result can be null
                // even when the list is not empty.
                if (container != null && (blocked || container.Id != Container.BLOCKER)) return container;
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

        public bool Add(Container container, Int32 position, bool allowOverflow = false)
        {
            SetCurrentDepth(container);

            // Capacity follows the type of the incoming container when the bin is empty. Otherwise
            // it follows the depth already set.
            if (Containers.Count >= CurrentDepth && !allowOverflow)
                throw new Exceptions.AutoMAGException($"Bin is full at span {Span}.");

            if (this[position] != null)
                throw new Exceptions.AutoMAGException($"There is something in stock at position {position} in span {Span}.");

            container.Position = position;
            Containers.Add(container);
            return true;
        }

        public bool AddFirst(Container container, bool allowOverflow = false)
        {
            bool someBedOpened = true;
            SetCurrentDepth(container);

            Int32 unblocked = 0;
            if (Containers.Count >= CurrentDepth)
            {
                // If a blocker padding is in the way, it is lifted first to see whether a real
                // slot frees up. The same kind of padding is put back at the end.
                if (IsBlocked()) unblocked = UnblockChannel();
                if (Containers.Count >= CurrentDepth)
                {
                    if (!allowOverflow) throw new Exceptions.AutoMAGException("Bin is full.");
                    someBedOpened = false;
                }
            }

            // The new container goes in front of the lowest occupied position. In an empty bin it
            // goes at CurrentDepth. Example: occupied positions 3 and 4 give position 2.
            // Containers with an empty Id are ignored.
            Int32 position = Containers.Any(x => !string.IsNullOrEmpty(x.Id)) ? Containers.Where(x => !string.IsNullOrEmpty(x.Id)).Min(x => x.Position) - 1 : CurrentDepth;
            // Position 0 or below means the front is exhausted. With allowOverflow the container
            // is still stored there, and someBedOpened stays true.
            if (position <= 0)
            {
                if (!allowOverflow) throw new Exceptions.AutoMAGException("Bin overflow.");
            }

            container.Position = position;
            Containers.Add(container);

            // 1 means blockers were trailing at the high end and are put back there. 2 means they
            // were at the low end.
            if (unblocked == 1) BlockChannelFirst();
            else if (unblocked == 2) BlockChannelLast();

            return someBedOpened;
        }

        public bool AddLast(Container container, bool allowOverflow = false)
        {
            bool someBedOpened = true;
            SetCurrentDepth(container);

            Int32 unblocked = 0;
            if (Containers.Count >= CurrentDepth)
            {
                if (IsBlocked()) unblocked = UnblockChannel();
                if (Containers.Count >= CurrentDepth)
                {
                    if (!allowOverflow) throw new Exceptions.AutoMAGException("Bin is full.");
                    someBedOpened = false;
                }
            }

            // The new container goes behind the highest occupied position. In an empty bin it goes
            // at 1. Example: occupied positions 1 and 2 give position 3.
            Int32 position = Containers.Any(x => !string.IsNullOrEmpty(x.Id)) ? Containers.Where(x => !string.IsNullOrEmpty(x.Id)).Max(x => x.Position) + 1 : 1;
            if (position > CurrentDepth)
            {
                if (!allowOverflow) throw new Exceptions.AutoMAGException("Bin overflow.");
                someBedOpened = false;
            }

            container.Position = position;
            Containers.Add(container);

            if (unblocked == 1) BlockChannelFirst();
            else if (unblocked == 2) BlockChannelLast();

            return someBedOpened;
        }

        /// <summary>
        /// Returns 1 if a blocker sat at the highest position, 2 if at the lowest, and 0 if none
        /// was removed. Callers use this code to re-block on the same side.
        /// </summary>
        internal int UnblockChannel()
        {
            if (Containers.Count == 0) return 0;
            if ((Containers.OrderByDescending(x => x.Position)?.FirstOrDefault()?.Id ?? string.Empty) == Container.BLOCKER)
            {
                return UnblockChannelFirst() ? 1 : 0;
            }
            else if ((Containers.OrderBy(x => x.Position)?.FirstOrDefault()?.Id ?? string.Empty) == Container.BLOCKER)
            {
                return UnblockChannelLast() ? 2 : 0;
            }
            return 0;
        }

        public bool BlockChannelFirst()
        {
            // Nothing is padded when the bin is already exactly at depth, or when it is empty.
            if (CurrentDepth == Containers.Count || Containers.Count == 0) return false;

            Int32 position = 1; // first container
            // Real containers are packed to 1..n. Blockers then fill n+1..CurrentDepth. Example:
            // depth 4 with 2 pallets puts blockers at 3 and 4.
            foreach (var container in Containers.OrderBy(x => x.Position).ToList()) container.Position = position++;

            bool ret = false;
            // If the count already exceeds CurrentDepth, this loop never ends.
            while (CurrentDepth != Containers.Count)
            {
                Containers.Add(new Container { Position = position++, Id = Container.BLOCKER });
                ret = true;
            }

            return ret;
        }

        internal bool UnblockChannelFirst()
        {
            if (Containers.Count == 0) return false;
            // All blockers are removed. The rest are then packed against CurrentDepth from the
            // high end, which mirrors BlockChannelFirst.
            if (Containers.RemoveAll(x => x.Id == Container.BLOCKER) == 0) return false;

            Int32 position = CurrentDepth; // last container
            foreach (var container in Containers.OrderByDescending(x => x.Position).ToList()) container.Position = position--;

            return true;
        }

        public bool BlockChannelLast()
        {
            if (CurrentDepth == Containers.Count || Containers.Count == 0) return false;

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

        public bool Remove(Int32 position)
        {
            var container = this[position];
            if (container == null) return false;

            Containers.Remove(container);
            // If only blockers are left, they are cleared. The depth is then derived again from
            // the remaining first container, or reset to 0.
            PurgeIfBlocked();
            SetCurrentDepth();
            return true;
        }

        public bool RemoveFirst()
        {
            Container container = FirstContainer(true);
            if (container == null) return false;
            // Blockers at this end are discarded until a real container is reached. If only
            // blockers were present, they are all gone and the result is false.
            while (container.Id == Container.BLOCKER)
            {
                Containers.Remove(container);
                container = FirstContainer(true);
                if (container == null) return false;
            }

            Containers.Remove(container);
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

        private void PurgeIfBlocked()
        {
            // A bin holding only blocker markers is treated as empty.
            if (Containers != null && Containers.All(x => x.Id == Container.BLOCKER))
            {
                Containers.Clear();
            }
        }

        public bool IsMixed()
        {
            if (Containers == null || !Containers.Any()) return false;

            // A bin with one distinct Id is not mixed, and neither is one with only blockers. Any
            // blocker present also makes the result false, even with several Ids.
            if (Containers.Select(x => x.Id).Distinct().Count() <= 1) return false;

            if (Containers.Select(x => x.Id).Distinct().Count() > 1)
            {
                if (Containers.Any(x => x.Id == Container.BLOCKER)) return false;
            }

            return true;
        }

        public bool IsBlocked()
        {
            if (Containers == null || !Containers.Any()) return false;

            if (!Containers.Any(x => x.Id == Container.BLOCKER))
            {
                // With no blockers, a bin counts as blocked only when it holds more containers
                // than its capacity, which can happen after an overflow add.
                return Containers?.Count() > (CurrentDepth > 0 ? CurrentDepth : MaxDepth);
            }

            return true;
        }

        internal bool CanStoreAtFirst(Container c)
        {
            return CanStoreAt(c, 1);
        }
        internal bool CanStoreAtLast(Container c)
        {
            // This checks the slot at CurrentDepth. When the depth is 0, the check in CanStoreAt
            // returns true first.
            return CanStoreAt(c, CurrentDepth);
        }
        private bool CanStoreAt(Container c, Int32 p)
        {
            // Depth 0 means no type has been fixed yet, so anything fits.
            if (CurrentDepth == 0) return true;
            // The slot must be free or hold an entry with an empty Id. The incoming type must also
            // match the first stored container; a null candidate is accepted.
            if (this[p] == null || string.IsNullOrEmpty(this[p].Id))
            {
                var occupant = Containers.FirstOrDefault();
                if (occupant == null) return true;
                if (c == null) return true;
                return occupant.Type == c.Type;
            }
            return false;
        }

        object System.ICloneable.Clone()
        {
            return new BinState()
            {
                Span = Span,
                CurrentDepth = CurrentDepth,
                DefaultDepth = DefaultDepth,
                Containers = Containers?.Select(x => x.CloneTyped()).ToList(),
                Depths = Depths?.Select(x => x.CloneTyped()).ToArray()
            };
        }

        // method, because we can't change an automatic property to a function or similar required by the interface
        public BinState CloneTyped() { return (this as System.ICloneable).Clone() as BinState; }
    }
}

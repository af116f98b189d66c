using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types.Structure.Variants.Zikoo;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;

namespace SymeRo.AutoMAG.API.Types.Structure;

[Serializable, XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
[XmlRoot("Rack", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
[DataContract]
[DebuggerDisplay("Rack: {Id};")]
public class Rack
{
    public Rack()
    {
        _matchedUp = false;
        Blocks = [];
        Rails = [];
    }

    /// <summary>
    ///     Id of the rack, defined as MHA, RackId, in AutoMAG or WarehouseId in WCS.
    /// </summary>
    [DataMember, XmlAttribute]
    public string Id { get; set; }

    [DataMember, XmlAttribute]
    public bool Enabled { get; set; } = true;

    [DataMember, XmlAttribute]
    public bool Invert { get; set; }

    [DataMember, XmlAttribute]
    public RackType Type { get; set; } = RackType.AutoMAG;

    [DataMember, XmlArray(ElementName = "Rails"), XmlArrayItem(ElementName = "Rail"), XmlArrayItem("ZikooRail", typeof(ZikooRail))]
    public Rail[] Rails { get; set; }

    [DataMember, XmlArray(ElementName = "Blocks"), XmlArrayItem(ElementName = "Block")]
    public Block[] Blocks { get; set; }

    [JsonIgnore, XmlIgnore, IgnoreDataMember]
    public Block this[string id] => Blocks.FirstOrDefault(l => l.Id == id);

    [JsonIgnore, XmlIgnore, IgnoreDataMember]
    public Bin this[Address address] => GetBin(address);

    public Rail GetRail(string id)
    {
        return Rails.SingleOrDefault(l => l.Id == id);
    }

    public Lvl GetLevel(Address address)
    {
        if (Id != address.RackId) return null;
        var block = Blocks.FirstOrDefault(l => l.Id == address.BlockId);
        return block?.Levels.FirstOrDefault(l => l.Level == address.Level);
    }

    public Bin GetBin(Address address)
    {
        var level = GetLevel(address);
        return level?.Bins.FirstOrDefault(b => b.Span == address.Span);
    }

    /// <summary>
    /// Set once the chain and mover levels are built, so the work runs only once per instance even
    /// though the map builder and the address enumeration both call it.
    /// </summary>
    private bool _matchedUp;

    public void ChainBlocksAndRails()
    {
        if (_matchedUp) return;

        // Walk starts at the block with the lowest Order; First throws when Blocks is empty.
        var b = Blocks.OrderBy(x => x.Order).First();
        
        // The rail whose BlockB is this block is preferred as the first link, else one whose
        // BlockA is this block. The rail found by BlockA alone becomes the lower rail when it
        // differs from the one walked.
        Rail r = Rails.FirstOrDefault(x => x.BlockB == b.Id) ?? Rails.FirstOrDefault(x => x.BlockA == b.Id);
        var n = Rails.FirstOrDefault(x => x.BlockA == b.Id);

        if (n is not null && n != r)
        {
            b.LowRail = n;
            n.BlockADefinition = b;
        }

        // Each pass binds the current block's high rail, crosses to the block at the rail's other
        // end, makes that block's low rail the same rail, then picks the next rail touching it
        // other than the one just crossed.
        while (r is not null)
        {
            b.HighRail = r;

            // A rail can name the current block on either side, so both orientations are handled
            // and both end definitions are filled in.
            if (b.Id == r.BlockB)
            {
                r.BlockBDefinition = b;
                b = Blocks.FirstOrDefault(x => x.Id == r.BlockA);
                r.BlockADefinition = b ;
            }
            else if (b.Id == r.BlockA)
            {
                r.BlockADefinition = b;
                b = Blocks.FirstOrDefault(x => x.Id == r.BlockB);
                r.BlockBDefinition = b;
            }

            // A rail end naming a block id that is not in Blocks ends the walk here.
            if (b is not null)
            {
                b.LowRail = r;

                // Excluding the current rail id stops the walk from bouncing straight back along
                // the rail it arrived on. Two rails linking the same pair of blocks would still
                // loop.
                r = Rails.FirstOrDefault(x => x.BlockB == b.Id && x.Id != r.Id) ?? Rails.FirstOrDefault(x => x.BlockA == b.Id && x.Id != r.Id); ;
            }
            else
            {
                r = null;
            }
        }

        // Mover level assignment happens per rail after every block definition has been linked by
        // the walk above.
        foreach (var r1 in Rails)
        {
            foreach (var notAssigned in r1.Movers.Where(x => x.Levels is null))
            {
                notAssigned.Levels = [];
            }

            foreach (var mover in r1.Movers)
            {
                if (string.IsNullOrEmpty(mover.SatelliteId))
                {
                    mover.SatelliteId = mover.Id + "_S";
                }
            }

            // The first mover without explicit levels catches every level no other mover claims.
            var noEquipLvls = r1.Movers.FirstOrDefault(x => x.Levels.Length == 0);

            // Start values make any block level replace them. Without block levels, maxLevel stays
            // 0 and only level 0 is assigned.
            var minLevel = 99999;
            var maxLevel = 0;

            if (r1.BlockADefinition is not null && r1.BlockADefinition.Levels.Any())
            {
                minLevel = r1.BlockADefinition.Levels.Min(x => x.Level);
                maxLevel = r1.BlockADefinition.Levels.Max(x => x.Level);
            }

            if (r1.BlockBDefinition is not null && r1.BlockBDefinition.Levels.Any())
            {
                var bMin = r1.BlockBDefinition.Levels.Min(x => x.Level);
                if (bMin < minLevel)
                {
                    minLevel = bMin;
                }

                var bMax = r1.BlockBDefinition.Levels.Max(x => x.Level);
                if (bMax > maxLevel)
                {
                    maxLevel = bMax;
                }
            }

            var moverWithLevels = new Dictionary<Mover, List<int>>();

            // Levels run from 0 up to the highest level of either end block. With levels 1..4 on A
            // and 2..6 on B, levels 0..6 are assigned.
            for (var i = 0; i <= maxLevel; i++)
            {
                //find mover for level
                var moverForLevel = r1.Movers.FirstOrDefault(x => x.Levels.Contains(i)) ?? noEquipLvls;

                if (moverForLevel is null)
                {
                    continue;
                }

                if (!moverWithLevels.ContainsKey(moverForLevel))
                {
                    moverWithLevels.Add(moverForLevel, new List<int>());
                }

                moverWithLevels[moverForLevel].Add(i);
            }

            // Overwrites each mover's Levels with the computed set. A mover that received no level
            // keeps its old array, which may be the empty one set above.
            foreach (var moverWithLevel in moverWithLevels)
            {
                moverWithLevel.Key.Levels = moverWithLevel.Value.ToArray();
            }
        }

        // Only set after every rail is processed, so an exception midway leaves the flag false and
        // a later call redoes the work.
        _matchedUp = true;
    }

    /// <summary>
    /// Returns one element per drawn cell, Y growing from the lowest block upward through the
    /// chain, then optionally mirrored on Y and rotated around the origin.
    /// </summary>
    public List<VectorMapElement> BuildVectorMap(Rotation rotation = Rotation._0)
    {
        // The low and high rail links read below exist only after the chaining step.
        ChainBlocksAndRails();

        // A Zikoo rail anywhere in the rack switches the whole rack to the coordinate-based
        // layout.
        if (Rails.Any(a => a is ZikooRail))
        {
            return BuildZikooVectorMap(rotation);
        }

        var vectors = new List<Vector3Size<IMeasurable>>();

        Block block;
        Rail rail;
        //lowest is bottom.
        block = Blocks.OrderBy(x => x.Order).First();

        // A rail below the bottom block is only present when the chain found one. It becomes the
        // first stacked item.
        if (block.LowRail is not null)
        {
            vectors.Add(((IMeasurable)block.LowRail).Measure());
        }


        vectors.Add(((IMeasurable)block).Measure());

        rail = block.HighRail;

        // Follows HighRail to the block whose LowRail is that rail, alternating rail and block
        // vectors.
        while (rail is not null)
        {
            vectors.Add(((IMeasurable)rail).Measure());
            block = Blocks.FirstOrDefault(x => x.LowRail == rail);

            if (block is not null)
            {
                vectors.Add(((IMeasurable)block).Measure());
                rail = block.HighRail;
            }
            else
            {
                rail = null;
            }
        }

        // Items are stacked back to back along Y. With sizes 2, 5, 3 the Y positions are 0, 2, 7.
        var currentYPosition = 0;

        foreach (var v in vectors)
        {
            v.Position.Y = currentYPosition;
            currentYPosition += v.Size.Y;
        }

        var result = new List<VectorMapElement>();

        foreach (var vector in vectors)
        {
            //START CALCULATION FROM POSITION

            if (vector.Element is Block block1)
            {
                //for each level
                for (var level = vector.Position.Z; level <= vector.Size.Z; level++)
                {
                    var lvl = block1[level];

                    if (lvl is null)
                    {
                        continue;
                    }

                    //and each span between X start and X end (together with block offset)
                    for (var span = vector.Position.X; span <= vector.Size.X; span++)
                    {
                        var bin = lvl[span];

                        if (bin is null)
                        {
                            continue;
                        }

                        // A block with a rail below is served from that side, so depth 1 sits at
                        // the block's lowest Y. Otherwise depth 1 sits at its highest Y.
                        if (block1.LowRail != null)
                        {
                            //increment Y along the depth, reverse with flag.
                            for (var position = 1; position <= bin.MaxDepth; position++)
                            {
                                result.Add(
                                    new(
                                        new StructureElement
                                        {
                                            Type = StructureType.Bin,
                                            BlockId = block1.Id,
                                            Level = lvl.Level,
                                            Span = bin.Span,
                                            Position = position,
                                            Enabled = bin.Enabled && lvl.Enabled && block1.Enabled && Enabled,
                                            RackId = Id,
                                            Aliases = [bin.Alias],
                                            Color = bin.Color
                                        },
                                        span + block1.Offset,
                                        vector.Position.Y + (position - 1),
                                        level));
                            }
                        }
                        else
                        {
                            // Counts the position down while depth counts up. With MaxDepth 3 and
                            // Size.Y 3, positions 3, 2, 1 land at Y offsets 2, 1, 0.
                            var position = bin.MaxDepth;

                            for (var depth = 1; position >= 1; position--)
                            {
                                result.Add(
                                    new(
                                        new StructureElement
                                        {
                                            Type = StructureType.Bin,
                                            BlockId = block1.Id,
                                            Level = lvl.Level,
                                            Span = bin.Span,
                                            Position = position,
                                            Enabled = bin.Enabled && lvl.Enabled && block1.Enabled && Enabled,
                                            RackId = Id,
                                            Aliases = [bin.Alias],
                                            Color = bin.Color
                                        },
                                        span + block1.Offset,
                                        vector.Position.Y + vector.Size.Y - depth,
                                        level));

                                depth++;
                            }
                        }
                    }
                }
            }

            else if (vector.Element is Rail rail1)
            {
                // Buffers grow away from the neighbouring block in -Y when the rail sits above its
                // A block or below its B block.
                var levelIncrement = 1;

                if (rail1.BlockADefinition is not null && rail1.BlockADefinition.HighRail == rail1)
                {
                    levelIncrement = -1;
                }
                else if (rail1.BlockBDefinition is not null && rail1.BlockBDefinition.LowRail == rail1)
                {
                    levelIncrement = -1;
                }

                // The two modifiers are opposite signs, so A-side and B-side buffers extend in
                // opposite Y directions from the rail row.
                var levelModifier = levelIncrement == 1 ? 1 : -1;
                var yModifier = levelIncrement == 1 ? -1 : 1;

                for (var z = vector.Position.Z; z <= vector.Size.Z; z++)
                {
                    for (var x = vector.Position.X; x <= vector.Size.X; x++)
                    {
                        var originLifts = rail1.Lifts.Where(l => l.Span == x).ToList();

                        foreach (var originLift in originLifts)
                        {
                            // A lift on the rail occupies the rail cell itself, so no rail element
                            // is drawn for that cell further down.
                            if (originLift.Side is LiftSide.Rail)
                            {
                                result.Add(
                                    new(
                                        new StructureElement
                                        {
                                            Type = StructureType.Lift,
                                            BlockId = originLift.Id,
                                            Level = z,
                                            Span = x,
                                            Position = 0,
                                            Enabled = originLift.Enabled && Enabled,
                                            RackId = Id,
                                            ParentId = rail1.Id,
                                            Aliases = originLift.Aliases?.Select(a => a.Id).ToArray(),
                                            RoleType = (int)originLift.Type,
                                            Color = originLift.Color
                                        },
                                        x,
                                        vector.Position.Y,
                                        z));

                                continue;
                            }

                            //lift may have no buffers.
                            //or lift may be on rail
                            var defs = originLift.Side == LiftSide.BlockA ? rail1.BlockADefinition : rail1.BlockBDefinition;

                            // Buffer ids try an exact position match, then a position-0 entry for
                            // the level, then a generated id such as L1_3_2.
                            for (var b = 0; b < originLift.Buffer; b++)
                            {
                                result.Add(
                                    new(
                                        new StructureElement
                                        {
                                            Type = StructureType.Buffer,
                                            BlockId = originLift.Buffers?.FirstOrDefault(bfr => bfr.Level == z && bfr.Position == b + 1)
                                                            ?.Id
                                                        ?? originLift.Buffers?.FirstOrDefault(bfr => bfr.Level == z && bfr.Position == 0)
                                                            ?.Id
                                                        ?? $"{originLift.Id}_{z}_{b + 1}",
                                            Level = z,
                                            Span = x,
                                            Position = 0,
                                            Enabled = originLift.Enabled && Enabled,
                                            RackId = Id,
                                            ParentId = originLift.Id,
                                            Color = originLift.Buffers?.FirstOrDefault(bfr => bfr.Level == z && bfr.Position == b + 1)
                                                        ?.Color
                                                    ?? originLift.Buffers?.FirstOrDefault(bfr => bfr.Level == z && bfr.Position == 0)
                                                        ?.Color
                                                    ?? originLift.Color
                                        },
                                        (x + defs?.Offset) ?? 0,
                                        vector.Position.Y + (1 + b) * (originLift.Side == LiftSide.BlockA ? levelModifier : yModifier),
                                        z));
                            }

                            // The lift is drawn one step beyond its last buffer. With 2 buffers it
                            // sits 3 rows from the rail.
                            result.Add(
                                new(
                                    new StructureElement
                                    {
                                        Type = StructureType.Lift,
                                        BlockId = originLift.Id,
                                        Level = z,
                                        Span = x,
                                        Position = 0,
                                        Enabled = originLift.Enabled && Enabled,
                                        RackId = Id,
                                        ParentId = rail1.Id,
                                        Aliases = originLift.Aliases?.Select(a => a.Id).ToArray(),
                                        RoleType = (int)originLift.Type,
                                        Color = originLift.Color
                                    },
                                    (x + defs?.Offset) ?? 0,
                                    vector.Position.Y + (1 + originLift.Buffer) * (originLift.Side == LiftSide.BlockA ? levelModifier : yModifier),
                                    z));
                        }

                        // Cells not occupied by a rail lift show either a flipped buffer of a rail
                        // lift or plain rail.
                        if (!originLifts.Any(l => l.Side == LiftSide.Rail))
                        {
                            // A rail lift's buffer lies on the rail at span lift.Span +
                            // buffer.Position, so a lift at span 4 with a buffer at position 2
                            // fills span 6.
                            var buffer = rail1.Lifts.FirstOrDefault(l =>
                                l.Side == LiftSide.Rail
                                && l.Buffer > 0
                                && (l.Buffers?.Any(bfr => bfr.Level == z && l.Span + bfr.Position == x) ?? false));

                            if (buffer is not null)
                            {
                                result.Add(
                                    new(
                                        new StructureElement
                                        {
                                            Type = StructureType.Buffer,
                                            BlockId = buffer.Buffers?.FirstOrDefault(bfr => bfr.Level == z && bfr.Position == x - buffer.Span)
                                                            ?.Id
                                                        ?? buffer.Buffers?.FirstOrDefault(bfr => bfr.Level == z && bfr.Position == 0)
                                                            ?.Id
                                                        ?? $"{buffer.Id}_{z}_{1}",
                                            Level = z,
                                            Span = x,
                                            Position = 0,
                                            Flipped = true,
                                            Enabled = buffer.Enabled && Enabled,
                                            RackId = Id,
                                            ParentId = buffer.Id,
                                            Color = buffer.Buffers?.FirstOrDefault(bfr => bfr.Level == z && bfr.Position == x - buffer.Span)
                                                        ?.Color
                                                    ?? buffer.Buffers?.FirstOrDefault(bfr => bfr.Level == z && bfr.Position == 0)
                                                        ?.Color
                                                    ?? buffer.Color
                                        },
                                        x,
                                        vector.Position.Y,
                                        z));

                                continue;
                            }

                            result.Add(
                                new(
                                    new StructureElement
                                    {
                                        Type = StructureType.Rail,
                                        BlockId = rail1.Id,
                                        Level = z,
                                        Span = x,
                                        Position = 0,
                                        Enabled = rail1.Enabled && Enabled,
                                        RackId = Id,
                                        SiblingAId = rail1.BlockADefinition?.Id,
                                        SiblingBId = rail1.BlockBDefinition?.Id,
                                        Color = rail1.Color
                                    },
                                    x,
                                    vector.Position.Y,
                                    z));
                        }
                    }
                }
            }
        }

        // Mirroring is done before rotation, so the rotated result is mirrored in the rack's own
        // frame.
        return Invert ? Rotate(InvertY(result), rotation) : Rotate(result, rotation);
    }

    /// <summary>
    /// The Zikoo layout places every rail part, lift, buffer and bin at explicit X and Y per level
    /// instead of stacking blocks.
    /// </summary>
    internal List<VectorMapElement> BuildZikooVectorMap(Rotation rotation = Rotation._0)
    {
        var output = new List<VectorMapElement>();

        foreach (var rail in Rails.OfType<ZikooRail>())
        {
            var levels = (rail.ZikooLevels ?? Enumerable.Empty<ZikooLvl>());
            foreach (var level in levels)
            {
                var railParts = level.RailParts ?? Enumerable.Empty<RailPart>();
                foreach (var railPart in railParts)
                {
                    var currentX = railPart.X;
                    var currentY = railPart.Y;
                    // Each step of a part moves one cell in its orientation, so a part of Length 3
                    // at (2,5) facing N covers Y 5, 6 and 7.
                    for (var length = 1; length <= railPart.Length; length++)
                    {
                        output.Add(
                            new(
                                new StructureElement
                                {
                                    Type = StructureType.Rail,
                                    BlockId = rail.Id,
                                    Level = level.Level,
                                    Span = length,
                                    Position = 0,
                                    Enabled = rail.Enabled && Enabled,
                                    RackId = Id,
                                    Flipped = railPart.Orientation == Orientation.N || railPart.Orientation == Orientation.S,
                                    SiblingAId = rail.BlockADefinition?.Id,
                                    SiblingBId = rail.BlockBDefinition?.Id,
                                    Color = rail.Color
                                },
                                currentX,
                                currentY,
                                level.Level));

                        IncrementSpacialCoordinates(ref currentX, ref currentY, railPart.Orientation);
                    }
                }

                // Lifts are emitted again for every level of the rail.
                foreach (var lift in rail.ZikooLifts ?? Enumerable.Empty<ZikooLift>())
                {
                    var currentX = lift.X;
                    var currentY = lift.Y;

                    if (lift.Side == LiftSide.Rail)
                    {
                        output.Add(
                            new(
                                new StructureElement
                                {
                                    Type = StructureType.Lift,
                                    BlockId = lift.Id,
                                    Level = level.Level,
                                    Span = lift.Span,
                                    Position = 0,
                                    Enabled = lift.Enabled && Enabled,
                                    RackId = Id,
                                    ParentId = rail.Id,
                                    Aliases = lift.Aliases?.Select(a => a.Id).ToArray(),
                                    RoleType = (int)lift.Type,
                                    Color = lift.Color
                                },
                                currentX,
                                currentY,
                                level.Level));
                    }
                    else
                    {
                        // Buffers are laid out from the lift's start cell along its orientation,
                        // and the lift lands after them. With 2 buffers facing E from X 10 the
                        // buffers take X 10 and 9, and the lift takes 8.
                        for (var buffer = 0; buffer < lift.Buffer; buffer++)
                        {
                            output.Add(
                                new(
                                    new StructureElement
                                    {
                                        Type = StructureType.Buffer,
                                        BlockId = lift.Buffers?.FirstOrDefault(bfr => bfr.Level == level.Level)?.Id
                                                  ?? $"{lift.Id}_{level}_{buffer}",
                                        Level = level.Level,
                                        Span = lift.Span,
                                        Position = 0,
                                        Enabled = lift.Enabled && Enabled,
                                        RackId = Id,
                                        ParentId = lift.Id,
                                        Color = lift.Buffers?.FirstOrDefault(bfr => bfr.Level == level.Level)
                                                    ?.Color
                                                ?? lift.Color
                                    },
                                    currentX,
                                    currentY,
                                    level.Level));
                            IncrementSpacialCoordinates(ref currentX, ref currentY, lift.Orientation);
                        }
                        output.Add(
                            new(
                                new StructureElement
                                {
                                    Type = StructureType.Lift,
                                    BlockId = lift.Id,
                                    Level = level.Level,
                                    Span = lift.Span,
                                    Position = 0,
                                    Enabled = lift.Enabled && Enabled,
                                    RackId = Id,
                                    Description = string.Join(";", lift.Nodes.Select(n => $"Type: {n.Type}; AreaId: {n.AreaId}; NodeId: {n.NodeId}")),
                                    ParentId = rail.Id,
                                    Aliases = lift.Aliases?.Select(a => a.Id).ToArray(),
                                    RoleType = (int)lift.Type,
                                    Color = lift.Color
                                },
                                currentX,
                                currentY,
                                level.Level));
                    }
                }

                foreach (var bin in level.ZikooBins ?? Enumerable.Empty<ZikooBin>())
                {
                    var currentX = bin.X;
                    var currentY = bin.Y;

                    for (var position = 1; position <= bin.MaxDepth; position++)
                    {
                        var description = new StringBuilder();

                        // Collects, for each depth entry long enough, the alias at this position,
                        // so each container type contributes one name per position.
                        foreach (var depth in bin.Depths)
                        {
                            if (position <= (depth.Aliases?.Length ?? 0))
                            {
                                description.Append($"{depth.ContainerType}={depth.Aliases?[position - 1]}");
                            }
                        }
                        output.Add(
                            new(
                                new StructureElement
                                {
                                    Type = StructureType.Bin,
                                    BlockId = rail.BlockA,
                                    Level = level.Level,
                                    Span = bin.Span,
                                    Position = position,
                                    Enabled = bin.Enabled && level.Enabled && Enabled,
                                    RackId = Id,
                                    Flipped = bin.Orientation == Orientation.E || bin.Orientation == Orientation.W,
                                    Description = $"AreaId: {bin.Alias}; NodeId: {description};",
                                    Aliases = [bin.Alias],
                                    Color = bin.Color
                                },
                                currentX,
                                currentY,
                                level.Level));
                        IncrementSpacialCoordinates(ref currentX, ref currentY, bin.Orientation);
                    }
                }
            }
        }

        return Invert ? Rotate(InvertY(output), rotation) : Rotate(output, rotation);
    }

    /// <summary>
    /// E and W move X the opposite way to the usual screen sense. An unknown orientation leaves the
    /// coordinates unchanged, so later items stack on the same cell.
    /// </summary>
    private void IncrementSpacialCoordinates(ref int x, ref int y, Orientation orientation)
    {
        switch (orientation)
        {
            case Orientation.N:
                y++;
                break;
            case Orientation.E:
                x--;
                break;
            case Orientation.S:
                y--;
                break;
            case Orientation.W:
                x++;
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Mirrors Y within the list's own range. With min 0 and max 10, a Y of 3 becomes 7. Min throws
    /// on an empty list.
    /// </summary>
    private List<VectorMapElement> InvertY(List<VectorMapElement> listToInvert)
    {
        var min = listToInvert.Min(x => x.Y);
        var max = listToInvert.Max(x => x.Y);

        foreach (var vector in listToInvert)
        {
            var originalY = vector.Y;
            var treatedY = min + (max - originalY);
            vector.Y = treatedY;
        }

        return listToInvert;
    }

    /// <summary>
    /// Points are changed in place and the same list is returned.
    /// </summary>
    private List<VectorMapElement> Rotate(List<VectorMapElement> listToRotate, Rotation rotation)
    {
        if (rotation == Rotation._0) return listToRotate;

        foreach (var point in listToRotate)
        {
            RotatePoint(point, rotation);
        }

        return listToRotate;
    }

    //we are assuming 0 is western most 
    private void RotatePoint(Vector3<StructureElement> pointToRotate, Rotation rotation)
    {
        switch (rotation)
        {
            case Rotation._90:
                RotatePoint90(pointToRotate);
                break;
            case Rotation._180:
                RotatePoint90(pointToRotate);
                RotatePoint90(pointToRotate);
                break;
            case Rotation._270:
                RotatePoint90(pointToRotate);
                RotatePoint90(pointToRotate);
                RotatePoint90(pointToRotate);
                break;
        }
    }

    /// <summary>
    /// A quarter turn maps (x, y) to (y, -x), so (2, 5) becomes (5, -2). Larger turns repeat this.
    /// </summary>
    private void RotatePoint90(Vector3<StructureElement> pointToRotate)
    {
        var oldX = pointToRotate.X;
        var oldY = pointToRotate.Y;

        pointToRotate.X = oldY;
        pointToRotate.Y = -oldX;
    }

    public RackDesc ToDesc()
    {
        return new RackDesc
        {
            Id = Id,
            Type = Type,
            Enabled = Enabled,
        };
    }

    /// <summary>
    /// Method to find a rail and lift based on address.
    /// </summary>
    /// <param name="address">Address to search.</param>
    /// <param name="type">Type of wanted lift.</param>
    /// <returns>Rail and lift object.</returns>
    /// <exception cref="AutoMAGException"></exception>
    public (Rail, Lift) FindRailAndlift(Address address, LiftType? type = null)
    {
        // With neither element nor rail given, a single rail answers directly. Otherwise only rack
        // addresses can be resolved through their block.
        if (string.IsNullOrEmpty(address.ElementId) && string.IsNullOrEmpty(address.RailId))
        {
            // A null Rails array skips both count checks and falls through to the block lookup.
            if (Rails?.Length == 0)
            {
                throw new AutoMAGException("Rack doesn't have any rails defined.");
            }

            if (Rails?.Length == 1)
            {
                var railFromRack = Rails[0];

                // A type matches when the lift's flags include all requested flags.
                var liftFromRack = type == null
                    ? railFromRack.Lifts.FirstOrDefault()
                    : railFromRack.Lifts.FirstOrDefault(x => (x.Type & type.Value) == type.Value);

                if (liftFromRack != null)
                {
                    return (railFromRack, liftFromRack);
                }

                throw new AutoMAGException("No lifts found.");
            }

            if (address.Type == AddressType.Rack)
            {
                var block = this[address.BlockId];

                if (block == null)
                {
                    throw new AutoMAGException("Block not found, unable to find rail or lift.");
                }

                // The low rail is tried before the high rail.
                if (block.LowRail != null)
                {
                    var liftFromBlockLowRail = type == null
                        ? block.LowRail.Lifts.FirstOrDefault()
                        : block.LowRail.Lifts.FirstOrDefault(x => (x.Type & type.Value) == type.Value);

                    if (liftFromBlockLowRail != null)
                    {
                        return (block.LowRail, liftFromBlockLowRail);
                    }
                }

                if (block.HighRail != null)
                {
                    var liftFromHighLowRail = type == null
                        ? block.HighRail.Lifts.FirstOrDefault()
                        : block.HighRail.Lifts.FirstOrDefault(x => (x.Type & type.Value) == type.Value);

                    if (liftFromHighLowRail != null)
                    {
                        return (block.HighRail, liftFromHighLowRail);
                    }
                }
            }

            throw new AutoMAGException("No lifts found using block information.");
        }

        if (!string.IsNullOrEmpty(address.ElementId) && !string.IsNullOrEmpty(address.RailId))
        {
            var railWithId = Rails?.FirstOrDefault(x => x.Id == address.RailId);

            if (railWithId == null)
            {
                throw new AutoMAGException($"Rail with id: '{address.RailId}' not found.");
            }

            // Passing true here while the element-only search passes false changes how GetLift
            // treats a miss.
            var lift = railWithId.GetLift(address.ElementId, type, true);

            return (railWithId, lift);
        }

        if (!string.IsNullOrEmpty(address.RailId))
        {
            var rail = Rails?.FirstOrDefault(x => x.Id == address.RailId);

            if (rail == null)
            {
                throw new AutoMAGException($"Rail with id: '{address.RailId}' not found.");
            }

            var lift = type == null
                ? rail.Lifts.FirstOrDefault()
                : rail.Lifts.FirstOrDefault(x => (x.Type & type.Value) == type.Value);

            if (lift != null)
            {
                return (rail, lift);
            }

            throw new AutoMAGException("No lifts found.");
        }

        if (!string.IsNullOrEmpty(address.ElementId))
        {
            // Rails are searched in order, and the first rail holding the element wins.
            foreach (var r in Rails)
            {
                var lift = r.GetLift(address.ElementId, type, false);

                if (lift != null)
                {
                    return (r, lift);
                }
            }

            throw new AutoMAGException($"Rail containing lift with id: '{address.ElementId}' not found.");
        }

        throw new AutoMAGException("No rail or lift found.");
    }

    /// <summary>
    /// Method to find a common rail for given adddresses.
    /// </summary>
    /// <param name="source">First address.</param>
    /// <param name="destination">Second address.</param>
    /// <returns>Rail with lift on both given blocks.</returns>
    /// <exception cref="AutoMAGException"></exception>
    public Rail FindCommonRail(Address source, Address destination)
    {
        if (source.Type != AddressType.Rack || destination.Type != AddressType.Rack)
        {
            throw new AutoMAGException("Can't find common rail for non-rack addresses.");
        }

        return FindCommonRail(this[source.BlockId], this[destination.BlockId]);
    }

    /// <summary>
    /// Method to find a rail with lift of specified type for given address.
    /// </summary>
    /// <param name="address">Address to search for.</param>
    /// <param name="liftType">Type of lift to search for.</param>
    /// <returns>Rail with searched lift.</returns>
    /// <exception cref="AutoMAGException"></exception>
    public Rail FindRailWithLift(Address address, LiftType liftType)
    {
        if (address.Type != AddressType.Rack)
        {
            throw new AutoMAGException("Can't find rail for non-rack addresses.");
        }

        // Rail ends are matched by id, so this works before chaining has run.
        var possibleRails = Rails.Where(x => x.BlockA == address.BlockId || x.BlockB == address.BlockId);

        foreach (var possibleRail in possibleRails)
        {
            if (!string.IsNullOrEmpty(address.ElementId))
            {
                var lift = possibleRail.GetLift(address.ElementId, liftType, false);

                if (lift != null)
                {
                    return possibleRail;
                }
            }
            else if (possibleRail.Lifts.Any(x => (x.Type & liftType) == liftType))
            {
                return possibleRail;
            }
        }

        return null;
    }

    /// <summary>
    /// Method to find a common <see cref="Rail"/> for given blocks.
    /// </summary>
    /// <param name="source">First block.</param>
    /// <param name="destination">Second block.</param>
    /// <returns>The rail shared between both blocks.</returns>
    /// <exception cref="AutoMAGException"></exception>
    public Rail FindCommonRail(Block source, Block destination)
    {
        if (source == null)
        {
            throw new AutoMAGException("Source block is null.");
        }

        if (destination == null)
        {
            throw new AutoMAGException("Destination block is null.");
        }

        // The low rail is compared first, so when both rails are shared the low one is returned.
        if (source.LowRail != null)
        {
            if (source.LowRail == destination.LowRail || source.LowRail == destination.HighRail)
            {
                return source.LowRail;
            }
        }

        if (source.HighRail != null)
        {
            if (source.HighRail == destination.LowRail || source.HighRail == destination.HighRail)
            {
                return source.HighRail;
            }
        }

        throw new AutoMAGException("No common rail found.");
    }

    /// <summary>
    /// Lazily yields rails when structural addresses are wanted, then lift aliases, buffers, movers
    /// and every bin of both end blocks per rail.
    /// </summary>
    public IEnumerable<Address> EnumerateAddresses(bool includeStructural = false)
    {
        // Bins come from the linked block definitions, which chaining fills in.
        ChainBlocksAndRails();

        foreach (var rail in Rails)
        {
            if (includeStructural)
            {
                yield return new Address
                {
                    RackId = this.Id,
                    RailId = rail.Id
                };
            }

            foreach (var lift in rail.Lifts)
            {
                if (lift.Aliases != null)
                {
                    foreach (var alias in lift.Aliases!)
                    {
                        yield return new Address
                        {
                            RackId = this.Id,
                            RailId = rail.Id,
                            ElementId = lift.Id,
                            MHA = alias.Id
                        };
                    }
                }

                // Buffer addresses carry only the buffer id as MHA, with no element id.
                if (lift.Buffers != null)
                {
                    foreach (var buffer in lift.Buffers!)
                    {
                        yield return new Address
                        {
                            RackId = this.Id,
                            RailId = rail.Id,
                            MHA = buffer.Id
                        };
                    }
                }
            }

            foreach (var mover in rail.Movers)
            {
                yield return new Address
                {
                    RackId = this.Id,
                    RailId = rail.Id,
                    MoverId = mover.Id
                };
            }

            // A block shared by two rails yields its bins once for each rail, with a different
            // RailId each time.
            if (rail.BlockADefinition is not null)
            {
                foreach (var lvlForBlockA in rail.BlockADefinition.Levels)
                {
                    foreach (var binForBlockA in lvlForBlockA.Bins)
                    {
                        yield return new Address
                        {
                            MHA = this.Id,
                            RackId = this.Id,
                            RailId = rail.Id,
                            BlockId = rail.BlockA,
                            Level = lvlForBlockA.Level,
                            Span = binForBlockA.Span
                        };
                    }
                }
            }

            if (rail.BlockBDefinition is not null)
            {
                foreach (var lvlForBlockB in rail.BlockBDefinition.Levels)
                {
                    foreach (var binForBlockB in lvlForBlockB.Bins)
                    {
                        yield return new Address
                        {
                            MHA = this.Id,
                            RackId = this.Id,
                            RailId = rail.Id,
                            BlockId = rail.BlockB,
                            Level = lvlForBlockB.Level,
                            Span = binForBlockB.Span
                        };
                    }
                }
            }
        }
    }
}

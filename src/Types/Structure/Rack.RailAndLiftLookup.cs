/*
 * Resolves which rail and lift serve an address in a rack, and rotates vector map points in place.
 * FindRailAndlift chooses its search from which of the address's element id and rail id are set.
 * When neither is set, it uses the only rail, or for rack addresses the block's low rail and then
 * its high rail. Lifts are filtered by a flag test, so a lift matches when its type holds every
 * bit of the requested type. FindCommonRail checks that both addresses are rack addresses, then
 * resolves their blocks through the rack indexer and passes them to the block overload.
 */
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types.Structure.Variants.Zikoo;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;
using System.Linq;

namespace SymeRo.AutoMAG.API.Types.Structure;

public partial class Rack
{

    /// <summary>
    ///     Id of the rack, defined as MHA, RackId, in AutoMAG or WarehouseId in WCS.
    /// </summary>
    [DataMember, XmlAttribute]
    public string Id { get; set; }

    /// <summary>
    /// Defaults to true, so a rack is enabled unless the serialized data sets it otherwise.
    /// </summary>
    [DataMember, XmlAttribute]
    public bool Enabled { get; set; } = true;

    [DataMember, XmlAttribute]
    public RackType Type { get; set; } = RackType.AutoMAG;

    /// <summary>
    /// Changes the given points in place and returns the same list instance, so callers holding the
    /// original list also see the rotated coordinates.
    /// </summary>
    private List<VectorMapElement> Rotate(List<VectorMapElement> listToRotate, Rotation rotation)
    {
        // A zero rotation skips the loop and returns the list untouched.
        if (rotation == Rotation._0) return listToRotate;

        foreach (var point in listToRotate)
        {
            RotatePoint(point, rotation);
        }

        return listToRotate;
    }

    /// <summary>
    /// Maps (x, y) to (y, -x), a quarter turn; for example (1, 0) becomes (0, -1) and (0, 1)
    /// becomes (1, 0).
    /// </summary>
    private void RotatePoint90(Vector3<StructureElement> pointToRotate)
    {
        // Both old values are saved first because X is overwritten before Y is computed from it.
        var oldX = pointToRotate.X;
        var oldY = pointToRotate.Y;

        pointToRotate.X = oldY;
        pointToRotate.Y = -oldX;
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
        // With no element id and no rail id, the lift can only be inferred from the rack's rails
        // or from the address's block.
        if (string.IsNullOrEmpty(address.ElementId) && string.IsNullOrEmpty(address.RailId))
        {
            if (Rails?.Length == 0)
            {
                throw new AutoMAGException("Rack doesn't have any rails defined.");
            }

            // A single rail is taken as unambiguous, so the block is not consulted even for rack
            // addresses.
            if (Rails?.Length == 1)
            {
                var railFromRack = Rails[0];

                var liftFromRack = type == null
                    ? railFromRack.Lifts.FirstOrDefault()
                    : railFromRack.Lifts.FirstOrDefault(x => (x.Type & type.Value) == type.Value);

                if (liftFromRack != null)
                {
                    return (railFromRack, liftFromRack);
                }

                throw new AutoMAGException("No lifts found.");
            }

            // Here the rack has several rails, or Rails is null, so the block named by the address
            // decides the rail.
            if (address.Type == AddressType.Rack)
            {
                var block = this[address.BlockId];

                if (block == null)
                {
                    throw new AutoMAGException("Block not found, unable to find rail or lift.");
                }

                // The low rail is preferred; the high rail is tried only when the low rail is null
                // or has no matching lift.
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
                    var liftFromBlockHighRail = type == null
                        ? block.HighRail.Lifts.FirstOrDefault()
                        : block.HighRail.Lifts.FirstOrDefault(x => (x.Type & type.Value) == type.Value);

                    if (liftFromBlockHighRail != null)
                    {
                        return (block.HighRail, liftFromBlockHighRail);
                    }
                }
            }

            // Non-rack addresses also end here when the rack does not have exactly one rail.
            throw new AutoMAGException("No lifts found using block information.");
        }

        if (!string.IsNullOrEmpty(address.ElementId) && !string.IsNullOrEmpty(address.RailId))
        {
            var railWithId = Rails?.FirstOrDefault(x => x.Id == address.RailId);

            if (railWithId == null)
            {
                throw new AutoMAGException($"Rail with id: '{address.RailId}' not found.");
            }

            // The rail is fixed by id, so only the lift lookup within that rail remains; the true
            // flag is passed to GetLift here, unlike the element-only search below.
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

            // Without an element id, the first lift of a matching type on that rail is returned.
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
            // Rails are scanned in array order, and the first rail whose GetLift returns a lift
            // wins.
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
        // Only rack addresses carry a block id, which the indexer needs to resolve the blocks.
        if (source.Type != AddressType.Rack || destination.Type != AddressType.Rack)
        {
            throw new AutoMAGException("Can't find common rail for non-rack addresses.");
        }

        return FindCommonRail(this[source.BlockId], this[destination.BlockId]);
    }
}

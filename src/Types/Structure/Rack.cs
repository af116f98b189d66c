/*
 * Holds one rack's blocks and rails and answers lookups on them: the indexers, GetLevel and GetBin
 * resolve an address rack → block → level → bin and return null at the first miss.
 * ChainBlocksAndRails links each block to the rail serving it on side A (as its high rail) and
 * side B (as its low rail), and it assigns levels to movers. It does this once per instance,
 * guarded by _matchedUp. BuildVectorMap and EnumerateAddresses call it first, so everything after
 * can rely on those links. BuildVectorMap lays blocks and rails out as rows along Y, or hands off
 * to the Zikoo layout, and then optionally inverts Y and rotates. FindRailAndlift,
 * FindRailWithLift and FindCommonRail pick the rail and lift that serve an address, and most
 * failures throw AutoMAGException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Addressing;
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;
using SymeRo.AutoMAG.API.Types.Structure.Variants.Zikoo;

namespace SymeRo.AutoMAG.API.Types.Structure
{
	[Serializable]
	[XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
	[XmlRoot("Rack", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
	[DataContract]
	[DebuggerDisplay("Rack: {Id};")]
	public partial class Rack
	{
		/// <summary>
		/// Set to true at the end of a successful ChainBlocksAndRails pass, after which later calls
		/// return at once. Changes made to Blocks, Rails or movers after that point are therefore
		/// not linked again.
		/// </summary>
		bool _matchedUp;

		/// <summary>
		/// Starts with empty arrays, so the lookups return null instead of meeting a null array
		/// before any data is set.
		/// </summary>
		public Rack()
		{
			_matchedUp = false;
			Blocks = [];
			Rails = [];
		}

		/// <summary>
		/// Returns the first block whose Id equals id under ordinal string equality, or null. When
		/// ids are duplicated, the earliest block in Blocks wins.
		/// </summary>
		[JsonIgnore, XmlIgnore, IgnoreDataMember]
		public Block this[string id]
		{
			get
			{
				return Blocks.FirstOrDefault(l => l.Id == id);
			}
		}

		/// <summary>
		/// Same result as GetBin: null if the rack, block, level or span does not match.
		/// </summary>
		[JsonIgnore, XmlIgnore, IgnoreDataMember]
		public Bin this[Address address]
		{
			get
			{
				return GetBin(address);
			}
		}

		/// <summary>
		/// SingleOrDefault returns null when no rail matches but throws InvalidOperationException
		/// when two rails share the id, unlike the block indexer, which takes the first match.
		/// </summary>
		public Rail GetRail(string id)
		{
			return Rails.SingleOrDefault(l => l.Id == id);
		}

		/// <summary>
		/// Resolves in order: the address must name this rack, then a block by id, then a level by
		/// number, and any miss gives null. Example: an address with RackId R1, BlockId B2 and
		/// Level 3 returns B2's level 3 on rack R1, but on rack R2 it returns null without looking
		/// at any block.
		/// </summary>
		public Lvl GetLevel(Address address)
		{
			if (Id != address.RackId)
			{
				return null;
			}
			var block = Blocks.FirstOrDefault(l => l.Id == address.BlockId);
			if (block == null)
			{
				return null;
			}
			return block.Levels.FirstOrDefault(l => l.Level == address.Level);
		}

		/// <summary>
		/// Builds on GetLevel and then matches the bin by Span; the first bin with that span wins.
		/// </summary>
		public Bin GetBin(Address address)
		{
			var lvl = GetLevel(address);
			if (lvl == null)
			{
				return null;
			}
			return lvl.Bins.FirstOrDefault(b => b.Span == address.Span);
		}

		/// <summary>
		/// Chains low and high rails to blocks and blocks to rails.
		/// </summary>
		public void ChainBlocksAndRails()
		{
			// Only the first successful pass does any work. _matchedUp is set at the very end, so
			// a RackConfigurationException thrown midway leaves it false, and the next call starts
			// over from the link reset below.
			if (_matchedUp)
			{
				return;
			}

			// Null arrays are treated as empty, so a rack loaded without blocks or rails still
			// chains.
			var blocks = Blocks ?? [];
			var rails = Rails ?? [];
			// The topology is built from this rack and is asked, per rail and per side, which
			// blocks that rail serves.
			var topology = new RackTopology(this);

			// Clearing the links first means the duplicate checks below see only links made in
			// this pass.
			foreach (Block block in blocks)
			{
				block.LowRail = null;
				block.HighRail = null;
			}

			// A-side blocks take this rail as their high rail and B-side blocks take it as their
			// low rail. The same rail linking twice passes the ReferenceEquals check, but a
			// different rail on the same side throws. Example: if rails R1 and R2 both list B1 on
			// side A, R1 sets B1.HighRail, then R2 finds R1 already there and throws.
			foreach (Rail rail in rails)
			{
				rail.BlockADefinition = topology.GetBlocks(rail.Id, BlockSide.A).ToArray();
				rail.BlockBDefinition = topology.GetBlocks(rail.Id, BlockSide.B).ToArray();

				foreach (Block block in rail.BlockADefinition)
				{
					if (block.HighRail != null && !ReferenceEquals(block.HighRail, rail))
					{
						throw new RackConfigurationException($"Rack '{Id}', block '{block.Id}' has multiple high rails.");
					}

					block.HighRail = rail;
				}

				foreach (Block block in rail.BlockBDefinition)
				{
					if (block.LowRail != null && !ReferenceEquals(block.LowRail, rail))
					{
						throw new RackConfigurationException($"Rack '{Id}', block '{block.Id}' has multiple low rails.");
					}

					block.LowRail = rail;
				}
			}

			// The second pass gives each level from 0 up to the highest level in the rail's blocks
			// to at most one mover. That is the first mover whose configured Levels lists the
			// level, otherwise the default mover. If two movers list the same level, the one
			// earlier in Movers keeps it.
			foreach (Rail rail in rails)
			{
				// Null Levels become empty arrays, so the Length and Contains calls below have an
				// array to read, and such movers can serve as the default.
				foreach (Mover mover in rail.Movers.Where(x => x.Levels == null))
				{
					mover.Levels = [];
				}

				foreach (var mover in rail.Movers)
				{
					// A mover without a satellite id gets one derived from its own id; for
					// example, mover M1 gets M1_S.
					if (string.IsNullOrEmpty(mover.SatelliteId))
					{
						mover.SatelliteId = mover.Id + "_S";
					}
				}

				// The default is the first mover with no levels configured. It takes every level
				// that no other mover lists, and if no such mover exists those levels stay
				// unassigned.
				var defaultMover = rail.Movers.FirstOrDefault(x => x.Levels.Length == 0);
				var railLevels = rail.BlockADefinition
					.Concat(rail.BlockBDefinition)
					.SelectMany(block => block.Levels ?? Array.Empty<Lvl>())
					.ToArray();
				// Levels are counted from 0. If the blocks have no levels at all, maxRailLevel is
				// 0 and level 0 is still assigned.
				var maxRailLevel = railLevels.Any() ? railLevels.Max(x => x.Level) : 0;
				var levelsToBeAssigned = new Dictionary<Mover, List<int>>();

				// Example: mover M1 has Levels [2], mover M2 has none, and the highest level is 3.
				// Level 0 goes to M2, 1 to M2, 2 to M1 and 3 to M2.
				for (int lvl = 0; lvl <= maxRailLevel; lvl++)
				{
					var selectedMover = rail.Movers.FirstOrDefault(x => x.Levels.Contains(lvl)) ?? defaultMover;
					if (selectedMover != null)
					{
						if (!levelsToBeAssigned.ContainsKey(selectedMover))
						{
							levelsToBeAssigned.Add(selectedMover, []);
						}
						levelsToBeAssigned[selectedMover].Add(lvl);
					}
				}

				// Levels are written back only after the loop, because the loop reads the
				// configured Levels to choose movers and early writes would change later choices.
				// In the example above, M1 ends with [2] and M2 with [0,1,3]. Movers that received
				// no level keep their configured array.
				foreach (var pair in levelsToBeAssigned)
				{
					pair.Key.Levels = pair.Value.ToArray();
				}
			}

			_matchedUp = true;
		}

		/// <summary>
		/// Checks one rail side's block ids in order and throws on the first problem: a blank id,
		/// an id repeated on that side (compared ordinally, so B1 and b1 differ), or an id missing
		/// from blocksById.
		/// </summary>
		private void ValidateBlockAssignments(
			Rail rail,
			BlockSide side,
			IEnumerable<string> blockIds,
			IReadOnlyDictionary<string, Block> blocksById)
		{
			var seen = new HashSet<string>(StringComparer.Ordinal);

			foreach (var blockId in blockIds)
			{
				if (string.IsNullOrWhiteSpace(blockId))
				{
					throw new RackConfigurationException($"Rack '{Id}', rail '{rail.Id}', side '{side}': block id is empty.");
				}

				if (!seen.Add(blockId))
				{
					throw new RackConfigurationException($"Rack '{Id}', rail '{rail.Id}', side '{side}': block '{blockId}' is assigned more than once.");
				}

				if (!blocksById.ContainsKey(blockId))
				{
					throw new RackConfigurationException($"Rack '{Id}', rail '{rail.Id}', side '{side}': block '{blockId}' is not defined.");
				}
			}
		}

		/// <summary>
		/// Throws when two blocks on one rail side define the same (level, span) pair, and the
		/// message names the block that claimed the pair first. A block that repeats a span within
		/// one level also throws, because the key holds no block id. Null level or bin arrays are
		/// skipped.
		/// </summary>
		private void ValidateOverlaps(Rail rail, BlockSide side, IEnumerable<Block> blocks)
		{
			var occupied = new Dictionary<(int Level, int Span), string>();

			foreach (var block in blocks)
			{
				foreach (var lvl in block.Levels ?? Array.Empty<Lvl>())
				{
					foreach (var bin in lvl.Bins ?? Array.Empty<Bin>())
					{
						var key = (lvl.Level, bin.Span);
						if (occupied.TryGetValue(key, out var existingBlockId))
						{
							throw new RackConfigurationException(
								$"Rack '{Id}', rail '{rail.Id}', side '{side}': blocks '{existingBlockId}' and '{block.Id}' both define level {lvl.Level}, span {bin.Span}.");
						}

						occupied.Add(key, block.Id);
					}
				}
			}
		}

		/// <summary>
		/// Chains blocks and rails first, then uses the Zikoo layout if any rail is a ZikooRail.
		/// Otherwise it follows a chain from the lowest-Order block: that block's low rail if it
		/// has one, the block itself, its high rail, then the block whose low rail is that rail,
		/// and so on. Each measured row is then expanded into cells with X = span plus block
		/// offset, Y = row start plus an offset, and Z = level.
		/// </summary>
		public List<VectorMapElement> BuildVectorMap(Rotation rotation = Rotation._0)
		{
			ChainBlocksAndRails();

			if (Rails.Any(x => x is ZikooRail))
			{
				return BuildZikooVectorMap(rotation);
			}

			// legacy sort blocks
			// build vector map of every rail block elements
			var elementsMap = new List<Vector3Size<IMeasurable>>();
			var blocks = Blocks.OrderBy(x => x.Order);
			// First throws on an empty Blocks array. Blocks that cannot be reached from this block
			// through low/high rail links are not drawn.
			var block = blocks.First();
			if (block.LowRail != null)
			{
				elementsMap.Add(((IMeasurable)block.LowRail).Measure()); //lifts in formula are comprehansive - xml just has to be proper
			}

			elementsMap.Add(((IMeasurable)block).Measure());
			var currentRail = block.HighRail;
			// Example: B1 (Order 1, high rail R1), B2 (low rail R1, high rail R2), and no block
			// with R2 as its low rail. The rows come out as B1, R1, B2, R2.
			while (currentRail != null)
			{
				elementsMap.Add(((IMeasurable)currentRail).Measure());

				block = Blocks.FirstOrDefault(x => x.LowRail == currentRail);
				if (block != null)
				{
					elementsMap.Add(((IMeasurable)block).Measure());
					currentRail = block.HighRail;
				}
				else
				{
					currentRail = null;
				}
			}

			// set Y
			int runningY = 0;
			// Rows are stacked back to back along Y, each one starting where the previous ended.
			// Example: row sizes 3, 1 and 3 give start positions 0, 3 and 4.
			foreach (var row in elementsMap)
			{
				row.Position.Y = runningY;
				runningY += row.Size.Y;
			}

			List<VectorMapElement> vectors = new();

			foreach (var row in elementsMap)
			{

				if (row.Element is Block rowBlock) //Skip rail, cause rail != structural element
				{
					// Levels and spans run from the row's Position to its Size, inclusive. Missing
					// levels or bins are skipped and leave gaps in the map.
					for (int lvl = row.Position.Z; lvl <= row.Size.Z; lvl++)
					{
						var level = rowBlock[lvl];
						if (level != null)
						{
							for (int span = row.Position.X; span <= row.Size.X; span++)
							{
								var bin = level[span];
								if (bin != null)
								{

									// low block has depth from max to 1 (1 - near shuttle)
									if (rowBlock.LowRail != null)
									{
										// Y = row start + depth − 1, so depth 1 takes the row's
										// first Y. Example: a row at Y 4 with MaxDepth 3 puts
										// depths 1, 2 and 3 at Y 4, 5 and 6. A bin counts as
										// enabled only if it, its level, its block and the rack
										// are all enabled.
										for (int depth = 1; depth <= bin.MaxDepth; depth++)
										{
											vectors.Add(
												new VectorMapElement(
													new StructureElement
													{
														Type = StructureType.Bin,
														BlockId = rowBlock.Id,
														Level = level.Level,
														Span = bin.Span,
														Position = depth,
														Enabled = bin.Enabled && level.Enabled && rowBlock.Enabled && Enabled,
														RackId = Id,
														Aliases = [bin.Alias],
														Color = bin.Color
													},
													span + rowBlock.Offset, row.Position.Y + (depth - 1), lvl)
											);
										}
									}
									// High block has depth from 1 to max (1 - near shuttle)
									else
									{
										// Y = row start + row size − position, where position
										// counts up from 1 while depth counts down from MaxDepth.
										// Example: a row at Y 0 with size 3 and MaxDepth 3 puts
										// depth 3 at Y 2, depth 2 at Y 1 and depth 1 at Y 0.
										int depth = bin.MaxDepth;
										int position = 1;
										while (depth >= 1)
										{
											vectors.Add(
												new VectorMapElement(
													new StructureElement
													{

														Type = StructureType.Bin,
														BlockId = rowBlock.Id,
														Level = level.Level,
														Span = bin.Span,
														Position = depth,
														Enabled = bin.Enabled && level.Enabled && rowBlock.Enabled && Enabled,
														RackId = Id,
														Aliases = [bin.Alias],
														Color = bin.Color
													},
													span + rowBlock.Offset, row.Position.Y + row.Size.Y - position, lvl)
											);

											depth--;
											position++;
										}
									}
								}
							}
						}
					}
				}
				else if (row.Element is Rail rail)
				{
					// After chaining, this rail is the high rail of every block on its A side and
					// the low rail of every block on its B side. So startsFromLow stays true only
					// for a rail with no blocks on either side.
					bool startsFromLow = true;
					if (rail.BlockADefinition.Any(block => block.HighRail == rail))
					{
						startsFromLow = false;
					}
					else if (rail.BlockBDefinition.Any(block => block.LowRail == rail))
					{
						startsFromLow = false;
					}

					// The signs set the Y direction in which buffers and lifts extend from the
					// rail row. A-side lifts use lowVectorSign and B-side lifts use
					// highVectorSign, so the two sides point opposite ways.
					int lowVectorSign = startsFromLow ? 1 : -1;
					int highVectorSign = startsFromLow ? -1 : 1;


					for (int lvl = row.Position.Z; lvl <= row.Size.Z; lvl++)
					{
						for (int span = row.Position.X; span <= row.Size.X; span++)
						{
							// rail is almost the same as level
							List<Lift> lifts = rail.Lifts.Where(l => l.Span == span).ToList();
							// Every lift standing at this span is drawn on each level of the rail
							// row.
							foreach (Lift lift in lifts)
							{
								// A lift on the rail takes the rail cell at the row's own Y.
								// continue skips the buffer and offset placement used for
								// block-side lifts.
								if (lift.Side == LiftSide.Rail)
								{
									vectors.Add(
										new VectorMapElement(
											new StructureElement
											{
												Type = StructureType.Lift,
												BlockId = lift.Id,
												Level = lvl,
												Span = lift.Span,
												Position = 0,
												Enabled = lift.Enabled && Enabled,
												RackId = Id,
												ParentId = rail.Id,
												Aliases = lift.Aliases?.Select(a => a.Id).ToArray(),
												RoleType = (int)lift.Type,
												Color = lift.Color
											},
											lift.Span, row.Position.Y, lvl)
									);
									continue;
								}

								// The X offset comes from the block on the lift's side that has a
								// bin at this level and span, else one that has this level, else
								// that side's first block. With no block on that side the offset
								// is 0.
								var relatedBlocks = lift.Side == LiftSide.A ? rail.BlockADefinition : rail.BlockBDefinition;
								var liftBlock = relatedBlocks.FirstOrDefault(block => block[lvl]?[span] != null) ??
											relatedBlocks.FirstOrDefault(block => block[lvl] != null) ??
											relatedBlocks.FirstOrDefault();
								// Buffers sit one per cell moving away from the rail, and the lift
								// comes after them. Example: Buffer 2, side A, sign −1 and the
								// rail row at Y 5 put buffers at Y 4 and 3 and the lift at Y 2.
								for (int i = 0; i < lift.Buffer; i++)
								{
									// The id and color come from the configured buffer at this
									// level with position i + 1, else from the one with position
									// 0, else from a generated id and the lift's color. Example:
									// lift L1 on level 2, second buffer, nothing configured gives
									// L1_2_2.
									vectors.Add(
										new VectorMapElement(
											new StructureElement
											{
												Type = StructureType.Buffer,
												BlockId = lift.Buffers?
													.FirstOrDefault(bfr => bfr.Level == lvl && bfr.Position == i + 1)?
													.Id
													?? lift.Buffers?.FirstOrDefault(bfr => bfr.Level == lvl && bfr.Position == 0)?.Id
													?? $"{lift.Id}_{lvl}_{i + 1}",
												Level = lvl,
												Span = lift.Span,
												Position = 0,
												Enabled = lift.Enabled && Enabled,
												RackId = Id,
												ParentId = lift.Id,
												Color = lift.Buffers?.FirstOrDefault(bfr => bfr.Level == lvl && bfr.Position == i + 1)?.Color
														?? lift.Buffers?.FirstOrDefault(bfr => bfr.Level == lvl && bfr.Position == 0)?.Color
														?? lift.Color
											},
											span + (liftBlock?.Offset ?? 0), row.Position.Y + (1 + i) * (lift.Side == LiftSide.A ? lowVectorSign : highVectorSign), lvl)
									);
								}

								vectors.Add(
										new VectorMapElement(new StructureElement
										{
											Type = StructureType.Lift,
											BlockId = lift.Id,
											Level = lvl,
											Span = lift.Span,
											Position = 0,
											Enabled = lift.Enabled && Enabled,
											RackId = Id,
											ParentId = rail.Id,
											Aliases = lift.Aliases?.Select(a => a.Id).ToArray(),
											RoleType = (int)lift.Type,
											Color = lift.Color
										},
										span + (liftBlock?.Offset ?? 0), row.Position.Y + (1 + lift.Buffer) * (lift.Side == LiftSide.A ? lowVectorSign : highVectorSign), lvl)
								);
							}
							// A rail cell is drawn only where no lift stands on the rail at this
							// span. It becomes a flipped buffer when a rail lift with Buffer > 0
							// has a buffer on this level at lift span + position equal to this
							// span. Example: a lift at span 4 with a level-1 buffer at position 2
							// draws a buffer at span 6.
							if (!lifts.Any(l => l.Side == LiftSide.Rail))
							{
								var liftOnRail = rail.Lifts.FirstOrDefault(l => l.Side == LiftSide.Rail && l.Buffer > 0
													 && (l.Buffers?.Any(b => b.Level == lvl && l.Span + b.Position == span) ?? false));

								if (liftOnRail != null)
								{
									vectors.Add(
										new VectorMapElement(
											new StructureElement
											{
												Type = StructureType.Buffer,
												BlockId = liftOnRail.Buffers?
													.FirstOrDefault(bfr => bfr.Level == lvl && bfr.Position == span - liftOnRail.Span)
													?.Id
													?? liftOnRail.Buffers?.FirstOrDefault(bfr => bfr.Level == lvl && bfr.Position == 0)?.Id
													?? $"{liftOnRail.Id}_{lvl}_{1}",
												Level = lvl,
												Span = span,
												Position = 0,
												Flipped = true,
												Enabled = liftOnRail.Enabled && Enabled,
												RackId = Id,
												ParentId = liftOnRail.Id,
												Color = liftOnRail.Buffers?.FirstOrDefault(bfr => bfr.Level == lvl && bfr.Position == span - liftOnRail.Span)?.Color
														?? liftOnRail.Buffers?.FirstOrDefault(bfr => bfr.Level == lvl && bfr.Position == 0)?.Color
														?? liftOnRail.Color
											},
											span, row.Position.Y, lvl)
									);
								}
								else
								{
									// Sibling ids name the block on each side holding a bin at
									// this level and span. SingleOrDefault throws if two blocks on
									// one side both match.
									vectors.Add(
										new VectorMapElement(
											new StructureElement
											{
												Type = StructureType.Rail,
												BlockId = rail.Id,
												Level = lvl,
												Span = span,
												Position = 0,
												Enabled = rail.Enabled && Enabled,
												RackId = Id,
												SiblingAId = rail.BlockADefinition.SingleOrDefault(block => block[lvl]?[span] != null)?.Id,
												SiblingBId = rail.BlockBDefinition.SingleOrDefault(block => block[lvl]?[span] != null)?.Id,
												Color = rail.Color
											},
											span, row.Position.Y, lvl)
									);
								}
							}
						}
					}
				}
			}

			// Inversion runs before rotation and mirrors Y within the map's own Y range.
			if (Invert)
			{
				vectors = InvertY(vectors);
			}

			return Rotate(vectors, rotation);
		}

		/// <summary>
		/// Builds a vector map for the ZIKOO rack. As opposed to previously known coord system, in this one each cell is a 1x1x1 cube,
		/// which means that a bin with depth of 3 will have height of 3 cells, and lifts will always span only one cell in non-vertical dimension.
		/// Elements from previous implementation, which are no longer necessary in the new system were removed (like blocks for example). Instead,
		/// every element is now a RailPart on vector map - raceway and lift alike.
		/// </summary>
		internal List<VectorMapElement> BuildZikooVectorMap(Rotation rotation = Rotation._0)
		{
			// Only ZikooRail rails are used. For each rail level, rail parts, then lifts, then
			// bins are emitted, each walking cell by cell from its start X,Y in the direction of
			// its orientation.
			List<VectorMapElement> mapElements = [];

			foreach (var rail in Rails.OfType<ZikooRail>())
			{
				var railLevels = rail.ZikooLevels;
				foreach (ZikooLvl level in railLevels ?? Enumerable.Empty<ZikooLvl>())
				{
					var railParts = level.RailParts;
					foreach (RailPart part in railParts ?? Enumerable.Empty<RailPart>())
					{
						// A part of Length n gives n rail cells. Example: X 2, Y 0, Length 3 with
						// orientation W gives X 2, 3 and 4; orientation N would give Y 0, 1 and 2.
						// Parts facing W or S are marked Flipped.
						int x = part.X;
						int y = part.Y;
						for (int i = 1; i <= part.Length; i++)
						{
							mapElements.Add(
								new VectorMapElement(
									new StructureElement
									{
										Type = StructureType.Rail,
										BlockId = rail.Id,
										Level = level.Level,
										Span = ZikooSpan.Pack(x, y),
										Position = 0,
										RackId = Id,
										Enabled = rail.Enabled && Enabled,
										Flipped = part.Orientation == Orientation.W || part.Orientation == Orientation.S,
										SiblingAId = rail.BlockADefinition.SingleOrDefault(block => block[level.Level]?[i] != null)?.Id,
										SiblingBId = rail.BlockBDefinition.SingleOrDefault(block => block[level.Level]?[i] != null)?.Id,
										Color = rail.Color
									},
									x, y, level.Level)
							);

							IncrementSpacialCoordinates(ref x, ref y, part.Orientation);
						}
					}

					var zikooLifts = rail.ZikooLifts;
					foreach (ZikooLift lift in zikooLifts ?? Enumerable.Empty<ZikooLift>())
					{
						// A rail-side lift is one cell at its own X,Y. Any other lift places
						// Buffer cells stepping along its orientation, with the lift in the cell
						// after the last buffer. Example: X 5, Y 1, Buffer 2, orientation N gives
						// buffers at Y 1 and 2 and the lift at Y 3.
						int liftX = lift.X;
						int liftY = lift.Y;
						if (lift.Side == LiftSide.Rail)
						{
							mapElements.Add(
								new VectorMapElement(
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
									liftX, liftY, level.Level)
							);
							continue;
						}

						// Every buffer cell on a level takes the first configured buffer of that
						// level, so several buffer cells share one id and color.
						for (int i = 0; i < lift.Buffer; i++)
						{
							mapElements.Add(
								new VectorMapElement(
									new StructureElement
									{
										Type = StructureType.Buffer,
										BlockId = lift.Buffers?
											.FirstOrDefault(bfr => bfr.Level == level.Level)
											?.Id
											?? $"{lift.Id}_{level.Level}_{i}",
										Level = level.Level,
										Span = lift.Span,
										Position = 0,
										Enabled = lift.Enabled && Enabled,
										RackId = Id,
										ParentId = lift.Id,
										Color = lift.Buffers?.FirstOrDefault(bfr => bfr.Level == level.Level)?.Color
												?? lift.Color
									},
									liftX, liftY, level.Level)
							);
							IncrementSpacialCoordinates(ref liftX, ref liftY, lift.Orientation);
						}

						// The description lists the lift's nodes, each as type, area id and node
						// id, joined with semicolons.
						mapElements.Add(
								new VectorMapElement(new StructureElement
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
								liftX, liftY, level.Level)
						);
					}
					var binLevels = level.ZikooBins;
					foreach (ZikooBin bin in binLevels ?? Enumerable.Empty<ZikooBin>())
					{
						int x = bin.X;
						int y = bin.Y;
						// Each depth of a bin gets its own cell, with depth 1 at the start X,Y,
						// stepping along the bin's orientation. Bins facing E or W are marked
						// Flipped. BlockId is looked up among A-side blocks only.
						for (int depth = 1; depth <= bin.MaxDepth; depth++)
						{
							StringBuilder sb = new StringBuilder();
							// Each depth entry whose Aliases has at least depth items adds its
							// container type and the alias at this depth, with no separator
							// between pairs. A null Aliases gives a null lifted length, so the
							// comparison is false and nothing is added.
							foreach (var item in bin.Depths)
							{
								if (depth <= item.Aliases?.Length)
								{
									sb.Append(item.ContainerType + "=" + item.Aliases?[depth - 1]);
								}

							}
							mapElements.Add(
							new VectorMapElement(
								new StructureElement
								{
									Type = StructureType.Bin,
									BlockId = rail.BlockADefinition.SingleOrDefault(block => block[level.Level]?[bin.Span] != null)?.Id,
									Level = level.Level,
									Span = bin.Span,
									Position = depth,
									Enabled = bin.Enabled && level.Enabled && Enabled,
									RackId = Id,
									Flipped = bin.Orientation == Orientation.E || bin.Orientation == Orientation.W,
									Description = $"AreaId: {bin.Alias}; NodeId: {sb};",
									Aliases = [bin.Alias],
									Color = bin.Color
								},
								x, y, level.Level));

							IncrementSpacialCoordinates(ref x, ref y, bin.Orientation);
						}
					}
				}
			}

			if (Invert)
			{
				mapElements = InvertY(mapElements);
			}

			return Rotate(mapElements, rotation);
		}

		/// <summary>
		/// Moves one cell: N adds 1 to Y, S subtracts 1 from Y, W adds 1 to X and E subtracts 1
		/// from X. Any other value leaves the point unchanged.
		/// </summary>
		private void IncrementSpacialCoordinates(ref int x, ref int y, Orientation orientation)
		{
			switch (orientation)
			{
				case Orientation.N:
					y += 1; break;
				case Orientation.E:
					x -= 1; break;
				case Orientation.S:
					y -= 1; break;
				case Orientation.W:
					x += 1; break;
				default: break;
			}
		}

		/// <summary>
		/// Mirrors each Y inside [minY, maxY] so the range is kept. Example: Y values 0, 2 and 5
		/// become 5, 3 and 0. The list must not be empty, since Min and Max throw on an empty
		/// sequence.
		/// </summary>
		private List<VectorMapElement> InvertY(List<VectorMapElement> listToInvert)
		{
			var minY = listToInvert.Min(x => x.Y);
			var maxY = listToInvert.Max(x => x.Y);
			foreach (var point in listToInvert)
			{
				point.Y = minY + (maxY - point.Y);
			}
			return listToInvert;
		}

		/// <summary>
		/// 180 and 270 degrees are applied as two and three quarter turns. Any other value leaves
		/// the point as it is.
		/// </summary>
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
		/// Copies only Id, Type and Enabled; blocks and rails are not carried over.
		/// </summary>
		public RackDesc ToDesc()
		{
			return new RackDesc
			{
				Id = Id,
				Type = Type,
				Enabled = Enabled
			};
		}

		/// <summary>
		/// Considers rails whose BlockA or BlockB lists contain the address's block id. It returns
		/// the first rail with a matching lift: by element id when the address has one, otherwise
		/// any lift whose Type has all bits of liftType. It returns null rather than throwing when
		/// none matches.
		/// </summary>
		public Rail FindRailWithLift(Address address, LiftType liftType)
		{
			if (address.Type != AddressType.Rack)
			{
				throw new AutoMAGException("Can't find rail for non-rack addresses.");
			}

			var rails = Rails.Where(x => x.BlockA.Contains(address.BlockId) || x.BlockB.Contains(address.BlockId));
			foreach (var rail in rails)
			{
				if (!string.IsNullOrEmpty(address.ElementId))
				{
					if (rail.GetLift(address.ElementId, liftType) == null)
					{
						continue;
					}
					return rail;
				}
				else
				{
					if (!rail.Lifts.Any(x => (x.Type & liftType) == liftType))
					{
						continue;
					}
					return rail;
				}
			}
			return null;
		}

		/// <summary>
		/// Find rail assigned to source block and destination block
		/// </summary>
		/// <exception cref="AutoMAGException"></exception>
		public Rail FindCommonRail(Block source, Block destination)
		{
			// The source's low rail is checked before its high rail, so when the two blocks share
			// both rails the low rail is returned. Example: source low R1 and high R2, destination
			// low R2 and high R1, returns R1.
			if (source == null)
			{
				throw new AutoMAGException("Source block is null.");
			}
			if (destination == null)
			{
				throw new AutoMAGException("Destination block is null.");
			}

			// usually there is only one common rail..
			if (source.LowRail != null)
			{
				// low rail from source is low or high (Z) rail from destination
				if (source.LowRail == destination.LowRail || source.LowRail == destination.HighRail)
				{
					return source.LowRail;
				}
			}

			if (source.HighRail != null)
			{
				// high rail form source is low or high rail from destination
				if (source.HighRail == destination.LowRail || source.HighRail == destination.HighRail)
				{
					return source.HighRail;
				}
			}

			throw new AutoMAGException("No common rail found.");
		}

		/// <summary>
		/// When true, both map builders mirror Y before rotating.
		/// </summary>
		[DataMember]
		[XmlAttribute]
		public bool Invert { get; set; }

		/// <summary>
		/// Serialized as Rail or ZikooRail elements. A single ZikooRail switches BuildVectorMap to
		/// the Zikoo layout.
		/// </summary>
		[DataMember]
		[XmlArray("Rails")]
		[XmlArrayItem("Rail")]
		[XmlArrayItem("ZikooRail", typeof(ZikooRail))]
		public Rail[] Rails { get; set; }

		[DataMember]
		[XmlArray("Blocks")]
		[XmlArrayItem("Block")]
		public Block[] Blocks { get; set; }

		/// <summary>
		/// For each rail, yields the rail itself when includeStructural is set, one address per
		/// lift alias and per lift buffer, one per mover, then one per bin of its A-side blocks and
		/// then its B-side blocks. Being an iterator, the method runs chaining at the first
		/// MoveNext, not at the call.
		/// </summary>
		public IEnumerable<Address> EnumerateAddresses(bool includeStructural = false)
		{
			ChainBlocksAndRails();

			foreach (var rail in Rails ?? [])
			{
				if (includeStructural)
				{
					yield return new Address
					{
						RackId = Id,
						RailId = rail.Id
					};
				}

				foreach (var lift in rail.Lifts ?? [])
				{
					if (lift.Aliases != null)
					{
						foreach (var alias in lift.Aliases)
						{
							yield return new Address
							{
								RackId = Id,
								RailId = rail.Id,
								ElementId = lift.Id,
								MHA = alias.Id
							};
						}
					}

					if (lift.Buffers != null)
					{
						foreach (var bfr in lift.Buffers)
						{
							yield return new Address
							{
								RackId = Id,
								RailId = rail.Id,
								MHA = bfr.Id
							};
						}
					}
				}

				foreach (var mover in rail.Movers ?? [])
				{
					yield return new Address
					{
						RackId = Id,
						RailId = rail.Id,
						MoverId = mover.Id
					};
				}

				var blocks = rail.BlockADefinition ?? [];
				foreach (Block block in blocks)
				{
					var levels = block.Levels ?? [];
					foreach (Lvl level in levels)
					{
						var bins = level.Bins ?? [];
						foreach (var bin in bins)
						{
							// Bin addresses also carry the rack id as MHA. A block on sides of two
							// rails yields each of its bins once per rail, with a different
							// RailId.
							yield return new Address
							{
								MHA = Id,
								RackId = Id,
								RailId = rail.Id,
								BlockId = block.Id,
								Level = level.Level,
								Span = bin.Span
							};
						}
					}
				}

				blocks = rail.BlockBDefinition ?? [];
				foreach (Block block in blocks)
				{
					var levels = block.Levels ?? [];
					foreach (Lvl level in levels)
					{
						var bins = level.Bins ?? [];
						foreach (var bin in bins)
						{
							yield return new Address
							{
								MHA = Id,
								RackId = Id,
								RailId = rail.Id,
								BlockId = block.Id,
								Level = level.Level,
								Span = bin.Span
							};
						}
					}
				}
			}
		}
	}
}

/*
 * Builds property grid entries for one or more blockings. The top proxy creates a sub proxy that
 * adds four statistics to the top proxy's own property list. When the blockings have analysis mesh
 * aspect children, it also creates a second sub proxy for those aspects. The statistics are
 * recomputed from the live targets each time a getter runs: counts of block volumes by hexa block
 * type, and the lowest pre-mesh element quality. CreateRefreshedCopy rebuilds either proxy from
 * the targets that are still live, or returns null when none remain.
 */
namespace OblaLio
{
	using Collections;
	using System.Collections.Generic;

	public class BlockingPropertiesProxy : MultiObjectProxy<IBlocking>
	{
		readonly BlockingSubProxy<IBlocking> blockingSubProxy;
		readonly AnalysisMeshSubProxy<IBlocking> analysisMeshSubProxy;

		public BlockingPropertiesProxy(ICollection<IBlocking> blockings, bool modifiesDocument)
			: base(blockings, modifiesDocument, true, false)
		{
			// The sub proxy receives this as its parent, so its entries are added to this proxy's
			// list before the Sort call below orders them.
			this.blockingSubProxy = new BlockingSubProxy<IBlocking>(this, blockings, modifiesDocument);

			ICollection<IAnalysisMeshAspect> meshList = new List<IAnalysisMeshAspect>();
			// The IAnalysisMeshAspect children of every blocking are merged into one list through
			// CollectionHelper.AddUnique.
			foreach (var blocking in blockings)
			{
				CollectionHelper.AddUnique(
					meshList,
					blocking.GetChildren<IAnalysisMeshAspect>());
			}

			// If no aspects are found, the mesh sub proxy is not created and its field stays null.
			if (meshList.Count > 0)
			{
				this.analysisMeshSubProxy = new AnalysisMeshSubProxy<IBlocking>(this, meshList, modifiesDocument);
			}

			Sort();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<IBlocking> list = GetLiveTargets();

			if (list.Count == 0)
			{
				return null;
			}

			return new BlockingPropertiesProxy(list, ModifiesDocument);
		}
	}

	public class BlockingSubProxy<TParentEvaluation> : MultiObjectProxy<IBlocking>
		where TParentEvaluation : class, IEvaluation
	{
		/// <summary>
		/// Forwards to the parent's list, so the four entries added below appear in the parent
		/// proxy.
		/// </summary>
		override public IList<PropertyData> Properties => parentProxy.Properties;

		protected override void AddDebugProperties()
		{
		}

		readonly MultiObjectProxy<TParentEvaluation> parentProxy;

		public BlockingSubProxy(
			MultiObjectProxy<TParentEvaluation> parentProxy,
			ICollection<IBlocking> blockings,
			bool modifiesDocument)
			: base(blockings, modifiesDocument, true, true)
		{
			// Assigned first because Properties, which each Add below uses, reads parentProxy.
			this.parentProxy = parentProxy;

			// Each entry takes its current value as the initial value and the same method as its
			// getter, and gets null as its setter.
			this.Properties.Add(
				new PropertyData(
					"Number of Mapped Blocks",
					OblaLio.Properties.Resources.NumberOfMappedBlocks,
					typeof(int),
					OblaLio.Properties.Resources.BlockingGroup,
					OblaLio.Properties.Resources.EmptyHelp,
					GetMappedBlocksCount(),
					null,
					new GetterDelegate(GetMappedBlocksCount)));

			this.Properties.Add(
				new PropertyData(
					"Number of Swept Blocks",
					OblaLio.Properties.Resources.NumberOfSweptBlocks,
					typeof(int),
					OblaLio.Properties.Resources.BlockingGroup,
					OblaLio.Properties.Resources.EmptyHelp,
					GetSweptBlocksCount(),
					null,
					new GetterDelegate(GetSweptBlocksCount)));

			this.Properties.Add(
				new PropertyData(
					"Number of Free Blocks",
					OblaLio.Properties.Resources.NumberOfFreeBlocks,
					typeof(int),
					OblaLio.Properties.Resources.BlockingGroup,
					OblaLio.Properties.Resources.EmptyHelp,
					GetFreeBlocksCount(),
					null,
					new GetterDelegate(GetFreeBlocksCount)));

			this.Properties.Add(
				new PropertyData(
					"Minimum Quality",
					OblaLio.Properties.Resources.MinimumQuality,
					typeof(string),
					OblaLio.Properties.Resources.BlockingGroup,
					OblaLio.Properties.Resources.EmptyHelp,
					GetMinElementQuality(),
					null,
					new GetterDelegate(GetMinElementQuality)));

			Sort();
		}

		override public IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<IBlocking> list = GetLiveTargets();

			if (list.Count == 0)
			{
				return null;
			}

			return new BlockingSubProxy<TParentEvaluation>(parentProxy, list, ModifiesDocument);
		}

		object GetMappedBlocksCount()
		{
			int count = 0;

			foreach (var blocking in WalkLiveTargets())
			{
				if (blocking != null)
				{
					foreach (var volume in blocking.BlockVolumes)
					{
						if (volume.HexaBlockType == OblaLio.BlockModeler.HexaBlockType.Mapped)
						{
							count++;
						}
					}
				}
			}

			return count;
		}

		object GetSweptBlocksCount()
		{
			int count = 0;

			foreach (var blocking in WalkLiveTargets())
			{
				// Swept volumes count here only in three-dimensional blockings. In a blocking of
				// dimension 2 they are counted as free instead, in GetFreeBlocksCount.
				if (blocking != null && blocking.BlockingDimension == 3)
				{
					foreach (var volume in blocking.BlockVolumes)
					{
						if (volume.HexaBlockType == OblaLio.BlockModeler.HexaBlockType.Swept)
						{
							count++;
						}
					}
				}
			}

			return count;
		}

		object GetFreeBlocksCount()
		{
			int count = 0;

			foreach (var blocking in WalkLiveTargets())
			{
				if (blocking != null)
				{
					foreach (var volume in blocking.BlockVolumes)
					{
						// Example: a 2D blocking with two Swept volumes and one Free volume adds 3
						// here and 0 to the swept count. The same volumes in a 3D blocking add 1
						// here and 2 to the swept count.
						if (volume.HexaBlockType == OblaLio.BlockModeler.HexaBlockType.Free
							|| (blocking.BlockingDimension == 2 && volume.HexaBlockType == OblaLio.BlockModeler.HexaBlockType.Swept))
						{
							count++;
						}
					}
				}
			}

			return count;
		}

		object GetMinElementQuality()
		{
			// Starts at 1, so only lower values replace it, and "1" is returned when no blocking
			// qualifies.
			float minQuality = 1;

			foreach (var blocking in WalkLiveTargets())
			{
				OblaLio.BlockModeler.IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();

				// Blockings without a hexa blocking, or whose GetPreMeshInfo returns false, are
				// skipped. For example, qualities 0.4 and 0.7 give "0.4".
				if ((hexaBlocking != null) && hexaBlocking.GetPreMeshInfo())
				{
					if (hexaBlocking.GetMinElementQuality() < minQuality)
					{
						minQuality = (float)hexaBlocking.GetMinElementQuality();
					}
				}
			}

			// A minimum of exactly -2 is shown as the NotComputed text rather than as a number.
			// Any other value is formatted with float.ToString, which uses the current culture.
			if (minQuality == -2)
			{
				return OblaLio.Properties.Resources.NotComputed;
			}
			else
			{
				return minQuality.ToString();
			}
		}
	}
}

/*
 * Maps a nullable chamfer dimension type override to display labels: null to the default label,
 * Type1 to the linear label and Type2 to the normal-to-chamfer label.
 */
namespace OblaLio
{
	internal class NullableChamferDimensionTypeOverrideConverter : MappedItemConverter<NullableWrapper<ChamferDimensionType>>
	{
		public NullableChamferDimensionTypeOverrideConverter()
		{
			base.AddMapping(default(ChamferDimensionType?), Properties.Resources.Default);
			base.AddMapping(new ChamferDimensionType?(ChamferDimensionType.Type1), Properties.Resources.LinearType);
			base.AddMapping(new ChamferDimensionType?(ChamferDimensionType.Type2), Properties.Resources.NormalToChamfer);
		}
	}
}

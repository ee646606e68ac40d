// A copy, for this branch's build alone, of a class that GeomPropProxies.cs uses and that stands in
// a file of another family, not built here yet: drop it when its file comes into the build (the
// compiler then names it twice).
//   DatumTargetPointTypeConverter           ProxyDatumTargetLine.cs (notes, leaders, dimensions and datum annotations)

namespace OblaLio
{
	internal class DatumTargetPointTypeConverter : MappedEnumConverter
	{
		public DatumTargetPointTypeConverter()
		{
			this.AddMapping(DatumTargetPointType.Circular, Properties.Resources.Circular);
			this.AddMapping(DatumTargetPointType.Point, Properties.Resources.PointType);
			this.AddMapping(DatumTargetPointType.Rectangular, Properties.Resources.Rectangular);
		}
	}
}

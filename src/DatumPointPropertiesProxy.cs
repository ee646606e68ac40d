/*
 * Shows whether each selected datum point is pinned and where it lies, as two grid rows. Both rows
 * pass null for the setter, so they can only be read, and CreateRefreshedCopy returns null once no
 * datum point is live.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using Resources = OblaLio.Properties.Resources;

namespace OblaLio
{
	public class DatumPointPropertiesProxy : MultiObjectProxy<IDatumPoint>
	{
		public DatumPointPropertiesProxy(ICollection<IDatumPoint> datumPoints, bool modifiesDocument)
			: base(datumPoints, modifiesDocument, true, false)
		{
			Properties.Add(new PropertyData("Pinned", Resources.Pinned, typeof(bool), Resources.MiscGroup,
				Resources.EmptyHelp,
				GetPinned(), null, GetPinned, null, null));
			Properties.Add(new PropertyData("Point", Resources.Point, typeof(Point3D), Resources.MiscGroup,
				Resources.EmptyHelp,
				GetPoint(), null, GetPoint, null, null));

			Sort();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<IDatumPoint> localDatumPoints = GetLiveTargets();
			if (localDatumPoints.Count == 0)
			{
				return null;
			}

			return new DatumPointPropertiesProxy(localDatumPoints, ModifiesDocument);
		}
		
		private object GetPinned()
		{
			return GetCommonValueInLiveTargets(delegate(IDatumPoint datumPoint)
			{
				return datumPoint.Pinned;
			});
		}
		
        private object GetPoint()
		{
			return GetCommonValueInLiveTargets(delegate(IDatumPoint datumPoint)
			{
			    // Formats X, Y and Z through a local copy of the proxy's units and prefixes the
			    // result with a fixed label, so the selector yields text rather than a Point3D.
			    string pointStr =
			        Point3DFormat.FormatPoint3DOrDirection(datumPoint.Point.X, datumPoint.Point.Y, datumPoint.Point.Z,
			                                               Units.CreateLocalCopy());
				return string.Format("Datum Point: {0}", pointStr);                    
			});
		}
	}
}

/*
 * Maps six surface type values to localized names, so a property grid can show surface types as
 * readable text and take a choice back as a value.
 */
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio 
{
    public class SurfaceTypeOptionsConverter : MappedEnumConverter
    {
        public SurfaceTypeOptionsConverter()
        {
            AddMapping(SurfaceType.Cone, Resources.Cone);
            AddMapping(SurfaceType.Cylinder, Resources.Cylinder);
            AddMapping(SurfaceType.Modeler, Resources.Modeler);
            AddMapping(SurfaceType.Plane, Resources.Plane);
            AddMapping(SurfaceType.Sphere, Resources.Sphere);
            AddMapping(SurfaceType.Torus, Resources.Torus);
        }
    }
}

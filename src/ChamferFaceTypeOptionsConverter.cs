/*
 * Shows a face's chamfer status as a true/false choice: Chamfer maps to true, Other to false.
 */
using OblaLio.Properties;

namespace OblaLio 
{
    public class ChamferFaceTypeOptionsConverter : MappedEnumConverter
    {
        public ChamferFaceTypeOptionsConverter()
        {
            AddMapping(FaceType.Chamfer, Resources.True);
            AddMapping(FaceType.Other, Resources.False);
        }
    }
}

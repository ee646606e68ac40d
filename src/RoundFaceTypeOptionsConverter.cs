/*
 * Shows a face's fillet status as a true/false choice: Fillet maps to true, Other to false.
 */
using OblaLio.Properties;

namespace OblaLio 
{
    public class RoundFaceTypeOptionsConverter : MappedEnumConverter
    {
        public RoundFaceTypeOptionsConverter()
        {
            AddMapping(FaceType.Fillet, Resources.True);
            AddMapping(FaceType.Other, Resources.False);
        }
    }
}

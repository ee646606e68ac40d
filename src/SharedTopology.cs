/*
 * Two converters map ShareTopologyType values to localized resource strings through AddMapping;
 * the first registers None, Groups, Share and Merge, while the second registers only None and
 * Groups.
 */
using OblaLio.Api.V18.Modeler;

namespace OblaLio
{
    public class SharedTopologyConverter : MappedEnumConverter
    {
        public SharedTopologyConverter()
       {
           AddMapping(ShareTopologyType.None, Properties.Resources.ShareTopologyNone);
           AddMapping(ShareTopologyType.Groups, Properties.Resources.ShareTopologyGroups);
           AddMapping(ShareTopologyType.Share, Properties.Resources.ShareTopologyShare);
           AddMapping(ShareTopologyType.Merge, Properties.Resources.ShareTopologyMerge);
       }
    }

    public class MultiBodyConverter : MappedEnumConverter
    {
        public MultiBodyConverter()
        {
            // These use the same resource strings as SharedTopologyConverter, so both converters
            // show the same text for None and Groups, but Share and Merge are left out.
            AddMapping(ShareTopologyType.None, Properties.Resources.ShareTopologyNone);
            AddMapping(ShareTopologyType.Groups, Properties.Resources.ShareTopologyGroups);
        }
    }
}

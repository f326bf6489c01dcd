/*
 * Pairs a zone name with its region URL.
 */
namespace HXEToolBox.DDEXSupport.GCPSupport
{
    public class GCPZone
    {
        public string Name
        {
            get;
            set;
        }

        public string RegionUrl
        {
            get;
            set;
        }
    }
}

/*
 * Plain holder of a project's display name, id and number. ProjectId is what the deployment calls
 * receive, and the number may be absent.
 */
namespace HXEToolBox.DDEXSupport.GCPSupport
{
    public class GCPProject
    {
        public string Name
        {
            get;
            set;
        }

        public string ProjectId
        {
            get;
            set;
        }

        public long? ProjectNumber
        {
            get;
            set;
        }
    }
}

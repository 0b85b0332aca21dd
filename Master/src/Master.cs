/*
 * Exposes a WCF service contract whose Init operation processes the named file synchronously
 * through a new FileProcessor. Status holds the values written to FileMaster.Status.
 */
using System.ServiceModel;

namespace Master
{
    public class Master:IMaster
    {
        public void Init(string fileName)
        {
            FileProcessor fileProcessor = new FileProcessor();
            fileProcessor.ParseFile(fileName);
        }
        
    }

    [ServiceContract]
    public interface IMaster
    {
        [OperationContract]
        void Init(string fileName);
    }

     
    public enum Status
    {
        InProgress =0 ,
        Error=1 , 
        Success=2
    }
}

/*
 * Keeps a fault message string on a CommunicationException and returns it read-only through
 * FaultMessage.
 */
using System.ServiceModel;

namespace Microsoft.Tools.ServiceModel
{
    public class CFFaultException : CommunicationException
    {
        string _faultMessage;
        public CFFaultException(string faultMessage)
        {
            _faultMessage = faultMessage;
        }
        public string FaultMessage
        {
            get { return _faultMessage; }
        }

    }
}

/*
 * Carries one request of three kinds. Type tells which args field is set, and the other field
 * stays null.
 */
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;

namespace PELDEBEX.Client.Email.Preview
{
    public class RequestHelper
    {
        public LoadEmailEventArgs LoadArgs;
        public LoadingEmailEventArgs LoadingArgs;
        
        public enum RequestType { Load, Reset, Loading };
        public RequestType Type;

        /// <summary>
        /// A Reset request carries no arguments, so both args fields stay null.
        /// </summary>
        public RequestHelper()
        {
            Type = RequestType.Reset;
        }
        public RequestHelper(LoadEmailEventArgs args)
        {
            Type = RequestType.Load;
            LoadArgs = args;
        }
        public RequestHelper(LoadingEmailEventArgs args)
        {
            Type = RequestType.Loading;
            LoadingArgs = args;
        }

    }
}

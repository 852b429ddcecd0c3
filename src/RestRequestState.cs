/*
 * Holds one REST call's request, type, post body, URI, data and registered wait handle.
 */
using System;

namespace 酒店叫醒系统
{
    class RestRequestState
    {
        public System.Net.HttpWebRequest request;

        public RequestType type;

        public String postBody;

        public String uriStr;

        public String data;

        public System.Threading.RegisteredWaitHandle handle;
    }
}

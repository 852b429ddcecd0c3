/*
 * Sends signed XML POST requests to a REST voice and group-messaging service and returns the
 * parsed replies through two listener interfaces. Each public operation fills a RestRequestState
 * with a request type, URL, XML body and an echo value. creatPostRequest then signs the request
 * and starts it. GetRequestStreamCallback writes the body, GetResponseCallback collects the reply
 * text or an error code, and parseResponseBody routes it by type to a parser that calls the
 * matching listener method. Settings are read from CCPCall.instance.configInfo, and apart from
 * VoiceVerifyCode's check code, results only reach callers through the listener fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Security;
using System.IO;
using System.Threading;
using System.Xml;
using 酒店叫醒系统;
using 酒店叫醒系统.Interface;

namespace 酒店叫醒系统
{
    /// <summary>
    /// Process-wide singleton. Everything specific to one request travels in its own
    /// RestRequestState, so the only fields that concurrent requests share are the two listener
    /// references.
    /// </summary>
    class RestHttpAPI
    {
        /// <summary>
        /// Version segment placed between the port and the account in every request URL, so each
        /// endpoint path below depends on it.
        /// </summary>
        private const String softVer = "2013-12-26";
        /// <summary>
        /// Every call is a POST that sends XML and asks for XML back.
        /// </summary>
        private const String postMethod = "POST";
        private const String defaultAccept = "application/xml";
        /// <summary>
        /// Declares UTF-8, which matches the Encoding.UTF8 used when GetRequestStreamCallback
        /// writes the body.
        /// </summary>
        private const String defaultContentType = "application/xml;charset=utf-8";

        /// <summary>
        /// The only instance, because the constructor is private. Every request therefore reports
        /// to the same two listener fields below.
        /// </summary>
        public static readonly RestHttpAPI instance = new RestHttpAPI();
        /// <summary>
        /// Receives LandingCalls results. For VoiceVerifyCode and MarketingOut replies the
        /// callbacks check this field, and when it is null the reply is logged but not parsed or
        /// delivered.
        /// </summary>
        public IRestCommonInterface commonInterface = null;
        /// <summary>
        /// Receives every group and member result. It must be assigned before those requests are
        /// made, otherwise the reply is dropped after logging.
        /// </summary>
        public IRestInstantMessageInterface restIMInterface = null;

        /// <summary>
        /// Takes no setup; callers assign the listener fields directly on instance.
        /// </summary>
        private RestHttpAPI()
        {
        }

        /// <summary>
        /// Signs and starts the POST for a prepared requestState, which must already have type,
        /// uriStr and postBody set. It returns as soon as the request stream is requested. The body
        /// write, the response read and the listener call all happen later on asynchronous
        /// callbacks, so an error in those stages never surfaces to the public method that called
        /// this.
        /// </summary>
        private void creatPostRequest(RestRequestState requestState)
        {
            // One 14-digit local timestamp feeds both the sig query parameter and the
            // Authorization header, so both have to be built from this single value.
            string timeStr = DateTime.Now.ToString("yyyyMMddHHmmss");
            string account = CCPCall.instance.configInfo.sub_account;
            string token = CCPCall.instance.configInfo.sub_token;
            // Voice verify and landing calls use /Accounts/{main_account} URLs, so they must be
            // signed with the main credentials. Every other type goes to a
            // /SubAccounts/{sub_account} path and keeps the sub credentials chosen above.
            if (requestState.type == RequestType.VoiceVerifyCode || requestState.type == RequestType.MarketingOut)
            {
                account = CCPCall.instance.configInfo.main_account;
                token = CCPCall.instance.configInfo.main_token;

            } 
            // The signature is MyUntil.MD5Encrypt applied to account, token and timestamp joined
            // with no separator. The token is sent only inside this hash.
            string sig = MyUntil.MD5Encrypt(account + token + timeStr);
            // sig is appended as the first query parameter, so uriStr must not already contain a
            // '?'.
            String url = string.Format("{0}?sig={1}", requestState.uriStr, sig);
            Uri siteUri = new Uri(url);
            // The URL is always https, so Create returns an HttpWebRequest and the cast gives a
            // usable object.
            HttpWebRequest webRequest = WebRequest.Create(siteUri) as HttpWebRequest;

            // Runs before the connection is opened, so whatever this MyUntil call configures is
            // already in effect when the HTTPS request starts.
            new MyUntil().setCertificateValidationCallBack();

            webRequest.Method = postMethod;
            webRequest.Accept = defaultAccept;
            webRequest.ContentType = defaultContentType;
            // The header value is the Base64 form of the UTF-8 text account:timestamp. For
            // example, account "abc" is encoded as "abc:" followed by the same 14 digits that went
            // into sig.
            byte[] authorizationValue = Encoding.UTF8.GetBytes(account + ":" + timeStr);
            String result_authorization = Convert.ToBase64String(authorizationValue);
            webRequest.Headers.Add("Authorization", result_authorization);
            // Stored so that both callbacks and TimeoutCallback can reach this HttpWebRequest
            // through the state object.
            requestState.request = webRequest;

            // requestState is passed as AsyncState, which is how GetRequestStreamCallback gets it
            // back.
            IAsyncResult r = webRequest.BeginGetRequestStream(new AsyncCallback(GetRequestStreamCallback), requestState);

            // Waits up to 30000 ms (30 s) on the request-stream handle, firing once because
            // executeOnlyOnce is true. The registration is kept so TimeoutCallback can release it.
            // This timer covers only the stage of getting the request stream, not the response
            // read started later.
            requestState.handle = ThreadPool.RegisterWaitForSingleObject(r.AsyncWaitHandle, new WaitOrTimerCallback(TimeoutCallback), requestState, 30000, true); 
        }

        /// <summary>
        /// Runs either when the request-stream stage finishes (timedOut false) or after 30 s
        /// without it finishing (timedOut true). Only the timeout case aborts the request. Abort
        /// makes the pending End call in GetRequestStreamCallback throw, so the listener then
        /// receives code 170000.
        /// </summary>
        private void TimeoutCallback(object state, bool timedOut)
        {
            // The state is the same object registered in creatPostRequest, so it is always a
            // RestRequestState.
            RestRequestState myRequestState = state as RestRequestState;
            // A null request means nothing was created, so there is nothing to abort or
            // unregister.
            if (myRequestState.request != null)
            {
                if (timedOut)
                {
                    myRequestState.request.Abort();
                }
                // Releases the wait registration. If this callback fires before creatPostRequest
                // has stored handle, handle is still null and this step is skipped.
                if (myRequestState.handle != null)
                    myRequestState.handle.Unregister(null);
            }

        }


        /// <summary>
        /// Second stage. It finishes getting the request stream, writes the body as UTF-8 bytes and
        /// starts the response read. Any exception here, including one caused by Abort from
        /// TimeoutCallback, skips the response stage and reports 170000 to parseResponseBody
        /// straight away.
        /// </summary>
        private void GetRequestStreamCallback(IAsyncResult asynchronousResult)
        {
            RestRequestState myRequestState = (RestRequestState)asynchronousResult.AsyncState;
            try
            {
                HttpWebRequest myWebRequest = myRequestState.request;
                // Throws if TimeoutCallback already aborted the request, which sends control to
                // the catch below.
                Stream postStream = myWebRequest.EndGetRequestStream(asynchronousResult);

                // QueryGroup's empty postBody gives a zero-length array, so an empty POST is sent.
                byte[] byteArray = Encoding.UTF8.GetBytes(myRequestState.postBody);
                postStream.Write(byteArray, 0, byteArray.Length);
                // The stream must be closed before BeginGetResponse, because closing it completes
                // the body.
                postStream.Close();

                // Third stage. The same state object is passed on to GetResponseCallback.
                myWebRequest.BeginGetResponse(new AsyncCallback(GetResponseCallback), myRequestState);
            }
            catch (Exception err)
            {
                // Failures are written only to the console. The listener receives the fixed code,
                // not the message.
                Console.WriteLine(err.Message);
                Console.WriteLine(err.Source);

                // Voice types need commonInterface and all other types need restIMInterface. data
                // still goes along so the listener can match the failure to its request.
                if ((myRequestState.type == RequestType.VoiceVerifyCode || myRequestState.type == RequestType.MarketingOut) ? commonInterface != null : restIMInterface != null)
                    parseResponseBody(myRequestState.type, 170000, err.Message, myRequestState.data);
            }
        }

        /// <summary>
        /// Final network stage. It reads the whole reply as text. On any exception it sets error to
        /// 170000 and uses the exception message as the body instead. The finally block logs and
        /// forwards in both cases, so the listener sees failures as well as successes.
        /// </summary>
        private void GetResponseCallback(IAsyncResult asynchronousResult)
        {
            RestRequestState myRequestState = (RestRequestState)asynchronousResult.AsyncState;
            String responseString = string.Empty;
            // 0 means the transport succeeded. The parsers read XML only while this is still 0,
            // and then replace it with the server's statusCode.
            int error = 0;
            try
            {
                HttpWebRequest myHttpWebRequest = myRequestState.request;

                // EndGetResponse throws a WebException for HTTP error statuses as well as for
                // network errors. Those replies also end up in the catch, and their bodies are not
                // read.
                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.EndGetResponse(asynchronousResult);

                Stream streamResponse = myHttpWebResponse.GetResponseStream();
                StreamReader streamRead = new StreamReader(streamResponse);
                // The whole reply is buffered because the parsers need a complete document for
                // LoadXml.
                responseString = streamRead.ReadToEnd();
                streamResponse.Close();
                streamRead.Close();
                // Reader, stream and response are all closed after the text is read, which frees
                // the connection before parsing starts.
                myHttpWebResponse.Close();
            }
            catch (Exception err)
            {
                // Timeouts, aborts, HTTP errors and network failures all get this same code. The
                // message placed in responseString is logged, but the parsers ignore the body
                // whenever error is non-zero.
                error = 170000;
                responseString = err.Message;
                Console.WriteLine(err.Message);
                Console.WriteLine(err.Source);
            }
            finally
            {
                // Logs the reply or the exception message for every request, before the listener
                // check.
                Console.WriteLine("RequestType=" + myRequestState.type + ";RequestBody=" + responseString);

                // Same routing check as in GetRequestStreamCallback. Without a listener of the
                // right kind, the reply is dropped here.
                if ((myRequestState.type == RequestType.VoiceVerifyCode || myRequestState.type == RequestType.MarketingOut) ? commonInterface != null : restIMInterface != null)
                    parseResponseBody(myRequestState.type, error, responseString, myRequestState.data);
            }
        }

        /// <summary>
        /// Produces six decimal digits from a cryptographic random source. Each digit takes four
        /// fresh bytes as an Int32, clears the sign bit with int.MaxValue and keeps the value mod
        /// 10. For example, bytes read as -123456789 become 2024026859 after the mask, and
        /// 2024026859 % 10 gives '9'. Leading zeros are kept because the result is built from
        /// characters, not from a number.
        /// </summary>
        public String GenerateCheckCode()
        {
            int number;
            char code;
            string checkCode = String.Empty;

            System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create();
            // One four-byte buffer is reused; GetBytes overwrites it on each pass.
            byte[] randomBytes = new byte[4];

            for (int i = 0; i < 6; i++)
            {
                random.GetBytes(randomBytes);
                // Without the mask, a negative Int32 would give a remainder from -9 to -1,
                // producing a character below '0'.
                number = BitConverter.ToInt32(randomBytes, 0) & int.MaxValue;
                // Adding 0 to 9 to '0' yields the characters '0' to '9'.
                code = (char)('0' + number % 10);
                checkCode += code.ToString();
            }

            return checkCode;
        }

        /// <summary>
        /// Routes a finished reply by request type. Types whose reply carries only a status call
        /// parseOnlyStatusCode, which rewrites error by reference, and then call the listener with
        /// that code and the data echo. Types with a payload have their own parser, which calls the
        /// listener itself. This method is reached only after the callbacks have checked that the
        /// matching listener exists.
        /// </summary>
        private void parseResponseBody(RequestType type, int error,String bodyData, String data)
        {
            switch (type)
            {
                // Voice verify calls no listener. The caller already has the code from
                // VoiceVerifyCode, and the reply only appears in the console log.
                case RequestType.VoiceVerifyCode:
                    break;

                case RequestType.MarketingOut :
                    // data here is the dialled number that LandingCalls stored.
                    parseMarketingOutBody(error, bodyData, data);
                    break;

                case RequestType.CreateGroup:
                    parseCreateGroupBody(error, bodyData);
                    break;

                case RequestType.ModifyGroup:
                    // error is passed by ref so the server statusCode replaces 0 before
                    // onModifyGroup sees it. A transport code of 170000 is passed through
                    // unchanged.
                    parseOnlyStatusCode(ref error, bodyData);
                    restIMInterface.onModifyGroup(error, data);
                    break;

                case RequestType.DeleteGroup:
                    parseOnlyStatusCode(ref error, bodyData);
                    restIMInterface.onDeleteGroup(error, data);
                    break;

                case RequestType.GetPublicGroups:
                    // List replies go to dedicated parsers, which build collections and call the
                    // listener themselves.
                    parseGetPublicGroupsBody(error, bodyData);
                    break;

                case RequestType.SearchPublicGroups:
                    parseSearchPublicGroupsBody(error, bodyData);
                    break;

                case RequestType.QueryGroupDetail:
                    // data is the queried groupId, which the parser places into the result.
                    parseQueryGroupDetailBody(error, bodyData, data);
                    break;

                case RequestType.JoinGroup:
                    parseOnlyStatusCode(ref error, bodyData);
                    restIMInterface.onJoinGroup(error, data);
                    break;

                case RequestType.InviteJoinGroup:
                    parseOnlyStatusCode(ref error, bodyData);
                    restIMInterface.onInviteJoinGroup(error, data);
                    break;

                case RequestType.DeleteGroupMember:
                    parseOnlyStatusCode(ref error, bodyData);
                    restIMInterface.onDeleteGroupMember(error, data);
                    break;

                case RequestType.LogoutGroup:
                    parseOnlyStatusCode(ref error, bodyData);
                    restIMInterface.onLogoutGroup(error, data);
                    break;

                case RequestType.QueryMember:
                    parseQueryMemberBody(error, bodyData, data);
                    break;

                case RequestType.QueryGroup:
                    parseQueryGroupBody(error, bodyData, data);
                    break;

                case RequestType.ForbidSpeak:
                    parseOnlyStatusCode(ref error, bodyData);
                    restIMInterface.onForbidSpeak(error, data);
                    break;

                case RequestType.AskJoin:
                    parseOnlyStatusCode(ref error, bodyData);
                    restIMInterface.onAskJoin(error, data);
                    break;

                case RequestType.InviteGroup:
                    parseOnlyStatusCode(ref error, bodyData);
                    restIMInterface.onInviteGroup(error, data);
                    break;

                case RequestType.SetGroupMsg:
                    parseOnlyStatusCode(ref error, bodyData);
                    restIMInterface.onSetGroupMsg(error, data);
                    break;

                case RequestType.QueryMemberCard:
                    parseQueryMemberCardBody(error, bodyData, data);
                    break;

                case RequestType.ModifyMemberCard:
                    parseOnlyStatusCode(ref error, bodyData);
                    restIMInterface.onModifyMemberCard(error, data);
                    break;

                // A type without a case here gets no callback at all.
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the LandingCalls result. called is set from data, the dialled number, even when
        /// the request failed. With error 0, Response children holding more than one child node are
        /// treated as containers and scanned for callSid and dateCreated. Single-child elements are
        /// treated as leaves and checked for statusCode. The final code goes into reason.
        /// </summary>
        private void parseMarketingOutBody(int error, string bodyData, string data)
        {
            MarkingCallInfo calledInfo = new MarkingCallInfo();
            calledInfo.called = data;
            if (error == 0)
            {
                XmlDocument outputDoc = new XmlDocument();
                // A null resolver stops LoadXml from fetching any external DTD or entity that the
                // reply refers to.
                outputDoc.XmlResolver = null;
                outputDoc.LoadXml(bodyData);
                // SelectSingleNode finds only a root element named Response, so a reply with any
                // other root name makes it return null.
                XmlNodeList List = outputDoc.SelectSingleNode("Response").ChildNodes;
                foreach (XmlNode node in List)
                {
                    // Decided by the number of child nodes. <statusCode>12</statusCode> has one
                    // text child and takes the leaf branch, while a wrapper holding callSid and
                    // dateCreated has two and is scanned. A wrapper with a single child element
                    // would go down the leaf branch.
                    if (node.ChildNodes.Count > 1)
                    {
                        foreach (XmlNode node1 in node.ChildNodes)
                        {
                            Console.WriteLine(node1.InnerText);
                            Console.WriteLine(node1.Name);
                            if (node1.Name == "callSid")
                            {
                                calledInfo.callSid = node1.InnerText;
                            }
                            else if (node1.Name == "dateCreated")
                            {
                                calledInfo.dateCreated = node1.InnerText;
                            }
                        }
                    }
                    else
                    {
                        if (node.Name == "statusCode")
                        {
                            // Convert.ToInt32 reads the text as a decimal number, so "0012"
                            // becomes 12.
                            error = Convert.ToInt32(node.InnerText);
                        }
                        Console.WriteLine(node.InnerText);
                        Console.WriteLine(node.Name);
                    }
                }
            }
            // reason is 170000 after a transport failure, the server status after a successful
            // read, or 0 if the reply had no statusCode element.
            calledInfo.reason = error;
            // commonInterface is non-null here because the callbacks checked it before
            // dispatching.
            commonInterface.onLandingCalls(calledInfo);
        }

        /// <summary>
        /// Reads statusCode and groupId from the direct children of Response. groupId stays null
        /// when the request failed or the element is missing, and onCreateGroup receives both
        /// values.
        /// </summary>
        private void parseCreateGroupBody(int error, string bodyData)
        {
            // Null, not empty, signals to the listener that no group id was returned.
            string groupId = null;
            if (error == 0)
            {
                XmlDocument outputDoc = new XmlDocument();
                outputDoc.XmlResolver = null;
                outputDoc.LoadXml(bodyData);
                XmlNodeList List = outputDoc.SelectSingleNode("Response").ChildNodes;

                foreach (XmlNode node in List)
                {
                    // Only direct children of Response are examined, so a statusCode nested deeper
                    // is not seen.
                    if (node.Name == "statusCode")
                    {
                        error = Convert.ToInt32(node.InnerText);
                    }
                    else if (node.Name == "groupId")
                    {
                        groupId = node.InnerText;
                    }
                }
            }
            restIMInterface.onCreateGroup(error, groupId);
        }

        /// <summary>
        /// Reads a groups list plus updateTime and statusCode. Each child of groups becomes one
        /// GroupInfo, and only the groupId, name, count, type and permission fields are filled. A
        /// missing or empty groups element gives an empty list, never null, and updateTime defaults
        /// to an empty string.
        /// </summary>
        private void parseGetPublicGroupsBody(int error, string bodyData)
        {
            string updateTime = "";
            List<GroupInfo> groups = new List<GroupInfo>();
            if (error == 0)
            {
                XmlDocument outputDoc = new XmlDocument();
                outputDoc.XmlResolver = null;
                outputDoc.LoadXml(bodyData);
                XmlNodeList List = outputDoc.SelectSingleNode("Response").ChildNodes;

                foreach (XmlNode node in List)
                {
                    if (node.Name == "groups")
                    {
                        // Each child is taken as a group whatever its own element name is.
                        foreach (XmlNode node_group in node.ChildNodes)
                        {
                            GroupInfo group = new GroupInfo();
                            foreach (XmlNode node_group_element in node_group.ChildNodes)
                            {
                                Console.WriteLine(node_group.InnerText);
                                Console.WriteLine(node_group.Name);
                                if (node_group_element.Name == "groupId")
                                {
                                    group.groupId = node_group_element.InnerText;
                                }
                                else if (node_group_element.Name == "name")
                                {
                                    group.name = node_group_element.InnerText;
                                }
                                else if (node_group_element.Name == "count")
                                {
                                    // count, type and permission are parsed as decimal Int32
                                    // values. The name and groupId text is kept as it is.
                                    group.count = Convert.ToInt32(node_group_element.InnerText);
                                }
                                else if (node_group_element.Name == "type")
                                {
                                    group.type = Convert.ToInt32(node_group_element.InnerText);
                                }
                                else if (node_group_element.Name == "permission")
                                {
                                    group.permission = Convert.ToInt32(node_group_element.InnerText);
                                }
                            }
                            // Added even if none of its fields matched, so the list has exactly
                            // one entry per child of groups.
                            groups.Add(group);
                        }
                    }
                    else if (node.Name == "statusCode")
                    {
                        error = Convert.ToInt32(node.InnerText);
                    }
                    else if (node.Name == "updateTime")
                    {
                        updateTime = node.InnerText;
                    }
                }
            }
            // Called on every path. After a failure the list is empty and updateTime is "".
            restIMInterface.onGetPublicGroups(error, updateTime, groups);
        }

        /// <summary>
        /// Reads a group list the same way as parseGetPublicGroupsBody, but without updateTime. The
        /// listener gets the status and the list, which is empty after a failure.
        /// </summary>
        private void parseSearchPublicGroupsBody(int error, string bodyData)
        {
            List<GroupInfo> groups = new List<GroupInfo>();
            if (error == 0)
            {
                XmlDocument outputDoc = new XmlDocument();
                outputDoc.XmlResolver = null;
                outputDoc.LoadXml(bodyData);
                XmlNodeList List = outputDoc.SelectSingleNode("Response").ChildNodes;

                foreach (XmlNode node in List)
                {
                    if (node.Name == "groups")
                    {
                        foreach (XmlNode node_group in node.ChildNodes)
                        {
                            // A fresh GroupInfo for each child, so fields never carry over from
                            // the previous group.
                            GroupInfo group = new GroupInfo();
                            foreach (XmlNode node_group_element in node_group.ChildNodes)
                            {
                                Console.WriteLine(node_group.InnerText);
                                Console.WriteLine(node_group.Name);
                                if (node_group_element.Name == "groupId")
                                {
                                    group.groupId = node_group_element.InnerText;
                                }
                                else if (node_group_element.Name == "name")
                                {
                                    group.name = node_group_element.InnerText;
                                }
                                else if (node_group_element.Name == "count")
                                {
                                    group.count = Convert.ToInt32(node_group_element.InnerText);
                                }
                                else if (node_group_element.Name == "type")
                                {
                                    group.type = Convert.ToInt32(node_group_element.InnerText);
                                }
                                else if (node_group_element.Name == "permission")
                                {
                                    group.permission = Convert.ToInt32(node_group_element.InnerText);
                                }
                            }
                            groups.Add(group);
                        }
                    }
                    else if (node.Name == "statusCode")
                    {
                        error = Convert.ToInt32(node.InnerText);
                    }
                }
            }
            restIMInterface.onSearchPublicGroups(error, groups);
        }

        /// <summary>
        /// Fills a GroupDetail whose groupId comes from data, the id the caller asked about, rather
        /// than from the reply. This lets the listener identify the group even when the request
        /// failed. The other fields come from direct children of Response, and any that are missing
        /// keep GroupDetail's defaults.
        /// </summary>
        private void parseQueryGroupDetailBody(int error, string bodyData, string data)
        {
            GroupDetail detail = new GroupDetail();
            detail.groupId = data;
            if (error == 0)
            {
                XmlDocument outputDoc = new XmlDocument();
                outputDoc.XmlResolver = null;
                outputDoc.LoadXml(bodyData);
                XmlNodeList List = outputDoc.SelectSingleNode("Response").ChildNodes;

                foreach (XmlNode node in List)
                {
                    if (node.Name == "statusCode")
                    {
                        error = Convert.ToInt32(node.InnerText);
                    }
                    else if (node.Name == "name")
                    {
                        detail.name = node.InnerText;
                    }
                    else if (node.Name == "type")
                    {
                        // type, permission and count are decimal integers; name, owner,
                        // dateCreated and declared are kept as text.
                        detail.type = Convert.ToInt32(node.InnerText);
                    }
                    else if (node.Name == "permission")
                    {
                        detail.permission = Convert.ToInt32(node.InnerText);
                    }
                    else if (node.Name == "count")
                    {
                        detail.count = Convert.ToInt32(node.InnerText);
                    }
                    else if (node.Name == "owner")
                    {
                        detail.owner = node.InnerText;
                    }
                    else if (node.Name == "dateCreated")
                    {
                        detail.dateCreated = node.InnerText;
                    }
                    else if (node.Name == "declared")
                    {
                        detail.declared = node.InnerText;
                    }
                }
            }
            restIMInterface.onQueryGroupDetail(error, detail);
        }

        /// <summary>
        /// Reads the members list into IMMember entries holding voipAccount and isBan. data is the
        /// queried groupId and is passed to onQueryMember with the list, so the listener knows
        /// which group the list describes.
        /// </summary>
        private void parseQueryMemberBody(int error, string bodyData, string data)
        {
            List<IMMember> members = new List<IMMember>();

            if (error == 0)
            {
                XmlDocument outputDoc = new XmlDocument();
                outputDoc.XmlResolver = null;
                outputDoc.LoadXml(bodyData);
                XmlNodeList List = outputDoc.SelectSingleNode("Response").ChildNodes;

                foreach (XmlNode node in List)
                {
                    if (node.Name == "members")
                    {
                        foreach (XmlNode node_member in node.ChildNodes)
                        {
                            IMMember member = new IMMember();
                            foreach (XmlNode node_member_element in node_member.ChildNodes)
                            {
                                Console.WriteLine(node_member.InnerText);
                                Console.WriteLine(node_member.Name);
                                if (node_member_element.Name == "voipAccount")
                                {
                                    member.voipAccount = node_member_element.InnerText;
                                }
                                else if (node_member_element.Name == "isBan")
                                {
                                    // isBan is read as a decimal integer.
                                    member.isBan = Convert.ToInt32(node_member_element.InnerText);
                                }

                            }
                            // Added even when no known field matched, so the list has one entry
                            // per member element.
                            members.Add(member);
                        }
                    }
                    else if (node.Name == "statusCode")
                    {
                        error = Convert.ToInt32(node.InnerText);
                    }
                }
            }
            // Called on every path. After a failure the list is empty and data still names the
            // group.
            restIMInterface.onQueryMember(error, data, members);
        }

        /// <summary>
        /// Reads the group list for the sub account named in the request URL, with the same
        /// per-group fields as the public-group parsers. QueryGroup stores no data, so the listener
        /// gets only the status and the list.
        /// </summary>
        private void parseQueryGroupBody(int error, string bodyData, string data)
        {
            List<GroupInfo> groups = new List<GroupInfo>();
            if (error == 0)
            {
                XmlDocument outputDoc = new XmlDocument();
                outputDoc.XmlResolver = null;
                outputDoc.LoadXml(bodyData);
                XmlNodeList List = outputDoc.SelectSingleNode("Response").ChildNodes;

                foreach (XmlNode node in List)
                {
                    if (node.Name == "groups")
                    {
                        foreach (XmlNode node_group in node.ChildNodes)
                        {
                            GroupInfo group = new GroupInfo();
                            foreach (XmlNode node_group_element in node_group.ChildNodes)
                            {
                                Console.WriteLine(node_group.InnerText);
                                Console.WriteLine(node_group.Name);
                                if (node_group_element.Name == "groupId")
                                {
                                    group.groupId = node_group_element.InnerText;
                                }
                                else if (node_group_element.Name == "name")
                                {
                                    group.name = node_group_element.InnerText;
                                }
                                else if (node_group_element.Name == "count")
                                {
                                    group.count = Convert.ToInt32(node_group_element.InnerText);
                                }
                                else if (node_group_element.Name == "type")
                                {
                                    group.type = Convert.ToInt32(node_group_element.InnerText);
                                }
                                else if (node_group_element.Name == "permission")
                                {
                                    group.permission = Convert.ToInt32(node_group_element.InnerText);
                                }
                            }
                            groups.Add(group);
                        }
                    }
                    else if (node.Name == "statusCode")
                    {
                        error = Convert.ToInt32(node.InnerText);
                    }
                }
            }
            // Empty list with the error code when the request failed.
            restIMInterface.onQueryGroup(error, groups);
        }

        /// <summary>
        /// voipAccount is taken from data, which is the member passed to QueryMemberCard. The
        /// reply's belong element fills groupId, and display, mail, tel and remark come from
        /// elements of the same name.
        /// </summary>
        private void parseQueryMemberCardBody(int error, string bodyData, string data)
        {
            IMMemberCard card = new IMMemberCard();
            card.voipAccount = data;
            if (error == 0)
            {
                XmlDocument outputDoc = new XmlDocument();
                outputDoc.XmlResolver = null;
                outputDoc.LoadXml(bodyData);
                XmlNodeList List = outputDoc.SelectSingleNode("Response").ChildNodes;

                foreach (XmlNode node in List)
                {
                    if (node.Name == "statusCode")
                    {
                        error = Convert.ToInt32(node.InnerText);
                    }
                    else if (node.Name == "display")
                    {
                        card.display = node.InnerText;
                    }
                    else if (node.Name == "belong")
                    {
                        // The group arrives under the element name belong and is stored as
                        // groupId, mirroring what QueryMemberCard and ModifyMemberCard send.
                        card.groupId = node.InnerText;
                    }
                    else if (node.Name == "mail")
                    {
                        card.mail = node.InnerText;
                    }
                    else if (node.Name == "tel")
                    {
                        card.tel = node.InnerText;
                    }
                    else if (node.Name == "remark")
                    {
                        card.remark = node.InnerText;
                    }
                }
            }
            restIMInterface.onQueryMemberCard(error, card);
        }

        /// <summary>
        /// Used by every request whose reply carries only a status. While error is 0, it replaces
        /// it through the ref parameter with the first statusCode child of Response, then stops
        /// scanning. When error is already non-zero the body is not parsed at all, so the transport
        /// code reaches the listener unchanged. With no statusCode element the value stays 0.
        /// </summary>
        private void parseOnlyStatusCode(ref int error, string bodyData)
        {
            if (error == 0)
            {
                XmlDocument outputDoc = new XmlDocument();
                outputDoc.XmlResolver = null;
                outputDoc.LoadXml(bodyData);
                XmlNodeList List = outputDoc.SelectSingleNode("Response").ChildNodes;
                foreach (XmlNode node in List)
                {
                    if (node.Name == "statusCode")
                    {
                        error = Convert.ToInt32(node.InnerText);
                        // Stops at the first match, so a later duplicate statusCode is ignored.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Generates a six-digit code, sends it in a VoiceVerify request under the main account,
        /// and returns the code immediately so the caller can compare it with what the user enters.
        /// The return value does not wait for or reflect delivery, and no listener is called when
        /// the reply arrives.
        /// </summary>
        public String VoiceVerifyCode(String to, int playTimes)
        {
            String checkCode = GenerateCheckCode();

            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.VoiceVerifyCode;

            // Main-account path. creatPostRequest chooses the main credentials for this type, so
            // the signature matches this URL.
            requestState.uriStr = string.Format("https://{0}:{1}/{2}/Accounts/{3}/Calls/VoiceVerify",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.main_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><VoiceVerify>");

            bodyBuilder.Append("<appId>").Append(CCPCall.instance.configInfo.app_id).Append("</appId>");
            // The code is digits only and playTimes is an int, so neither can contain markup. to
            // comes from the caller and goes through SecurityElement.Escape, which turns
            // characters such as < and & into entities.
            bodyBuilder.Append("<verifyCode>").Append(checkCode).Append("</verifyCode>");
            bodyBuilder.Append("<playTimes>").Append(playTimes).Append("</playTimes>");
            bodyBuilder.Append("<to>").Append(SecurityElement.Escape(to)).Append("</to>");

            bodyBuilder.Append("</VoiceVerify>");

            requestState.postBody = bodyBuilder.ToString();

            // Starts the asynchronous send. The method does not wait for it before returning the
            // code.
            creatPostRequest(requestState);

            return checkCode;
        }

        /// <summary>
        /// Asks the service to call the given number and play mediaName playTimes times under the
        /// main account. The number is stored in data so onLandingCalls can report which number the
        /// result belongs to.
        /// </summary>
        public void LandingCalls(String to, String mediaName, int playTimes)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.MarketingOut;
            requestState.data = to;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/Accounts/{3}/Calls/LandingCalls",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.main_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><LandingCall>");

            bodyBuilder.Append("<appId>").Append(CCPCall.instance.configInfo.app_id).Append("</appId>");
            // mediaName and to are escaped because both come from the caller.
            bodyBuilder.Append("<mediaName>").Append(SecurityElement.Escape(mediaName)).Append("</mediaName>");
            bodyBuilder.Append("<playTimes>").Append(playTimes).Append("</playTimes>");
            bodyBuilder.Append("<to>").Append(SecurityElement.Escape(to)).Append("</to>");

            bodyBuilder.Append("</LandingCall>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// Creates a group under the sub account. name, type and permission are always sent;
        /// declared is sent only when it is non-empty. The new groupId arrives later through
        /// onCreateGroup.
        /// </summary>
        public void CreatGroup(String name, int type, String declared, int permission)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.CreateGroup;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Group/CreateGroup",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<name>").Append(SecurityElement.Escape(name)).Append("</name>");
            bodyBuilder.Append("<type>").Append(type).Append("</type>");
            // null and "" are treated the same way: both leave the declared element out.
            if (declared != null && declared.Length > 0)
            {
                bodyBuilder.Append("<declared>").Append(SecurityElement.Escape(declared)).Append("</declared>");
            }
            bodyBuilder.Append("<permission>").Append(permission).Append("</permission>");

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// groupId is required and is echoed through data. name and declared are each left out when
        /// null or empty, but permission is always included, so the caller must pass the permission
        /// value the group should end up with.
        /// </summary>
        public void ModifyGroup(String groupId, String name, String declared, int permission)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.ModifyGroup;
            requestState.data = groupId;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Group/ModifyGroup",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");
            if (name != null && name.Length > 0)
            {
                bodyBuilder.Append("<name>").Append(SecurityElement.Escape(name)).Append("</name>");
            }
            if (declared != null && declared.Length > 0)
            {
                bodyBuilder.Append("<declared>").Append(SecurityElement.Escape(declared)).Append("</declared>");
            }
            bodyBuilder.Append("<permission>").Append(permission).Append("</permission>");

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// The body holds only groupId, which is also echoed to onDeleteGroup.
        /// </summary>
        public void DeleteGroup(String groupId)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.DeleteGroup;
            requestState.data = groupId;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Group/DeleteGroup",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// lastUpdateTime is always included, even when empty. The reply's updateTime is handed to
        /// onGetPublicGroups.
        /// </summary>
        public void GetPublicGroups(String lastUpdateTime)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.GetPublicGroups;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Group/GetPublicGroups",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<lastUpdateTime>").Append(SecurityElement.Escape(lastUpdateTime)).Append("</lastUpdateTime>");

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// Either search key can be null or empty and is then left out. With both left out, the
        /// body is just an empty Request element.
        /// </summary>
        public void SearchPublicGroups(String groupId, String name)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.SearchPublicGroups;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Group/SearchPublicGroups",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            if (groupId != null && groupId.Length > 0)
            {
                bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");
            }
            if (name != null && name.Length > 0)
            {
                bodyBuilder.Append("<name>").Append(SecurityElement.Escape(name)).Append("</name>");
            }

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// groupId goes into the body and into data, where parseQueryGroupDetailBody uses it as the
        /// result's groupId.
        /// </summary>
        public void QueryGroupDetail(String groupId)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.data = groupId;
            requestState.type = RequestType.QueryGroupDetail;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Group/QueryGroupDetail",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// Sends a join request for groupId, with an optional declared text. groupId is echoed to
        /// onJoinGroup.
        /// </summary>
        public void JoinGroup(String groupId, String declared)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.JoinGroup;
            requestState.data = groupId;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Group/JoinGroup",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");
            if (declared != null && declared.Length > 0)
            {
                bodyBuilder.Append("<declared>").Append(SecurityElement.Escape(declared)).Append("</declared>");
            }

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// Each entry of members becomes one escaped member element inside members, and an empty
        /// array gives an empty members element. confirm is sent as a plain integer, and groupId is
        /// echoed to onInviteJoinGroup.
        /// </summary>
        public void InviteJoinGroup(String groupId, String[] members, String declared, int confirm)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.InviteJoinGroup;
            requestState.data = groupId;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Group/InviteJoinGroup",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");
            if (declared != null && declared.Length > 0)
            {
                bodyBuilder.Append("<declared>").Append(SecurityElement.Escape(declared)).Append("</declared>");
            }
            bodyBuilder.Append("<confirm>").Append(confirm).Append("</confirm>");
            bodyBuilder.Append("<members>");
            // members is enumerated directly, so the caller must pass an array, even an empty one.
            foreach(String member in members)
            {
                bodyBuilder.Append("<member>").Append(SecurityElement.Escape(member)).Append("</member>");
            }
            bodyBuilder.Append("</members>");

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// Same members layout as InviteJoinGroup, without declared or confirm. groupId is echoed
        /// to onDeleteGroupMember.
        /// </summary>
        public void DeleteGroupMember(String groupId, String[] members)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.DeleteGroupMember;
            requestState.data = groupId;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Group/DeleteGroupMember",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");
            bodyBuilder.Append("<members>");
            foreach (String member in members)
            {
                bodyBuilder.Append("<member>").Append(SecurityElement.Escape(member)).Append("</member>");
            }
            bodyBuilder.Append("</members>");

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// The body holds only groupId, which is echoed to onLogoutGroup.
        /// </summary>
        public void LogoutGroup(String groupId)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.LogoutGroup;
            requestState.data = groupId;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Group/LogoutGroup",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// Uses the Member path rather than Group. The groupId echo lets onQueryMember name the
        /// group its list belongs to.
        /// </summary>
        public void QueryMember(String groupId)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.QueryMember;
            requestState.data = groupId;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Member/QueryMember",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// No body is built; the sub account in the URL is the only input.
        /// </summary>
        public void QueryGroup()
        {
            RestRequestState requestState = new RestRequestState();
            requestState.type = RequestType.QueryGroup;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Member/QueryGroup",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);

            // An empty body still goes through the normal write stage, which writes zero bytes.
            requestState.postBody = "";

            creatPostRequest(requestState);
        }

        /// <summary>
        /// Sends groupId, member and operation. Only groupId is echoed to onForbidSpeak, so the
        /// listener is not told which member was affected.
        /// </summary>
        public void ForbidSpeak(String groupId, String member, int operation)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.data = groupId;
            requestState.type = RequestType.ForbidSpeak;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Member/ForbidSpeak",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");
            bodyBuilder.Append("<member>").Append(SecurityElement.Escape(member)).Append("</member>");
            // operation is sent exactly as given; this method checks no range.
            bodyBuilder.Append("<operation>").Append(operation).Append("</operation>");

            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// Sends groupId, asker and confirm as given. Only groupId is echoed back to onAskJoin.
        /// </summary>
        public void AskJoin(String groupId, String asker, int confirm)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.data = groupId;
            requestState.type = RequestType.AskJoin;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Member/AskJoin",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");
            bodyBuilder.Append("<asker>").Append(SecurityElement.Escape(asker)).Append("</asker>");
            bodyBuilder.Append("<confirm>").Append(confirm).Append("</confirm>");


            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// Sends groupId and confirm. groupId is echoed to onInviteGroup.
        /// </summary>
        public void InviteGroup(String groupId, int confirm)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.data = groupId;
            requestState.type = RequestType.InviteGroup;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Member/InviteGroup",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");
            bodyBuilder.Append("<confirm>").Append(confirm).Append("</confirm>");


            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// rule is sent as an integer, and groupId is echoed to onSetGroupMsg.
        /// </summary>
        public void SetGroupMsg(String groupId, int rule)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.data = groupId;
            requestState.type = RequestType.SetGroupMsg;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Member/SetGroupMsg",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<groupId>").Append(SecurityElement.Escape(groupId)).Append("</groupId>");
            bodyBuilder.Append("<rule>").Append(rule).Append("</rule>");


            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// The group goes into belong and the member into other. data holds the member, so the card
        /// passed to onQueryMemberCard has voipAccount set to the queried member.
        /// </summary>
        public void QueryMemberCard(String groupId, String member)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.data = member;
            requestState.type = RequestType.QueryMemberCard;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Member/QueryCard",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<belong>").Append(SecurityElement.Escape(groupId)).Append("</belong>");
            bodyBuilder.Append("<other>").Append(SecurityElement.Escape(member)).Append("</other>");


            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }

        /// <summary>
        /// Sends every field of card, escaped, using the element names that
        /// parseQueryMemberCardBody reads, with groupId under belong. card must be non-null because
        /// its fields are read directly. card.groupId is echoed to onModifyMemberCard.
        /// </summary>
        public void ModifyMemberCard(IMMemberCard card)
        {
            RestRequestState requestState = new RestRequestState();
            requestState.data = card.groupId;
            requestState.type = RequestType.ModifyMemberCard;

            requestState.uriStr = string.Format("https://{0}:{1}/{2}/SubAccounts/{3}/Member/ModifyCard",
                                                                                CCPCall.instance.configInfo.rest_IP,
                                                                                CCPCall.instance.configInfo.port,
                                                                                softVer,
                                                                                CCPCall.instance.configInfo.sub_account);
            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.Append("<?xml version='1.0' encoding='utf-8'?><Request>");

            bodyBuilder.Append("<belong>").Append(SecurityElement.Escape(card.groupId)).Append("</belong>");
            bodyBuilder.Append("<voipAccount>").Append(SecurityElement.Escape(card.voipAccount)).Append("</voipAccount>");
            // display, mail, tel and remark are always written, so an empty field is sent as an
            // empty element rather than left out.
            bodyBuilder.Append("<display>").Append(SecurityElement.Escape(card.display)).Append("</display>");
            bodyBuilder.Append("<mail>").Append(SecurityElement.Escape(card.mail)).Append("</mail>");
            bodyBuilder.Append("<tel>").Append(SecurityElement.Escape(card.tel)).Append("</tel>");
            bodyBuilder.Append("<remark>").Append(SecurityElement.Escape(card.remark)).Append("</remark>");


            bodyBuilder.Append("</Request>");

            requestState.postBody = bodyBuilder.ToString();

            creatPostRequest(requestState);
        }
    }
}

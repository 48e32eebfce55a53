/*
 * Serves HTTP on top of HttpListener. Each request is answered either by a callback registered for
 * its exact path or as a static file from FileBasePath. The bundled callbacks drive the recorder
 * in ix_main, return snapshot JPEGs, stream MP4 files with byte ranges, and list or delete files
 * in the media folder named by ix_options. Callers register paths with addWorker before
 * httpdStart, because addWorker fixes the base URL and adds listener prefixes. httpdStart runs a
 * thread that accepts contexts one after another and hands each to httpdListenerCallback, which
 * answers preflights, checks Basic credentials against UserIdentities, then dispatches.
 */
namespace PelnoVo.HttpdNG
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Management.Automation;
    using System.Net;
    using System.Security.Principal;
    using System.Text;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;
    using PelnoVo.DVCiHD;
    using PelnoVo.HDEncoder;

    /// <summary>
    /// Owns one HttpListener plus the path table, the user list and the links to the recorder,
    /// options and picture source that the request callbacks share. Handler methods share one
    /// signature: returning false asks httpdListenerCallback to send oBody as a 200 reply, and
    /// returning true means the handler has already written and closed the response itself.
    /// </summary>
    public class PelnoVoHTTPListener
    {
        /// <summary>
        /// Becomes true on the first addWorker call. From then on the BaseUrl setter ignores new
        /// values, because the listener prefixes already added were built from the old base.
        /// httpdStart also skips registering its fallback page once this is set.
        /// </summary>
        private bool mb_BaseUrlReadOnly;
        /// <summary>
        /// Set by the constructor or the authenticate property. When true and authenticateLocal is
        /// false, loopback clients are let in anonymously and every other client is asked for Basic
        /// credentials.
        /// </summary>
        private bool mb_Authenticate;
        /// <summary>
        /// When true, Basic credentials are required from every client, loopback included. This
        /// takes precedence over mb_Authenticate in both property setters.
        /// </summary>
        private bool mb_AuthenticateLocal;
        /// <summary>
        /// Path table searched in order by httpdListenerCallback, using exact, case-sensitive
        /// comparison with the request's absolute path; each url is stored with a leading '/'. The
        /// first entry also serves single-segment paths when ib_squashRootFolder is true, so that
        /// mode needs at least one registered worker.
        /// </summary>
        public List<PelnoVoUrlHandler> UriWorkers;
        /// <summary>
        /// Credential list consulted by httpAuthenticateRequest. addUser keeps names unique, and
        /// httpdStart adds one entry when the list is empty at start time.
        /// </summary>
        public List<PelnoVoUserIdentity> UserIdentities;
        /// <summary>
        /// Default prefix root with a wildcard host on port 80. Every prefix is this string
        /// followed by a folder path, so it must end with '/', as HttpListener requires of its
        /// prefixes.
        /// </summary>
        private string UriBaseAddress = "http://*:80/";
        private Thread m_httpdThread;
        private bool m_listernerActive;
        /// <summary>
        /// When true, any request path with exactly one segment, such as "/status", goes to the
        /// first entry of UriWorkers instead of the static file logic.
        /// </summary>
        private bool ib_squashRootFolder = false;
        /// <summary>
        /// Folder that static-file requests are read from. The request path is appended as text, so
        /// "/css/site.css" becomes c:\www/css/site.css, a mixed-separator path that Windows path
        /// handling accepts.
        /// </summary>
        private string ix_basePath = @"c:\www";
        /// <summary>
        /// Supplies the media folder gs_file_base for the video, folder and delete handlers, and
        /// the version fields for /control/capability. When null, folder listing answers "no media
        /// path specified" and video lookups fail.
        /// </summary>
        public dvrOptions ix_options;
        /// <summary>
        /// Target of every /control command. After an action, pcf_getMessage is read following a
        /// short sleep to learn how the action ended.
        /// </summary>
        public DVCi2HDmain ix_main;
        /// <summary>
        /// Last start, stop or worker error text, returned by httpdLastMessage. The worker thread
        /// can overwrite the "started OK" text that httpdStart sets just before launching it.
        /// </summary>
        private string is_lastMessage = "";
        private HttpListener _httpListener;
        /// <summary>
        /// When set, the image handler passes its parsed width, height and base64 flag to this
        /// delegate to produce the picture. When null, the handler falls back to
        /// httpdListenerImageReturnNoImage with the same arguments.
        /// </summary>
        public PelnoVoImageServer imageServer;

        public string BaseUrl
        {
            get { return this.UriBaseAddress; }
            set
            {
                // Once workers exist the prefixes are fixed, so later changes through this setter
                // are dropped without notice; BaseUrl_Force bypasses this check.
                if (!this.mb_BaseUrlReadOnly)
                {
                    this.UriBaseAddress = value;
                }
            }
        }

        /// <summary>
        /// Writes the base even after addWorker has run. Prefixes already registered keep the old
        /// base; only paths added afterwards use the new one.
        /// </summary>
        public string BaseUrl_Force
        {
            set { this.UriBaseAddress = value; }
        }

        public bool authenticateViaHeader { get; set; }

        /// <summary>
        /// Switches the listener's scheme selector. If authenticateLocal is true, all clients get
        /// Basic. Otherwise, this flag true gives anonymous for loopback and Basic for others, and
        /// false gives anonymous for all. The listener is created in the constructor, so the setter
        /// can use it at once.
        /// </summary>
        public bool authenticate
        {
            get
            {
                return this.mb_Authenticate;
            }
            set
            {
                // Returning early on an unchanged value skips reassigning the realm and selector.
                if (this.mb_Authenticate == value)
                {
                    return;
                }

                this.mb_Authenticate = value;

                // Checked first so that requiring Basic for local clients overrides the loopback
                // exemption chosen by mb_Authenticate.
                if (this.mb_AuthenticateLocal)
                {
                    this._httpListener.Realm = "PelnoVoDVR";
                    this._httpListener.AuthenticationSchemeSelectorDelegate = _authSchememSelectorBasic;
                }
                else if (this.mb_Authenticate)
                {
                    this._httpListener.Realm = "PelnoVoDVR";
                    this._httpListener.AuthenticationSchemeSelectorDelegate = _authSchememSelector;
                }
                else
                {
                    // With anonymous for everyone, context.User stays null, so
                    // httpdListenerCallback skips its credential check entirely.
                    this._httpListener.AuthenticationSchemeSelectorDelegate = _authSchememSelectorAnon;
                }
            }
        }

        /// <summary>
        /// Mirrors authenticate with the same three-way choice. Turning this off falls back to
        /// whatever mb_Authenticate selects, with loopback exempt when it is true.
        /// </summary>
        public bool authenticateLocal
        {
            get
            {
                return this.mb_AuthenticateLocal;
            }
            set
            {
                if (this.mb_AuthenticateLocal == value)
                {
                    return;
                }

                this.mb_AuthenticateLocal = value;

                if (this.mb_AuthenticateLocal)
                {
                    this._httpListener.Realm = "PelnoVoDVR";
                    this._httpListener.AuthenticationSchemeSelectorDelegate = _authSchememSelectorBasic;
                }
                else if (this.mb_Authenticate)
                {
                    this._httpListener.Realm = "PelnoVoDVR";
                    this._httpListener.AuthenticationSchemeSelectorDelegate = _authSchememSelector;
                }
                else
                {
                    this._httpListener.AuthenticationSchemeSelectorDelegate = _authSchememSelectorAnon;
                }
            }
        }

        /// <summary>
        /// Root for static files. Changes take effect on the next request, because each request
        /// builds its file path from this property.
        /// </summary>
        public string FileBasePath
        {
            get
            {
                return this.ix_basePath;
            }
            set
            {
                this.ix_basePath = value;
            }
        }

        private static AuthenticationSchemes _authSchememSelector(HttpListenerRequest request)
        {
            string from = request.RemoteEndPoint.Address.ToString();

            if (request.RemoteEndPoint.Address.Equals(IPAddress.Loopback) || (from == "::1"))
            {
                Console.WriteLine("Client authentication protocol selection for {0} in progress...Anonymous", request.HttpMethod);
                return AuthenticationSchemes.Anonymous;
            }

            Console.WriteLine("Client authentication protocol selection for {0} in progress...Basic", request.HttpMethod);
            return AuthenticationSchemes.Basic;
        }

        /// <summary>
        /// Used when no authentication is wanted; every request then arrives without a user, so no
        /// credential check runs.
        /// </summary>
        private static AuthenticationSchemes _authSchememSelectorAnon(HttpListenerRequest request)
        {
            return AuthenticationSchemes.Anonymous;
        }

        /// <summary>
        /// Used when authenticateLocal is on, so loopback clients must send credentials like
        /// everyone else.
        /// </summary>
        private static AuthenticationSchemes _authSchememSelectorBasic(HttpListenerRequest request)
        {
            return AuthenticationSchemes.Basic;
        }

        /// <summary>
        /// Builds the listener without prefixes; addWorker adds them later. IgnoreWriteExceptions
        /// stops HttpListener from raising errors when a response cannot be delivered to a departed
        /// client. Without a_bAuthenticate no selector is set, so the listener keeps its default
        /// anonymous scheme until a property setter assigns one.
        /// </summary>
        public PelnoVoHTTPListener(bool a_bAuthenticate = false)
        {
            this._httpListener = new HttpListener();
            this._httpListener.IgnoreWriteExceptions = true;

            if (a_bAuthenticate)
            {
                this.mb_Authenticate = true;
                this._httpListener.Realm = "PelnoVoDVR";
                this._httpListener.AuthenticationSchemeSelectorDelegate = _authSchememSelector;
            }

            this.UriWorkers = new List<PelnoVoUrlHandler>();
            this.UserIdentities = new List<PelnoVoUserIdentity>();
        }

        /// <summary>
        /// Same as the default constructor but starts from the given base, which must end in '/'.
        /// The base can still be changed through BaseUrl until the first addWorker call.
        /// </summary>
        public PelnoVoHTTPListener(string baseUrl, bool a_bAuthenticate = false)
        {
            this.UriBaseAddress = baseUrl;
            this._httpListener = new HttpListener();
            this._httpListener.IgnoreWriteExceptions = true;

            if (a_bAuthenticate)
            {
                this.mb_Authenticate = true;
                this._httpListener.Realm = "PelnoVoDVR";
                this._httpListener.AuthenticationSchemeSelectorDelegate = _authSchememSelector;
            }

            this.UriWorkers = new List<PelnoVoUrlHandler>();
            this.UserIdentities = new List<PelnoVoUserIdentity>();
        }

        /// <summary>
        /// Registers a path relative to the base (no leading '/') and adds a listener prefix for
        /// its folder only when no earlier worker shares that folder. For example, "control/record"
        /// adds prefix base + "control/"; a later "control/stop" finds "control/" already used and
        /// only adds its handler. Paths ending in '/' always add their own prefix. Always returns
        /// true.
        /// </summary>
        public bool addWorker(string pathAndQuery, PelnoVoHttpCallback callback)
        {
            this.mb_BaseUrlReadOnly = true;

            if (!pathAndQuery.EndsWith("/"))
            {
                // Folder part of the path, including its trailing '/'. With no '/' at all,
                // LastIndexOf gives -1, so ab is "" and the prefix is the base itself, as for
                // "dummy.html".
                string ab = pathAndQuery.Substring(0, pathAndQuery.LastIndexOf('/') + 1);

                foreach (PelnoVoUrlHandler elhandler in this.UriWorkers)
                {
                    // Drops the '/' prepended at registration so the stored url can be compared
                    // with the caller's relative form.
                    string ff = elhandler.url.Substring(1);

                    // A stored folder path like "/media/" keeps its whole text, a file path like
                    // "/control/record" is cut to "control/", and a top-level file gives "". Two
                    // top-level files therefore share the base prefix.
                    if (ff.Contains("/"))
                    {
                        if (!ff.EndsWith("/"))
                        {
                            ff = ff.Substring(0, ff.LastIndexOf('/') + 1);
                        }
                    }
                    else
                    {
                        ff = "";
                    }

                    // A shared folder means its prefix is already on the listener, so only the
                    // handler is added and the method returns before adding the prefix again.
                    if (ff == ab)
                    {
                        this.UriWorkers.Add(new PelnoVoUrlHandler("/" + pathAndQuery, callback));
                        return true;
                    }
                }

                this.UriWorkers.Add(new PelnoVoUrlHandler("/" + pathAndQuery, callback));
                // First worker in this folder, so the listener must start receiving requests under
                // base + folder.
                this._httpListener.Prefixes.Add(this.UriBaseAddress + ab);
                Console.WriteLine("{0} _httpListener.Prefixes.Add( {1} )", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.UriBaseAddress + ab);
            }
            else
            {
                // A folder path gets its own prefix directly. Its handler only matches requests
                // whose path equals the folder exactly, such as "/media/".
                this.UriWorkers.Add(new PelnoVoUrlHandler("/" + pathAndQuery, callback));
                this._httpListener.Prefixes.Add(this.UriBaseAddress + pathAndQuery);
                Console.WriteLine("{0} _httpListener.Prefixes.AddBaseUrl( {1} )", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.UriBaseAddress + pathAndQuery);
            }

            return true;
        }

        /// <summary>
        /// Adds a name and password, or replaces the password of an existing name, so names stay
        /// unique in the list. An empty name or password is refused with false.
        /// </summary>
        public bool addUser(string aUser, string aPasswd)
        {
            if (aUser == "" || aPasswd == "")
            {
                return false;
            }

            int index = this.UserIdentities.FindIndex(item => item.user == aUser);

            if (index == -1)
            {
                this.UserIdentities.Add(new PelnoVoUserIdentity(aUser, aPasswd));
            }
            else
            {
                // Assigning the changed element back into the list keeps the new password there
                // even if the element type is a value type, whose indexer hands out a copy.
                PelnoVoUserIdentity identity = this.UserIdentities[index];
                identity.passwd = aPasswd;
                this.UserIdentities[index] = identity;
            }

            return true;
        }

        /// <summary>
        /// Removes the first entry with this name and returns false when none matches. An emptied
        /// list gets a default entry again only on the next httpdStart.
        /// </summary>
        public bool removeUser(string aUser)
        {
            int index = this.UserIdentities.FindIndex(item => item.user == aUser);

            if (index == -1)
            {
                return false;
            }

            this.UserIdentities.RemoveAt(index);

            return true;
        }

        /// <summary>
        /// Returns false if already marked active; otherwise prepares defaults and launches the
        /// worker thread. A true result only means the thread was started: a failure of
        /// HttpListener.Start shows up later in httpdLastMessage and httpdIsListening.
        /// </summary>
        public bool httpdStart()
        {
            if (this.m_listernerActive)
            {
                return false;
            }

            if (!this.mb_BaseUrlReadOnly)
            {
                // With no registered worker there would be no prefix, so a fallback handler is
                // registered at the base. That call also makes the base read-only.
                this.addWorker("dummy.html", this.httpdListenerDefaultRequestHandler);
            }

            if (this.UserIdentities.Count == 0)
            {
                // Gives httpAuthenticateRequest at least one name to match when the caller added
                // none before starting.
                this.UserIdentities.Add(new PelnoVoUserIdentity("pelnovo", "<DEFAULT_PASSWORD>"));
            }

            // Contexts are accepted on this separate thread so httpdStart returns at once.
            this.m_httpdThread = new Thread(this._httpdStartWorker);
            this.m_httpdThread.SetApartmentState(ApartmentState.MTA);
            this.is_lastMessage = "HTTPD started OK";

            // The thread receives this instance as its start argument.
            this.m_httpdThread.Start(this);
            Console.WriteLine("{0} httpdStart : Worker thread started", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

            return true;
        }

        /// <summary>
        /// Stopping the listener ends the worker loop, because IsListening turns false. It also
        /// makes the pending accept fail, which httpdProcessRequest catches and logs.
        /// </summary>
        public void httpdStop()
        {
            if (this._httpListener.IsListening)
            {
                this._httpListener.Stop();
            }

            this.is_lastMessage = "HTTPD stopped OK";
        }

        /// <summary>
        /// Reflects the listener itself, so it also reports false after a failed Start on the
        /// worker thread.
        /// </summary>
        public bool httpdIsListening()
        {
            return this._httpListener.IsListening;
        }

        public string httpdLastMessage()
        {
            return this.is_lastMessage;
        }

        /// <summary>
        /// Starts the listener on this thread, then accepts requests one after another until it
        /// stops. A start failure records the message and skips the loop, because IsListening stays
        /// false. Exceptions from a single accept are logged and the loop goes on.
        /// </summary>
        private void _httpdStartWorker(object obj)
        {
            PelnoVoHTTPListener _this = (PelnoVoHTTPListener)obj;

            Console.WriteLine("{0} HTTPDWorker : starting", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

            try
            {
                this._httpListener.Start();
                Console.WriteLine("{0} HTTPDWorker : listening", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }
            catch (Exception ex)
            {
                this.is_lastMessage = "HTTPD startError : " + ex.Message;
                Console.WriteLine("{0} HTTPDWorker : _httpListener.Start() failed with {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ex.Message);
            }

            while (this._httpListener.IsListening)
            {
                try
                {
                    this.httpdProcessRequest();
                }
                catch (Exception ex)
                {
                    this.is_lastMessage = "HTTPD processRequestError : " + ex.Message;
                    Console.WriteLine("{0} HTTPDWorker : httpdProcessRequest caught exception {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ex.Message);
                }
            }

            Console.WriteLine("{0} HTTPDWorker : listener exited", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
        }

        /// <summary>
        /// Begins one asynchronous accept and blocks until a context has arrived; the request
        /// itself is handled in httpdListenerCallback. Nothing here waits for that callback to
        /// finish before this method returns.
        /// </summary>
        private void httpdProcessRequest()
        {
            try
            {
                IAsyncResult result = this._httpListener.BeginGetContext(this.httpdListenerCallback, this._httpListener);
                result.AsyncWaitHandle.WaitOne();
            }
            catch
            {
                Console.WriteLine("{0} HTTPDWorker : listener caught exception", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

                // This exception happens whenever the server shuts down.
            }
        }

        /// <summary>
        /// Checks Basic credentials against UserIdentities. Returns false when there is no user, a
        /// non-Basic identity, an unknown name or a wrong password. The first entry with the name
        /// decides, and both name and password compare exactly, case included.
        /// </summary>
        private bool httpAuthenticateRequest(HttpListenerContext context)
        {
            if (context.User == null)
            {
                return false;
            }

            GenericPrincipal userobj = (GenericPrincipal)context.User;
            HttpListenerBasicIdentity identity = (HttpListenerBasicIdentity)context.User.Identity;

            if (userobj.Identity.AuthenticationType.ToLower() != "basic")
            {
                Console.WriteLine("httpAuthenticateRequest: auth check type {0} ignored", userobj.Identity.AuthenticationType);
                return false;
            }

            bool bAuthPassed = identity.IsAuthenticated;
            string bAuthtype = identity.AuthenticationType;
            string userName = identity.Name;
            string userPass = identity.Password;

            Console.WriteLine("httpAuthenticateRequest: auth check for user {0}", userName);
            // Example: with the entry ("cam", "x1"), a request as cam with password "x1" returns
            // true, and with "X1" returns false.
            foreach (PelnoVoUserIdentity checkedUser in this.UserIdentities)
            {
                if (checkedUser.user == userName)
                {
                    if (checkedUser.passwd == userPass)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Handles one accepted request. It answers preflight OPTIONS, applies the credential
        /// check, then tries the path table, the single-segment shortcut and finally static files
        /// by extension. Every branch ends with the response written or closed, either here or
        /// inside a handler.
        /// </summary>
        private void httpdListenerCallback(IAsyncResult result)
        {
            HttpListenerContext context;

            try
            {
                // EndGetContext throws when the listener was stopped while waiting, and there is
                // then no request to answer.
                context = this._httpListener.EndGetContext(result);
            }
            catch
            {
                return;
            }

            // A user exists only when the selector chose Basic and the client sent credentials;
            // anonymous requests skip the check below.
            bool b_AuthPass = context.User != null;
            // True lets the request reach registered handlers. It is set false only by a failed
            // login on a handler path.
            bool b_Nag = true;

            // Preflight requests are answered before any credential check. The caller's Origin and
            // requested headers are echoed back with credentials allowed and status 204; without
            // an Origin header the wildcard is sent.
            if (context.Request.HttpMethod == "OPTIONS")
            {
                string clientHeaders = context.Request.Headers["Access-Control-Request-Headers"];
                string clientOrigin = context.Request.Headers["Origin"];
                Console.WriteLine("HTTP:OPTIONS FROM {0} URL {1} OPTIONS {2}", context.Request.UserHostAddress, context.Request.Url, clientOrigin ?? "null");

                context.Response.StatusCode = 204;
                context.Response.AddHeader("Access-Control-Allow-Origin", clientOrigin ?? "*");
                context.Response.AddHeader("Access-Control-Allow-Credentials", "true");
                context.Response.AddHeader("Access-Control-Allow-Methods", "GET, POST, OPTIONS");
                context.Response.AddHeader("Access-Control-Allow-Headers", clientHeaders ?? "Content-Type");
                context.Response.Close();
                return;
            }

            // Only requests that actually carried credentials are checked; requests without them
            // go on as if anonymous.
            if (b_AuthPass && context.Request.IsAuthenticated)
            {
                if (context.User.Identity.AuthenticationType.ToLower() == "basic")
                {
                    // A failed login on a registered handler path gets 401. On any other path the
                    // request continues toward static files, since no handler will match it
                    // anyway.
                    if (!this.httpAuthenticateRequest(context))
                    {
                        string requestPath = context.Request.Url.AbsolutePath;
                        foreach (PelnoVoUrlHandler handler in this.UriWorkers)
                        {
                            if (handler.url == requestPath)
                            {
                                b_Nag = false;
                            }
                        }

                        if (!b_Nag)
                        {
                            Console.WriteLine("HTTP:AUTH Failure");
                            string body = "Error 401: Unauthorised";
                            httpdCreate401Response(context.Response, body);
                            return;
                        }
                    }
                    else
                    {
                        b_Nag = true;
                    }
                }
                else
                {
                    // Non-Basic identities are only logged, and the request proceeds without the
                    // user-list check.
                    Console.WriteLine("HTTP:AUTH Type Ignored {0}", context.User.Identity.AuthenticationType);
                }
            }

            /**********************************************************************
            *
            *    PROCESS Incomming Request
            *
            **********************************************************************/
            WebRequestInfo iRequest = httpdRead(context.Request);

            // AbsolutePath excludes the query, so "/control/record?template=a" matches the
            // "/control/record" entry.
            string url = iRequest.Url.AbsolutePath;
            string body2 = "";
            string webroot;

            Console.WriteLine("HTTP:{0} FROM {1} URL {2}", context.Request.HttpMethod, context.Request.UserHostAddress, context.Request.Url);

            // The first exact match wins. A handler returning false leaves its reply text in body2
            // for a 200 answer built here; true means it already wrote the response. Either way
            // processing stops.
            if (b_Nag)
            {
                foreach (PelnoVoUrlHandler handler in this.UriWorkers)
                {
                    if (handler.url == url)
                    {
                        if (!handler.callback(iRequest, ref body2, context.Request, context.Response))
                        {
                            httpdCreateOKResponse(context.Response, body2);
                        }

                        return;
                    }
                }
            }
            else
            {
                Console.WriteLine("httpdListenerCallback: UnAuth - pass through to local WWW only");
            }

            // With squashing on, a one-segment path such as "/page" (longer than 1, no further
            // '/') goes to the first worker. A false result sends body2 with 200; a true result is
            // answered with a 404 body.
            if ((url.Length > 1) && !url.Substring(1).Contains("/") && this.ib_squashRootFolder)
            {
                if (!this.UriWorkers[0].callback(iRequest, ref body2, context.Request, context.Response))
                {
                    httpdCreateOKResponse(context.Response, body2);
                }
                else
                {
                    string body3 = "Error 404: Page not found";
                    httpdCreate404Response(context.Response, body3);
                }

                return;
            }

            this.httpRequestPath(url);
            // The extension and last segment decide what to serve. A path ending in '/' has an
            // empty last segment and is served as that folder's index.html: "/app/" becomes
            // "/app/index.html" with type "html".
            string request_type = this.httpRequestType(url);
            string request_verb = this.httpRequestVerb(url);
            if (request_verb == "")
            {
                request_verb = "index.html";
                request_type = "html";
                url += request_verb;
            }

            // Extensions compare case-sensitively, so "/logo.JPG" and paths with no extension fall
            // to the 404 default.
            switch (request_type)
            {
                case "jpg":
                case "bmp":
                case "png":
                case "gif":
                    // The file path is built by plain concatenation with the escaped URL path, so
                    // a name containing a space is looked up with "%20" in it.
                    webroot = this.FileBasePath + url;
                    switch (request_type)
                    {
                        case "jpg":
                            context.Response.ContentType = "image/jpeg";
                            break;
                        case "bmp":
                            context.Response.ContentType = "image/bmp";
                            break;
                        case "png":
                            context.Response.ContentType = "image/png";
                            break;
                        case "gif":
                            context.Response.ContentType = "image/gif";
                            break;
                    }

                    try
                    {
                        // The whole file is read into memory and sent with an exact
                        // Content-Length. Any failure in reading or writing leads to the 404
                        // attempt below.
                        FileInfo fi = new FileInfo(webroot);
                        FileStream fs = new FileStream(webroot, FileMode.Open, FileAccess.Read);
                        BinaryReader br = new BinaryReader(fs);
                        long numBytes = fi.Length;
                        byte[] buff = br.ReadBytes((int)numBytes);
                        br.Close();
                        fs.Close();

                        context.Response.StatusCode = (int)HttpStatusCode.OK;
                        context.Response.StatusDescription = HttpStatusCode.OK.ToString();
                        context.Response.ContentLength64 = buff.Length;

                        Stream rs = context.Response.OutputStream;
                        rs.Write(buff, 0, buff.Length);
                        rs.Close();
                    }
                    catch
                    {
                        // The inner guard is needed because the failure may come after headers or
                        // part of the body were sent, when writing a 404 can throw as well.
                        try
                        {
                            httpdCreate404Response(context.Response, " ");
                        }
                        catch
                        {
                        }
                    }

                    break;
                case "html":
                case "htm":
                case "js":
                case "css":
                    {
                        // Text files: a read failure answers 404 and returns before any status is
                        // set. Once reading succeeds, write and close failures are only logged,
                        // since the status line may already be sent.
                        webroot = this.FileBasePath + url;
                        byte[] buff;

                        try
                        {
                            FileInfo fi = new FileInfo(webroot);
                            FileStream fs = new FileStream(webroot, FileMode.Open, FileAccess.Read);
                            BinaryReader br = new BinaryReader(fs);
                            long numBytes = fi.Length;
                            buff = br.ReadBytes((int)numBytes);
                            br.Close();
                            fs.Close();
                        }
                        catch
                        {
                            httpdCreate404Response(context.Response, "");
                            return;
                        }

                        context.Response.StatusCode = (int)HttpStatusCode.OK;
                        context.Response.StatusDescription = HttpStatusCode.OK.ToString();
                        context.Response.ContentLength64 = buff.Length;

                        // Write and close have separate guards, so a failed write still tries to
                        // close the stream and release the connection.
                        Stream os = context.Response.OutputStream;

                        try
                        {
                            os.Write(buff, 0, buff.Length);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("{0} DVCi: HTTP write error : Client Disconnected before accepting reply : {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ex.Message);
                        }

                        try
                        {
                            os.Close();
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("{0} DVCi: HTTP output close : Client Disconnected before Bytes could be written : {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ex.Message);
                        }
                    }

                    break;
                case "eot":
                case "ttf":
                case "woff":
                    // Font files follow the image pattern, each with its own content type.
                    webroot = this.FileBasePath + url;
                    switch (request_type)
                    {
                        case "eot":
                            context.Response.ContentType = "application/vnd.ms-fontobject";
                            break;
                        case "ttf":
                            context.Response.ContentType = "application/x-font-ttf";
                            break;
                        case "woff":
                            context.Response.ContentType = "application/font-woff";
                            break;
                    }

                    try
                    {
                        FileInfo fi = new FileInfo(webroot);
                        FileStream fs = new FileStream(webroot, FileMode.Open, FileAccess.Read);
                        BinaryReader br = new BinaryReader(fs);
                        long numBytes = fi.Length;
                        byte[] buff = br.ReadBytes((int)numBytes);
                        br.Close();
                        fs.Close();

                        context.Response.StatusCode = (int)HttpStatusCode.OK;
                        context.Response.StatusDescription = HttpStatusCode.OK.ToString();
                        context.Response.ContentLength64 = buff.Length;

                        Stream rs = context.Response.OutputStream;
                        rs.Write(buff, 0, buff.Length);
                        rs.Close();
                    }
                    catch
                    {
                        httpdCreate404Response(context.Response, "");
                    }

                    break;
                default:
                    // Any other extension, including an empty one, answers 404.
                    httpdCreate404Response(context.Response, "Error 404: Page not found");
                    break;
            }
        }

        /// <summary>
        /// Returns the text after the last '.' anywhere in the path, or "" when there is none. For
        /// example, "/js/app.min.js" gives "js", while "/v1.2/info" gives "2/info", which matches
        /// no case.
        /// </summary>
        public string httpRequestType(string request)
        {
            int index = request.LastIndexOf('.');
            if (index > -1)
            {
                return request.Substring(index + 1);
            }

            return "";
        }

        /// <summary>
        /// Returns the text after the last '/', or the whole string when there is no '/'. For
        /// example, "/docs/a.html" gives "a.html" and "/docs/" gives "".
        /// </summary>
        public string httpRequestVerb(string request)
        {
            int index = request.LastIndexOf('/');
            if (index > -1)
            {
                return request.Substring(index + 1);
            }

            return request;
        }

        /// <summary>
        /// Returns "" when the last '/' is at index 0 or 1. Otherwise it returns index minus two
        /// characters, starting after the first character.
        /// </summary>
        public string httpRequestPath(string request)
        {
            int index = request.LastIndexOf('/');
            if (index < 2)
            {
                return "";
            }

            return request.Substring(1, index - 2);
        }

        /// <summary>
        /// Fallback for the base registration. It puts the request summary from
        /// WebRequestInfo.ToString into oBody and returns false, so the caller replies 200 with it.
        /// </summary>
        public bool httpdListenerDefaultRequestHandler(WebRequestInfo iRequest, ref string oBody, HttpListenerRequest oRequestObj, HttpListenerResponse oResponseObj)
        {
            oBody = iRequest.ToString();

            return false;
        }

        /// <summary>
        /// Pulls a short message out of a recorder status line. It takes the text after the first
        /// '[' up to the next ']', else after the first '(' up to the next ')', else the whole
        /// line; a missing closer keeps the rest. For example, "REC OK [clip7.mp4] 00:01" gives
        /// "clip7.mp4", and "STOP (done" gives "done".
        /// </summary>
        public string cf_getMessageFromStatus(string status)
        {
            string msg;

            if (status.IndexOf('[') == -1)
            {
                if (status.IndexOf('(') == -1)
                {
                    return status;
                }
                else
                {
                    msg = status.Substring(status.IndexOf('(') + 1);

                    if (msg.IndexOf(')') != -1)
                    {
                        msg = msg.Substring(0, msg.IndexOf(')'));
                    }

                    return msg;
                }
            }
            else
            {
                msg = status.Substring(status.IndexOf('[') + 1);

                if (msg.IndexOf(']') != -1)
                {
                    msg = msg.Substring(0, msg.IndexOf(']'));
                }

                return msg;
            }
        }

        /// <summary>
        /// Runs one /control command selected by the decoded path, using query options for wait
        /// time and reply format, then writes and closes the response itself and returns true.
        /// Replies are plain text of the form "OK,..." or "ERR,...", or HTML fragments when html is
        /// requested.
        /// </summary>
        public bool httpdListenerControlRequestHandler(WebRequestInfo iRequest, ref string oBody, HttpListenerRequest oRequestObj, HttpListenerResponse oResponseObj)
        {
            if (iRequest.HttpMethod == "OPTIONS")
            {
                Console.WriteLine("{0} HTTP OPTIONS [httpdListenerControlRequestHandler] : {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), iRequest.Url.ToString());
            }

            // These headers let browser pages on other origins read the reply.
            oResponseObj.AddHeader("Access-Control-Allow-Origin", "*");
            oResponseObj.AddHeader("Access-Control-Allow-Methods", "GET");
            string status = "";

            // The decoded local path selects the command, so "/control/record" must match exactly,
            // case included.
            string path = HttpUtility.UrlDecode(iRequest.Url.LocalPath);
            System.Collections.Specialized.NameValueCollection qs = HttpUtility.ParseQueryString(iRequest.Url.Query);

            // wait is in milliseconds, but values below 100 are read as seconds: "wait=2" gives
            // 2000 and "wait=300" gives 300. An unparsable value gives 250. -1 marks "not given",
            // so each command can apply its own default.
            int waitms = -1;
            if (qs.Get("wait") != null)
            {
                try
                {
                    waitms = Convert.ToInt32(qs.Get("wait"));
                    if (waitms < 100)
                    {
                        waitms = waitms * 1000;
                    }
                }
                catch
                {
                    waitms = 250;
                }

                // Removing wait here, and html below, keeps them out of the positional lookups
                // used by overlay, set and get.
                qs.Remove("wait");
            }

            // html=true, yes, 1 or an empty value selects HTML; any other value keeps plain text.
            // A bare "?html" without '=' is stored by ParseQueryString under a null key, so it is
            // not seen here.
            string wantHTML = null;
            if (qs.Get("html") != null)
            {
                wantHTML = qs.Get("html").ToLower();
                if ((wantHTML != "true") && (wantHTML != "yes") && (wantHTML != "1") && (wantHTML != ""))
                {
                    wantHTML = null;
                }

                qs.Remove("html");
            }

            // Outputs of the recorder status calls. Record and stop read the capture timecode and
            // share the file-name variable with the clip commands.
            string cv_clipFile = "";
            double cv_clipTimeCode = 0;
            string cv_captureFile = "";
            double cv_captureTimeCode = 0;

            switch (path)
            {
                // Refuses when pcf_getRecStatus reports a recording in progress, echoing its file
                // and timecode. Otherwise it starts recording with the optional template and
                // waits, then checks the recorder's message for "FAILED" to choose between OK and
                // ERR.
                case "/control/record":
                    {
                        string template = "";
                        if (qs.Get("template") != null)
                        {
                            template = qs.Get("template");
                        }

                        Console.WriteLine("{0} HTTP control/record REQ: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), template);
                        if (this.ix_main.pcf_getRecStatus(out cv_clipFile, out cv_captureTimeCode))
                        {
                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>RECORD FAILED : ALREADY RECORDING<BR>FILE: &nbsp; " + cv_clipFile;
                                status += "<BR>TC: &nbsp; " + cv_captureTimeCode.ToString() + "<BR></BODY></HTML>";
                            }
                            else
                            {
                                // Plain-text replies set text/plain; HTML replies leave
                                // ContentType unset.
                                oResponseObj.ContentType = "text/plain";
                                status = "ERR,RECORD FAILED,ALREADY RECORDING,FILE=" + cv_clipFile + ",TC=" + cv_captureTimeCode.ToString();
                            }
                        }
                        else if (this.ix_main.pcf_record(template))
                        {
                            if (waitms == -1)
                            {
                                waitms = 500;
                            }

                            // The sleep gives the recorder time to post its outcome to
                            // pcf_getMessage. It blocks this request's thread for waitms, 500 by
                            // default.
                            Thread.Sleep(waitms);
                            string record_stat = this.ix_main.pcf_getMessage();

                            if (record_stat.Contains("FAILED"))
                            {
                                if (wantHTML != null)
                                {
                                    status = "<HTML><BODY>RECORD FAILED [template=" + HttpUtility.HtmlEncode(template) + "] : " + this.cf_getMessageFromStatus(record_stat) + "</BODY></HTML>";
                                }
                                else
                                {
                                    oResponseObj.ContentType = "text/plain";
                                    status = "ERR,RECORD FAILED,templateOverride=" + template + "," + this.cf_getMessageFromStatus(record_stat);
                                }
                            }
                            else
                            {
                                Console.WriteLine("{0} HTTP control/record OK: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), record_stat);
                                if (wantHTML != null)
                                {
                                    status = "<HTML><BODY>RECORD OK : [template=" + HttpUtility.HtmlEncode(template) + "] : " + this.cf_getMessageFromStatus(record_stat) + "</BODY></HTML>";
                                }
                                else
                                {
                                    oResponseObj.ContentType = "text/plain";
                                    status = "OK,RECORD OK,templateOverride=" + template + "," + this.cf_getMessageFromStatus(record_stat);
                                }
                            }
                        }
                        else
                        {
                            // pcf_record refused the request outright, so the current message is
                            // reported as the failure reason.
                            string record_stat = this.ix_main.pcf_getMessage();

                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>RECORD FAILED [template=" + HttpUtility.HtmlEncode(template) + "] : " + this.cf_getMessageFromStatus(record_stat) + "</BODY></HTML>";
                            }
                            else
                            {
                                oResponseObj.ContentType = "text/plain";
                                status = "ERR,RECORD FAILED,templateOverride=" + template + "," + this.cf_getMessageFromStatus(record_stat);
                            }
                        }

                        break;
                    }

                // Stops only when pcf_getRecStatus says a recording is running; otherwise it
                // answers NOT RECORDING. After a successful stop call it waits, 250 ms by default,
                // and checks the message for "FAILED".
                case "/control/stop":
                    {
                        if (this.ix_main.pcf_getRecStatus(out cv_clipFile, out cv_captureTimeCode))
                        {
                            if (this.ix_main.pcf_stop())
                            {
                                if (waitms == -1)
                                {
                                    waitms = 250;
                                }

                                Thread.Sleep(waitms);
                                string stop_stat = this.ix_main.pcf_getMessage();

                                if (stop_stat.Contains("FAILED"))
                                {
                                    if (wantHTML != null)
                                    {
                                        status = "<HTML><BODY>STOP FAILED : " + this.cf_getMessageFromStatus(stop_stat) + "</BODY></HTML>";
                                    }
                                    else
                                    {
                                        oResponseObj.ContentType = "text/plain";
                                        status = "ERR,STOP FAILED," + this.cf_getMessageFromStatus(stop_stat);
                                    }
                                }
                                else
                                {
                                    if (wantHTML != null)
                                    {
                                        status = "<HTML><BODY>Stop OK : " + this.cf_getMessageFromStatus(stop_stat) + "</BODY></HTML>";
                                    }
                                    else
                                    {
                                        oResponseObj.ContentType = "text/plain";
                                        status = "OK,STOP OK," + this.cf_getMessageFromStatus(stop_stat);
                                    }
                                }
                            }
                            else
                            {
                                string stop_stat = this.ix_main.pcf_getMessage();

                                if (wantHTML != null)
                                {
                                    status = "<HTML><BODY>STOP FAILED : " + stop_stat + "</BODY></HTML>";
                                }
                                else
                                {
                                    oResponseObj.ContentType = "text/plain";
                                    status = "ERR,STOP FAILED," + stop_stat;
                                }
                            }
                        }
                        else
                        {
                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>STOP FAILED : NOT RECORDING</BODY></HTML>";
                            }
                            else
                            {
                                oResponseObj.ContentType = "text/plain";
                                status = "ERR,STOP FAILED,NOT RECORDING";
                            }
                        }

                        break;
                    }

                // The status text comes from the recorder in HTML or plain form according to the
                // html flag; plain replies get an "OK," prefix.
                case "/control/status":
                    {
                        string temp = this.ix_main.pcf_getStatus(wantHTML != null);

                        if (wantHTML != null)
                        {
                            status = "<HTML><BODY>STATUS<BR><BR>" + temp + "</BODY></HTML>";
                        }
                        else
                        {
                            oResponseObj.ContentType = "text/plain";
                            status = "OK," + temp;
                        }

                        break;
                    }

                // Same pattern as record but for clips, using pcf_getClipStatus and pcf_clipStart.
                // Failure texts are sent whole, while success texts go through
                // cf_getMessageFromStatus.
                case "/control/clipstart":
                    {
                        string template = "";
                        if (qs.Get("template") != null)
                        {
                            template = qs.Get("template");
                        }

                        Console.WriteLine("{0} HTTP control/clipstart REQ: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), template);
                        if (this.ix_main.pcf_getClipStatus(out cv_clipFile, out cv_clipTimeCode))
                        {
                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>CLIPSTART FAILED : ALREADY RECORDING<BR>CLIP FILE: &nbsp; " + cv_clipFile;
                                status += "<BR>CLIP TC: &nbsp; " + cv_clipTimeCode.ToString() + "<BR></BODY></HTML>";
                            }
                            else
                            {
                                oResponseObj.ContentType = "text/plain";
                                status = "ERR,CLIPSTART FAILED,ALREADY RECORDING,FILE=" + cv_clipFile + ",TC=" + cv_clipTimeCode.ToString();
                            }
                        }
                        else if (this.ix_main.pcf_clipStart(template))
                        {
                            if (waitms == -1)
                            {
                                waitms = 500;
                            }

                            Thread.Sleep(waitms);
                            string clipstart_stat = this.ix_main.pcf_getMessage();

                            if (clipstart_stat.Contains("FAILED"))
                            {
                                if (wantHTML != null)
                                {
                                    status = "<HTML><BODY>CLIPSTART FAILED [template=" + HttpUtility.HtmlEncode(template) + "] : " + clipstart_stat + "</BODY></HTML>";
                                }
                                else
                                {
                                    oResponseObj.ContentType = "text/plain";
                                    status = "ERR,CLIPSTART FAILED,templateOverride=" + template + "," + clipstart_stat;
                                }
                            }
                            else
                            {
                                if (wantHTML != null)
                                {
                                    status = "<HTML><BODY>CLIPSTART OK : [template=" + HttpUtility.HtmlEncode(template) + "] : " + this.cf_getMessageFromStatus(clipstart_stat) + "</BODY></HTML>";
                                }
                                else
                                {
                                    oResponseObj.ContentType = "text/plain";
                                    status = "OK,CLIPSTART OK,templateOverride=" + template + "," + this.cf_getMessageFromStatus(clipstart_stat);
                                }
                            }
                        }
                        else
                        {
                            string clipstart_stat = this.ix_main.pcf_getMessage();

                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>CLIPSTART FAILED [template=" + HttpUtility.HtmlEncode(template) + "] : " + clipstart_stat + "</BODY></HTML>";
                            }
                            else
                            {
                                oResponseObj.ContentType = "text/plain";
                                status = "ERR,CLIPSTART FAILED,templateOverride=" + template + "," + clipstart_stat;
                            }
                        }

                        break;
                    }

                // Mirrors stop for clips: it stops only a running clip, waits 250 ms by default
                // and reads the outcome from pcf_getMessage.
                case "/control/clipstop":
                    {
                        if (this.ix_main.pcf_getClipStatus(out cv_clipFile, out cv_clipTimeCode))
                        {
                            if (this.ix_main.pcf_clipStop())
                            {
                                if (waitms == -1)
                                {
                                    waitms = 250;
                                }

                                Thread.Sleep(waitms);
                                string clipstop_stat = this.ix_main.pcf_getMessage();

                                if (clipstop_stat.Contains("FAILED"))
                                {
                                    if (wantHTML != null)
                                    {
                                        status = "<HTML><BODY>CLIPSTOP FAILED : " + clipstop_stat + "</BODY></HTML>";
                                    }
                                    else
                                    {
                                        oResponseObj.ContentType = "text/plain";
                                        status = "ERR,CLIPSTOP FAILED," + clipstop_stat;
                                    }
                                }
                                else
                                {
                                    if (wantHTML != null)
                                    {
                                        status = "<HTML><BODY>ClipStop OK : " + this.cf_getMessageFromStatus(clipstop_stat) + "</BODY></HTML>";
                                    }
                                    else
                                    {
                                        oResponseObj.ContentType = "text/plain";
                                        status = "OK,CLIPSTOP OK," + this.cf_getMessageFromStatus(clipstop_stat);
                                    }
                                }
                            }
                            else
                            {
                                string clipstop_stat = this.ix_main.pcf_getMessage();

                                if (wantHTML != null)
                                {
                                    status = "<HTML><BODY>CLIPSTOP FAILED : " + clipstop_stat + "</BODY></HTML>";
                                }
                                else
                                {
                                    oResponseObj.ContentType = "text/plain";
                                    status = "ERR,CLIPSTOP FAILED," + clipstop_stat;
                                }
                            }
                        }
                        else
                        {
                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>CLIPSTOP FAILED : NOT RECORDING</BODY></HTML>";
                            }
                            else
                            {
                                oResponseObj.ContentType = "text/plain";
                                status = "ERR,CLIPSTOP FAILED,NOT RECORDING";
                            }
                        }

                        break;
                    }

                // Requests one JPEG still with the optional template, waits 500 ms by default,
                // then reports the recorder message unchanged.
                case "/control/still":
                    {   // Capture a single still 
                        string template = "";
                        if (qs.Get("template") != null)
                        {
                            template = qs.Get("template");
                        }

                        Console.WriteLine("{0} HTTP control/still REQ: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), template);

                        if (this.ix_main.pcf_still(template, "jpg"))
                        {
                            if (waitms == -1)
                            {
                                waitms = 500;
                            }

                            Thread.Sleep(waitms);
                            string still_stat = this.ix_main.pcf_getMessage();

                            if (still_stat.Contains("FAILED"))
                            {
                                if (wantHTML != null)
                                {
                                    status = "<HTML><BODY>STILL FAILED [template=" + HttpUtility.HtmlEncode(template) + "] : " + still_stat + "</BODY></HTML>";
                                }
                                else
                                {
                                    oResponseObj.ContentType = "text/plain";
                                    status = "ERR,STILL FAILED,templateOverride=" + template + "," + still_stat;
                                }
                            }
                            else
                            {
                                if (wantHTML != null)
                                {
                                    status = "<HTML><BODY>STILL OK : [template=" + HttpUtility.HtmlEncode(template) + "] : " + still_stat + "</BODY></HTML>";
                                }
                                else
                                {
                                    oResponseObj.ContentType = "text/plain";
                                    status = "OK,STILL OK,templateOverride=" + template + "," + still_stat;
                                }
                            }
                        }
                        else
                        {
                            string still_stat = this.ix_main.pcf_getMessage();

                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>STILL FAILED [template=" + HttpUtility.HtmlEncode(template) + "] : " + still_stat + "</BODY></HTML>";
                            }
                            else
                            {
                                oResponseObj.ContentType = "text/plain";
                                status = "ERR,STILL FAILED,templateOverride=" + template + "," + still_stat;
                            }
                        }

                        break;
                    }

                // Only the first matching option is applied, in the order text, image, region,
                // clear, timeWithText, show, with -1 passed for both position arguments. For
                // example, "?text=Gate%201" sets "Gate 1", because ParseQueryString decodes
                // values.
                case "/control/overlay":
                    if (qs.Get("text") != null)
                    {
                        Console.WriteLine("{0} HTTP control/overlay text: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), qs.Get("text"));

                        this.ix_main.pcf_setOverlayText(qs.Get("text"), -1, -1);

                        if (wantHTML != null)
                        {
                            // The overlay text is HTML-encoded only in the HTML reply; the plain
                            // reply echoes it as received.
                            status = "<HTML><BODY>OSD SET : [" + HttpUtility.HtmlEncode(qs.Get("text")) + "]</BODY></HTML>";
                        }
                        else
                        {
                            oResponseObj.ContentType = "text/plain";
                            status = "OK,OSD SET,text=" + qs.Get("text");
                        }
                    }
                    else
                    {
                        if (qs.Get("image") != null)
                        {
                            Console.WriteLine("{0} HTTP control/overlay image: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), qs.Get("image"));

                            this.ix_main.pcf_setOverlayImage(qs.Get("image"), -1, -1);

                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>OSD IMAGE SET : [" + HttpUtility.HtmlEncode(qs.Get("image")) + "]</BODY></HTML>";
                            }
                            else
                            {
                                oResponseObj.ContentType = "text/plain";
                                status = "OK,OSD SET,image=" + qs.Get("image");
                            }
                        }
                        else
                        {
                            if (qs.Get("region") != null)
                            {
                                Console.WriteLine("{0} HTTP control/overlay image: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), qs.Get("image"));

                                this.ix_main.pcf_setOverlayRegion(qs.Get("region"), -1, -1);

                                if (wantHTML != null)
                                {
                                    status = "<HTML><BODY>OSD REGION SET : [" + HttpUtility.HtmlEncode(qs.Get("region")) + "]</BODY></HTML>";
                                }
                                else
                                {
                                    oResponseObj.ContentType = "text/plain";
                                    status = "OK,OSD SET,region=" + qs.Get("region");
                                }
                            }
                            else
                            {
                                // Accepts "clear=anything" or a bare "?clear", which
                                // ParseQueryString stores as a value under a null key. Since wait
                                // and html were removed, index 0 is the first remaining item.
                                if ((qs.Get("clear") != null) || ((qs.Count > 0) && (qs.Get(0) == "clear")))
                                {
                                    Console.WriteLine("{0} HTTP control/overlay clear", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

                                    this.ix_main.pcf_clearOverlay();

                                    if (wantHTML != null)
                                    {
                                        status = "<HTML><BODY>OSD CLEARED</BODY></HTML>";
                                    }
                                    else
                                    {
                                        oResponseObj.ContentType = "text/plain";
                                        status = "OK,OSD CLEARED";
                                    }
                                }
                                else
                                {
                                    if ((qs.Get("timeWithText") != null))
                                    {
                                        // The fixed prefix is sent to pcf_setOverlayText followed
                                        // by a space and the caller's text; the reply echoes the
                                        // combined string.
                                        string formattedText = "%d/%m/%Y %H:%M:%S " + qs.Get("timeWithText");

                                        Console.WriteLine("{0} HTTP control/overlay timeWithText: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), qs.Get("timeWithText"));

                                        this.ix_main.pcf_setOverlayText(formattedText, -1, -1);

                                        if (wantHTML != null)
                                        {
                                            status = "<HTML><BODY>OSD SETwithTIME: [" + HttpUtility.HtmlEncode(formattedText) + "]</BODY></HTML>";
                                        }
                                        else
                                        {
                                            oResponseObj.ContentType = "text/plain";
                                            status = "OK,OSD SETwithTIME,text=" + formattedText;
                                        }
                                    }
                                    else
                                    {
                                        // show=on and show=off switch the overlay. Any other value
                                        // leaves status empty, so the reply is an empty body or
                                        // just the closing HTML tags.
                                        if ((qs.Get("show") != null))
                                        {
                                            Console.WriteLine("{0} HTTP control/overlay show: state={1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), qs.Get("show"));

                                            if (qs.Get("show") == "off")
                                            {
                                                this.ix_main.pcf_setOverlayState(false);

                                                if (wantHTML != null)
                                                {
                                                    status = "<HTML><BODY>OSD OFF</BODY></HTML>";
                                                }
                                                else
                                                {
                                                    oResponseObj.ContentType = "text/plain";
                                                    status = "OK,OSD OFF";
                                                }
                                            }
                                            else
                                            {
                                                if (qs.Get("show") == "on")
                                                {
                                                    this.ix_main.pcf_setOverlayState(true);

                                                    if (wantHTML != null)
                                                    {
                                                        status = "<HTML><BODY>OSD ON</BODY></HTML>";
                                                    }
                                                    else
                                                    {
                                                        oResponseObj.ContentType = "text/plain";
                                                        status = "OK,OSD ON";
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (wantHTML != null)
                                            {
                                                status = "<HTML><BODY>OSD FAILED : Unknown Command</BODY></HTML>";
                                            }
                                            else
                                            {
                                                oResponseObj.ContentType = "text/plain";
                                                status = "ERR,OSD FAILED,Unknown Command";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    break;

                // Reports the encoder ident plus module version and date from ix_options, or a
                // placeholder line when options are absent.
                case "/control/capability":
                    if (wantHTML != null)
                    {
                        status = "<HTML><BODY>";
                        status += "<H1>DVR: Capabilities</H1><BR>";
                        if (this.ix_options != null)
                        {
                            status += "<B>ENCODER</B>:&nbsp" + this.ix_options.gx_encoder_dvcihd.encoderIdent + "<BR>" + "<B>VERSION</B>:&nbsp" + this.ix_options.gs_module_version + "<BR>" + "<B>RELDATE</B>:&nbsp" + this.ix_options.gs_module_date + "<BR>";
                        }
                        else
                        {
                            status += "No Information Available\n";
                        }
                    }
                    else
                    {
                        oResponseObj.ContentType = "text/plain";

                        status = "DVR: Capabilities\n\n";
                        if (this.ix_options != null)
                        {
                            status += "ENCODER:   " + this.ix_options.gx_encoder_dvcihd.encoderIdent + "\n" + "VERSION:   " + this.ix_options.gs_module_version + "\n" + "RELDATE:   " + this.ix_options.gs_module_date + "\n";
                        }
                        else
                        {
                            status += "No Information Available\n";
                        }
                    }

                    break;
                // saveAs is handled by name; otherwise the first remaining query item is the
                // option. "?bitrate=5000" sets bitrate to 5000, while a bare "?reset" arrives with
                // a null key and is passed as key "reset" with an empty value. pcf_setOption
                // returns "ERR" on failure and the reply text otherwise.
                case "/control/set":
                    Console.WriteLine("{0} HTTP control/set", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    if (qs.Get("saveAs") != null)
                    {
                        string newVal = qs.Get("saveAs");
                        // On success, the value returned by pcf_setOption is echoed, not the one
                        // sent.
                        if ((newVal = this.ix_main.pcf_setOption("saveAs", newVal)) != "ERR")
                        {
                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>SET OK : [saveAs=" + newVal + "</BODY></HTML>";
                            }
                            else
                            {
                                oResponseObj.ContentType = "text/plain";
                                status = "OK,SET OK,saveAs=" + newVal;
                            }
                        }
                        else if (wantHTML != null)
                        {
                            status = "<HTML><BODY>SET FAILED : BAD SET FORMAT</BODY></HTML>";
                        }
                        else
                        {
                            oResponseObj.ContentType = "text/plain";
                            status = "ERR,SET FAILED,BAD SET FORMAT";
                        }
                    }
                    else
                    {
                        string setKey;
                        // With an empty query both lookups fall back, so the key ends up "" and
                        // the value "".
                        string newVal = qs.Count > 0 ? qs.Get(0) : "";
                        setKey = qs.Count > 0 ? qs.GetKey(0) : null;
                        if (setKey == null)
                        {
                            setKey = newVal;
                            newVal = "";
                        }

                        if ((newVal = this.ix_main.pcf_setOption(setKey, newVal)) != "ERR")
                        {
                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>SET OK : " + newVal + "</BODY></HTML>";
                            }
                            else
                            {
                                oResponseObj.ContentType = "text/plain";
                                status = "OK,SET OK," + newVal;
                            }
                        }
                        else if (wantHTML != null)
                        {
                            status = "<HTML><BODY>SET FAILED : UNKNOWN PROPERTY " + HttpUtility.HtmlEncode(setKey) + "</BODY></HTML>";
                        }
                        else
                        {
                            oResponseObj.ContentType = "text/plain";
                            status = "ERR,SET FAILED,UNKNOWN PROPERTY " + setKey;
                        }
                    }

                    break;
                // Uses the same key selection as set. The value part of the query is replaced by
                // pcf_getOption's result, so only the key matters; "ERR" from pcf_getOption is
                // reported as an unknown property.
                case "/control/get":
                    Console.WriteLine("{0} HTTP control/get", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    if (qs.Get("saveAs") != null)
                    {
                        string newVal;
                        if ((newVal = this.ix_main.pcf_getOption("saveAs")) != "ERR")
                        {
                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>GET OK : saveAs = " + newVal + "</BODY></HTML>";
                            }
                            else
                            {
                                oResponseObj.ContentType = "text/plain";
                                status = "OK,GET OK,saveAs=" + newVal;
                            }
                        }
                        else if (wantHTML != null)
                        {
                            status = "<HTML><BODY>GET FAILED : BAD GET FORMAT</BODY></HTML>";
                        }
                        else
                        {
                            oResponseObj.ContentType = "text/plain";
                            status = "ERR,GET FAILED,BAD GET FORMAT";
                        }
                    }
                    else
                    {
                        string setKey;
                        string newVal = qs.Count > 0 ? qs.Get(0) : "";
                        setKey = qs.Count > 0 ? qs.GetKey(0) : null;
                        if (setKey == null)
                        {
                            setKey = newVal;
                            newVal = "";
                        }

                        if ((newVal = this.ix_main.pcf_getOption(setKey)) != "ERR")
                        {
                            if (wantHTML != null)
                            {
                                status = "<HTML><BODY>GET OK : " + newVal + "</BODY></HTML>";
                            }
                            else
                            {
                                oResponseObj.ContentType = "text/plain";
                                status = "OK,GET OK," + newVal;
                            }
                        }
                        else if (wantHTML != null)
                        {
                            status = "<HTML><BODY>GET FAILED : UNKNOWN PROPERTY</BODY></HTML>";
                        }
                        else
                        {
                            oResponseObj.ContentType = "text/plain";
                            status = "ERR,GET FAILED,UNKNOWN PROPERTY";
                        }
                    }

                    break;
                // Unknown paths under the control prefix answer 200 with a fixed text and return
                // early, skipping the common writer below.
                default:
                    oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                    oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                    byte[] bufferC = Encoding.UTF8.GetBytes("Command not recognised");
                    oResponseObj.ContentLength64 = bufferC.Length;
                    oResponseObj.OutputStream.Write(bufferC, 0, bufferC.Length);
                    oResponseObj.OutputStream.Close();

                    return true;
            }

            // HTML replies get their closing tags here, after each case has built its text.
            if (wantHTML != null)
            {
                status += "</BODY></HTML>";
            }

            oResponseObj.StatusCode = (int)HttpStatusCode.OK;
            oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

            // The reply is sent in one UTF-8 write with exact Content-Length. A failure is only
            // logged with the URL, and the handler still returns true.
            byte[] buffer = Encoding.UTF8.GetBytes(status);
            try
            {
                oResponseObj.ContentLength64 = buffer.Length;
                oResponseObj.OutputStream.Write(buffer, 0, buffer.Length);
                oResponseObj.OutputStream.Close();
            }
            catch
            {
                Console.WriteLine("{0} HTTPD EXCEPTION : {1}" , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), iRequest.Url.ToString());
            }

            return true;
        }

        /// <summary>
        /// Fallback picture source taking the same arguments as the imageServer call. It loads
        /// no_image.jpg from FileBasePath and returns it as JPEG or base64 text, scaled as asked.
        /// "BMP" and unknown types answer 404 and return false; "JPG" and "JPG-noscale" return true
        /// unless the base64 write fails.
        /// </summary>
        public static bool httpdListenerImageReturnNoImage(string FileBasePath, string oImageType, ref WebRequestInfo iRequestObject, ref HttpListenerResponse oResponseObj, int width, int height, bool bUseBase64)
        {
            // Uses '/' after FileBasePath, which Windows path handling accepts alongside '\'.
            string strImagePath = FileBasePath + @"/no_image.jpg";

            switch (oImageType)
            {
                case "BMP":
                    {
                        try
                        {
                            httpdCreate404Response(oResponseObj, " ");
                        }
                        catch
                        {
                        }

                        return false;
                    }

                case "JPG":
                case "JPG-noscale":
                    {
                        Stream rs = oResponseObj.OutputStream;

                        Bitmap bitmap;

                        Image img = Image.FromFile(strImagePath);

                        bitmap = new Bitmap(img);
                        byte[] buff;

                        using (MemoryStream ms = new MemoryStream())
                        {
                            // With no size given, "JPG" is stretched to a 16:9 frame of the same
                            // height, while "JPG-noscale" keeps its size.
                            if ((width == 0) && (height == 0))
                            {
                                // Integer arithmetic: a 640x480 image gives 480*16/9 = 853, which
                                // differs from 640, so it is redrawn at 853x480 with
                                // nearest-neighbour sampling. A 1280x720 image gives exactly 1280
                                // and takes the other branch.
                                if ((((bitmap.Height * 16) / 9) != bitmap.Width) && (oImageType != "JPG-noscale"))
                                {
                                    Bitmap scalebitmap = new Bitmap((bitmap.Height * 16) / 9, bitmap.Height);
                                    using (Graphics gfx = Graphics.FromImage(scalebitmap))
                                    {
                                        gfx.InterpolationMode = InterpolationMode.NearestNeighbor;
                                        gfx.DrawImage(bitmap, 0, 0, scalebitmap.Width, scalebitmap.Height);
                                    }

                                    scalebitmap.Save(ms, ImageFormat.Jpeg);
                                }
                                else
                                {
                                    // The same-size path is re-encoded as JPEG with a quality
                                    // parameter of 70, through the codec returned by GetEncoder.
                                    ImageCodecInfo codecInfo = PelnoVoEncoder.GetEncoder(ImageFormat.Jpeg);
                                    EncoderParameters encoderParams = new EncoderParameters(1);
                                    System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Quality;
                                    EncoderParameter encParam = new EncoderParameter(encoder, 70L);
                                    encoderParams.Param[0] = encParam;

                                    Bitmap bmpRot = new Bitmap(bitmap.Width, bitmap.Height);
                                    using (Graphics gfx = Graphics.FromImage(bmpRot))
                                    {
                                        gfx.InterpolationMode = InterpolationMode.NearestNeighbor;
                                        gfx.DrawImage(bitmap, 0, 0, bmpRot.Width, bmpRot.Height);
                                    }

                                    bmpRot.Save(ms, codecInfo, encoderParams);
                                }

                                buff = ms.ToArray();
                            }
                            else
                            {
                                int newWidth = bitmap.Width;
                                int newHeight = bitmap.Height;

                                // A zero side is derived from the other to keep the aspect ratio.
                                // For example, 640x480 with height 240 and width 0 gives width
                                // 640*240/480 = 320. When both sides are given, the image is
                                // stretched to exactly width x height.
                                if (width == 0)
                                {
                                    newWidth = (int)(((double)newWidth * (double)height) / (double)newHeight);
                                    newHeight = height;
                                }
                                else if (height == 0)
                                {
                                    newHeight = (int)(((double)newHeight * (double)width) / (double)newWidth);
                                    newWidth = width;
                                }
                                else
                                {
                                    newHeight = height;
                                    newWidth = width;
                                }

                                // Sized output uses bilinear sampling, unlike the
                                // nearest-neighbour drawing used for the default sizes above.
                                Bitmap scalebitmap = new Bitmap(newWidth, newHeight);
                                using (Graphics gfx = Graphics.FromImage(scalebitmap))
                                {
                                    gfx.InterpolationMode = InterpolationMode.HighQualityBilinear;
                                    gfx.DrawImage(bitmap, 0, 0, scalebitmap.Width, scalebitmap.Height);
                                }

                                scalebitmap.Save(ms, ImageFormat.Jpeg);
                                buff = ms.ToArray();
                            }
                        }

                        // Base64 mode sends the encoded text without setting Content-Length; a
                        // write error returns false.
                        if (bUseBase64)
                        {
                            string sDecoded = Convert.ToBase64String(buff);

                            byte[] bufferC = Encoding.UTF8.GetBytes(sDecoded);

                            try
                            {
                                rs.Write(bufferC, 0, bufferC.Length);
                                rs.Close();
                            }
                            catch
                            {
                                return false;
                            }

                            return true;
                        }

                        // Binary mode sets the exact length first; write errors are ignored and
                        // true is still returned.
                        oResponseObj.ContentLength64 = buff.Length;
                        try
                        {
                            rs.Write(buff, 0, buff.Length);
                            rs.Close();
                        }
                        catch
                        {
                        }

                        return true;
                    }
            }

            try
            {
                httpdCreate404Response(oResponseObj, " ");
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Parses the image query, then either returns an auto-refreshing HTML page or asks for a
        /// JPEG sized by geom. The picture comes from imageServer, or from the no-image fallback
        /// when it is null. Query forms: "?html[=ms][&amp;...]" for the page,
        /// "?base64[=x][&amp;...]" for base64 text, then "geom=WxH", "geom=xH" or "geom=W". Always
        /// returns true.
        /// </summary>
        public bool httpdListenerImageRequestHandler(WebRequestInfo iRequest, ref string oBody, HttpListenerRequest oRequestObj, HttpListenerResponse oResponseObj)
        {
            bool bUseBase64 = false;

            if (iRequest.HttpMethod == "OPTIONS")
            {
                Console.WriteLine("{0} HTTP OPTIONS [httpdListenerImageRequestHandler] : {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), iRequest.Url.ToString());
            }

            oResponseObj.AddHeader("Access-Control-Allow-Origin", "*");
            oResponseObj.AddHeader("Access-Control-Allow-Methods", "GET");

            // Both branches parse the query the same way and differ only in the final picture
            // source.
            if (this.imageServer != null)
            {
                // The query is decoded once and examined as a string. Only a leading html or
                // base64 item is recognised, and geom must be the first item left after them.
                string request = HttpUtility.UrlDecode(iRequest.Url.Query);
                int width = 0;
                int height = 0;
                // Refresh period for the html page: 1000 ms by default, 2000 ms when the given
                // value cannot be parsed.
                int ms = 1000;
                oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                // A leading html item returns a page instead of a picture, and the response ends
                // in this block.
                if (request.StartsWith("?html"))
                {
                    string fixedUrl = HttpUtility.UrlDecode(iRequest.Url.AbsoluteUri);

                    if (request.StartsWith("?html="))
                    {
                        if (request.Contains("&"))
                        {
                            try
                            {
                                // Substring(6) skips "?html=". Values below 100 count as seconds,
                                // so "?html=5&geom=640" reloads every 5000 ms.
                                ms = Convert.ToInt32(request.Substring(6, request.IndexOf('&') - 6));

                                if (ms < 100)
                                {
                                    ms = ms * 1000;
                                }

                                // Removes "?html=5&" from the decoded URL, leaving "?" and the
                                // remaining items, so a picture URL ending in
                                // "snapshot?html=5&geom=640" becomes "snapshot?geom=640".
                                fixedUrl = fixedUrl.Replace(request.Substring(0, request.IndexOf('&') + 1), "?");
                            }
                            catch
                            {
                                ms = 2000;
                                try
                                {
                                    fixedUrl = fixedUrl.Replace(request, "?");
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                ms = Convert.ToInt32(request.Substring(6));
                                // Without '&' the whole query is replaced by "?", leaving the
                                // picture URL ending in a bare '?'.
                                fixedUrl = fixedUrl.Replace(request, "?");
                            }
                            catch
                            {
                                ms = 2000;
                                try
                                {
                                    fixedUrl = fixedUrl.Replace(request, "?");
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else if (request.StartsWith("?html&"))
                    {
                        fixedUrl = fixedUrl.Replace("?html&", "?");
                    }
                    else
                    {
                        fixedUrl = fixedUrl.Replace("?html", "?");
                    }

                    // The page shows the picture and, after each load, sets a timer that reassigns
                    // src with '&' and the current milliseconds appended, so each reload URL
                    // differs. The URL sits inside a JavaScript string nested in another
                    // JavaScript string within the onload attribute. That is why it gets two
                    // rounds of JavaScriptStringEncode followed by HTML attribute encoding.
                    string htmlbody = "<HTML><BODY><img src=\"" + HttpUtility.HtmlAttributeEncode(fixedUrl) + "\" id=\"reloader\" onload=\"setTimeout('document.getElementById(\\'reloader\\').src=\\'" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(HttpUtility.JavaScriptStringEncode(fixedUrl))) + "\\&\\'+new Date().getMilliseconds()', " + ms.ToString() + ")\" /></BODY></HTML>";
                    oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                    oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                    byte[] buffer = Encoding.UTF8.GetBytes(htmlbody);
                    oResponseObj.ContentLength64 = buffer.Length;
                    oResponseObj.OutputStream.Write(buffer, 0, buffer.Length);
                    oResponseObj.OutputStream.Close();
                    return true;
                }

                // Strips the base64 item so the geom parsing below sees the rest.
                // "?base64=1&geom=320" and "?base64&geom=320" both become "?geom=320", while
                // "?base64" and "?base64=1" become "?".
                if (request.StartsWith("?base64"))
                {
                    if (request.StartsWith("?base64="))
                    {
                        if (request.Contains("&"))
                        {
                            try
                            {
                                request = request.Replace(request.Substring(0, request.IndexOf('&') + 1), "?");
                            }
                            catch
                            {
                                request = "?";
                            }
                        }
                        else
                        {
                            request = "?";
                        }
                    }
                    else if (request.StartsWith("?base64&"))
                    {
                        request = request.Replace("?base64&", "?");
                    }
                    else
                    {
                        request = request.Replace("?base64", "?");
                    }

                    bUseBase64 = true;
                }

                // Base64 replies are text marked with a transfer-encoding header. Both forms send
                // no-cache headers, so clients are told not to reuse an earlier picture.
                if (bUseBase64)
                {
                    oResponseObj.ContentType = "text/plain";
                    oResponseObj.AddHeader("Content-Transfer-Encoding", "base64");
                    oResponseObj.AddHeader("Cache-Control", "no-cache, no-store, must-revalidate");
                }
                else
                {
                    oResponseObj.ContentType = "image/jpeg";
                    oResponseObj.AddHeader("Cache-Control", "no-cache, no-store, must-revalidate");
                }

                // A length of 1 means the query was just "?", leaving width and height at 0. The
                // no-image fallback then applies its default size rules.
                if (request.Length > 1)
                {
                    request = request.Substring(1);
                    // Only geom= as the first remaining item sets a size; anything from the next
                    // '&' on is cut off.
                    if (request.StartsWith("geom="))
                    {
                        request = request.Substring(request.IndexOf('=') + 1);
                        if (request.Contains("&"))
                        {
                            request = request.Remove(request.IndexOf('&'));
                        }

                        // "640x360" gives 640 and 360, "x360" gives width 0 and height 360, and
                        // "640" gives width 640 and height 0. A part that fails to parse becomes
                        // 0.
                        if (request.IndexOf('x') > 0)
                        {
                            try
                            {
                                width = Convert.ToInt32(request.Substring(0, request.IndexOf('x')));
                            }
                            catch
                            {
                                width = 0;
                            }

                            try
                            {
                                height = Convert.ToInt32(request.Substring(request.IndexOf('x') + 1));
                            }
                            catch
                            {
                                height = 0;
                            }
                        }
                        else if (request.IndexOf('x') == 0)
                        {
                            width = 0;
                            try
                            {
                                height = Convert.ToInt32(request.Substring(1));
                            }
                            catch
                            {
                                height = 0;
                            }
                        }
                        else
                        {
                            height = 0;
                            try
                            {
                                width = Convert.ToInt32(request);
                            }
                            catch
                            {
                                width = 0;
                            }
                        }

                        // Sizes above 1920 wide or 1080 high are reset to 0, so the picture source
                        // derives that side or uses its default size instead.
                        if (height > 1080)
                        {
                            height = 0;
                        }

                        if (width > 1920)
                        {
                            width = 0;
                        }
                    }
                    else
                    {
                        width = 0;
                        height = 0;
                    }
                }

                // The delegate writes the response itself; its result is not used.
                this.imageServer("JPG", ref iRequest, ref oResponseObj, width, height, bUseBase64);
            }
            else
            {
                // Same parsing as the branch above, used when no picture source is attached.
                string request = HttpUtility.UrlDecode(iRequest.Url.Query);
                int width = 0;
                int height = 0;
                int ms = 1000;
                oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                if (request.StartsWith("?html"))
                {
                    string fixedUrl = HttpUtility.UrlDecode(iRequest.Url.AbsoluteUri);

                    if (request.StartsWith("?html="))
                    {
                        if (request.Contains("&"))
                        {
                            try
                            {
                                ms = Convert.ToInt32(request.Substring(6, request.IndexOf('&') - 6));

                                if (ms < 100)
                                {
                                    ms = ms * 1000;
                                }

                                fixedUrl = fixedUrl.Replace(request.Substring(0, request.IndexOf('&') + 1), "?");
                            }
                            catch
                            {
                                ms = 2000;
                                try
                                {
                                    fixedUrl = fixedUrl.Replace(request, "?");
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                ms = Convert.ToInt32(request.Substring(6));
                                fixedUrl = fixedUrl.Replace(request, "?");
                            }
                            catch
                            {
                                ms = 2000;
                                try
                                {
                                    fixedUrl = fixedUrl.Replace(request, "?");
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else if (request.StartsWith("?html&"))
                    {
                        fixedUrl = fixedUrl.Replace("?html&", "?");
                    }
                    else
                    {
                        fixedUrl = fixedUrl.Replace("?html", "?");
                    }

                    string htmlbody = "<HTML><BODY><img src=\"" + HttpUtility.HtmlAttributeEncode(fixedUrl) + "\" id=\"reloader\" onload=\"setTimeout('document.getElementById(\\'reloader\\').src=\\'" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(HttpUtility.JavaScriptStringEncode(fixedUrl))) + "\\&\\'+new Date().getMilliseconds()', " + ms.ToString() + ")\" /></BODY></HTML>";
                    oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                    oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                    byte[] buffer = Encoding.UTF8.GetBytes(htmlbody);
                    oResponseObj.ContentLength64 = buffer.Length;
                    oResponseObj.OutputStream.Write(buffer, 0, buffer.Length);
                    oResponseObj.OutputStream.Close();
                    return true;
                }

                if (request.StartsWith("?base64"))
                {
                    if (request.StartsWith("?base64="))
                    {
                        if (request.Contains("&"))
                        {
                            try
                            {
                                request = request.Replace(request.Substring(0, request.IndexOf('&') + 1), "?");
                            }
                            catch
                            {
                                request = "?";
                            }
                        }
                        else
                        {
                            request = "?";
                        }
                    }
                    else if (request.StartsWith("?base64&"))
                    {
                        request = request.Replace("?base64&", "?");
                    }
                    else
                    {
                        request = request.Replace("?base64", "?");
                    }

                    bUseBase64 = true;
                }

                if (bUseBase64)
                {
                    oResponseObj.ContentType = "text/plain";
                    oResponseObj.AddHeader("Content-Transfer-Encoding", "base64");
                    oResponseObj.AddHeader("Cache-Control", "no-cache, no-store, must-revalidate");
                }
                else
                {
                    oResponseObj.ContentType = "image/jpeg";
                    oResponseObj.AddHeader("Cache-Control", "no-cache, no-store, must-revalidate");
                }

                if (request.Length > 1)
                {
                    request = request.Substring(1);
                    if (request.StartsWith("geom="))
                    {
                        request = request.Substring(request.IndexOf('=') + 1);
                        if (request.Contains("&"))
                        {
                            request = request.Remove(request.IndexOf('&'));
                        }

                        if (request.IndexOf('x') > 0)
                        {
                            try
                            {
                                width = Convert.ToInt32(request.Substring(0, request.IndexOf('x')));
                            }
                            catch
                            {
                                width = 0;
                            }

                            try
                            {
                                height = Convert.ToInt32(request.Substring(request.IndexOf('x') + 1));
                            }
                            catch
                            {
                                height = 0;
                            }
                        }
                        else if (request.IndexOf('x') == 0)
                        {
                            width = 0;
                            try
                            {
                                height = Convert.ToInt32(request.Substring(1));
                            }
                            catch
                            {
                                height = 0;
                            }
                        }
                        else
                        {
                            height = 0;
                            try
                            {
                                width = Convert.ToInt32(request);
                            }
                            catch
                            {
                                width = 0;
                            }
                        }

                        if (height > 1080)
                        {
                            height = 0;
                        }

                        if (width > 1920)
                        {
                            width = 0;
                        }
                    }
                    else
                    {
                        width = 0;
                        height = 0;
                    }
                }

                // Use local function to return No Image!
                httpdListenerImageReturnNoImage(this.FileBasePath, "JPG", ref iRequest, ref oResponseObj, width, height, bUseBase64);
            }

            return true;
        }

        /// <summary>
        /// Streams a video file named by the query, relative to the media folder, as video/mp4 with
        /// a download file name, honouring a "bytes=" Range header. Lookup failures, including a
        /// missing media folder setting or a path outside it, answer 200 with a "video file not
        /// found" text. An empty query answers "video file not specified". Always returns true.
        /// </summary>
        public bool httpdListenerVideoRequestHandler(WebRequestInfo iRequest, ref string oBody, HttpListenerRequest oRequestObj, HttpListenerResponse oResponseObj)
        {
            if (iRequest.HttpMethod == "OPTIONS")
            {
                Console.WriteLine("{0} HTTP OPTIONS [httpdListenerVideoRequestHandler] : {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), iRequest.Url.ToString());
            }

            oResponseObj.AddHeader("Access-Control-Allow-Origin", "*");
            oResponseObj.AddHeader("Access-Control-Allow-Methods", "GET");
            string request = HttpUtility.UrlDecode(iRequest.Url.Query);
            // A length over 1 means a name follows the '?'.
            if (request.Length > 1)
            {
                request = request.Substring(1);

                string theFile = "";

                try
                {
                    // The bare file name is used for the Content-disposition header; a name that
                    // GetFileName rejects leaves it empty.
                    theFile = Path.GetFileName(request);
                }
                catch
                {
                }

                try
                {
                    // resolveMediaFilePath throws for paths outside the media folder or with no
                    // options set; the outer catch turns that into the not-found text.
                    using (Stream src = File.OpenRead(this.resolveMediaFilePath(request)))
                    {
                        oResponseObj.ContentType = "video/mp4";
                        oResponseObj.AddHeader("Content-disposition", "attachment; filename=" + theFile);

                        // The defaults send the whole file: start 0, end at the last byte, and a
                        // length equal to the file size.
                        long rangeStart = 0;
                        long rangeEnd = src.Length - 1;
                        long bytesToRead = src.Length;
                        long bytesToReadDefault = 2097152;
                        string rangeHeader = "";

                        try
                        {
                            rangeHeader = oRequestObj.Headers["Range"];
                        }
                        catch
                        {
                        }

                        try
                        {
                            if (rangeHeader.StartsWith("bytes="))
                            {
                                rangeHeader = rangeHeader.Substring(6);
                                char[] c = { '-', '/' };
                                // Splitting on '-' and '/' with empty items removed:
                                // "bytes=100-199" gives start 100, end 199 and 100 bytes to send.
                                // "bytes=100-" on a 1000-byte file gives end 999 and 900 bytes.
                                string[] range = rangeHeader.Split(c, StringSplitOptions.RemoveEmptyEntries);
                                rangeStart = Convert.ToInt64(range[0]);
                                Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) RANGE-START {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request, rangeStart.ToString());

                                if (range.Length > 1)
                                {
                                    rangeEnd = Convert.ToInt64(range[1]);
                                    bytesToRead = (rangeEnd - rangeStart) + 1;

                                    Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) RANGE-END {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request, rangeEnd.ToString());
                                }
                                else
                                {
                                    bytesToReadDefault = src.Length - rangeStart;
                                    rangeEnd = rangeStart + bytesToReadDefault - 1;
                                    bytesToRead = bytesToReadDefault;

                                    Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) RANGE-AUTOEND {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request, rangeEnd.ToString() + " CHUNK=" + bytesToReadDefault.ToString());
                                }
                            }
                            else
                            {
                                Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) BAD-RANGE {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request, rangeHeader);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A header that fails to parse is logged. Values parsed before the
                            // failure are kept, and the rest keep the defaults set above.
                            Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) ErrorProcessing RANGE : {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request, ex.Message);
                        }

                        // With a Range header, the reply is 206 with Content-Range "bytes
                        // start-end/size", and the source is positioned at the start. Without one,
                        // it is a 200 for the full length.
                        if (rangeHeader != "")
                        {
                            oResponseObj.AddHeader("Accept-Ranges", "bytes");
                            oResponseObj.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", rangeStart, rangeEnd, src.Length));
                            oResponseObj.AddHeader("Content-Length", src.Length.ToString());
                            src.Seek(rangeStart, SeekOrigin.Begin);
                            oResponseObj.StatusCode = (int)HttpStatusCode.PartialContent;
                            oResponseObj.StatusDescription = HttpStatusCode.PartialContent.ToString();
                        }
                        else
                        {
                            oResponseObj.AddHeader("Content-Length", bytesToRead.ToString());
                            oResponseObj.AddHeader("Accept-Ranges", "bytes");
                            oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                            oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();
                        }

                        // The body length is the number of range bytes, and chunked transfer is
                        // switched off so that length is sent.
                        oResponseObj.ContentLength64 = bytesToRead;
                        oResponseObj.SendChunked = false;

                        System.Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) Creating output Stream", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request);
                        // Copies in 65536-byte reads until the file ends or bytesToRead is used
                        // up. A write or flush error ends the copy.
                        byte[] buffer = new byte[65536];
                        int bytesRead;
                        // Disposing the writer closes the response stream, so the Close after it
                        // is guarded.
                        using (BinaryWriter bw = new BinaryWriter(oResponseObj.OutputStream))
                        {
                            try
                            {
                                while ((bytesRead = src.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    try
                                    {
                                        bw.Write(buffer, 0, bytesRead);
                                        bytesToRead -= bytesRead;
                                        if (bytesToRead <= 0)
                                        {
                                            break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        System.Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) Write BinWriterOS Error={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request, ex.Message);
                                        break;
                                    }

                                    try
                                    {
                                        bw.Flush();
                                    }
                                    catch (Exception ex)
                                    {
                                        System.Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) Flush BinWriterOS Error={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request, ex.Message);
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) SourceRead Error={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request, ex.Message);
                            }
                            try
                            {
                                bw.Close();
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) Close OutpurStream Error={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request, ex.Message);
                            }
                        }

                        System.Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) Closing Response", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request);
                        try
                        {
                            oResponseObj.OutputStream.Close();
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) Write OutputStream Error=", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request, ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached when opening the file or its path check fails. The reply still uses
                    // status 200 and carries the exception message.
                    oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                    oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                    byte[] bufferC = Encoding.UTF8.GetBytes("video file not found '" + request + "'" + ex.Message);
                    Console.WriteLine("{0} DVCiHD: httpdListenerVideoRequestHandler ({1}) ERR=", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), request, ex.Message);
                    oResponseObj.ContentLength64 = bufferC.Length;
                    oResponseObj.OutputStream.Write(bufferC, 0, bufferC.Length);
                    oResponseObj.OutputStream.Close();
                }
            }
            else
            {
                oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                byte[] buffer = Encoding.UTF8.GetBytes("video file not specified");
                oResponseObj.ContentLength64 = buffer.Length;
                oResponseObj.OutputStream.Write(buffer, 0, buffer.Length);
                oResponseObj.OutputStream.Close();
            }

            return true;
        }

        /// <summary>
        /// Maps a request path into the media folder. GetFullPath resolves ".." first, so the
        /// prefix test sees the real target; a rooted request replaces the base in Path.Combine and
        /// is accepted only if it lies inside. With base D:\media\, "clips\a.mp4" gives
        /// D:\media\clips\a.mp4, while "..\x.txt" gives D:\x.txt and throws
        /// UnauthorizedAccessException.
        /// </summary>
        private string resolveMediaFilePath(string request)
        {
            // Without options there is no media folder, so the lookup fails with
            // FileNotFoundException, which the video handler reports as not found.
            if (this.ix_options == null)
            {
                throw new FileNotFoundException("no media path specified");
            }

            string prefix = this.mediaFolderPrefix();
            string fullPath = Path.GetFullPath(Path.Combine(prefix, request));

            // The prefix ends in a separator, so a sibling folder such as D:\media2\ does not
            // pass. Case is ignored, as on Windows file systems.
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("file is outside the media folder");
            }

            return fullPath;
        }

        // The media folder's full path, ending in a separator.
        private string mediaFolderPrefix()
        {
            // An empty or missing gs_file_base falls back to the process's current directory.
            string mediaBase = this.ix_options.gs_file_base;
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(mediaBase) ? "." : mediaBase);
            // The trailing separator makes the StartsWith tests compare whole folder names.
            return baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// True when the folder is the media folder itself or lies below it. A separator is
        /// appended first, so "D:\media" matches the prefix "D:\media\". Returns false when options
        /// are absent.
        /// </summary>
        private bool isInsideMediaFolder(string folder)
        {
            if (this.ix_options == null)
            {
                return false;
            }

            string fullPath = Path.GetFullPath(folder);
            if (!fullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullPath += Path.DirectorySeparatorChar;
            }

            return fullPath.StartsWith(this.mediaFolderPrefix(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Lists the files of one folder as plain text lines or an HTML page. The query is
        /// "?folder&amp;option&amp;option", where folder may be empty, relative to the media folder
        /// or rooted. Options are begins=, contains=, ends=, details or detail, show and html. The
        /// folder must lie inside the media folder; any failure answers "Could not list folder"
        /// with status 200. Always returns true.
        /// </summary>
        public bool httpdListenerFolderRequestHandler(WebRequestInfo iRequest, ref string oBody, HttpListenerRequest oRequestObj, HttpListenerResponse oResponseObj)
        {
            if (iRequest.HttpMethod == "OPTIONS")
            {
                Console.WriteLine("{0} HTTP OPTIONS [httpdListenerFolderRequestHandler] : {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), iRequest.Url.ToString());
            }

            oResponseObj.AddHeader("Access-Control-Allow-Origin", "*");
            oResponseObj.AddHeader("Access-Control-Allow-Methods", "GET");
            string theFolder = HttpUtility.UrlDecode(iRequest.Url.Query);
            // The mask starts as "*" (no filter) and is emptied after option parsing, so the later
            // mask test always passes.
            string theFileMask = "*";
            string isBegins = "";
            string isEnds = "";
            string isContains = "";
            bool isDetails = false;
            bool isHTML = false;
            bool fileMaskIsAbsolute = false;
            // A length over 1 means something follows the '?'; a bare or missing query lists the
            // media folder.
            if (theFolder.Length > 1)
            {
                theFolder = theFolder.Substring(1);

                if (theFolder.Contains("&"))
                {
                    // Splits the folder from the options, then takes options off the front one at
                    // a time while another '&' remains. The last option is handled after the loop.
                    theFileMask = theFolder.Substring(theFolder.IndexOf('&') + 1);
                    theFolder = theFolder.Remove(theFolder.IndexOf('&'));
                    while (theFileMask.Contains("&"))
                    {
                        string param;

                        if (theFileMask.Length > theFileMask.IndexOf('&'))
                        {
                            param = theFileMask.Substring(0, theFileMask.IndexOf('&'));
                            theFileMask = theFileMask.Substring(theFileMask.IndexOf('&') + 1);
                        }
                        else
                        {
                            param = "";
                            theFileMask = "";
                            continue;
                        }

                        if (param.Contains("="))
                        {
                            string param_a = param.Substring(0, param.IndexOf('='));
                            string param_v = param.Substring(param.IndexOf('=') + 1);

                            if (param_a == "begins")
                            {
                                isBegins = param_v;
                            }
                            else if (param_a == "contains")
                            {
                                isContains = param_v;
                            }
                            else if (param_a == "ends")
                            {
                                isEnds = param_v;
                            }
                            else if ((param_a == "show") && (param_v.ToLower() != "absolute") && (param_v.ToLower() != "abs"))
                            {
                                // show= with a value other than absolute or abs turns on
                                // base-relative names; show=abs or show=absolute leaves full
                                // paths.
                                fileMaskIsAbsolute = true;
                            }
                        }
                        else if ((param == "details") || (param == "detail"))
                        {
                            isDetails = true;
                        }
                        else if (param == "show")
                        {
                            fileMaskIsAbsolute = true;
                        }
                        else if (param == "html")
                        {
                            // html in the middle of the options also turns on details; as the last
                            // option it only turns on HTML.
                            isDetails = true;
                            isHTML = true;
                        }
                    }

                    // The last option follows the same rules as those inside the loop, apart from
                    // html.
                    if (theFileMask.Contains("="))
                    {
                        string param_a = theFileMask.Substring(0, theFileMask.IndexOf('='));
                        string param_v = theFileMask.Substring(theFileMask.IndexOf('=') + 1);

                        if (param_a == "begins")
                        {
                            isBegins = param_v;
                        }
                        else if (param_a == "contains")
                        {
                            isContains = param_v;
                        }
                        else if (param_a == "ends")
                        {
                            isEnds = param_v;
                        }
                        else if (param_a == "show" && param_v.ToLower() != "absolute" && param_v.ToLower() != "abs")
                        {
                            fileMaskIsAbsolute = true;
                        }
                    }
                    else if ((theFileMask == "details") || (theFileMask == "detail"))
                    {
                        isDetails = true;
                    }
                    else if (theFileMask == "show")
                    {
                        fileMaskIsAbsolute = true;
                    }
                    else if (theFileMask == "html")
                    {
                        isHTML = true;
                    }

                    theFileMask = "";

                    // The first item may itself be an option word, in which case the media folder
                    // is listed.
                    if (theFolder == "details" || theFolder == "detail")
                    {
                        theFolder = "";
                        isDetails = true;
                    }
                    else if (theFolder == "show")
                    {
                        theFolder = "";
                        fileMaskIsAbsolute = true;
                    }
                    else if (theFolder == "html")
                    {
                        theFolder = "";
                        isHTML = true;
                    }

                    // An empty folder after option handling means the media folder. Without
                    // options, the request ends here with "no media path specified".
                    if (theFolder == "")
                    {
                        if (this.ix_options != null)
                        {
                            theFolder = this.ix_options.gs_file_base;
                        }
                        else
                        {
                            oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                            oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                            byte[] bufferA = Encoding.UTF8.GetBytes("no media path specified");
                            oResponseObj.ContentLength64 = bufferA.Length;
                            oResponseObj.OutputStream.Write(bufferA, 0, bufferA.Length);
                            oResponseObj.OutputStream.Close();

                            return true;
                        }
                    }
                    else if (!Path.IsPathRooted(theFolder))
                    {
                        // A relative folder is placed under the media folder. A rooted one is kept
                        // as given and checked later by isInsideMediaFolder.
                        if (this.ix_options != null)
                        {
                            theFolder = Path.Combine(this.ix_options.gs_file_base, theFolder);
                        }
                    }
                }
                else
                {
                    // With no options, the single item is either an option word or the folder,
                    // with the same defaults as above.
                    if (theFolder == "details" || theFolder == "detail")
                    {
                        isDetails = true;
                        theFolder = "";
                    }
                    else if (theFolder == "show")
                    {
                        fileMaskIsAbsolute = true;
                        theFolder = "";
                    }
                    else if (theFolder == "html")
                    {
                        isHTML = true;
                        theFolder = "";
                    }

                    if (theFolder == "")
                    {
                        if (this.ix_options != null)
                        {
                            theFolder = this.ix_options.gs_file_base;
                        }
                        else
                        {
                            oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                            oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                            byte[] bufferB = Encoding.UTF8.GetBytes("no media path specified");
                            oResponseObj.ContentLength64 = bufferB.Length;
                            oResponseObj.OutputStream.Write(bufferB, 0, bufferB.Length);
                            oResponseObj.OutputStream.Close();

                            return true;
                        }
                    }
                    else if (!Path.IsPathRooted(theFolder))
                    {
                        if (this.ix_options != null)
                        {
                            theFolder = Path.Combine(this.ix_options.gs_file_base, theFolder);
                        }
                    }
                }
            }
            else
            {
                // With no query at all, the media folder is listed, or "no media path specified"
                // is answered when ix_options is null.
                if (this.ix_options != null)
                {
                    theFolder = this.ix_options.gs_file_base;
                }
                else
                {
                    oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                    oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                    byte[] bufferD = Encoding.UTF8.GetBytes("no media path specified");
                    oResponseObj.ContentLength64 = bufferD.Length;
                    oResponseObj.OutputStream.Write(bufferD, 0, bufferD.Length);
                    oResponseObj.OutputStream.Close();

                    return true;
                }
            }

            string theReturn = "";

            // HTML output starts with a body. With details, it also carries a script that writes a
            // player object for the browser families it detects by user agent.
            if (isHTML)
            {
                if (isDetails)
                {
                    theReturn = "<HTML><BODY><SCRIPT type=\"text/javascript\">";
                    theReturn += "if(-1 != navigator.userAgent.indexOf(\"MSIE\")){document.write('<OBJECT id=\"Player\"');document.write(' classid=\"clsid:6BF52A52-394A-11d3-B153-00C04F79FAA6\"');document.write(' width=300 height=200></OBJECT>');}else if(-1 != navigator.userAgent.indexOf(\"Firefox\")){document.write('<OBJECT id=\"Player\"'); document.write(' type=\"application/x-ms-wmp\"'); document.write(' width=300 height=200></OBJECT>');}</SCRIPT><BR>";
                    theReturn = theReturn ?? "";
                }
                else
                {
                    theReturn = "<HTML><BODY>";
                }
            }
            else
            {
                oResponseObj.ContentType = "text/plain";
            }

            string theFileEntry = "";
            // Base-relative names are used only when the folder text starts with gs_file_base;
            // otherwise full paths are listed.
            if (fileMaskIsAbsolute)
            {
                if (!theFolder.StartsWith(this.ix_options.gs_file_base))
                {
                    fileMaskIsAbsolute = false;
                }
            }

            try
            {
                // The containment check sits inside the try, so a refusal produces the same "Could
                // not list folder" reply as a missing folder.
                if (!this.isInsideMediaFolder(theFolder))
                {
                    throw new UnauthorizedAccessException("folder is outside the media folder");
                }

                // Only files are listed, not subfolders, sorted with Array.Sort's default string
                // comparison.
                string[] fileEntries = Directory.GetFiles(theFolder);
                Array.Sort(fileEntries);
                foreach (string fileName in fileEntries)
                {
                    // begins matches either the file name or the full path; contains and ends test
                    // the full path. For example, begins=cam1 accepts D:\media\cam1_01.mp4 by its
                    // name, and ends=.mp4 keeps only paths ending that way.
                    if (isBegins == "" || Path.GetFileName(fileName).StartsWith(isBegins) || fileName.StartsWith(isBegins))
                    {
                        if (isContains == "" || fileName.Contains(isContains))
                        {
                            if (isEnds == "" || fileName.EndsWith(isEnds))
                            {
                                if (theFileMask == "*" || theFileMask == "" || fileName.EndsWith(theFileMask))
                                {
                                    if (fileMaskIsAbsolute)
                                    {
                                        // Drops the base and the following separator: with base
                                        // D:\media, D:\media\sub\a.mp4 becomes sub\a.mp4.
                                        theFileEntry = fileName.Substring(this.ix_options.gs_file_base.Length + 1);
                                    }
                                    else
                                    {
                                        theFileEntry = fileName;
                                    }

                                    if (isDetails || isHTML)
                                    {
                                        FileInfo fi = new FileInfo(fileName);
                                        if (isHTML)
                                        {
                                            if (isDetails)
                                            {
                                                // Detailed HTML line: write time, size padded to 7
                                                // characters, a getvideo link, and a PLAY link that
                                                // points the page's player at the URL-encoded entry.
                                                theReturn += fi.LastWriteTime.ToString("yyyy-MM-dd hh-mm-ss") + " &nbsp; " + fi.Length.ToString().PadLeft(7) + " &nbsp; <A href=\"getvideo?" + theFileEntry + "\">" + theFileEntry + "</A> &nbsp; <A href='#' onClick='Player.url=\"http://media-host.example/media/getvideo?" + HttpUtility.UrlEncode(theFileEntry) + "\";'>PLAY</A><BR>";
                                            }
                                            else
                                            {
                                                theReturn += fi.Length.ToString() + " &nbsp; <A href=\"getvideo?" + theFileEntry + "\">" + theFileEntry + "</A><BR>";
                                            }
                                        }
                                        else
                                        {
                                            // Detailed text line: write time using the 12-hour
                                            // "hh" hour, size padded to 7, then the quoted name,
                                            // ending with CRLF.
                                            theReturn += fi.LastWriteTime.ToString("yyyy-MM-dd hh-mm-ss") + " " + fi.Length.ToString().PadLeft(7) + " \"" + theFileEntry + "\"\r\n";
                                        }
                                    }
                                    else
                                    {
                                        theReturn += theFileEntry + "\r\n";
                                    }
                                }
                            }
                        }
                    }
                }

                if (isHTML)
                {
                    theReturn += "</BODY></HTML>";
                }

                // The listing is written without setting Content-Length, then the stream is
                // closed.
                byte[] bufferE = Encoding.UTF8.GetBytes(theReturn);
                oResponseObj.OutputStream.Write(bufferE, 0, bufferE.Length);
                oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();
                oResponseObj.OutputStream.Close();
            }
            catch (Exception)
            {
                // Covers unreadable or missing folders as well as folders outside the media
                // folder; the reply names the folder that was tried.
                oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                byte[] buffer = Encoding.UTF8.GetBytes("Could not list folder '" + theFolder + "'");
                oResponseObj.ContentLength64 = buffer.Length;
                oResponseObj.OutputStream.Write(buffer, 0, buffer.Length);
                oResponseObj.OutputStream.Close();
            }

            return true;
        }

        /// <summary>
        /// Deletes one file named by the first query item, taken relative to the media folder.
        /// Rooted names and any name containing ".." are refused. Every outcome is a 200 plain-text
        /// reply starting with "OK:" or "ERR:", and the method always returns true.
        /// </summary>
        public bool httpdListenerDeleteRequestHandler(WebRequestInfo iRequest, ref string oBody, HttpListenerRequest oRequestObj, HttpListenerResponse oResponseObj)
        {
            if (iRequest.HttpMethod == "OPTIONS")
            {
                Console.WriteLine("{0} HTTP OPTIONS [httpdListenerFolderRequestHandler] : {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), iRequest.Url.ToString());
            }

            oResponseObj.AddHeader("Access-Control-Allow-Origin", "*");
            oResponseObj.AddHeader("Access-Control-Allow-Methods", "GET");
            string theFile = HttpUtility.UrlDecode(iRequest.Url.Query);
            if (theFile.Length > 1)
            {
                theFile = theFile.Substring(1);

                if (theFile.Contains("&"))
                {
                    // Only the text before the first '&' names the file, so "?a.mp4&x=1" deletes
                    // a.mp4.
                    theFile = theFile.Remove(theFile.IndexOf('&'));
                }

                if (theFile == "")
                {
                    oResponseObj.ContentType = "text/plain";
                    oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                    oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                    byte[] bufferA = Encoding.UTF8.GetBytes("ERR: DELETE NO FILE SPECIFIED");
                    oResponseObj.ContentLength64 = bufferA.Length;
                    oResponseObj.OutputStream.Write(bufferA, 0, bufferA.Length);
                    oResponseObj.OutputStream.Close();

                    return true;
                }
            }
            else
            {
                oResponseObj.ContentType = "text/plain";
                oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                byte[] bufferB = Encoding.UTF8.GetBytes("ERR: DELETE NO FILE SPECIFIED");
                oResponseObj.ContentLength64 = bufferB.Length;
                oResponseObj.OutputStream.Write(bufferB, 0, bufferB.Length);
                oResponseObj.OutputStream.Close();

                return true;
            }

            oResponseObj.ContentType = "text/plain";

            // Both "..\a.mp4" and "C:\a.mp4" get the ABSOLUTE PATH reply before any name is joined
            // to the media base.
            if (Path.IsPathRooted(theFile) || theFile.Contains(".."))
            {
                oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                byte[] buffer = Encoding.UTF8.GetBytes("ERR: DELETE ABSOLUTE PATH NOT ALLOWED");
                oResponseObj.ContentLength64 = buffer.Length;
                oResponseObj.OutputStream.Write(buffer, 0, buffer.Length);
                oResponseObj.OutputStream.Close();

                return true;
            }
            else
            {
                // The media base and the name are joined with a single '\': base D:\media and
                // "clips\a.mp4" give D:\media\clips\a.mp4.
                theFile = this.ix_options.gs_file_base + @"\" + theFile;
            }

            // The existence check lets a missing file get its own message instead of the generic
            // delete failure.
            if (!File.Exists(theFile))
            {
                oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();

                byte[] buffer = Encoding.UTF8.GetBytes("ERR: DELETE FILE NOT FOUND : " + theFile);
                oResponseObj.ContentLength64 = buffer.Length;
                oResponseObj.OutputStream.Write(buffer, 0, buffer.Length);
                oResponseObj.OutputStream.Close();

                return true;
            }

            // A delete error, such as a file held open elsewhere, is reported as DELETE FAILED
            // with the full path.
            try
            {
                File.Delete(theFile);
                byte[] buffer = Encoding.UTF8.GetBytes("OK: DELETED " + theFile);
                oResponseObj.OutputStream.Write(buffer, 0, buffer.Length);
                oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();
                oResponseObj.OutputStream.Close();

                return true;
            }
            catch
            {
                byte[] buffer = Encoding.UTF8.GetBytes("ERR: DELETE FAILED : " + theFile);
                oResponseObj.OutputStream.Write(buffer, 0, buffer.Length);
                oResponseObj.StatusCode = (int)HttpStatusCode.OK;
                oResponseObj.StatusDescription = HttpStatusCode.OK.ToString();
                oResponseObj.OutputStream.Close();

                return true;
            }
        }

        /// <summary>
        /// Copies the method and URL into a WebRequestInfo. When the request has a body, it reads
        /// it all as text in the request's content encoding, along with its type and declared
        /// length. Disposing the reader closes the request's InputStream, so handlers must use Body
        /// rather than reading the stream again.
        /// </summary>
        public static WebRequestInfo httpdRead(HttpListenerRequest request)
        {
            // Create New Request Object	
            WebRequestInfo webRequest = new WebRequestInfo();

            // Add Needed Information
            webRequest.HttpMethod = request.HttpMethod;
            webRequest.Url = request.Url;

            // Add Body
            if (request.HasEntityBody)
            {
                // Create Encoding
                Encoding encoding = request.ContentEncoding;

                // Read Body
                using (Stream stream = request.InputStream)
                {
                    using (StreamReader reader = new StreamReader(stream, encoding))
                    {
                        // Add Content Type
                        if (request.ContentType != null)
                        {
                            webRequest.ContentType = request.ContentType;
                        }

                        // Add Content Length
                        webRequest.ContentLength = request.ContentLength64;

                        // Add String Body
                        webRequest.Body = reader.ReadToEnd();
                    }
                }
            }

            return webRequest;
        }

        /// <summary>
        /// Builds the same kind of summary for an outgoing HttpWebResponse. The body is read as
        /// UTF-8 whatever ContentEncoding says, and the response stream is consumed and closed.
        /// </summary>
        public static WebResponseInfo httpdRead(HttpWebResponse response)
        {
            // Create New Response Object
            WebResponseInfo webResponse = new WebResponseInfo();

            // Add Stuff
            webResponse.StatusCode = response.StatusCode;
            webResponse.StatusDescription = response.StatusDescription;
            webResponse.ContentEncoding = response.ContentEncoding;
            webResponse.ContentLength = response.ContentLength;
            webResponse.ContentType = response.ContentType;

            // Add Body
            using (Stream stream = response.GetResponseStream())
            {
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    // Add String Body
                    webResponse.Body = reader.ReadToEnd();
                }
            }

            return webResponse;
        }

        /// <summary>
        /// Answers a preflight with 204 and fixed CORS headers; the body argument is not written.
        /// </summary>
        private static void httpdCreateOPTIONSResponse(HttpListenerResponse response, string body)
        {
            response.StatusCode = 204;

            response.AddHeader("Access-Control-Allow-Origin", "*");
            response.AddHeader("Access-Control-Allow-Methods", "GET, POST, OPTIONS");
            response.AddHeader("Access-Control-Allow-Headers", "Content-Type, X-Custom-Header");
            response.Close();
        }

        /// <summary>
        /// Sends body as UTF-8 with status 200 and exact Content-Length, then closes the stream.
        /// httpdListenerCallback uses it when a handler returns false.
        /// </summary>
        private static void httpdCreateOKResponse(HttpListenerResponse response, string body)
        {
            response.StatusCode = (int)HttpStatusCode.OK;
            response.StatusDescription = HttpStatusCode.OK.ToString();

            // Convert Body to Bytes
            byte[] bodyAsBytes = Encoding.UTF8.GetBytes(body);

            // Add Body
            response.ContentLength64 = bodyAsBytes.Length;
            response.OutputStream.Write(bodyAsBytes, 0, bodyAsBytes.Length);
            response.OutputStream.Close();
        }

        /// <summary>
        /// Sends 404 with the given text, or a single space when it is empty, so a body is always
        /// written. A write failure is logged, and the stream is still closed.
        /// </summary>
        private static void httpdCreate404Response(HttpListenerResponse response, string body)
        {
            response.StatusCode = (int)HttpStatusCode.NotFound;
            response.StatusDescription = HttpStatusCode.OK.ToString();
            try
            {
                if (body.Length == 0)
                {
                    byte[] bodyAsBytes = Encoding.UTF8.GetBytes(" ");
                    response.ContentLength64 = bodyAsBytes.Length;
                    response.OutputStream.Write(bodyAsBytes, 0, bodyAsBytes.Length);
                }
                else
                {
                    byte[] bodyAsBytes = Encoding.UTF8.GetBytes(body);
                    response.ContentLength64 = bodyAsBytes.Length;
                    response.OutputStream.Write(bodyAsBytes, 0, bodyAsBytes.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} DVCi: httpdCreate404Response write error : Client Disconnected before accepting reply : {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ex.Message);
            }

            response.OutputStream.Close();
        }

        /// <summary>
        /// Same layout as the 404 writer, but with status 401 and its description.
        /// </summary>
        private static void httpdCreate401Response(HttpListenerResponse response, string body)
        {
            response.StatusCode = (int)HttpStatusCode.Unauthorized;
            response.StatusDescription = HttpStatusCode.Unauthorized.ToString();
            try
            {
                if (body.Length == 0)
                {
                    byte[] bodyAsBytes = Encoding.UTF8.GetBytes(" ");
                    response.ContentLength64 = bodyAsBytes.Length;
                    response.OutputStream.Write(bodyAsBytes, 0, bodyAsBytes.Length);
                }
                else
                {
                    byte[] bodyAsBytes = Encoding.UTF8.GetBytes(body);
                    response.ContentLength64 = bodyAsBytes.Length;
                    response.OutputStream.Write(bodyAsBytes, 0, bodyAsBytes.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} DVCi: httpdCreate401Response write error : Client Disconnected before accepting reply : {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ex.Message);
            }

            response.OutputStream.Close();
        }

        /// <summary>
        /// Creates a self-signed root certificate and a second certificate signed by it in the
        /// LocalMachine personal store, both valid for expDate years. Each is exported as .crt and
        /// as a password-protected .pfx into a CertDir folder beside the executable. The scripts
        /// run together in one Invoke, and later ones use variables set by earlier ones, so their
        /// order must be kept. Writing to the LocalMachine store needs elevated rights.
        /// </summary>
        public static void CreateInstallCert(int expDate, string password, string issuedBy)
        {
            using (PowerShell PowerShellInstance = PowerShell.Create())
            {
                DateTime oNowDate = DateTime.Now;
                // expDate counts years. The end date goes to -NotAfter as a long date string in
                // the current culture.
                DateTime oExpDate = oNowDate.AddYears(expDate);

                string cToExpDate = oExpDate.ToLongDateString();

                // The folder lives under the application's startup path and is created when
                // missing.
                string cStartDir = System.Windows.Forms.Application.StartupPath;
                string cCertDir = Path.Combine(cStartDir, @"CertDir");

                if (!Directory.Exists(cCertDir))
                {
                    System.Console.WriteLine("Creating new Certificate Folder {0}", cCertDir);
                    Directory.CreateDirectory(cCertDir);
                }
                else
                {
                    System.Console.WriteLine("Using existing Certificate Folder {0}", cCertDir);
                }

                /********   create root authority certificate    ******/
                System.Console.WriteLine("Create PelnoVo-RA");
                string cCertDNSName = "PelnoVo-RA";
                string cCertFName = "PelnoVo Root Authority";
                // $rootAuthority set here is read by the export script that follows.
                string cCRAtypeScript = @"$rootAuthority = New-SelfSignedCertificate -DnsName '" + cCertDNSName + "' -NotAfter '" + cToExpDate + @"' -CertStoreLocation cert:\LocalMachine\My -FriendlyName '" + cCertFName + "' -KeyUsage DigitalSignature,CertSign";

                PowerShellInstance.AddScript(cCRAtypeScript);

                string cCRAcertCrt = Path.Combine(cCertDir, @"PelnoVoRootAuthority.crt");

                System.Console.WriteLine("Export PelnoVo-RA CRT to {0}", cCRAcertCrt);
                // Builds the store path from the thumbprint into $rootAuthorityPath, which the pfx
                // export and the signer lookup also use. Single quotes in the file path are
                // doubled for PowerShell.
                string cCRAcertCRTScript = @"$rootAuthorityPath = 'cert:\localMachine\my\' + $rootAuthority.thumbprint;Export-Certificate -Cert $rootAuthorityPath -FilePath '" + cCRAcertCrt.Replace("'", "''") + "'";

                PowerShellInstance.AddScript(cCRAcertCRTScript);

                string cCRAcertPfx = Path.Combine(cCertDir, @"PelnoVoRootAuthority.pfx");

                System.Console.WriteLine("Export PelnoVo-RA pfx to {0}", cCRAcertPfx);
                // The password is placed in a single-quoted PowerShell string with its quotes
                // doubled; $pwd is reused for the second .pfx.
                string cCRAcertPFXScript =
                    "$pwd = ConvertTo-SecureString -String '" +
                    (password ?? "").Replace("'", "''") +
                    "' -Force -AsPlainText;" +
                    @"Export-PfxCertificate -Cert $rootAuthorityPath -FilePath '" +
                    cCRAcertPfx +
                    "' -Password $pwd";

                PowerShellInstance.AddScript(cCRAcertPFXScript);

                /********   create DVR certificate    *******/
                System.Console.WriteLine("Create PelnoVo-DVRi Certificate");
                string cDVRcertDNSName = "PelnoVo-DVRi";
                string cDVRcertFName = "PelnoVo DVRi";
                // Loads the root certificate by its store path and passes it as -Signer, so the
                // second certificate chains to the root.
                string cDVRtypeScript =
                    @"$rootcert = ( Get-ChildItem -Path $rootAuthorityPath );" +
                    @"$gatewayCert = New-SelfSignedCertificate -DnsName '" +
                    cDVRcertDNSName +
                    "' -NotAfter '" +
                    cToExpDate +
                    @"' -certstorelocation cert:\localmachine\my -Signer $rootcert -FriendlyName '" +
                    cDVRcertFName +
                    "' -KeyUsage KeyEncipherment,DigitalSignature";

                PowerShellInstance.AddScript(cDVRtypeScript);

                string cDVRcertCrt = Path.Combine(cCertDir, @"PelnoVoGatewayAuthority.crt");

                System.Console.WriteLine("Export PelnoVo-DVRi CRT to {0}", cDVRcertCrt);
                string cDVRcertCRTScript = @"$gatewayCertPath = 'cert:\localMachine\my\' + $gatewayCert.thumbprint;Export-Certificate -Cert $gatewayCertPath -FilePath '" + cDVRcertCrt.Replace("'", "''") + "'";

                PowerShellInstance.AddScript(cDVRcertCRTScript);

                string cDVRcertPfx = Path.Combine(cCertDir, @"PelnoVoGatewayAuthority.pfx");
                System.Console.WriteLine("Export PelnoVo-DVRi pfx to {0}", cDVRcertPfx);
                // Relies on $pwd set by the root pfx script earlier in the same run.
                string cDVRcertPFXScript = @"Export-PfxCertificate -Cert $gatewayCertPath -FilePath '" + cDVRcertPfx.Replace("'", "''") + "' -Password $pwd";
                PowerShellInstance.AddScript(cDVRcertPFXScript);

                // Runs every added script in order and prints each output object.
                Collection<PSObject> PSOutput = PowerShellInstance.Invoke();
                foreach (PSObject outputItem in PSOutput)
                {
                    System.Console.WriteLine(">> {0}", outputItem.ToString());
                }

                System.Console.WriteLine("Finished Certificate write");
            }
        }

        /// <summary>
        /// Request snapshot passed to handlers. httpdRead always sets the method and URL; body,
        /// content type and length are set only when the request had a body.
        /// </summary>
        public class WebRequestInfo
        {
            // Private Property
            private string _Body;
            private long _ContentLength;
            private string _ContentType;
            private string _HttpMethod;
            private Uri _Url;

            // Properties
            public string Body
            {
                get { return this._Body; }
                set { this._Body = value; }
            }

            public long ContentLength
            {
                get { return this._ContentLength; }
                set { this._ContentLength = value; }
            }

            public string ContentType
            {
                get { return this._ContentType; }
                set { this._ContentType = value; }
            }

            public string HttpMethod
            {
                get { return this._HttpMethod; }
                set { this._HttpMethod = value; }
            }

            public Uri Url
            {
                get { return this._Url; }
                set { this._Url = value; }
            }

            // Genertes String
            public override string ToString()
            {
                // Create String Builder
                StringBuilder output = new StringBuilder();

                // Add Stuff
                output.AppendLine(string.Format("HttpMethod {0}", this.HttpMethod));
                // Produces one labelled line per field; httpdListenerDefaultRequestHandler returns
                // this text as its reply body.
                output.AppendLine(string.Format("Url {0}", this.Url));
                output.AppendLine(string.Format("ContentType {0}", this.ContentType));
                output.AppendLine(string.Format("ContentLength {0}", this.ContentLength));
                output.AppendLine(string.Format("Body {0}", this.Body));

                // Return String
                return output.ToString();
            }
        }

        /// <summary>
        /// Response summary filled by the HttpWebResponse form of httpdRead, with the body already
        /// read as text.
        /// </summary>
        public class WebResponseInfo
        {
            public string Body { get; set; }

            public string ContentEncoding { get; set; }

            public long ContentLength { get; set; }

            public string ContentType { get; set; }

            public HttpStatusCode StatusCode { get; set; }

            public string StatusDescription { get; set; }

            public override string ToString()
            {
                // Create String Builder
                StringBuilder output = new StringBuilder();

                // Add Stuff
                output.AppendLine(string.Format("StatusCode {0} StatusDescripton {1}", this.StatusCode, this.StatusDescription));
                output.AppendLine(string.Format("ContentType {0} ContentEncoding {1} ContentLength {2}", this.ContentType, this.ContentEncoding, this.ContentLength));
                output.AppendLine(string.Format("Body {0}", this.Body));

                // Return String
                return output.ToString();
            }
        }
    }
}

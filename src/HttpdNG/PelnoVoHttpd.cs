/*
 * Defines two plain value types: one pairs a URL string with a PelnoVoHttpCallback, the other
 * pairs a user name with a password.
 */
using NAudio.Wave;
using System.Web;


namespace PelnoVo.HttpdNG
{
    public struct PelnoVoUrlHandler
    {
        public string url;
        public PelnoVoHttpCallback callback;

        public PelnoVoUrlHandler(string aUrl, PelnoVoHttpCallback aCallback)
        {
            url = aUrl; callback = aCallback;
        }
    }

    public struct PelnoVoUserIdentity
    {
        public string user;
        public string passwd;

        /// <summary>
        /// Stores both strings as given, with no null or empty checks.
        /// </summary>
        public PelnoVoUserIdentity(string aUser, string aPasswd)
        {
            user = aUser; passwd = aPasswd;
        }
    }

}

using System;
using System.Net;
using System.Web;

namespace PelnoVo.HttpdNG
{
    /// <summary>
    /// Same shape as PelnoVo.Httpd.PelnoVoHttpCallback, but a separate type, so one cannot be assigned
    /// to the other without wrapping.
    /// </summary>
    [Serializable]
    public delegate bool PelnoVoHttpCallback(PelnoVoHTTPListener.WebRequestInfo iRequest, ref string oResponseBody, System.Net.HttpListenerRequest rRequestObject, System.Net.HttpListenerResponse rResponseObject);
    public delegate bool PelnoVoImageServer(string oImageType, ref PelnoVoHTTPListener.WebRequestInfo iRequestObject, ref System.Net.HttpListenerResponse oResponseObj, int width, int height, bool bUseBase64);
}

using System;
using System.Net;
using PelnoVo.HttpdNG;

namespace PelnoVo.Httpd
{
    /// <summary>
    /// Same shape as PelnoVo.HttpdNG.PelnoVoHttpCallback; the two are distinct types that cannot be
    /// assigned to each other.
    /// </summary>
    [Serializable]
    public delegate bool PelnoVoHttpCallback(PelnoVoHTTPListener.WebRequestInfo iRequest, ref string oResponseBody, System.Net.HttpListenerRequest rRequestObject, System.Net.HttpListenerResponse rResponseObject);
    public delegate bool PelnoVoImageServer(string oImageType, ref PelnoVoHTTPListener.WebRequestInfo iRequestObject, ref System.Net.HttpListenerResponse oResponseObj, int width, int height, bool bUseBase64);
}

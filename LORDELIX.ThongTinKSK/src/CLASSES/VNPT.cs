using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace LORDELIX.ThongTinKSK.CLASSES
{
    /// <summary>
    /// Remote signing with VNPT SmartCA: the XML is sent with the account's credentials and the path of the node that is to
    /// hold the signature, and the service signs it with the account's key. The service's address is setting vnpt.url
    /// (current.system).
    /// </summary>
    internal class VNPT
    {
        /// <summary>
        /// Signs the XML file at xmlPath into CKSFOLDER/temp.xml, the signature placed in signatureNode (e.g.
        /// HSDLGBT/CHUKYDONVI). Returns the service's transaction id; "403" when it refuses the credentials, "" when
        /// there is no answer.
        /// </summary>
        public string VNPT_XML_CTS(string xmlPath, string user_secret, string client_id, string client_secret, string uid, string password, string signatureNode)
        {
            string url = LibraryApp.ClsThamSo.GetThamSo("vnpt.url");
            if (url == "") return "";
            var client = new RestClient(url.TrimEnd('/') + "/xml");
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            var body = new JObject
            {
                ["client_id"] = client_id, ["client_secret"] = client_secret, ["user_secret"] = user_secret,
                ["uid"] = uid, ["password"] = password, ["node"] = signatureNode,
                ["file"] = Convert.ToBase64String(File.ReadAllBytes(xmlPath))
            };
            request.AddParameter("application/json", body.ToString(Formatting.None), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            if (response.StatusCode == System.Net.HttpStatusCode.Forbidden) return "403";
            JObject reply;
            try { reply = JObject.Parse(response.Content ?? ""); } catch (JsonException) { return ""; }
            string signedFile = (string)reply["file"];
            if (response.StatusCode != System.Net.HttpStatusCode.OK || string.IsNullOrEmpty(signedFile)) return "";
            File.WriteAllBytes("CKSFOLDER/temp.xml", Convert.FromBase64String(signedFile));
            return (string)reply["id"] ?? "";
        }
    }
}

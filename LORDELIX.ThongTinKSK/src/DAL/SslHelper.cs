/*
 * Certificate validation callback that accepts a server certificate only when the TLS handshake
 * reported no policy errors at all.
 */
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace LORDELIX.ThongTinKSK.DAL
{
	internal class SslHelper
	{
		public static bool ValidateRemoteCertificate(Object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors policyErrors)
		{
			return policyErrors == SslPolicyErrors.None;
		}
	}
}

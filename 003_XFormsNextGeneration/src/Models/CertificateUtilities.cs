/*
 * Works with two certificates embedded as resources, the gateway certificate and a root CA.
 * TestCertificateChain builds a chain for the gateway certificate with the root CA supplied as an
 * extra store, then logs and returns whether building succeeded. CheckOnInstalledCertificates
 * installs the root CA through the platform ICertificates dependency service when the gateway
 * certificate does not verify on its own.
 */
namespace XFormsNextGeneration.Models
{
	using System.Net.Http;
	using System.Reflection;
	using System.Security.Cryptography.X509Certificates;

	internal class CertificateUtilities
	{
		public const string GATEWAY_CERTIFICATE = "XFormsNextGeneration.Resources.Certificates.calnora_ca.pem";
		public const string CALNORA_ROOT_CERTIFICATE = "XFormsNextGeneration.Resources.Certificates.CALNORA-Root-CA-P1.crt";
		public static bool   TestCertificateChain()
		{
			try
			{
				// Despite its name, rootCert holds the gateway certificate, which is the one the
				// chain is built for.
				using (X509Certificate2 rootCert = new X509Certificate2(ResourceLoader.GetEmbeddedResourceBytes(Assembly.GetAssembly(typeof(ResourceLoader)), GATEWAY_CERTIFICATE)))
				{
					Globals.Logger?.Add("Testing certificate: " + rootCert.Issuer);
					Globals.Logger?.Add("Certificate: " + (rootCert.Verify() ? "verified" : "not verified"));

					X509Chain chain = new X509Chain();
					X509Certificate2 caCert = new X509Certificate2(ResourceLoader.GetEmbeddedResourceBytes(Assembly.GetAssembly(typeof(ResourceLoader)), CALNORA_ROOT_CERTIFICATE));
					// The extra store lets the chain builder use the CA certificate without it
					// being installed on the device.
					chain.ChainPolicy.ExtraStore.Add(caCert);
					// NoFlag makes the chain builder report every kind of verification error,
					// so Build returns false when the chain has errors.
					chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
					bool _Success = chain.Build(rootCert);
					Globals.Logger?.Add("Chain building status: " + _Success);
					return _Success;
				}
			}
			catch (System.Exception _Ex)
			{
				Globals.Logger?.Add("Exception testing certificate: " + _Ex.Message);
				// Any exception, such as a missing resource or unreadable certificate data, is
				// logged and reported as a failed chain.
				return false;
			}
		}

		public static void CheckOnInstalledCertificates()
		{
			bool _Verify = false;
			byte[] _Certificate;
			_Certificate = ResourceLoader.GetEmbeddedResourceBytes(Assembly.GetAssembly(typeof(ResourceLoader)), GATEWAY_CERTIFICATE);
			using (X509Certificate2 _RootCert = new X509Certificate2(_Certificate))
			{
				// _Verify is true when the gateway certificate fails verification, meaning the
				// root CA needs installing.
				_Verify = !_RootCert.Verify();
			}

			if (_Verify)
			{
				ICertificates _Installer = Xamarin.Forms.DependencyService.Get<ICertificates>();
				_Certificate = ResourceLoader.GetEmbeddedResourceBytes(Assembly.GetAssembly(typeof(ResourceLoader)), CALNORA_ROOT_CERTIFICATE);

				string CertificateName = string.Empty;

				using (X509Certificate2 _CALNORACert = new X509Certificate2(_Certificate))
				{
					// The CA's simple name is read only for the log message below.
					CertificateName = _CALNORACert.GetNameInfo(X509NameType.SimpleName, true);
				}

				// Unlike TestCertificateChain, this method catches no exceptions, so failures
				// while loading or installing reach the caller.
				var _SuccessfullyInstalled = _Installer.SaveCertificate(CertificateMimeType.X509_CA_CERT, _Certificate);

				Globals.Logger?.Add(_SuccessfullyInstalled? $"Successfully installed certificate in store: {CertificateName}" : $"Failed to install certificate in store: {CertificateName}");
			}
		}
	}
}

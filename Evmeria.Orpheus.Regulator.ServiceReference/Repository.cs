/*
 * Builds WCF clients for two repository service contracts that share one endpoint address.
 * RepositoryBase holds that address and provides two binding factories. Its constructor keeps a
 * built-in default URI unless the RepositoryServiceUrl app setting exists, in which case the
 * setting replaces it. Repository and RepositoryCentral each choose a binding from a nullable
 * Secure flag and build an endpoint from serviceUri. Each then creates a channel through a
 * ChannelFactory, and after that a generated client on the same binding and address. Username
 * credentials are attached only on the secure path.
 */
namespace Evmeria.Orpheus.Regulator.ServiceReference
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using Evmeria.Orpheus.Regulator.ServiceReference.RepositoryService;

    public class RepositoryBase
    {
        /// <summary>
        /// The username on our WCF Http Binding
        /// </summary>
        protected const string username = "YOUR_SERVICE_USERNAME";

        /// <summary>
        /// The password on our WCF Http Binding
        /// </summary>
        protected const string password = "YOUR_SERVICE_PASSWORD";

        #region  		Fields

        /// <summary>
        /// Endpoint used by every client this object creates; the constructor may replace it, and
        /// its scheme decides the security mode of the basic binding.
        /// </summary>
        protected string serviceUri = "https://repository-host.example/SQLSuiteV8/Repository.svc";

        #endregion

        #region  		Constructors

        public RepositoryBase()
        {
            // Checking AllKeys first means a missing key keeps the default instead of setting
            // serviceUri to null.
            if (ConfigurationManager.AppSettings.AllKeys.Contains("RepositoryServiceUrl"))
            {
                serviceUri = ConfigurationManager.AppSettings["RepositoryServiceUrl"];
            }
        }

        #endregion

        /// <summary>
        /// Plain binding with no message security, so clients built with it get no credentials; an
        /// https serviceUri gets transport security only. In buffered mode WCF requires
        /// MaxBufferSize to equal MaxReceivedMessageSize, so change both together.
        /// </summary>
        protected Binding CreateBasicHttpBinding()
        {
            return new BasicHttpBinding()
            {
                Security =
                {
                    Mode = new Uri(serviceUri).Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None
                },
                AllowCookies = false,
                CloseTimeout = new TimeSpan(0, 5, 0),
                OpenTimeout = new TimeSpan(0, 5, 0),
                ReceiveTimeout = new TimeSpan(0, 10, 0),
                SendTimeout = new TimeSpan(0, 5, 0),
                BypassProxyOnLocal = false,
                MaxBufferSize = int.MaxValue,
                MaxBufferPoolSize = 2149483647L,
                MaxReceivedMessageSize = int.MaxValue,
                TransferMode = TransferMode.Buffered,
                UseDefaultWebProxy = true,
            };
        }

        /// <summary>
        /// Sends the username and password inside each SOAP message over an HTTPS transport, so WCF
        /// requires serviceUri to use https with this binding. Because EstablishSecurityContext is
        /// false, no secure conversation session is set up and every request carries the
        /// credentials itself.
        /// </summary>
        protected Binding CreateWsHttpBinding()
        {
            return new WSHttpBinding()
            {
                Security =
                {
                    Mode = SecurityMode.TransportWithMessageCredential,
                    Message =
                    {
                        ClientCredentialType = MessageCredentialType.UserName,
                        EstablishSecurityContext = false
                    }
                },
                AllowCookies = false,
                CloseTimeout = new TimeSpan(0, 5, 0),
                OpenTimeout = new TimeSpan(0, 5, 0),
                ReceiveTimeout = new TimeSpan(0, 10, 0),
                SendTimeout = new TimeSpan(0, 5, 0),
                BypassProxyOnLocal = false,
                MaxBufferPoolSize = 2149483647L,
                MaxReceivedMessageSize = int.MaxValue,
                UseDefaultWebProxy = true,
            };
        }
    }

    public class RepositoryCentral : RepositoryBase
    {
        #region  		Fields

        /// <summary>
        /// Set again on each CreateClient call, so it holds only the most recently created channel.
        /// </summary>
        private IRepositoryServiceCentral clientCentral;

        #endregion

        #region  		Constructors
        public RepositoryCentral()
        {
        }
        #endregion
        #region  		Methods

        /// <summary>
        /// A call with no arguments binds to this overload rather than the optional-parameter one,
        /// and it passes true, so it gets the secure client.
        /// </summary>
        public RepositoryServiceCentralClient CreateClient()
        {
            return CreateClient(true);
        }

        public RepositoryServiceCentralClient CreateClient(bool? Secure = true)
        {
            Binding binding;

            // GetValueOrDefault(true) treats null as true, so only an explicit false selects the
            // basic binding. For example, CreateClient(null) gets WSHttpBinding and credentials.
            if (Secure.GetValueOrDefault(true))
            {
                binding = CreateWsHttpBinding();
            }
            else
            {
                binding = CreateBasicHttpBinding();
            }

            EndpointAddress address = new EndpointAddress(serviceUri);
            ChannelFactory<IRepositoryServiceCentral> channelFactory = new ChannelFactory<IRepositoryServiceCentral>(binding);

            clientCentral = channelFactory.CreateChannel(address);
            channelFactory.Close();
            // The returned client is built from the same binding and address but separately from
            // the channel created above.
            RepositoryServiceCentralClient client = new RepositoryServiceCentralClient(
            binding,
            address);
            
            // Uses the same test as the binding choice, so credentials are set only when the
            // message-credential binding is in use.
            if (Secure.GetValueOrDefault(true))
            {
                client.ClientCredentials.UserName.UserName = RepositoryBase.username;
                client.ClientCredentials.UserName.Password = RepositoryBase.password;
            }

            return client;
        }
        #endregion
    }


    /// <summary>
    /// Mirrors RepositoryCentral for the IRepositoryService contract, using the same binding rules
    /// and credential rules.
    /// </summary>
    public class Repository : RepositoryBase
    {
        #region  		Fields

        /// <summary>
        /// Set again on each CreateClient call, as clientCentral is in RepositoryCentral.
        /// </summary>
        private IRepositoryService client;

        #endregion

        #region  		Constructors
        public Repository()
        {
        }
        #endregion
        #region  		Methods

        public RepositoryServiceClient CreateClient()
        {
            return CreateClient(true);
        }

        public RepositoryServiceClient CreateClient(bool? Secure = true)
        {
            Binding binding;

            // A null Secure falls back to the secure binding here as well.
            if (Secure.GetValueOrDefault(true))
            {
                binding = CreateWsHttpBinding();
            }
            else
            {
                binding = CreateBasicHttpBinding();
            }

            EndpointAddress address = new EndpointAddress(serviceUri);
            ChannelFactory<IRepositoryService> channelFactory = new ChannelFactory<IRepositoryService>(binding);

            client = channelFactory.CreateChannel(address);
            channelFactory.Close();
            RepositoryServiceClient clientDynamic = new RepositoryServiceClient(
            binding,
            address);
            
            // Credentials are applied only on the WSHttpBinding path; the basic binding has no
            // message credentials to carry them.
            if (Secure.GetValueOrDefault(true))
            {
                clientDynamic.ClientCredentials.UserName.UserName = RepositoryBase.username;
                clientDynamic.ClientCredentials.UserName.Password = RepositoryBase.password;
            }

            return clientDynamic;
        }
        #endregion
    }

}

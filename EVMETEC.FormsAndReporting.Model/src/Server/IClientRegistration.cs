/*
 * Contracts for managing messaging clients. Register takes a registration request and returns a
 * connection, Unregister takes a client id and returns a connection, and List returns the current
 * connections. A registration names a messaging service type, a URI and an authorization token. A
 * connection exposes its id, state and URI.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EVMETEC.FormsAndReporting.Model.Common;

namespace EVMETEC.FormsAndReporting.Model.Server
{
    public interface IClientRegistration
    {
        IMessagingConnection Register(IRegisterClient registerClient);
        IMessagingConnection Unregister(string clientId);
        IList<IMessagingConnection> List();
    }

    public interface IRegisterClient : IHasClientRequest
    {
        MessagingServiceType MessagingServiceType { get; set; }
        String MessagingServiceUri { get; set; }
        String ClientAuthorizationToken { get; set; }
    }

    [DataContract]
    public enum MessagingServiceType
    {
        /// <summary>
        /// SignalR is value 0, the default for an unset MessagingServiceType.
        /// </summary>
        [EnumMember]
        SignalR,
        [EnumMember]
        RedisMq
    }

    public interface IMessagingConnection : IHasClientId
    {
        string ConnectionId { get; set; }
        string State { get; set; }
        String ConnectionUri { get; set; }
    }
}

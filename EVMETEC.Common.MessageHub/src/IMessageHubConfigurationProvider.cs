/*
 * Exposes the message hub address and a default token as read-only values.
 */
using System;

namespace EVMETEC.Common.MessageHub
{
    public interface IMessageHubConfigurationProvider
    {
        Uri MessageHubUrl { get; }
        string DefaultToken { get; }
    }
}

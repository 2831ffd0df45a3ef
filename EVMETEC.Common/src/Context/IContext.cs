/*
 * Contract for the ambient context: exception handling, token get, set and generate, resource URL,
 * user name, auditing id, and a type registry that overrides configured implementations.
 */
using System;
using System.Collections.Concurrent;
using EVMETEC.Common.MessageHub;

namespace EVMETEC.Common.Context
{
    public interface IContext
    {
        void HandleException(Exception e);

        string GetCurrentToken();

        void SetCurrentToken(string token);

        string GetResourceUrl();

        string GetAuthenticatedUserName();

        string GetAuditingGuid();

        string GenerateToken(string user, TimeSpan duration = default, string context = "");

        TypeRegistry GetTypeRegistry();
    }
}

/*
 * Static front for an IContext chosen at startup through ConfigurationFactory, with DefaultContext
 * as the fallback. Token, user, resource and auditing calls pass straight through, and the
 * HandleException wrappers route caught exceptions to the provider. GetTypeRegistry feeds
 * ConfigurationFactory's own lookup, which GetContextProvider itself reaches while Context is
 * still being initialized.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using EVMETEC.Common.Config;
using EVMETEC.Common.MessageHub;

namespace EVMETEC.Common.Context
{
    public static class Context
    {
        private static IContext GetContextProvider()
        {
            try
            {
                // SilentCreate covers a registered type that cannot be built; the catch covers any
                // other failure during the lookup.
                return ConfigurationFactory.SilentCreate<IContext, DefaultContext>();
            }
            catch
            {
                return new DefaultContext();
            }
        }

        public static IContext ContextProvider { get; set; } = GetContextProvider();

        public static void HandleException(Exception e) => ContextProvider.HandleException(e);

        /// <summary>
        /// If the provider handles the exception without throwing, default(T) is returned;
        /// DefaultContext rethrows, so with it nothing is swallowed.
        /// </summary>
        public static T HandleException<T>(Func<T> method)
        {
            try
            {
                return method();
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return default;
            }
        }

        public static void HandleException(Action method)
        {
            try
            {
                method();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public static string GetCurrentToken() => ContextProvider.GetCurrentToken();

        public static void SetCurrentToken(string token) => ContextProvider.SetCurrentToken(token);
        
        public static string GetResourceUrl() => ContextProvider.GetResourceUrl();

        public static string GetAuthenticatedUserName() => ContextProvider.GetAuthenticatedUserName();

        public static string GetAuditingGuid() => ContextProvider.GetAuditingGuid();

        public static string GenerateToken(string user, TimeSpan duration = default, string context = "") => ContextProvider.GenerateToken(user, duration, context);
        
        public static string GetCurrentUserName() => ContextProvider.GetCurrentUserName();

        /// <summary>
        /// While Context is still initializing, GetContextProvider reaches this line through
        /// ConfigurationFactory and ContextProvider is still null, so an empty registry is used.
        /// </summary>
        public static TypeRegistry GetTypeRegistry() => ContextProvider?.GetTypeRegistry() ?? new TypeRegistry();
    }

    public class DefaultContext : IContext
    {
        public string GetCurrentSessionId() => "";

        public string GetAuthenticatedUserName() => "";

        /// <summary>
        /// Rethrows the same exception with its original stack trace instead of swallowing it.
        /// </summary>
        public void HandleException(Exception e) => ExceptionDispatchInfo.Capture(e).Throw();

        public string GetCurrentToken() => "";

        public void SetCurrentToken(string token)
        {
        }

        public string GetResourceUrl() => "";
        /// <summary>
        /// Returns a new GUID on each call.
        /// </summary>
        public string GetAuditingGuid() => Guid.NewGuid().ToString();

        public string GenerateToken(string user, TimeSpan duration = default, string context = "") => "";

        public TypeRegistry GetTypeRegistry() => new TypeRegistry();
    }

    public static class ContextExtensions
    {
        public static string GetCurrentUserName(this IContext context)
        {
            string s = context.GetAuthenticatedUserName();
            return !s.Contains("\\") ? s : s.Split('\\')[1];
        }
    }
}

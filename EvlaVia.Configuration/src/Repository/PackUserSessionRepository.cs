/*
 * Creates pack user sessions, resolves a token hash to a session that is still active, and later
 * updates that session by id to record activity or mark it logged out. Each update reloads the row
 * in a fresh context and does nothing if the id is unknown, so callers pass ids and values rather
 * than a previously fetched entity.
 */
using System;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Configuration.Repository
{
    public class PackUserSessionRepository
    {
        public long Insert(PackUserSession session)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.PackUserSessions.Add(session);
                context.SaveChanges();
                return session.Id;
            }
        }

        public PackUserSession FindActiveByTokenHash(string accessTokenHash)
        {
            // A null or empty hash returns null without querying, and a logged-out session is
            // never returned because IsActive must be true.
            if (string.IsNullOrEmpty(accessTokenHash)) return null;

            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context.PackUserSessions
                    .FirstOrDefault(p => p.AccessTokenHash == accessTokenHash && p.IsActive);
            }
        }

        public void UpdateLastActivity(long sessionId, DateTime activityAt)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var session = context.PackUserSessions.FirstOrDefault(p => p.Id == sessionId);
                if (session == null) return;
                session.LastActivityAt = activityAt;
                context.SaveChanges();
            }
        }

        public void MarkLoggedOut(long sessionId, PackLogoutReason reason, DateTime logoutAt)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var session = context.PackUserSessions.FirstOrDefault(p => p.Id == sessionId);
                if (session == null) return;
                // Clearing IsActive is what stops FindActiveByTokenHash from finding this session,
                // and the reason is stored as the enum's name.
                session.IsActive = false;
                session.LogoutAt = logoutAt;
                session.LogoutReason = reason.ToString();
                context.SaveChanges();
            }
        }
    }
}

/*
 * Stores the account records that hold client credentials, token values and token lifetimes in the
 * main database, with create/update audit stamps. Every method opens and disposes its own context,
 * so returned entities are detached and changes to them reach the database only through Save. Save
 * both inserts and updates, chosen by whether the Id is still 0. CodeExists lets a caller check
 * that a code is unique before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Configuration.Repository
{
    public class SERAAccountRepository
    {
        /// <summary>
        /// Sorted by Title so lists show accounts alphabetically.
        /// </summary>
        public List<SERAAccount> GetAll()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context.SERAAccounts.OrderBy(p => p.Title).ToList();
            }
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public SERAAccount Get(int id)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context.SERAAccounts.FirstOrDefault(p => p.Id == id);
            }
        }

        /// <summary>
        /// Pass the id of the record being edited so it does not match itself; pass 0 for a new
        /// record, since saved rows carry their assigned id. Example: editing id 5 with code "AB "
        /// checks whether any other row's code equals "AB". Only the input is trimmed; stored codes
        /// are compared as they are.
        /// </summary>
        public bool CodeExists(string code, int excludeId)
        {
            var trimmed = code.Trim();
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context.SERAAccounts.Any(p => p.Id != excludeId && p.Code == trimmed);
            }
        }

        /// <summary>
        /// Id 0 means insert, where the caller's object itself is added and stamped with created
        /// date and PC. Any other Id loads the stored row and copies every editable field onto it.
        /// If that row no longer exists, the method returns without saving.
        /// </summary>
        public void Save(SERAAccount account)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                SERAAccount entity;
                if (account.Id == 0)
                {
                    entity = account;
                    entity.CreatedDate = DateTime.UtcNow;
                    entity.CreatedByPC = Config.License.CustomerPC.Id;
                    context.SERAAccounts.Add(entity);
                }
                else
                {
                    entity = context.SERAAccounts.FirstOrDefault(p => p.Id == account.Id);
                    if (entity == null) return;

                    entity.Title = account.Title;
                    entity.Code = account.Code;
                    entity.Mode = account.Mode;
                    entity.ClientId = account.ClientId;
                    entity.ClientSecret = account.ClientSecret;
                    entity.GrantType = account.GrantType;
                    entity.AccessToken = account.AccessToken;
                    entity.RefreshToken = account.RefreshToken;
                    entity.TokenType = account.TokenType;
                    entity.ExpiresIn = account.ExpiresIn;
                    entity.IssuedAt = account.IssuedAt;
                    entity.ExpiresAt = account.ExpiresAt;
                    entity.RefreshTokenExpiresAt = account.RefreshTokenExpiresAt;
                    entity.LastRefreshedAt = account.LastRefreshedAt;
                    entity.Status = account.Status;
                    entity.LastError = account.LastError;
                }

                // Update stamps apply to both inserts and updates.
                entity.UpdatedByPC = Config.License.CustomerPC.Id;
                // When no application info is set or its UserId is 0, no user is recorded and the
                // column is left null.
                entity.UpdatedByUser = Config.ApplicationInfo == null || Config.ApplicationInfo.UserId == 0
                    ? (int?)null
                    : Config.ApplicationInfo.UserId;
                entity.UpdatedDate = DateTime.UtcNow;

                context.SaveChanges();
                // Copies the key back so a newly inserted account's caller learns the id it was
                // given on save.
                account.Id = entity.Id;
            }
        }

        /// <summary>
        /// Returns false when nothing has this id, true after the row is removed.
        /// </summary>
        public bool Delete(int id)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var deleting = context.SERAAccounts.FirstOrDefault(p => p.Id == id);
                if (deleting == null) return false;

                context.SERAAccounts.Remove(deleting);
                context.SaveChanges();
            }
            return true;
        }
    }
}

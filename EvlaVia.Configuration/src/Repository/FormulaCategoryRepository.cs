/*
 * Manages FormulaCategory rows, with each method opening and disposing its own EvlaViaDBContext.
 * GetByName and GetByType narrow the query to the license scope chosen by the ConfigMode string,
 * whereas GetByPK, GetAll, LoadAllCategories, DeleteAll and Delete work across all rows. Ids here
 * come from the database: Insert returns the generated key. ReseedIdentity resets the SQLite
 * AUTOINCREMENT counter, so calling it after DeleteAll lets numbering restart.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class FormulaCategoryRepository
    {
        /// <summary>
        /// Matches on Id alone, with no scope filter, and returns null when no row has that Id.
        /// </summary>
        public FormulaCategory GetByPK(long Id)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return _dbContext.FormulaCategories.FirstOrDefault(p => p.Id == Id);
            }
        }

        /// <summary>
        /// Applies the ConfigMode scope filter, then returns the first category whose CategoryName
        /// equals the name, or null. If several categories in scope share the name, no ordering
        /// fixes which one is returned.
        /// </summary>
        public FormulaCategory GetByName(string name)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var q = from formulaCat in _dbContext.FormulaCategories select formulaCat;
                if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.PC.ToString())
                {
                    q = q.Where(p => p.PCId == Configuration.Config.License.CustomerPC.Id);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Site.ToString())
                {
                    q = q.Where(p => p.SiteId == Configuration.Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Company.ToString())
                {
                    q = q.Where(p => p.CompanyId == Configuration.Config.License.CompanyId);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Group.ToString())
                {
                    q = q.Where(p => p.GroupId == Configuration.Config.License.CustomerPC.GroupId);
                }

                return q.Where(p => p.CategoryName == name).FirstOrDefault<FormulaCategory>();
            }
        }

        /// <summary>
        /// Returns all categories in scope whose Type equals the given string; a type with no match
        /// gives an empty list.
        /// </summary>
        public List<FormulaCategory> GetByType(string type)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var q = from formulaCat in _dbContext.FormulaCategories select formulaCat;

                if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.PC.ToString())
                {
                    q = q.Where(p => p.PCId == Configuration.Config.License.CustomerPC.Id);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Site.ToString())
                {
                    q = q.Where(p => p.SiteId == Configuration.Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Company.ToString())
                {
                    q = q.Where(p => p.CompanyId == Configuration.Config.License.CompanyId);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Group.ToString())
                {
                    q = q.Where(p => p.GroupId == Configuration.Config.License.CustomerPC.GroupId);
                }

                return q.Where(p => p.Type == type).ToList<FormulaCategory>();
            }
        }

        /// <summary>
        /// Projects only Id, CategoryName and Type into FormulaCategoryModel objects, so other
        /// columns are absent from the result. The ObservableCollection raises change notifications
        /// for any later additions or removals.
        /// </summary>
        public ObservableCollection<FormulaCategoryModel> GetAll()
        {
            ObservableCollection<FormulaCategoryModel> formulaCategories = new ObservableCollection<FormulaCategoryModel>();
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var c = from category in _dbContext.FormulaCategories
                        select new FormulaCategoryModel
                        {
                            Id = category.Id,
                            CategoryName = category.CategoryName,
                            Type = category.Type
                        };

                formulaCategories.Clear();
                // Enumerating c runs the query, so this loop has to stay inside the using block
                // while the context is still open.
                foreach (var item in c)
                {
                    formulaCategories.Add(item);
                }
                return formulaCategories;
            }
        }

        public List<FormulaCategory> LoadAllCategories()
        {
            using (var _dbContext =
            new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {

                    // Rows are sorted only by IsEvent, so the order within each IsEvent group is
                    // whatever the database returns.
                    return _dbContext.FormulaCategories.OrderBy(formulaCategory => formulaCategory.IsEvent).ToList();
                
            }
        }

        /// <summary>
        /// Loads every category into memory, regardless of scope, and removes them all in one
        /// SaveChanges.
        /// </summary>
        public void DeleteAll()
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                _dbContext.FormulaCategories.RemoveRange(_dbContext.FormulaCategories.ToList());
                _dbContext.SaveChanges();
            }
        }

        public bool Delete(long Id)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {

                var exist = _dbContext.FormulaCategories.FirstOrDefault(p => p.Id == Id);
                if (exist == null)
                {
                    return false;
                }
                _dbContext.FormulaCategories.Remove(exist);
                _dbContext.SaveChanges();
            }
            return true;
        }

        /// <summary>
        /// SQLite keeps the last AUTOINCREMENT value for each table in SQLITE_SEQUENCE. Deleting
        /// the FormulaCategory row makes the next insert take one more than the largest Id still
        /// present. After DeleteAll, new ids therefore start again at 1.
        /// </summary>
        public void ReseedIdentity()
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                _dbContext.Database.ExecuteSqlCommand("DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'FormulaCategory'");
            }
        }

        /// <summary>
        /// The Id read after SaveChanges is the key the database generated, which Entity Framework
        /// writes back onto the passed object.
        /// </summary>
        public long Insert(FormulaCategory formulaCategory)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                _dbContext.FormulaCategories.Add(formulaCategory);
                _dbContext.SaveChanges();
                return formulaCategory.Id;
            }
        }

        /// <summary>
        /// Copies only CategoryName onto the stored row, leaving Type and other fields unchanged.
        /// An unknown Id returns without saving.
        /// </summary>
        public void Update(FormulaCategory formulaCategory)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var exist = _dbContext.FormulaCategories.FirstOrDefault(p => p.Id == formulaCategory.Id);
                if (exist == null)
                {
                    return;
                }
                exist.CategoryName = formulaCategory.CategoryName;

                _dbContext.SaveChanges();
            }
        }
    }
}

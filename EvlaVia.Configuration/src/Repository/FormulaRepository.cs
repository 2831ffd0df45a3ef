using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Windows;
using System.Data.Common;

namespace EvlaVia.Configuration.Repository
{
    public class FormulaRepository
    {
        public Formula GetFormulaByPK(long Id)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = db.Formulas.Include("FormulaDocuments").Select(formula => formula);

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    query = query.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                return query.FirstOrDefault(p => p.Id == Id);
            }
        }

        public bool IsFormulaExists(string name)
        {
            var list = Config.FormulaList.FirstOrDefault(p => p.Name.ToLower() == name.ToLower() && !p.IsEvlaVia);
            if (list != null)
            {
                return true;
            }
            return false;
        }

        public Formula GetByFormulaName(string name, bool isEvlaVia = false)
        {
            return Config.FormulaList.FirstOrDefault(p => (p.Name.ToLower() == name.ToLower()) && p.IsEvlaVia == isEvlaVia);
        }

        /// <summary>
        /// Returns EvlaVia formulas
        /// </summary>
        /// <returns></returns>
        public List<Formula> GetEvlaViaFormula()
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var data = Config.FormulaList.Where(p => p.IsEvlaVia);
                return data.ToList();
            }
        }

        public List<Formula> LoadByCategoryName(string categoryName)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var data = Config.FormulaList.Where(p => p.FormulaCategoryType == categoryName).OrderBy(p => p.FormulaOrder);
                return data.ToList();
            }
        }

        public ObservableCollection<FormulaModel> GetByCategoryId(string categoryName, string subCategoryName, string type, string keyword, bool isMatchCasing, string orderBy)
        {
            var lstModel = new ObservableCollection<FormulaModel>();

            var FormulaList = Config.FormulaList.Select(formula => new FormulaModel
            {
                Id = formula.Id,
                Name = formula.Name,
                Description = formula.Description,
                DataType = formula.DataType,
                FormulaCategory_Id = formula.FormulaCategory_Id,
                CategoryName = formula.FormulaCategoryType,
                IsEvlaVia = formula.IsEvlaVia,
                FormulaType = formula.FormulaType,
                DetailObjectType = formula.DetailObjectType,
                FormulaText = formula.FormulaText,
                IsEnabled = formula.IsEnabled,
                FormulaDocuments = formula.FormulaDocuments
            });

            if (categoryName != "All")
            {
                var lstCategories = new List<string>();
                if (categoryName == "Configuration")
                {
                    var formulas = EnumHelper.EnumToList<ConfigFormulaType>();
                    foreach (var item in formulas)
                    {
                        lstCategories.Add(item.ToString());
                    }
                }
                else if (categoryName == "EvlaVia Central")
                {
                    var formulas = EnumHelper.EnumToList<EvlaViaCentralFormulaType>();
                    foreach (var item in formulas)
                    {
                        lstCategories.Add(item.ToString());
                    }
                }
                else if (categoryName == "Consolidation")
                {
                    var formulas = EnumHelper.EnumToList<ConsolidationFormulaType>();
                    foreach (var item in formulas)
                    {
                        lstCategories.Add(item.ToString());
                    }
                }
                else if (categoryName == "Action")
                {
                    var formulas = EnumHelper.EnumToList<ActionFormulaType>();
                    foreach (var item in formulas)
                    {
                        lstCategories.Add(item.ToString());
                    }
                }
                FormulaList = FormulaList.Where(p => lstCategories.Contains(p.CategoryName));
            }

            if (subCategoryName != "All")
            {
                FormulaList = FormulaList.Where(p => p.CategoryName == subCategoryName);
            }

            if (!string.IsNullOrWhiteSpace(type))
            {
                // The user's formulas include the Action ones (compiled by EvlaVia.Expressions) that the editor saves of an Action category.
                FormulaList = FormulaList.Where(p => p.FormulaType == type || (type == FormulaType.UserDefined.ToString() && p.FormulaType == FormulaType.Action.ToString()));
            }

            if (!string.IsNullOrWhiteSpace(keyword))
            {
                if (isMatchCasing)
                {
                    FormulaList = FormulaList.Where(p =>
                    (p.Name != null && p.Name.Contains(keyword)) ||
                    (p.Description != null && p.Description.Contains(keyword)) ||
                    (p.FormulaText != null && p.FormulaText.Contains(keyword)) ||
                    (p.FormulaDocuments != null && p.FormulaDocuments.Count(c => c.DocumentText != null && c.DocumentText.Contains(keyword)) > 0));
                }
                else
                {
                    FormulaList = FormulaList.Where(p =>
                    (p.Name != null && p.Name.ToLower().Contains(keyword.ToLower())) ||
                    (p.Description != null && p.Description.ToLower().Contains(keyword.ToLower())) ||
                    (p.FormulaText != null && p.FormulaText.ToLower().Contains(keyword.ToLower())) ||
                    (p.FormulaDocuments != null && p.FormulaDocuments.Count(c => c.DocumentText != null && c.DocumentText.ToLower().Contains(keyword.ToLower())) > 0));
                }
            }

            var lstFilteredData = FormulaList.AsQueryable().OrderBy(orderBy).ToList();

            lstModel.Clear();
            foreach (var item in lstFilteredData)
            {
                if (Enum.TryParse(item.CategoryName, out ConfigFormulaType configFormulaCategory))
                {
                    item.CategoryName = configFormulaCategory.GetEnumDescription();
                }
                else if (Enum.TryParse(item.CategoryName, out EvlaViaCentralFormulaType evlaViaFormulaCategory))
                {
                    item.CategoryName = evlaViaFormulaCategory.GetEnumDescription();
                }
                else if (Enum.TryParse(item.CategoryName, out ConsolidationFormulaType consolidationFormulaCategory))
                {
                    item.CategoryName = consolidationFormulaCategory.GetEnumDescription();
                }
                else if (Enum.TryParse(item.CategoryName, out ActionFormulaType actionFormulaCategory))
                {
                    item.CategoryName = actionFormulaCategory.GetEnumDescription();
                }

                lstModel.Add(item);
            }

            return lstModel;
        }


        public ObservableCollection<FormulaModel> GetByCategoryName(string category, string formulaType)
        {
            var lstModel = new ObservableCollection<FormulaModel>();
            var formulaData = Config.FormulaList.OrderBy(formula => formula.FormulaOrder).Select(formula => new FormulaModel
            {
                Id = formula.Id,
                Name = formula.Name,
                Description = formula.Description,
                DataType = formula.DataType,
                FormulaCategory_Id = formula.FormulaCategory_Id,
                CategoryName = formula.FormulaCategoryType,
                IsEvlaVia = formula.IsEvlaVia,
                FormulaType = formula.FormulaType,
                DetailObjectType = formula.DetailObjectType,
                FormulaText = formula.FormulaText,
                IsEnabled = formula.IsEnabled
            });

            if (!string.IsNullOrWhiteSpace(category))
            {
                formulaData = formulaData.Where(p => p.CategoryName == category);
            }

            if (!string.IsNullOrWhiteSpace(formulaType))
            {
                formulaData = formulaData.Where(p => p.FormulaType == formulaType);
            }

            var lstFilteredData = formulaData.ToList();
            lstModel.Clear();
            foreach (var item in lstFilteredData)
            {
                lstModel.Add(item);
            }

            return lstModel;
        }

        public List<Formula> GetFormulas()
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var userDefined = FormulaType.UserDefined.ToString();
                var query = db.Formulas.Select(formula => formula);

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    query = query.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                return query.Where(p => p.FormulaType == userDefined && p.IsEnabled == true).OrderBy(o => o.FormulaOrder).ToList();
            }
        }


        public Boolean Delete(long Id)
        {
            using (EvlaViaDBContext db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var documents = db.FormulaDocuments.Where(p => p.Formula_Id == Id).ToList();
                db.FormulaDocuments.RemoveRange(documents);
                db.SaveChanges();

                var entity = db.Formulas.FirstOrDefault(p => p.Id == Id);
                if (entity == null)
                {
                    return false;
                }
                db.Formulas.Remove(entity);
                db.SaveChanges();

                var configEntity = Config.FormulaList.FirstOrDefault(p => p.Id == Id);
                Config.FormulaList.Remove(configEntity);
            }

            return true;
        }
        public void DeleteEvlaViaFormulas()
        {
            using (EvlaViaDBContext db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = db.Formulas.Select(formula => formula);

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    query = query.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                db.Formulas.RemoveRange(query.Where(p => p.IsEvlaVia == true).ToList());
                db.SaveChanges();

                Config.LoadSettings();
            }
        }

        public long Insert(Formula formula)
        {
            using (EvlaViaDBContext db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                formula.PCId = null;
                formula.CompanyId = null;
                formula.SiteId = null;
                formula.GroupId = null;

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    formula.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    formula.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    formula.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    formula.GroupId = Config.License.CustomerPC.GroupId;
                }

                formula.CreatedDate = formula.UpdatedDate = DateTime.UtcNow;
                formula.CreatedByPC = formula.UpdatedByPC = Config.License.CustomerPC.Id;
                db.Formulas.Add(formula);

                db.SaveChanges();

                Config.FormulaList.Add(formula);
                return formula.Id;
            }
        }


        public void UpdateRange(List<Formula> formulas)
        {
            if (formulas == null || formulas.Count == 0)
            {
                return;
            }


            Dictionary<int, Formula> dictionaryConfigFormulas = new Dictionary<int, Formula>();
            foreach (var item in Config.FormulaList)
            {
                if (!dictionaryConfigFormulas.ContainsKey(item.Id))
                    dictionaryConfigFormulas.Add(item.Id, item);
            }
            int batchSize = 500;

            for (int i = 0; i < formulas.Count; i += batchSize)
            {
                var formulaBatch = formulas.Skip(i).Take(batchSize).ToList();

                var batchIds = formulaBatch.Select(p => p.Id).ToList();


                using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    var query = db.Formulas
                    .Where(p => batchIds.Contains(p.Id))
                    .ToList();
                    var dictionaryAllFormulas = query.GroupBy(p => p.Id)
                                   .ToDictionary(g => g.Key, g => g.First());

                    foreach (var item in formulaBatch)
                    {

                        dictionaryAllFormulas.TryGetValue(item.Id, out Formula formulaEntity);
                        dictionaryConfigFormulas.TryGetValue(item.Id, out Formula configEntity);
                        if (formulaEntity != null && configEntity != null)
                        {
                            configEntity.Name = formulaEntity.Name = item.Name;
                            configEntity.Description = formulaEntity.Description = item.Description;
                            configEntity.FormulaText = formulaEntity.FormulaText = item.FormulaText;
                            configEntity.DataType = formulaEntity.DataType = item.DataType;
                            configEntity.CopiedFormulaType = formulaEntity.CopiedFormulaType = item.CopiedFormulaType;
                            configEntity.FormulaOrder = formulaEntity.FormulaOrder = item.FormulaOrder;
                            configEntity.DataSourceId = formulaEntity.DataSourceId = item.DataSourceId;
                            configEntity.ProgramName = formulaEntity.ProgramName = item.ProgramName;
                            configEntity.FormulaCategoryType = formulaEntity.FormulaCategoryType = item.FormulaCategoryType;
                            configEntity.ReturnFormat = formulaEntity.ReturnFormat = item.ReturnFormat;
                            configEntity.IsEnabled = formulaEntity.IsEnabled = item.IsEnabled;

                            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                            {
                                configEntity.PCId = item.PCId = Config.License.CustomerPC.Id;
                            }
                            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                            {
                                configEntity.SiteId = item.SiteId = Config.License.CustomerPC.CustomerSiteId;
                            }
                            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                            {
                                configEntity.CompanyId = item.CompanyId = Config.License.CompanyId;
                            }
                            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                            {
                                configEntity.GroupId = item.GroupId = Config.License.CustomerPC.GroupId;
                            }

                            configEntity.UpdatedDate = formulaEntity.UpdatedDate = DateTime.UtcNow;
                            configEntity.UpdatedByPC = formulaEntity.UpdatedByPC = Config.License.CustomerPC.Id;
                        }
                    }
                    db.SaveChanges();
                }
            }

        }

        public void Update(Formula formula)
        {
            using (EvlaViaDBContext db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var entity = db.Formulas.FirstOrDefault(p => p.Id == formula.Id);
                var configEntity = Config.FormulaList.FirstOrDefault(p => p.Id == formula.Id);

                configEntity.Name = entity.Name = formula.Name;
                configEntity.Description = entity.Description = formula.Description;
                configEntity.FormulaText = entity.FormulaText = formula.FormulaText;
                configEntity.DataType = entity.DataType = formula.DataType;
                configEntity.CopiedFormulaType = entity.CopiedFormulaType = formula.CopiedFormulaType;
                configEntity.FormulaOrder = entity.FormulaOrder = formula.FormulaOrder;
                configEntity.DataSourceId = entity.DataSourceId = formula.DataSourceId;
                configEntity.ProgramName = entity.ProgramName = formula.ProgramName;
                configEntity.FormulaCategoryType = entity.FormulaCategoryType = formula.FormulaCategoryType;
                configEntity.FormulaType = entity.FormulaType = formula.FormulaType;
                configEntity.ReturnFormat = entity.ReturnFormat = formula.ReturnFormat;
                configEntity.IsEnabled = entity.IsEnabled = formula.IsEnabled;

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    configEntity.PCId = formula.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    configEntity.SiteId = formula.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    configEntity.CompanyId = formula.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    configEntity.GroupId = formula.GroupId = Config.License.CustomerPC.GroupId;
                }

                configEntity.UpdatedDate = entity.UpdatedDate = DateTime.UtcNow;
                configEntity.UpdatedByPC = entity.UpdatedByPC = Config.License.CustomerPC.Id;

                db.SaveChanges();
            }
        }
    }
}

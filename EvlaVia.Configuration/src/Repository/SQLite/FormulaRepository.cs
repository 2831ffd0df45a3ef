using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace EvlaVia.Configuration.Repository.SQLite
{    
    public class FormulaRepository
    {
        public Formula_SQLite GetFormulaByPK(Int64 Id)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                return context.Formulas.Include("FormulaDocuments").FirstOrDefault(p => p.Id == Id);
            }
        }

		public bool IsFormulaExists(string name)
		{
			if (Config.FormulaList.FirstOrDefault(p => p.Name.ToLower() == name.ToLower() && p.IsEvlaVia == false) != null)
			{
				return true;
			}
			return false;
		}

		public List<Formula_SQLite> LoadUserDefinedFormulas()
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var userDefined = FormulaType.UserDefined.ToString();
                return context.Formulas.Where(formula => formula.FormulaType == userDefined).ToList();
            }
        }

        public void UpdateCategoryId(Int64 categoryIdOld, Int64 categoryIdNew)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.Database.ExecuteSqlCommand("Update Formula_SQLite Set FormulaCategory_Id={0} Where FormulaCategory_Id={1}", categoryIdNew, categoryIdOld);
            }
        }

        public ObservableCollection<FormulaModel> GetByCategoryId(string categoryName, string subCategoryName, string type, string keyword, bool isMatchCasing, string orderBy)
        {
            ObservableCollection<FormulaModel> formulaList = new ObservableCollection<FormulaModel>();
            var data = from formula in Config.FormulaList
                       select new FormulaModel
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
                       };

            if (categoryName != "All")
            {
                List<string> lstCategories = new List<string>();
                if (categoryName == "Configuration")
                {
                    foreach (ConfigFormulaType item in EnumHelper.EnumToList<ConfigFormulaType>())
                    {
                        lstCategories.Add(item.ToString());
                    }
                }
                else if (categoryName == "EvlaVia Central")
                {
                    foreach (EvlaViaCentralFormulaType item in EnumHelper.EnumToList<EvlaViaCentralFormulaType>())
                    {
                        lstCategories.Add(item.ToString());
                    }
                }
                else if (categoryName == "Consolidation")
                {
                    foreach (ConsolidationFormulaType item in EnumHelper.EnumToList<ConsolidationFormulaType>())
                    {
                        lstCategories.Add(item.ToString());
                    }
                }
                else if (categoryName == "Action")
                {
                    foreach (ActionFormulaType item in EnumHelper.EnumToList<ActionFormulaType>())
                    {
                        lstCategories.Add(item.ToString());
                    }
                }

                data = data.Where(p => lstCategories.Contains(p.CategoryName));
            }

            if (subCategoryName != "All")
            {
                data = data.Where(p => p.CategoryName == subCategoryName);
            }

            if (!string.IsNullOrWhiteSpace(type))
            {
                data = data.Where(p => p.FormulaType == type);
            }

            if (!string.IsNullOrWhiteSpace(keyword))
            {
                if (isMatchCasing)
                {
                    data = data.Where(p => ((p.Name != null && p.Name.Contains(keyword)) ||
                        (p.Description != null && p.Description.Contains(keyword)) ||
                        (p.FormulaText != null && p.FormulaText.Contains(keyword)) ||
                        (p.FormulaDocuments != null && p.FormulaDocuments.Count(c => c.DocumentText != null && c.DocumentText.Contains(keyword)) > 0)));
                }
                else
                {
                    data = data.Where(p => ((p.Name != null && p.Name.ToLower().Contains(keyword.ToLower()))
                        || (p.Description != null && p.Description.ToLower().Contains(keyword.ToLower()))
                        || (p.FormulaText != null && p.FormulaText.ToLower().Contains(keyword.ToLower()))
                        || (p.FormulaDocuments != null && p.FormulaDocuments.Count(c => c.DocumentText != null && c.DocumentText.ToLower().Contains(keyword.ToLower())) > 0)));
                }
            }

            var lst = data.AsQueryable().OrderBy(orderBy).ToList();
            formulaList.Clear();

            foreach (var item in lst)
            {
                if (Enum.TryParse(item.CategoryName, out ConfigFormulaType configFormula))
                {
                    item.CategoryName = EnumHelper.GetEnumDescription(configFormula);
                }
                else if (Enum.TryParse(item.CategoryName, out EvlaViaCentralFormulaType evlaViaCentralFormula))
                {
                    item.CategoryName = EnumHelper.GetEnumDescription(evlaViaCentralFormula);
                }
                else if (Enum.TryParse(item.CategoryName, out ConsolidationFormulaType consolidationFormula))
                {
                    item.CategoryName = EnumHelper.GetEnumDescription(consolidationFormula);
                }
                else if (Enum.TryParse(item.CategoryName, out ActionFormulaType actionFormula))
                {
                    item.CategoryName = EnumHelper.GetEnumDescription(actionFormula);
                }

                formulaList.Add(item);
            }

            return formulaList;
        }

        public ObservableCollection<FormulaModel> GetByCategoryName(string category, string formulaType)
        {
            ObservableCollection<FormulaModel> formulaList = new ObservableCollection<FormulaModel>();
            var data = from formula in Config.FormulaList.OrderBy(formula => formula.FormulaOrder)
                       select new FormulaModel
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
                       };
            if (!string.IsNullOrWhiteSpace(category))
            {
                data = data.Where(p => p.CategoryName == category);
            }
            if (!string.IsNullOrWhiteSpace(formulaType))
            {
                data = data.Where(p => p.FormulaType == formulaType);
            }

            var lst = data.ToList();
            formulaList.Clear();

            foreach (var item in lst)
            {
                formulaList.Add(item);
            }

            return formulaList;
        }

        public List<Formula_SQLite> GetFormulas()
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var userDefined = FormulaType.UserDefined.ToString();
                return context.Formulas.Where(p => p.FormulaType == userDefined && p.IsEnabled == true).OrderBy(o => o.FormulaOrder).ToList();
            }
        }

        public bool Delete(Int64 Id)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                Formula_SQLite entity = context.Formulas.FirstOrDefault(p => p.Id == Id);
                if (entity == null)
                {
                    return false;
                }
                context.Formulas.Remove(entity);
                context.SaveChanges();
                var formula = Config.FormulaList.FirstOrDefault(p => p.Id == Id);
                Config.FormulaList.Remove(formula);
            }
            return true;
        }

        public void DeleteEvlaViaFormulas()
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var entities = context.Formulas.Where(p => p.IsEvlaVia == true).ToList();
                context.Formulas.RemoveRange(entities);
                context.SaveChanges();
                Config.LoadSettings();
            }
        }

        public bool DeleteCategoryFormulas(Int64 categoryId)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var entities = context.Formulas.Where(p => p.FormulaCategory_Id == categoryId).ToList();
                context.Formulas.RemoveRange(entities);
                context.SaveChanges();
            }
            return true;
        }

        public void InsertFormulas(List<Formula_SQLite> lstFormulas)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.Formulas.AddRange(lstFormulas);
                context.SaveChanges();
            }
        }
    }
}

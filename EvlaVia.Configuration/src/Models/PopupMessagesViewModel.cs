using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.Configuration.Models
{
    /// <summary>One row of the popup-messages grid.</summary>
    public class PopupMessageModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int ActionFormulaId { get; set; }
        public string Sequence { get; set; }
        public int MessageFormulaId { get; set; }
        public bool IsFirstRow { get; set; }
        public bool IsEmptyRow { get; set; }
    }

    /// <summary>The popup messages of the configuration and the formulas a row can pick: action formulas and message formulas.</summary>
    public class PopupMessagesViewModel
    {
        public ObservableCollection<PopupMessageModel> PopupMessages { get; set; }
        public List<Formula> ActionFormulas { get; set; }
        public List<Formula> MessageFormulas { get; set; }

        public PopupMessagesViewModel()
        {
            PopupMessages = new ObservableCollection<PopupMessageModel>(new PopupMessageRepository().GetAll().OrderBy(p => p.Sequence)
                .Select(p => new PopupMessageModel
                {
                    Id = p.Id,
                    Name = p.Name,
                    ActionFormulaId = p.ActionFormulaId ?? -1,
                    Sequence = p.Sequence?.ToString() ?? "",
                    MessageFormulaId = p.MessageFormulaId ?? -1
                }));
            ActionFormulas = Config.FormulaList.Where(p => p.FormulaType == FormulaType.Action.ToString()).ToList();
            MessageFormulas = Config.FormulaList.Where(p => p.FormulaType != FormulaType.Action.ToString()).ToList();
        }
    }
}

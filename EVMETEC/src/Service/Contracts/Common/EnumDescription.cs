/*
 * Attribute holding a fixed text label, which ToDescription reads back from enum members.
 */
using System;

namespace EVMETEC.Service.Contracts.Common
{
    public class EnumDescription : Attribute
    {
        private string _text;
        public string Text { get { return this._text; } }

        public EnumDescription(string text)
        {
            _text = text;
        }
    }
}

/*
 * Extends a text box with checks set through properties: required, minimum length, and a type that
 * must parse as decimal, integer or date. The input form reads IsInvalid before accepting Save.
 * The getter evaluates every check on each read. On failure it marks the box with a red border and
 * moves focus to it.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace EvlaVia.WPF.UserControls.Prompts.Controls
{
    public class EvlaViaTextBox : TextBox
    {
        private Brush _originalBorderBrush;
        private bool _isMarkedInvalid;

        /// <summary>
        /// Sets up if this textbox is required or not.
        /// If set as true, it validates the text is not empty or whitespace.
        /// </summary>
        public bool IsRequired { get; set; } = false;

        /// <summary>
        /// Sets up a text length.
        /// If set, it validates that the textbox's text's length is not less than the minimum length.
        /// </summary>
        public int? MinLength { get; set; }

        /// <summary>
        /// Sets up the type of the textbox in order to validate that its text has the expected format.
        /// </summary>
        public EvlaViaTextBoxType Type { get; set; } = EvlaViaTextBoxType.String;

        /// <summary>
        /// An action associated with the textbox.
        /// </summary>
        public Action Action { get; set; }

        /// <summary>
        /// Returns if the textbox has an invalid text.
        /// 
        /// Validates the textbox's text against the next conditions:
        /// - If the textbox is required, validates that the text is not empty or whitespace.
        /// - If MinLength is set, validates that the text's length is not less than the minimum.
        /// - If the type is decimal and there is text, it validates with decimal.TryParse()
        /// - If the type is integer and there is text, it validates with int.TryParse()
        /// - If the type is date and there is text, it validates with DateTime.TryParse()
        /// 
        /// If there is any error, sets up the border of the control as red and calls Focus().
        /// </summary>
        public bool IsInvalid
        {
            get
            {
                // Whitespace-only text counts as empty, so the type checks are skipped for it and
                // only IsRequired can reject it. For example, "   " with Type Integer and
                // IsRequired false is valid.
                var hasText = !string.IsNullOrWhiteSpace(Text);
                var required = IsRequired && string.IsNullOrWhiteSpace(Text);
                var isDecimalType = Type == EvlaViaTextBoxType.Decimal && hasText && !decimal.TryParse(Text, out _);
                // The parses use the current culture. With Type Integer, "42" passes, while "4.2"
                // fails and "99999999999" fails because it overflows int.
                var isIntegerType = Type == EvlaViaTextBoxType.Integer && hasText && !int.TryParse(Text, out _);
                var isDateType = Type == EvlaViaTextBoxType.Date && hasText && !DateTime.TryParse(Text, out _);
                // MinLength counts every character, spaces included. With MinLength 3, "ab "
                // passes and "ab" fails. The check applies even when the box is not required, so
                // empty text fails once MinLength is above 0.
                var minLength = MinLength.HasValue && Text.Length < MinLength.Value;

                var invalid = required || isDecimalType || isDateType || isIntegerType || minLength;

                if (invalid)
                {
                    if (!_isMarkedInvalid)
                    {
                        _originalBorderBrush = this.BorderBrush;
                        _isMarkedInvalid = true;
                    }
                    this.BorderBrush = Brushes.Red; // Set red border for invalid input
                    // Focus is requested by the getter itself, so every read of IsInvalid on a
                    // failing box moves focus to it.
                    Focus();
                    return true;
                }

                if (_isMarkedInvalid)
                {
                    this.BorderBrush = _originalBorderBrush;
                    _isMarkedInvalid = false;
                }

                return false;
            }
        }
    }
}

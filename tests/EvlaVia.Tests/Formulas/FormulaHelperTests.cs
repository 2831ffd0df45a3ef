using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using Xunit;

namespace EvlaVia.Tests.Formulas
{
    /// <summary>
    /// Mapped fields evaluated at the program's points through FormulaHelper.
    /// </summary>
    [Collection("Config")]
    public class FormulaHelperTests
    {
        private static ShipRequest NewShipRequest(string company)
        {
            return new ShipRequest { ShipTo = new ShipTo { Company = company } };
        }

        [Fact]
        public void AShipRequestFieldIsReadAsMapped()
        {
            Assert.Equal("Acme North", FormulaHelper.GetStringResult("EvlaVia.ShipRequest.ShipTo.Company", NewShipRequest("Acme North"), null));
        }

        [Fact]
        public void TheTextRulesApplyToTheFieldValue()
        {
            var shipRequest = NewShipRequest("Acme");
            const string field = "Static Values.Acme \"North\" Supply  ";

            Assert.Equal("Acme 'North'", FormulaHelper.GetStringResult(field, shipRequest, null, 12));
            Assert.Equal("Acme \"North\" Supply", FormulaHelper.GetStringResult(field, shipRequest, null, null, false));
            Assert.Equal("ACME 'NORTH' SUPPLY", FormulaHelper.GetStringResult(field, shipRequest, isConvertToUpper: true));
            Assert.Equal("Acme \"North\" Supply  ", FormulaHelper.GetStringResult(field, shipRequest, null, alwaysUseTextBlob: true));
            Assert.Equal(DateTime.Today.ToString("MM/dd/yyyy"), FormulaHelper.GetStringResult("Static Values.Today", shipRequest));
            Assert.Equal("Zebra 2", FormulaHelper.GetStringResult("System Printers.Zebra 2", shipRequest));
            Assert.Equal(string.Empty, FormulaHelper.GetStringResult("   ", shipRequest));
        }

        [Fact]
        public void ACancelledRequestIsEvaluatedOnlyAtItsEnd()
        {
            var shipRequest = NewShipRequest("Acme");
            shipRequest.IsCancelled = true;

            Assert.Equal(string.Empty, FormulaHelper.GetStringResult("EvlaVia.ShipRequest.ShipTo.Company", shipRequest));
            Assert.Equal("Acme", FormulaHelper.GetStringResult("EvlaVia.ShipRequest.ShipTo.Company", shipRequest, null, null, true, ActionFormulaType.EndRequest));
        }

        [Fact]
        public void BooleanAndNumberFieldsParseTheirText()
        {
            Assert.True(FormulaHelper.GetBooleanResult("System Printers.True", null));
            Assert.False(FormulaHelper.GetBooleanResult("System Printers.yes", null));
            Assert.Equal(12.5, FormulaHelper.GetNullableDoubleResult("Static Values.12.5", null));
            Assert.Null(FormulaHelper.GetNullableDoubleResult("Static Values.EmptyString", null));
        }
    }
}

using EvlaVia.Common.Enums;
using Xunit;

namespace EvlaVia.Tests.Base
{
    public class EnumHelperTests
    {
        // The licence carries the ERP by its description; callers match it with GetEnumDescription().
        [Fact]
        public void DescriptionWhereAMemberHasOneElseItsName()
        {
            Assert.Equal("Prophet 21", ERPName.Prinetra.GetEnumDescription());
            Assert.Equal("EVMETEC Cloud", ERPName.P21Cloud.GetEnumDescription());
            Assert.Equal("Syteline", ERPName.Syteline.GetEnumDescription());
        }
    }
}

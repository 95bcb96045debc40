/*
 * Checks two product-name lookups. GetInstrumentCategoryCode folds LS-160 and CS-150 into CS100P
 * and CR5 into CM5, and hands back an unknown name such as XYZ as it came. The IDS_INSTRUMENTCODE
 * string mapping turns CS-100P into CS100P but leaves LS-160 unchanged.
 */
using Selretec.Constants;
using Xunit;

namespace Tests.Constants
{
    public class InstrumentCodeTests
    {
        [Fact]
        public void ProductNamesMapToCodeAndCategory()
        {
            Assert.Equal("CS100P", InstrumentCodeConstant.GetInstrumentCategoryCode("LS-160"));
            Assert.Equal("CS100P", InstrumentCodeConstant.GetInstrumentCategoryCode("CS-150"));
            Assert.Equal("CM5", InstrumentCodeConstant.GetInstrumentCategoryCode("CR5"));
            Assert.Equal("XYZ", InstrumentCodeConstant.GetInstrumentCategoryCode("XYZ"));
            Assert.Equal("CS100P", InstrumentStringMappingConstant.GetValue("IDS_INSTRUMENTCODE", "CS-100P"));
            Assert.Equal("LS-160", InstrumentStringMappingConstant.GetValue("IDS_INSTRUMENTCODE", "LS-160"));
        }
    }
}

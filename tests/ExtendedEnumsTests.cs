/*
 * Checks that GetAttribute returns the EnumAttribute on a marked enum value and null on an
 * unmarked one.
 */
using ExtendedEnums;
using Xunit;

namespace Tests
{
    public class ExtendedEnumsTests
    {
        private enum Marked
        {
            [Enum]
            WithAttribute,
            WithoutAttribute
        }

        [Fact]
        public void GetAttributeReadsTheMarkerOrNull()
        {
            Assert.IsType<EnumAttribute>(Marked.WithAttribute.GetAttribute());
            Assert.Null(Marked.WithoutAttribute.GetAttribute());
        }
    }
}

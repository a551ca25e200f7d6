/*
 * Checks, on a throwaway section, that a written key reads back and that GetKey with a default
 * stores that default, so a later plain read returns it. It also checks that writing null clears
 * the key.
 */
using System;
using Calrara.Server.Util;
using Xunit;

namespace Calrara.Tests.Server
{
    public class OmniaRegistryTests
    {
        [Fact]
        public void KeyWrittenReadsBackAndAMissingKeyTakesItsDefault()
        {
            OmniaRegistry registry = OmniaRegistry.Instance;
            string section = Cleanup.NewSection("");

            registry.WriteKey(section, "HTTP_PORT", "8088");
            Assert.Equal("8088", registry.GetKey(section, "HTTP_PORT"));

            Assert.Null(registry.GetKey(section, "webport"));
            Assert.Equal(8084, registry.GetKey(section, "webport", 8084));
            Assert.Equal(8084, registry.GetKey(section, "webport"));

            registry.WriteKey(section, "HTTP_PORT", null);
            Assert.Null(registry.GetKey(section, "HTTP_PORT"));
            Cleanup.Delete(section);
        }
    }
}

/*
 * Checks that feature keys combine with "&" and "!", that or-keys take their value from their
 * members, that key states can be flipped, and that codes turn back into lower-case strings. A key
 * name given twice, even in another case, is refused. Each test calls Clear before reading
 * Configuration, so keys added by one test are not seen by the other.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Tests.Interface
{
    public class AppFeatureConfigTests
    {
        [Fact]
        public void FeatureFlagsDecideWhatApplies()
        {
            AppFeatureConfig.Clear();
            IAppFeatureConfig config = AppFeatureConfig.Configuration;
            // Core keys start on, except GC separation.
            Assert.True(config.IsApplicable("LcSep & !GcSep"));

            // Matching "deconvolution" here against "Deconvolution" shows that key names compare
            // without regard to case.
            config.AddKey("Deconvolution", true);
            config.AddOrKey("AnySep", new[] { "GcSep", "LcSep" });
            // AnySep holds because LcSep is on, even though GcSep is off.
            Assert.True(config.IsApplicable("deconvolution & AnySep"));
            // A negated member stays negated, the first application key's negated bit (126) is read,
            // and "null" inside a composite string is no restriction.
            config.AddOrKey("NoLcOrGc", new[] { "!LcSep", "GcSep" });
            // Traced: LcSep is on, so "!LcSep" is false, and GcSep is off, so the or-key is false.
            Assert.False(config.IsApplicable("NoLcOrGc"));
            config.AddOrKey("DeconOrGc", new[] { "Deconvolution", "GcSep" });
            // DeconOrGc is true through Deconvolution, so its negation is false.
            Assert.False(config.IsApplicable("!DeconOrGc"));
            Assert.True(config.IsApplicable("null & LcSep"));

            // Setting the negated form to true turns the plain key off, as the next assertion
            // shows.
            config.SetKeyState("!Deconvolution", true);
            Assert.False(config.IsApplicable("Deconvolution"));
            Assert.True(config.IsApplicable(config.KeyCode("!deconvolution")));
            // Here the output is lower case and puts the negated key before LcSep.
            Assert.Equal("!deconvolution & lcsep", config.KeyString(config.KeyCode("LcSep & !Deconvolution")));
        }

        [Fact]
        public void KeysAreDefinedOnce()
        {
            AppFeatureConfig.Clear();
            IAppFeatureConfig config = AppFeatureConfig.Configuration;
            config.AddKey("Deconvolution", false);
            // The duplicate is found regardless of case, and the message quotes the name as it was
            // passed.
            ArgumentException e = Assert.Throws<ArgumentException>(() => config.AddKey("DECONVOLUTION", true));
            Assert.Contains("'DECONVOLUTION'", e.Message);
            // An or-key built from a single member also throws.
            Assert.Throws<ArgumentException>(() => config.AddOrKey("One", new[] { "GcSep" }));
            Assert.Throws<ArgumentException>(() => config.SetKeyState("GcSep & LcSep", true));
        }
    }
}

/*
 * Checks the trial licence kept in OptionInfo: saving one issues a trial that loading reads back,
 * loading refuses a code whose end date is too far ahead, and ShareCodeUtils stops granting levels
 * once the trial date has passed. Startup.setPath is static, so tests that call it share the
 * "startup" collection and run one at a time.
 */
using System;
using DalvoDex.overlay.data;
using DalvoDex.overlay.exception;
using DalvoDex.overlay.utils;
using evrolin.shareware;
using Xunit;

namespace DalvoDex.Tests
{
    [Collection("startup")]
    public class LicenceTests
    {
        [Fact]
        public void saveToFile_issues_a_trial_that_loadFromFile_reads_back()
        {
            using (TestDir dir = new TestDir())
            {
                Startup.setPath(dir.Path);
                OptionInfo option = new OptionInfo();
                // Saving an OptionInfo that has no trial issues one. trialParam then lies in
                // 10001..65535.
                option.saveToFile();
                Assert.InRange(option.trialParam, 10001, 65535);

                OptionInfo loaded = new OptionInfo();
                loaded.loadFromFile();
                Assert.Equal(option.trialDate, loaded.trialDate);
                // The issued trial ends more than 13 days from now.
                Assert.True(loaded.trialDate > DateTime.Now.AddDays(13));
                Assert.True(ShareCodeUtils.isShareLevel4(loaded, DateTime.Now));
            }
        }

        [Fact]
        public void a_trial_code_ending_later_than_the_trial_period_is_refused_at_load()
        {
            using (TestDir dir = new TestDir())
            {
                Startup.setPath(dir.Path);
                OptionInfo option = new OptionInfo();
                option.trialParam = new CodeLogic().createTrialParam();
                // The code is published for a date one year ahead with a valid parameter, so it is
                // well formed but outlasts the trial period.
                option.trialCode = new CodeLogic().trialCodePublish(DateTime.Now.AddYears(1), option.trialParam);
                option.saveToFile();

                OptionInfo loaded = new OptionInfo();
                // Loading throws, and the half-loaded object does not reach level 4.
                Assert.ThrowsAny<Exception>(() => loaded.loadFromFile());
                Assert.False(ShareCodeUtils.isShareLevel4(loaded, DateTime.Now));
            }
        }

        [Fact]
        public void every_share_code_is_refused_and_the_levels_end_with_the_trial()
        {
            // A string in the dashed four-by-four shape is still refused by throwing.
            Assert.ThrowsAny<Exception>(() => ShareCodeUtils.shareCodeAnalyze("ABCD-EFGH-IJKL-MNOP"));

            OptionInfo option = new OptionInfo();
            // A trial date of yesterday fails both level 3 and level 4.
            option.trialDate = DateTime.Now.AddDays(-1);
            Assert.False(ShareCodeUtils.isShareLevel3(option, DateTime.Now));
            Assert.False(ShareCodeUtils.isShareLevel4(option, DateTime.Now));
        }
    }
}

/*
 * Checks how the program's switches are parsed at two levels: Arguments turns raw tokens into a
 * table of switch names and values, and CommandLine exposes typed settings such as import or
 * export, workspace, file, log, modes, delete policy and active time. Each test passes its input
 * as an argument array, so no process is started.
 */
using System;
using Xunit;

namespace Belnelia.Enterprise.BPC_BulkLoader.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void ImportCommandLineCarriesWorkspaceFileAndLog()
        {
            // Shows all three accepted prefixes (/, - and --) and both value separators (= and :)
            // in one call; switches not given read as false.
            CommandLine cmd = new CommandLine(new[] { "/i", "/w=Demo", "-file:data.xml", "--log=run.log" });
            Assert.True(cmd.Import);
            Assert.False(cmd.Export);
            Assert.False(cmd.Help);
            Assert.Equal("Demo", cmd.WorkSpace);
            Assert.Equal("data.xml", cmd.File);
            Assert.Equal("run.log", cmd.Log);
        }

        [Fact]
        public void LongSwitchNamesMatchWithoutCase()
        {
            // Long names match regardless of case, and the short form /w and the long form
            // /Workspace set the same value.
            CommandLine cmd = new CommandLine(new[] { "/EXPORT", "/Workspace=Demo", "/Help" });
            Assert.True(cmd.Export);
            Assert.True(cmd.Help);
            Assert.Equal("Demo", cmd.WorkSpace);
        }

        [Theory]
        [InlineData("/st", "Standard")]
        [InlineData("/standard", "Standard")]
        [InlineData("/sy", "Synchronize")]
        [InlineData("/synch", "Synchronize")]
        [InlineData("/i", null)]
        public void ImportModeSwitches(string arg, string expected)
        {
            // With no mode switch, SynchMode stays null rather than taking a default.
            Assert.Equal(expected, new CommandLine(new[] { arg }).SynchMode);
        }

        [Theory]
        [InlineData("/d", "DocumentOrder")]
        [InlineData("/documentOrder", "DocumentOrder")]
        [InlineData("/p", "ProcessingOrder")]
        [InlineData("/processingorder", "ProcessingOrder")]
        [InlineData("/i", null)]
        public void IdAssignmentSwitchesAndNullWhenAbsent(string arg, string expected)
        {
            Assert.Equal(expected, new CommandLine(new[] { arg }).IdAssignmentMode);
        }

        [Theory]
        [InlineData("/dp=AsSpecified", "As specified in file")]
        [InlineData("/deletePolicy=WhenMissingInSource", "Delete if missing in file")]
        [InlineData("/dp=NeverDelete", "Do not delete anything")]
        [InlineData("/dp=Other", "Other")]
        [InlineData("/i", null)]
        public void DeletePolicyValuesBecomeTheOptionTexts(string arg, string expected)
        {
            // Known policy names become the wording of the matching option, an unknown value such
            // as Other passes through unchanged, and no switch at all gives null.
            Assert.Equal(expected, new CommandLine(new[] { arg }).DeletePolicy);
        }

        [Fact]
        public void ActiveTimeIsReadAsLocalAndKeptInUtc()
        {
            // Date and time travel in one token. If they were split into two, the bare "6:00:00"
            // would replace "1/2/2000" (see BareTokenReplacesThePreviousValue). The expected value
            // reads the first number as the month.
            CommandLine cmd = new CommandLine(new[] { "/t=1/2/2000 6:00:00" });
            DateTime local = new DateTime(2000, 1, 2, 6, 0, 0, DateTimeKind.Local);
            // The text is parsed as local time and then converted, so in a zone at UTC+2 the 6:00
            // local time is stored as 4:00 UTC.
            Assert.Equal(local.ToUniversalTime(), cmd.ActiveTime);
            Assert.Equal(DateTimeKind.Utc, cmd.ActiveTime.Kind);
        }

        [Theory]
        [InlineData("/i")]
        [InlineData("/time=not a date")]
        public void ActiveTimeIsMinValueWhenAbsentOrUnreadable(string arg)
        {
            // A missing switch and text that does not parse both leave DateTime.MinValue, and no
            // exception reaches the caller.
            Assert.Equal(DateTime.MinValue, new CommandLine(new[] { arg }).ActiveTime);
        }
    }

    public class ArgumentsTests
    {
        [Fact]
        public void SwitchFormsValuesAndQuotes()
        {
            // A switch with no value maps to an empty string, not null; surrounding double or
            // single quotes are stripped from values.
            Arguments args = new Arguments(new[] { "/a", "-b:one", "--c=\"two\"", "/d='three'" });
            Assert.Equal("", args["a"]);
            Assert.Equal("one", args["b"]);
            Assert.Equal("two", args["c"]);
            Assert.Equal("three", args["d"]);
        }

        [Fact]
        public void BareTokenReplacesThePreviousValueAndLeadingTokensAreDropped()
        {
            // A token without a prefix overwrites the value of the switch before it, so t ends as
            // "6:00:00". "lead" has no switch to attach to and is discarded, which leaves one
            // entry.
            Arguments args = new Arguments(new[] { "lead", "/t=1/2/2000", "6:00:00" });
            Assert.Equal("6:00:00", args["t"]);
            Assert.Equal(1, args.Count);
        }

        [Fact]
        public void RepeatedSwitchThrows()
        {
            // Switch names are compared without case, so w and W collide and the second one throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new Arguments(new[] { "/w=a", "/W=b" }));
        }
    }
}

/*
 * Checks that ActivityRoute takes its name, GUID and program code from its source, and that it
 * treats ActivityBase.Empty as no activity.
 */
using System;
using Flowchart.Activity;
using Xunit;

namespace Flowchart.Tests
{
    public class ActivityRouteTests
    {
        [Fact]
        public void PlainActivityBaseGivesItsNameGuidAndProgramCode()
        {
            ActivityBase source = new ActivityBase();
            source.Name = "Start";
            source.ProgramCode.Add("MOVE 1");

            ActivityRoute route = new ActivityRoute(source);

            Assert.Equal("Start", route.Name);
            Assert.Equal(source.GUID, route.GUID);
            // Same checks identity, so the route shares the source's list and does not copy it.
            Assert.Same(source.ProgramCode, route.ProgramCode);
        }

        [Fact]
        public void EmptySourceGivesNoGuidAndNoProgramCode()
        {
            ActivityRoute route = new ActivityRoute(ActivityBase.Empty);

            Assert.Equal(String.Empty, route.Name);
            // ActivityBase.Empty has its own random GUID and an empty list, yet the route is
            // expected to give Guid.Empty and null.
            Assert.Equal(Guid.Empty, route.GUID);
            Assert.Null(route.ProgramCode);
        }
    }
}

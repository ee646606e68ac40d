/*
 * Checks the commands that carry property edits into the session. One runs a list of setter
 * delegates as one named command, and the same command returns no executable command while
 * scripted feature tracking is on in super-sketch mode. A worker sets one value on several datum
 * planes. Each test opens the test document and checks the history, status messages or scene
 * updates.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.HideInUI;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>The commands that carry edits to the session.</summary>
    public class CommandTests
    {
        [Fact]
        public void SetterListRunsInOrderAsOneNamedCommand()
        {
            TestHost.Open();
            var calls = new List<object>();
            SetterDelegate record = v => calls.Add(v);
            var edits = new List<Pair<SetterDelegate, object>> { new Pair<SetterDelegate, object>(record, 1), new Pair<SetterDelegate, object>(record, 2) };

            // A null name records the default "Change Properties", and the setters run in list
            // order, giving 1 then 2.
            Assert.True(ExecuteSetterDelegateListCommand.Execute(edits, null));
            Assert.Equal(new object[] { 1, 2 }, calls);
            Assert.Equal(new[] { "Change Properties" }, Session.Current.History);
            // A null list returns false and adds nothing to the history.
            Assert.False(ExecuteSetterDelegateListCommand.Execute((IList<Pair<PropertyData, object>>)null, "Nothing"));
            Assert.Single(Session.Current.History);
        }

        [Fact]
        public void ScriptedSketchModeNeedsItsLicence()
        {
            TestHost.Open();
            Session.Current.ScriptingContext.IsFeatureTrackingActive = true;
            InteractionWindow.ActiveWindow.SectionMode = SectionMode.SuperSketcher;
            var command = new ExecuteSetterDelegateListCommand(null, "Name");

            Assert.Null(command.StartExecutableCommand());
            Assert.Null(command.GetExecutableCommand());
        }

        [Fact]
        public void WorkerChangesLiveTargetsAndReportsFailuresOfSome()
        {
            Document document = TestHost.Open();
            var xy = TestHost.Get<DatumPlane>(document, "Datum Plane XY");
            var xz = TestHost.Get<DatumPlane>(document, "Datum Plane XZ");
            var sketch = TestHost.Get<DatumPlane>(document, "Datum Plane (sketch)");
            sketch.Delete();
            int initialized = 0;
            int count = 0;

            // The initializer runs once and writes 10 through its ref argument. The setter throws
            // on XZ, whose message goes to the status queue while XY is still changed. The deleted
            // sketch plane is not changed, Execute still returns true, and the scene is updated
            // once.
            bool done = ModifyMultiplePropertiesWorker<DatumPlane, bool, int>.Execute(document.Units, new[] { xy, xz, sketch }, true, ref count,
                (Numeric.IUnits units, bool value, ref int data2) => { initialized++; data2 = 10; },
                (plane, value, data2) =>
                {
                    if (plane == xz)
                        throw new CommandException("XZ is locked");
                    plane.CoverCurves = value;
                },
                "Cover");

            Assert.True(done);
            Assert.Equal(1, initialized);
            Assert.Equal(10, count);
            Assert.True(xy.CoverCurves);
            Assert.False(xz.CoverCurves);
            Assert.False(sketch.CoverCurves);
            Assert.Equal("XZ is locked", Assert.Single(Session.Current.StatusQueue.Messages).Key);
            Assert.Equal(1, InteractionWindow.ActiveWindow.SceneUpdates);
        }
    }
}

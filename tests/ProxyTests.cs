/*
 * Exercises the property proxies that the grid shows for one or several selected objects. A proxy
 * built over a list of targets shows a row's value only when every live target agrees, writes an
 * edit to every target, and drops deleted targets when it is refreshed. Most tests open a fresh
 * document through TestHost, fetch objects by name, build a DatumPlanePropertiesProxy, and then
 * read or set rows by display name. Two tests change process-wide state, the debug-rows flag and
 * the application's custom property list, and restore it in a finally block so later tests see the
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>The rules the proxies follow over one or several objects.</summary>
    public class ProxyTests
    {
        [Fact]
        public void CommonValueIsSharedByAllOrNull()
        {
            // The identity delegate makes each array element its own value, so the assertions
            // below test only the comparison. Equal values give that value. A mismatch, a null on
            // either side or an empty array gives null.
            GetCommonValueDelegate<object> self = o => o;

            Assert.Equal(3, PropertiesHelper.GetCommonValue(new object[] { 3, 3 }, self));
            Assert.Null(PropertiesHelper.GetCommonValue(new object[] { 3, 4 }, self));
            Assert.Null(PropertiesHelper.GetCommonValue(new object[] { null, 4 }, self));
            Assert.Null(PropertiesHelper.GetCommonValue(new object[] { 4, null }, self));
            Assert.Null(PropertiesHelper.GetCommonValue(new object[0], self));

            // The double overload compares within a tolerance. 1.0005 differs from 1.0 by 0.0005,
            // which is within 0.001, so the call succeeds and reports 1.0. 1.002 differs by 0.002
            // and fails. A null entry and an empty input also fail.
            double? common;
            Assert.True(PropertiesHelper.TryGetDoubleCommonValue(new[] { 1.0, 1.0005 }, v => v, 0.001, out common));
            Assert.Equal(1.0, common);
            Assert.False(PropertiesHelper.TryGetDoubleCommonValue(new[] { 1.0, 1.002 }, v => v, 0.001, out common));
            Assert.False(PropertiesHelper.TryGetDoubleCommonValue(new double?[] { 1.0, null }, v => v, 0.001, out common));
            Assert.False(PropertiesHelper.TryGetDoubleCommonValue(new double[0], v => v, 0.001, out common));
        }

        [Fact]
        public void RowsOverSeveralPlanesCountOnlyLiveOnes()
        {
            Document document = TestHost.Open();
            var xy = TestHost.Get<DatumPlane>(document, "Datum Plane XY");
            var xz = TestHost.Get<DatumPlane>(document, "Datum Plane XZ");
            var proxy = new DatumPlanePropertiesProxy(new IDatum[] { xy, xz }, true);

            // Both planes start with the default fill, so the row agrees on Automatic.
            Assert.Equal(DatumPlaneGraphicsFill.Automatic, TestHost.Value(proxy, "Fill"));
            // Giving only the XY plane a fill attribute makes the two planes disagree, so the row
            // turns null.
            AppearanceHelper.SetDatumPlaneAttribute(xy, DatumPlaneGraphicsAttribute.State.FillColorSet, ColorValue.Empty, ColorValue.Empty, ColorValue.Empty);
            Assert.Null(TestHost.Value(proxy, "Fill"));
            // Once XY is deleted only XZ counts, so the row agrees again and a refreshed copy
            // keeps a single target. With both planes gone, the refreshed copy is null rather than
            // an empty proxy.
            xy.Delete();
            Assert.Equal(DatumPlaneGraphicsFill.Automatic, TestHost.Value(proxy, "Fill"));
            Assert.Single(((IMultiPropertyProxy)proxy.CreateRefreshedCopy()).Targets);
            xz.Delete();
            Assert.Null(proxy.CreateRefreshedCopy());
        }

        [Fact]
        public void AppearanceRowsSetAndClearThePlaneAttribute()
        {
            Document document = TestHost.Open();
            var plane = TestHost.Get<DatumPlane>(document, "Datum Plane XY");
            var proxy = new DatumPlanePropertiesProxy(new IDatum[] { plane }, true);
            DatumPlaneGraphicsAttribute attribute;

            // A colour and an outline written through the rows are stored on the plane and read
            // back unchanged.
            TestHost.Row(proxy, "Clip Face Color").SetValue(proxy, Color.Red);
            TestHost.Row(proxy, "Outline").SetValue(proxy, DatumPlaneGraphicsOutline.NoOutline);
            Assert.Equal(Color.Red, TestHost.Value(proxy, "Clip Face Color"));
            Assert.Equal(DatumPlaneGraphicsOutline.NoOutline, TestHost.Value(proxy, "Outline"));

            // Color.Empty and the Automatic outline work as clearing values. After both are reset
            // the plane holds no attribute, which GetDatumPlaneAttribute reports as false.
            TestHost.Row(proxy, "Clip Face Color").SetValue(proxy, Color.Empty);
            Assert.Equal(Color.Empty, TestHost.Value(proxy, "Clip Face Color"));
            TestHost.Row(proxy, "Outline").SetValue(proxy, DatumPlaneGraphicsOutline.Automatic);
            Assert.False(AppearanceHelper.GetDatumPlaneAttribute(plane, out attribute));
        }

        [Fact]
        public void CoverCurvesStaysOnForAPlaneWithCurves()
        {
            Document document = TestHost.Open();
            var sketchPlane = TestHost.Get<DatumPlane>(document, "Datum Plane (sketch)");
            var plane = TestHost.Get<DatumPlane>(document, "Datum Plane XY");
            var proxy = new DatumPlanePropertiesProxy(new IDatum[] { sketchPlane, plane }, true);

            // The sketch plane and the XY plane disagree on Cover Curves, so the shared row is
            // null.
            Assert.Null(TestHost.Value(proxy, "Cover Curves"));
            TestHost.Row(proxy, "Cover Curves").SetValue(proxy, true);
            Assert.True(plane.CoverCurves);
            // Writing false reaches both planes' stored flags, as the next two checks show.
            TestHost.Row(proxy, "Cover Curves").SetValue(proxy, false);
            Assert.False(plane.CoverCurves);
            Assert.False(sketchPlane.CoverCurves);
            // A proxy over the sketch plane alone still shows true even though its flag is false,
            // so the row reports on for a plane with curves.
            Assert.Equal(true, TestHost.Value(new DatumPlanePropertiesProxy(new IDatum[] { sketchPlane }, true), "Cover Curves"));
        }

        [Fact]
        public void DebugRowsShowWhenTheGridAsksForThem()
        {
            Document document = TestHost.Open();
            var plane = TestHost.Get<DatumPlane>(document, "Datum Plane XY");
            try
            {
                // The proxy is created only after the flag is set. The flag is cleared in finally
                // so that a failed assertion cannot leave debug rows on for other tests.
                PropertyGridControl.ShowDebugProperties = true;
                var proxy = new DatumPlanePropertiesProxy(new IDatum[] { plane }, true);

                Assert.Equal("Object Id", TestHost.Row(proxy, "Object Id").DisplayName);
                Assert.Equal("Debug", TestHost.Row(proxy, "Object Id").Category);
                Assert.Equal(plane.Definition.Id.ToString(), TestHost.Value(proxy, "Object Id"));
                // FindPropertyByJournalledName finds a row by its journalled name, and its
                // GetterDelegate gives the raw value, here the datum type.
                Assert.Equal(DatumType.Plane, proxy.FindPropertyByJournalledName("Type", null).GetterDelegate());
            }
            finally
            {
                PropertyGridControl.ShowDebugProperties = false;
            }
            // A proxy built after the flag is cleared has no Object Id row.
            Assert.Null(TestHost.Row(new DatumPlanePropertiesProxy(new IDatum[] { plane }, true), "Object Id"));
        }

        /// <summary>
        /// Custom property whose values live in a dictionary keyed by object. GetValue gives null
        /// for an object without an entry. The settable flags let a test change how the row is
        /// built before it creates the next proxy.
        /// </summary>
        class Note : ICustomProperty
        {
            public readonly Dictionary<IEvaluation, string> Values = new Dictionary<IEvaluation, string>();

            public string Name { get { return "Note"; } }
            public string Category { get { return "Custom"; } }
            public bool IsReadOnly { get; set; }
            public bool HasEditor { get; set; }
            public ICollection<string> ValidValues { get; set; }
            public string GetValue(IEvaluation eval) { string value; return Values.TryGetValue(eval, out value) ? value : null; }
            public void SetValue(IEvaluation eval, string value) { Values[eval] = value; }
            public Control CreateEditor(ICustomPropertyEditorContext context) { return null; }
        }

        [Fact]
        public void CustomPropertiesShowForObjectsThatHaveThemAndWriteToAll()
        {
            Document document = TestHost.Open();
            var xy = TestHost.Get<DatumPlane>(document, "Datum Plane XY");
            var xz = TestHost.Get<DatumPlane>(document, "Datum Plane XZ");
            var note = new Note();
            note.Values[xy] = "a";
            ApplicationManager.Application.CustomProperties.Add(note);
            try
            {
                // Only xy has a Note value, so a proxy over xy and xz gets no Note row at all.
                Assert.Null(TestHost.Row(new DatumPlanePropertiesProxy(new IDatum[] { xy, xz }, true), "Note"));

                // Once both planes have values the row appears. It shows null because "a" and "b"
                // differ, and a single edit writes "c" to both.
                note.Values[xz] = "b";
                var proxy = new DatumPlanePropertiesProxy(new IDatum[] { xy, xz }, true);
                Assert.Null(TestHost.Value(proxy, "Note"));
                TestHost.Row(proxy, "Note").SetValue(proxy, "c");
                Assert.Equal(new[] { "c", "c" }, note.Values.Values);

                // With ValidValues set, the row's converter offers them as standard values and the
                // row stays writable.
                note.ValidValues = new[] { "c", "d" };
                proxy = new DatumPlanePropertiesProxy(new IDatum[] { xy, xz }, true);
                var row = TestHost.Row(proxy, "Note");
                Assert.Equal(new[] { "c", "d" }, row.Converter.GetStandardValues(new Context(proxy, row)).Cast<string>());
                Assert.False(row.IsReadOnly);

                note.ValidValues = null;
                // Marking the property read-only makes the row read-only.
                note.IsReadOnly = true;
                Assert.True(TestHost.Row(new DatumPlanePropertiesProxy(new IDatum[] { xy }, true), "Note").IsReadOnly);

                // With HasEditor set, the row still round-trips text through its converter: it
                // shows "c" and writes "e" back to xy.
                note.HasEditor = true;
                proxy = new DatumPlanePropertiesProxy(new IDatum[] { xy }, true);
                row = TestHost.Row(proxy, "Note");
                Assert.Equal("c", row.Converter.ConvertToString(row.GetValue(proxy)));
                row.SetValue(proxy, row.Converter.ConvertFromString("e"));
                Assert.Equal("e", note.Values[xy]);
            }
            finally
            {
                // Removing the property restores the application's list for the tests that follow.
                ApplicationManager.Application.CustomProperties.Remove(note);
            }
        }
    }
}

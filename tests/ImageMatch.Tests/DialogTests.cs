/*
 * Checks that the settings dialogs write into CGlobal only when OK is clicked. Each test first
 * gives an answer with Cancel and compares every public CGlobal field with the snapshot
 * GlobalsTest takes. It then gives the same answer with OK and checks the stored values. The
 * result-format test also runs a match, to see that the report follows the new switch.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImageMatch;
using Xunit;

namespace ImageMatch.Tests
{
    public class DialogTests : GlobalsTest
    {
        /// <summary>Opens the dialog, sets its controls, and clicks 确定 or 取消.</summary>
        private static void Answer<T>(string button, Action<T> choose) where T : Form, new()
        {
            T frm = new T();
            // The form is shown because PerformClick does nothing on a button that cannot be
            // selected, and a button on a hidden form cannot.
            frm.Show();
            choose(frm);
            Get<Button>(frm, button).PerformClick();
            // Both handlers call Close, which hides the form, so a click that never reached its
            // handler leaves it visible and fails here.
            Assert.False(frm.Visible);
        }

        private void AssertUnchanged()
        {
            // The values are compared one by one in GetFields order, the same order the snapshot
            // was taken in.
            Assert.Equal(saved, typeof(CGlobal).GetFields().Select(f => f.GetValue(null)));
        }

        [Fact]
        public void SelectAlgorithmStoresTheChoiceOnOkOnly()
        {
            // Choosing the last entry and cancelling must leave aIndex and every other field as it
            // was.
            Answer<FrmSelectAlgorithm>("btnCancel", f => Get<ListBox>(f, "lstAlgorithm").SelectedIndex = 4);
            AssertUnchanged();

            Answer<FrmSelectAlgorithm>("btnOK", f => Get<ListBox>(f, "lstAlgorithm").SelectedIndex = 4);
            Assert.Equal(4, CGlobal.aIndex);
            // A fresh dialog preselects the stored index, so its selected item is now the fifth
            // entry.
            Assert.Equal("基于PSO图像匹配算法", Get<ListBox>(new FrmSelectAlgorithm(), "lstAlgorithm").SelectedItem);
        }

        [Fact]
        public void ParameterStoresTheValuesOnOkOnly()
        {
            // NumericUpDown takes decimals. The expected array below checks that depth, point
            // count and particle count are stored as int and the three ee values as double,
            // because a boxed 2 and 2.0 are not equal.
            Action<FrmParameter> choose = f =>
            {
                Get<NumericUpDown>(f, "numWaveDepth").Value = 2;
                Get<NumericUpDown>(f, "numPtNum").Value = 5;
                Get<NumericUpDown>(f, "numEETop").Value = 90;
                Get<NumericUpDown>(f, "numEEButtom").Value = 300;
                Get<NumericUpDown>(f, "numPNum").Value = 10;
                Get<NumericUpDown>(f, "numEE2").Value = 500;
            };
            Answer("btnCancel", choose);
            AssertUnchanged();

            Answer("btnOK", choose);
            Assert.Equal(new object[] { 2, 5, 90.0, 300.0, 10, 500.0 },
                new object[] { CGlobal.waveDepth, CGlobal.roughPtNum, CGlobal.eeTop, CGlobal.eeButtom, CGlobal.particleNum, CGlobal.ee2 });
        }

        [Fact]
        public void ResultFormatSwitchesReportLinesOnOkOnly()
        {
            Answer<FrmResultFormat>("btnCancel", f => Get<CheckBox>(f, "chk6").Checked = false);
            AssertUnchanged();

            Answer<FrmResultFormat>("btnOK", f => Get<CheckBox>(f, "chk6").Checked = false);
            // Clearing chk6 must not touch the other switches, such as showChk5.
            Assert.False(CGlobal.showChk6);
            Assert.True(CGlobal.showChk5);

            // Cuts a 10 x 10 template at (5,6) from a 40 x 40 image; with chk6 off the report must
            // drop the 匹配位置 line but keep 耗时.
            FrmMain frm = OpenMain(MakeImage(40, 40), 5, 6, 10, 10);
            Call(frm, "SSDA", 256.0);
            string text = Get<TextBox>(frm, "txtResult").Text;
            Assert.DoesNotContain("匹配位置", text);
            Assert.Contains("耗时", text);
        }
    }
}

/*
 * Checks the input rules used by the panels. MIRINIA5100Validator and MIRINIA5200Validator accept
 * values at their bounds and reject the first field out of range, showing exactly one message that
 * names it. RegTextBox rejects typed text that breaks its pattern, and MIRINIACheckedBox returns
 * its byte and labels and counts its checks.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MIRINIA.FS5100;
using MIRINIA.FS5200;
using MIRINIA.MIRINIAValidator;
using UIControls;
using Xunit;

namespace MIRINIA.Tests
{
    /// <summary>
    /// The rules of the validators and of the two input controls the panels are built from.
    /// </summary>
    public class ControlRulesTests
    {
        /// <summary>
        /// Builds FS5100 settings in which every line carries the same check count, time, four
        /// thresholds and line link. One call can therefore put all line fields at their minimum or
        /// at their maximum. Telephone1 uses digits, space, comma, '#' and '*', which the bounds
        /// test expects the validator to accept.
        /// </summary>
        private static FS5100Settings settingsAt(int recognition, int id, int checks, int time, int threshold, int logicalAnd)
        {
            FS5100Settings settings = FS5100DafaultSettingsGenerator.generateDefaultSettings();
            settings.FS5100CentralSettings.RecognitionTime = recognition;
            settings.FS5100CentralSettings.NewIDNumber = id;
            settings.FS5100CentralSettings.Telephone1 = "0 12,34#*";
            foreach (FS5100LineSettings line in settings.AllFS5100LineSettings)
            {
                line.NumberOfChecks = checks;
                line.TimeStage1to2 = time;
                line.Treshold1 = line.Treshold2 = line.TresholdShortCircuit = line.TresholdBrokenLine = threshold;
                line.LogicalAndWithLine = logicalAnd;
            }
            return settings;
        }

        [Fact]
        public void ValidatorAcceptsEveryValueAtItsBounds()
        {
            // Every message box shown is answered OK and recorded. An empty record proves that
            // neither bound produced a warning.
            using (Answers shown = Ui.AnswerMessageBox(DialogResult.OK))
            {
                // Minimum bounds: recognition time 0, ID 0, one check, time 0, thresholds 0, line
                // link 0. Maximum bounds: 255, 9999, 3 checks, 255, threshold 80, link 255.
                Assert.True(new MIRINIA5100Validator().validate(settingsAt(0, 0, 1, 0, 0, 0)));
                Assert.True(new MIRINIA5100Validator().validate(settingsAt(255, 9999, 3, 255, 80, 255)));
                Assert.Empty(shown);
            }
        }

        [Fact]
        public void ValidatorRefusesTheFirstValueOutOfRangeAndNamesIt()
        {
            FS5100Settings settings = settingsAt(255, 9999, 3, 255, 80, 255);
            settings.AllFS5100LineSettings[1].Treshold2 = 81;
            settings.AllFS5100LineSettings[2].NumberOfChecks = 0;
            List<string> shown = Ui.AnswerMessageBox(DialogResult.OK);
            Assert.False(new MIRINIA5100Validator().validate(settings));
            Assert.Equal(new[] { "Line 2: Fire Stage 2 Threshold [0 - 80]" }, shown);

            settings.AllFS5100LineSettings[1].Treshold2 = 80;
            shown = Ui.AnswerMessageBox(DialogResult.OK);
            Assert.False(new MIRINIA5100Validator().validate(settings));
            Assert.Equal(new[] { "Line 3: Number of Checks [1 - 3]" }, shown);

            // An emptied field reads as -1.
            FS5200Settings settings5200 = FS5200DafaultSettingsGenerator.generateDefaultSettings();
            settings5200.FS5200CentralSettings.RecognitionTime = -1;
            shown = Ui.AnswerMessageBox(DialogResult.OK);
            Assert.False(new MIRINIA5200Validator().validate(settings5200));
            Assert.Equal(new[] { "Recognition Time [0 - 255]" }, shown);

            settings5200.FS5200CentralSettings.RecognitionTime = 10;
            // Any letter in a telephone number makes the validator fail with the resource text for
            // an incorrect telephone.
            settings5200.FS5200CentralSettings.Telephone3 = "0888 A";
            shown = Ui.AnswerMessageBox(DialogResult.OK);
            Assert.False(new MIRINIA5200Validator().validate(settings5200));
            Assert.Equal(new[] { Res.TelephoneIncorrctValue }, shown);
        }

        [Fact]
        public void RegTextBoxKeepsNoEntryThatBreaksItsPattern()
        {
            using (Form form = new Form())
            {
                RegTextBox box = new RegTextBox();
                // The pattern allows any run of digits, including none. The box therefore keeps
                // "12", rejects "12a" by staying at "12", and accepts an empty text.
                box.ValidatingString = "^([0-9]*)$";
                box.CheckAsYouType = true;
                box.ShowError = true;
                box.ErrorMessage = "digits only";
                form.Controls.Add(box);
                form.Show();
                box.Text = "12";
                box.Text = "12a";
                Assert.Equal("12", box.Text);
                box.Text = "";
                Assert.Equal("", box.Text);

                // With CheckAsYouType off, the pattern is not enforced on assignment, so "x"
                // stays.
                box.CheckAsYouType = false;
                box.Text = "x";
                Assert.Equal("x", box.Text);
            }
        }

        [Fact]
        public void CheckedBoxGivesBackTheByteItWasSetAndCountsTheChecksShown()
        {
            MIRINIACheckedBox box = new MIRINIACheckedBox();
            // 0xA5 sets four of the eight bits, yet all 8 checks are counted. The count is of
            // checks shown, not of checks set.
            box.setControlsData(0xA5);
            Assert.Equal(0xA5, box.getControlsData());
            Assert.Equal(8, box.getNumberOfEnabledOutputs());

            // The second argument limits the shown checks to 2, and the byte still returns
            // unchanged.
            box.setControlsData(0x02, 2);
            Assert.Equal(0x02, box.getControlsData());
            Assert.Equal(2, box.getNumberOfEnabledOutputs());

            // Eight visible checks numbered from 3 are labelled 3 through 10 (3 + 7), so the first
            // control reads "3" and the eighth reads "10".
            box.setVisibleChecks(8, 3);
            Assert.Equal(8, box.getNumberOfEnabledOutputs());
            Assert.Equal("3", box.Controls[0].Text);
            Assert.Equal("10", box.Controls[7].Text);
        }
    }
}
